/*
 * Tags the boolean flag property of a station. It carries the same station name as that station's
 * VirDescription, so the text and the flag can be paired.
 */
namespace Application.Share.Attributes
{
    /// <summary>
    /// 工位虚拟号标志属性，Description为工位名
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class VirFlagAttribute : Attribute
    {
        public string Description { get; }

        public VirFlagAttribute(string description)
        {
            Description = description;
        }
    }
}
