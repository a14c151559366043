/*
 * FINS/TCP client for the D memory area. Connect opens a socket and runs the node-address
 * handshake, storing the client and server node numbers that every later frame carries. Read and
 * Write build memory-area commands through Command, which wraps them in a FINS frame and passes it
 * to Exchange. Exchange adds the 16-byte FINS/TCP header, sends the message and reads back one
 * complete response. Failures come back as unsuccessful results rather than exceptions, and a
 * failed connect leaves the client closed.
 */
using WellaVia.FinsComs.FinsUtils;
using WellaVia.Utilities.ComTypes;
using WellaVia.Utilities.Results;
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

namespace WellaVia.FinsComs
{
    /// <summary>
    /// FinsTcp客户端，只读写D区
    /// </summary>
    public class FinsTcp
    {
        private TcpClient _client;
        private NetworkStream _stream;
        private byte _clientNode;
        private byte _serverNode;
        /// <summary>
        /// Service ID, advanced once per command so that each frame carries a new value.
        /// </summary>
        private byte _sid;

        /// <summary>
        /// 连接状态
        /// </summary>
        public bool IsConnected => _client != null && _client.Connected;

        /// <summary>
        /// 建立TCP连接并交换节点号
        /// </summary>
        public PrirelinResult Connect(ConnectionOptions options)
        {
            try
            {
                // A fresh TcpClient is created on every connect attempt.
                _client = new TcpClient();
                _client.Connect(options.Ip, options.Port);
                _stream = _client.GetStream();
                // 节点号0：由服务器分配客户端节点号
                PrirelinResult<byte[]> answer = Exchange(0, new byte[4]);
                if (!answer.IsSuccess)
                {
                    Disconnect();
                    return answer;
                }
                // The handshake answer holds two 4-byte node fields; the last byte of each, at
                // index 3 and index 7, is the node number.
                _clientNode = answer.Content[3];
                _serverNode = answer.Content[7];
                return new PrirelinResult() { Message = $"FinsTcp【{options.Ip}:{options.Port}】连接成功" };
            }
            catch (Exception e)
            {
                // Any socket or stream exception, such as a refused connection, closes the client
                // so that IsConnected reads false.
                Disconnect();
                return new PrirelinResult() { IsSuccess = false, Message = e.Message };
            }
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        public void Disconnect()
        {
            _client?.Close();
            _client = null;
        }

        /// <summary>
        /// 读取length个字，byte类型时每个字低字节在前
        /// </summary>
        public PrirelinResult<T> Read<T>(string address, ushort length)
        {
            PrirelinResult<T> result = new PrirelinResult<T>();
            try
            {
                PrirelinResult<byte[]> answer = Command(0x01, address, length, new List<byte>());
                if (!answer.IsSuccess)
                {
                    result.IsSuccess = false;
                    result.Message = answer.Message;
                    return result;
                }
                // PLC按高字节在前传送每个字
                for (int i = 0; i + 1 < answer.Content.Length; i += 2)
                {
                    // Each received word is stored low byte first: wire bytes 12 34 become 34 12
                    // in Datas. The cast through object succeeds only when T is byte; any other T
                    // throws and becomes a failed result. A trailing odd byte is dropped.
                    result.Datas.Add((T)(object)answer.Content[i + 1]);
                    result.Datas.Add((T)(object)answer.Content[i]);
                }
            }
            catch (Exception e)
            {
                result.IsSuccess = false;
                result.Message = e.Message;
            }
            return result;
        }

        /// <summary>
        /// 写入数据，每个字低字节在前
        /// </summary>
        public PrirelinResult Write(string address, List<byte> value)
        {
            try
            {
                // Groups the input bytes into words; an odd final byte forms a one-byte word that
                // still counts toward the word count.
                List<byte[]> words = value.Chunk(2).ToList();
                // Each pair is reversed so the high byte goes first: input 34 12 is sent as 12 34.
                return Command(0x02, address, (ushort)words.Count, words.SelectMany(w => w.Reverse()).ToList());
            }
            catch (Exception e)
            {
                return new PrirelinResult() { IsSuccess = false, Message = e.Message };
            }
        }

        /// <summary>
        /// 发送内存区读(01 01)或写(01 02)命令，返回结束码之后的数据
        /// </summary>
        private PrirelinResult<byte[]> Command(byte src, string address, ushort count, List<byte> data)
        {
            // Checked first, so no frame is built or sent on a closed connection.
            if (!IsConnected)
                return new PrirelinResult<byte[]>() { IsSuccess = false, Message = "FinsTcp未连接" };
            string area = address;
            // The address must pass the D-area check and must have a ushort after its first
            // character: D100 gives word 100, while D70000 is rejected as out of range.
            if (!new FinsByteTransformBase().AnalysyseAddresType(ref area, out _) || !ushort.TryParse(address.Substring(1), out ushort word))
                return new PrirelinResult<byte[]>() { IsSuccess = false, Message = $"地址【{address}】不是D区地址" };

            // Ten header bytes carrying the destination node from _serverNode, the source node
            // from _clientNode and the service ID, followed by command code 0x01 and src, which is
            // 0x01 from Read and 0x02 from Write.
            List<byte> frame = new List<byte>() { 0x80, 0x00, 0x02, 0x00, _serverNode, 0x00, 0x00, _clientNode, 0x00, _sid++, 0x01, src };
            // Area byte, word address high byte then low byte, a zero byte, then word count high
            // byte then low byte: a one-word read of D100 gives 82 00 64 00 00 01.
            frame.AddRange(new byte[] { 0x82, (byte)(word >> 8), (byte)word, 0x00, (byte)(count >> 8), (byte)count });
            frame.AddRange(data);
            // Command 2 carries a FINS frame, unlike the command-0 handshake in Connect.
            PrirelinResult<byte[]> answer = Exchange(2, frame.ToArray());
            if (!answer.IsSuccess) return answer;
            // 10字节FINS头 + MRC SRC + 结束码(主码, 副码)
            byte mainCode = answer.Content[12];
            byte subCode = answer.Content[13];
            // Any nonzero end code is an error reported by the PLC, translated through FinsErrors.
            if (mainCode != 0 || subCode != 0)
                return new PrirelinResult<byte[]>() { IsSuccess = false, Message = FinsErrors.GetCommandError(mainCode, subCode).description };
            // Strips the header, the command codes and the end code, leaving only the data; a
            // one-word read leaves two bytes.
            answer.Content = answer.Content[14..];
            return answer;
        }

        /// <summary>
        /// 发送FinsTcp报文并读取应答，返回应答头之后的内容
        /// </summary>
        private PrirelinResult<byte[]> Exchange(int command, byte[] body)
        {
            // 16-byte header: the FINS magic text, the length, the command, and an error field
            // left zero.
            byte[] message = new byte[16 + body.Length];
            Encoding.ASCII.GetBytes("FINS").CopyTo(message, 0);
            // The length counts the command and error fields (8 bytes) plus the body, e.g. the
            // 4-byte handshake body gives 12.
            BinaryPrimitives.WriteInt32BigEndian(message.AsSpan(4), 8 + body.Length);
            BinaryPrimitives.WriteInt32BigEndian(message.AsSpan(8), command);
            body.CopyTo(message, 16);
            _stream.Write(message);

            // The response header is read in full before its length field is used.
            byte[] header = ReadExact(16);
            // Reads exactly the announced remainder, so the stream stays aligned for the next
            // exchange.
            byte[] content = ReadExact(BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(4)) - 8);
            // The error code sits in header bytes 12 to 15. A nonzero value means the FINS/TCP
            // layer rejected the message; it is reported through HeaderError, or as the raw number
            // in brackets.
            uint error = BinaryPrimitives.ReadUInt32BigEndian(header.AsSpan(12));
            if (error != 0)
                return new PrirelinResult<byte[]>() { IsSuccess = false, Message = FinsErrors.HeaderError.GetValueOrDefault((byte)error, $"[{error}]") };
            return new PrirelinResult<byte[]>() { Content = content };
        }

        private byte[] ReadExact(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                // Read may return fewer bytes than requested, so the loop continues until count
                // bytes have arrived.
                int n = _stream.Read(buffer, read, count - read);
                // Zero bytes means the peer closed the connection. Throwing lets the catch blocks
                // in Connect, Read and Write turn this into a failed result.
                if (n == 0) throw new IOException("FinsTcp连接已被关闭");
                read += n;
            }
            return buffer;
        }
    }
}
