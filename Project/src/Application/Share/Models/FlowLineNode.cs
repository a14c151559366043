/*
 * Carries one station's name and the virtual number read for it from the PLC.
 */
namespace Application.Share.Models
{
    /// <summary>
    /// 工位的当前虚拟号
    /// </summary>
    public class FlowLineNode
    {
        public string Name { get; set; }

        /// <summary>
        /// Filled from a 16-bit PLC word, so it stays within short range.
        /// </summary>
        public int VirtualId { get; set; }
    }
}
