/*
 * Global list of station names for the current module; it starts empty rather than null.
 */
namespace Application.Share.Prisms
{
    /// <summary>
    /// 当前模块各工位名，由模块构造时填入
    /// </summary>
    public static class VirRecordNames
    {
        public static List<string> Names { get; set; } = [];
    }
}
