using Application.Share.Models;
using Prism.Events;

namespace Application.Share.Events
{
    /// <summary>
    /// 各工位虚拟号，PLC读取失败时为空集合
    /// </summary>
    public class FlowLineNodeEvent : PubSubEvent<List<FlowLineNode>>
    {
    }
}
