/*
 * Contract for a FINS/TCP link to a PLC: connect with options, report whether the link is up,
 * disconnect, and read or write bytes at an address, each call returning a PrirelinResult.
 */
using WellaVia.Utilities.ComTypes;
using WellaVia.Utilities.Results;

namespace WellaVia.FinsComs
{
    /// <summary>
    /// FinsTcp通讯服务接口
    /// </summary>
    public interface IFinsTcpCommService
    {
        ConnectionOptions Options { get; }

        bool IsConnected { get; }

        PrirelinResult Connect(ConnectionOptions connectionOptions);

        void Disconnect();

        PrirelinResult<byte[]> Read(string address, ushort length);

        PrirelinResult Write(string address, byte[] value);
    }
}
