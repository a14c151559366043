/*
 * Wraps a FinsTcp client so it can be used through the CommReadWrite read/write interface. Connect
 * creates a new FinsTcp and stores the options. Read and Write check that a client instance
 * exists, pass the address to it, and convert between byte arrays and the client's byte
 * collections. IsConnected is read live from the client, so it is false before the first Connect.
 * Dispose disconnects the client once, guarded by a flag.
 */
using WellaVia.Cores;
using WellaVia.FinsComs.FinsUtils;
using WellaVia.Utilities.Attributes;
using WellaVia.Utilities.ComTypes;
using WellaVia.Utilities.Results;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WellaVia.FinsComs
{
    /// <summary>
    /// FinsTcp通讯服务类
    /// </summary>
    [ProtocolType(ProtocolType.FinsTcp)]
    public class FinsTcpCommService : CommReadWrite, IFinsTcpCommService, IDisposable
    {


        /// <summary>
        /// Set by the first Dispose(bool) call, so later calls skip the disconnect.
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// 连接配置
        /// </summary>
        public ConnectionOptions Options { get; private set; }

  

        /// <summary>
        /// 连接状态
        /// </summary>
        public bool IsConnected { get => Fins != null && Fins.IsConnected; }
        /// <summary>
        /// Fins客户端实例
        /// </summary>
        public FinsTcp Fins { get; private set; }

        public FinsTcpCommService()
        {
            // Sets the inherited transform field to the Fins transform, which uses DCBA byte
            // order.
            _byteTransform = new FinsByteTransformBase();
        }
        /// <summary>
        /// 建立连接
        /// </summary>
        /// <returns></returns>
        public PrirelinResult Connect(ConnectionOptions connectionOptions)
        {
            // An existing live connection is kept as is, and the options passed in are not used to
            // reconnect, so Options and the message keep the endpoint that is online.
            if (IsConnected)
                return new PrirelinResult() { IsSuccess = true, Message = $"FinsTcp【{Options.Ip}:{Options.Port}】的连接已经在线，不需要重复连接" };
            // Options is recorded before the attempt, so it holds these settings even if the
            // connection below fails.
            Options = connectionOptions;
            // A new client is built on every connect that gets past the online check; any earlier
            // instance is replaced, not reused.
            Fins = new FinsTcp();
            // The client's result is returned unchanged, so the success flag and message come from
            // FinsTcp itself.
            return Fins.Connect(connectionOptions);
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        public void Disconnect()
        {
            // The null-conditional call does nothing before any Connect, so Disconnect and Dispose
            // also work on a service that never connected.
            Fins?.Disconnect();
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="address"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public override PrirelinResult<byte[]> Read(string address, ushort length)
        {
            PrirelinResult<byte[]> result = new PrirelinResult<byte[]>();
            // Only a missing instance is checked here, so a client that exists but is offline is
            // still asked to read.
            if (Fins == null)
            {
                result.IsSuccess = false;
                result.Message = "FinsTcp未获取到实例";
                return result;
            }
            // The address and length are passed through unchanged, and the result is typed as
            // bytes.
            PrirelinResult<byte> readResult = Fins.Read<byte>(address, length);
            if (readResult.IsSuccess)
            {
                // On success only Content is filled, and IsSuccess keeps whatever value the new
                // result object started with.
                result.Content = readResult.Datas.ToArray();
            }
            else
            {
                // On failure the client's message is copied and Content is left unset.
                result.IsSuccess = false;
                result.Message = readResult.Message;
            }
            return result;
        }

        /// <summary>
        /// 写入数据
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override PrirelinResult Write(string address, byte[] value)
        {
            if (Fins == null)
                return new PrirelinResult() { IsSuccess = false, Message = "FinsTcp未获取到实例" };
            // The client's Write takes a List<byte>, so the array is copied into a new list and
            // the caller's array is not touched.
            List<byte> list = new List<byte>();
            list.AddRange(value);
            return Fins.Write(address, list);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Once the flag is set, repeat calls do nothing.
            if (!_disposed)
            {
                // Disconnect runs only for an explicit Dispose (disposing true); with false, only
                // the flag is set.
                if (disposing)
                {
                    // 释放托管资源

                    // 断开连接
                    Disconnect();
                }

                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime not to run a finalizer for this object, because cleanup has
            // already been done.
            GC.SuppressFinalize(this);
        }


    }
}
