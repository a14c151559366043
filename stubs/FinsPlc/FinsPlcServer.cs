// Stand-in for the Omron PLC (a device): a small FINS/TCP server. It answers the node handshake,
// memory area read (01 01) and write (01 02) of the D area (area code 0x82), kept in memory, and
// answers an error end code for anything else.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace FinsPlc
{
    public class FinsPlcServer : IDisposable
    {
        private const byte ServerNode = 0x01;
        private readonly TcpListener _listener;
        /// <summary>
        /// The D words live only in this object, so every new server starts with all of them zero
        /// and loses them on Dispose, whereas a PLC keeps its D area across restarts.
        /// </summary>
        private readonly ushort[] _dArea = new ushort[32768];
        private int _nextClientNode = 0x02;

        /// <summary>Starts listening; port 0 takes a free port, which Port then tells.</summary>
        public FinsPlcServer(string ip, int port)
        {
            _listener = new TcpListener(IPAddress.Parse(ip), port);
            _listener.Start();
            _ = AcceptLoop();
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public void Dispose() => _listener.Stop();

        private async Task AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = await _listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                try
                {
                    while (true)
                    {
                        byte[] header = ReadExact(stream, 16);
                        byte[] body = ReadExact(stream, BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(4)) - 8);
                        int command = BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(8));
                        if (Encoding.ASCII.GetString(header, 0, 4) != "FINS")
                            Send(stream, command, 0x01, []);
                        else if (command == 0)
                        {
                            // Node 0 asks the server to assign one.
                            byte node = body[3] != 0 ? body[3] : (byte)_nextClientNode++;
                            Send(stream, 1, 0, [0, 0, 0, node, 0, 0, 0, ServerNode]);
                        }
                        else if (command == 2)
                            Send(stream, 2, 0, Answer(body));
                        else
                            Send(stream, command, 0x03, []);
                    }
                }
                catch (IOException) { }
            }
        }

        /// <summary>Answers one FINS frame: its header turned round, MRC SRC, end code, data.</summary>
        private byte[] Answer(byte[] frame)
        {
            byte[] head = [0xC0, 0x00, 0x02, frame[6], frame[7], frame[8], frame[3], frame[4], frame[5], frame[9], frame[10], frame[11]];
            (byte main, byte sub, byte[] data) = Execute(frame[10], frame[11], frame[12..]);
            return [.. head, main, sub, .. data];
        }

        private (byte, byte, byte[]) Execute(byte mrc, byte src, byte[] parameters)
        {
            if (mrc != 0x01 || (src != 0x01 && src != 0x02))
                return (0x04, 0x01, []);
            if (parameters.Length < 6)
                return (0x10, 0x02, []);
            if (parameters[0] != 0x82)
                return (0x11, 0x01, []);
            int word = parameters[1] << 8 | parameters[2];
            int count = parameters[4] << 8 | parameters[5];
            if (word + count > _dArea.Length)
                return (0x11, 0x03, []);
            lock (_dArea)
            {
                if (src == 0x01)
                    return (0, 0, _dArea.Skip(word).Take(count).SelectMany(w => new[] { (byte)(w >> 8), (byte)w }).ToArray());
                byte[] data = parameters[6..];
                if (data.Length != count * 2)
                    return (0x10, 0x03, []);
                for (int i = 0; i < count; i++)
                    _dArea[word + i] = (ushort)(data[2 * i] << 8 | data[2 * i + 1]);
                return (0, 0, []);
            }
        }

        private static void Send(NetworkStream stream, int command, int error, byte[] body)
        {
            byte[] message = new byte[16 + body.Length];
            Encoding.ASCII.GetBytes("FINS").CopyTo(message, 0);
            BinaryPrimitives.WriteInt32BigEndian(message.AsSpan(4), 8 + body.Length);
            BinaryPrimitives.WriteInt32BigEndian(message.AsSpan(8), command);
            BinaryPrimitives.WriteInt32BigEndian(message.AsSpan(12), error);
            body.CopyTo(message, 16);
            stream.Write(message);
        }

        private static byte[] ReadExact(NetworkStream stream, int count)
        {
            byte[] buffer = new byte[count];
            stream.ReadExactly(buffer);
            return buffer;
        }
    }
}
