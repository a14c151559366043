/*
 * Project settings: Name selects the module whose [Module] name matches, and FlowLinePositions
 * lists the polled stations in the order they are published.
 */
namespace Boda.Net.Entities.Projects
{
    /// <summary>
    /// 项目配置，Name为工厂模块名
    /// </summary>
    public class ProjectConfig
    {
        public string Name { get; set; }

        public List<FlowLinePosition> FlowLinePositions { get; set; }
    }
}
