/*
 * One configured station: its name and the PLC word address that FlowLinePoller reads its virtual
 * number from.
 */
namespace Boda.Net.Entities.Projects
{
    /// <summary>
    /// 工位：名称和虚拟号所在的PLC地址（如D100）
    /// </summary>
    public class FlowLinePosition
    {
        public string Name { get; set; }

        /// <summary>
        /// FinsTcp reads the digits after the first character as a word number, e.g. D100 gives
        /// word 100.
        /// </summary>
        public string Address { get; set; }
    }
}
