/*
 * Reads each configured station's 16-bit virtual number from the PLC in a background loop and
 * publishes the list through FlowLineNodeEvent. Each poll reconnects when needed and publishes
 * either a full list in configuration order or an empty list, never a partial one. Start launches
 * the loop and Stop cancels it through the token source they share.
 */
using Application.Share.Events;
using Application.Share.Models;
using Boda.Net.Entities.Projects;
using Prism.Events;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using WellaVia.FinsComs;
using WellaVia.Utilities.ComTypes;
using WellaVia.Utilities.Results;

namespace Starter
{
    /// <summary>
    /// 轮询PLC中各工位的虚拟号，发布FlowLineNodeEvent
    /// </summary>
    public class FlowLinePoller
    {
        /// <summary>
        /// Delay between the end of one poll and the start of the next, so the period is 500 ms
        /// plus the read time.
        /// </summary>
        private const int IntervalMilliseconds = 500;
        private readonly FinsTcpCommService _commService;
        private readonly ConnectionOptions _options;
        private readonly List<FlowLinePosition> _positions;
        private readonly IEventAggregator _eventAggregator;
        private CancellationTokenSource _cancellation;

        public FlowLinePoller(FinsTcpCommService commService, ConnectionOptions options, List<FlowLinePosition> positions, IEventAggregator eventAggregator)
        {
            _commService = commService;
            _options = options;
            _positions = positions;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// 读取一次：未连接时先连接；连接或任一工位读取失败时发布空集合，并断开以便下次重连
        /// </summary>
        public void Poll()
        {
            List<FlowLineNode> nodes = new List<FlowLineNode>();
            // Short-circuit evaluation: Connect runs only when the service is not connected, and a
            // failed connect skips reading and publishes the empty list.
            if (_commService.IsConnected || _commService.Connect(_options).IsSuccess)
            {
                foreach (FlowLinePosition position in _positions)
                {
                    PrirelinResult<short> result = _commService.ReadInt16(position.Address);
                    if (!result.IsSuccess)
                    {
                        // Discards the readings already taken, so subscribers never see only some
                        // stations; disconnecting makes the next poll reconnect. E.g. with three
                        // stations, a failure on the second publishes an empty list, not a list
                        // with one node.
                        nodes.Clear();
                        _commService.Disconnect();
                        break;
                    }
                    nodes.Add(new FlowLineNode() { Name = position.Name, VirtualId = result.Content });
                }
            }
            // Published on the polling thread; Prism delivers to subscribers on the publisher's
            // thread unless they subscribed with another thread option.
            _eventAggregator.GetEvent<FlowLineNodeEvent>().Publish(nodes);
        }

        public void Start()
        {
            // A new token source on each Start; Stop cancels whichever one was created last.
            _cancellation = new CancellationTokenSource();
            CancellationToken token = _cancellation.Token;
            Task.Run(async () =>
            {
                while (!token.IsCancellationRequested)
                {
                    Poll();
                    // On cancellation Task.Delay ends as canceled; ContinueWith absorbs that, so
                    // the loop exits through the token check instead of throwing.
                    await Task.Delay(IntervalMilliseconds, token).ContinueWith(_ => { });
                }
            });
        }

        /// <summary>
        /// Only requests cancellation and does not wait, so a poll that is already running
        /// completes and may publish once more.
        /// </summary>
        public void Stop() => _cancellation?.Cancel();
    }
}
