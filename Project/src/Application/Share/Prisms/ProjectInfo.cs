/*
 * Holds the active project configuration globally. App.OnStartup sets it before the factory module
 * is created, so it is null until then.
 */
using Boda.Net.Entities.Projects;

namespace Application.Share.Prisms
{
    /// <summary>
    /// 当前项目配置，由启动时从设置文件填入
    /// </summary>
    public static class ProjectInfo
    {
        public static ProjectConfig Project { get; set; }
    }
}
