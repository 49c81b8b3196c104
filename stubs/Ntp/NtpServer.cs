// Stand-in for an NTP time server: answers each 48-byte UDP request with its own clock's time in NTP form.
using System;
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Ntp
{
    public class NtpServer : IDisposable
    {
        static readonly DateTime Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        readonly IPEndPoint endPoint;
        UdpClient udp;

        public NtpServer(IPAddress address, int port = 123)
        {
            endPoint = new IPEndPoint(address, port);
        }

        public void Start()
        {
            udp = new UdpClient(endPoint);
            new Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    IPEndPoint client = null;
                    byte[] request = udp.Receive(ref client);
                    if (request.Length != 48) continue;
                    byte[] reply = new byte[48];
                    int version = (request[0] >> 3) & 7;
                    reply[0] = (byte)(((version == 0 ? 3 : version) << 3) | 4); // leap 0, mode 4 (server)
                    reply[1] = 1;                                                // stratum 1
                    Array.Copy(request, 40, reply, 24, 8);                       // originate = client's transmit
                    long ticks = (DateTime.UtcNow - Epoch).Ticks;
                    uint seconds = (uint)(ticks / TimeSpan.TicksPerSecond);
                    uint fraction = (uint)((ulong)(ticks % TimeSpan.TicksPerSecond) * 0x100000000UL / TimeSpan.TicksPerSecond);
                    // The receive and transmit timestamps are the same instant here, and the
                    // reference timestamp, root delay and root dispersion stay zero, unlike a real
                    // NTP server, which fills them from its own clock.
                    foreach (int at in new[] { 32, 40 })                         // receive and transmit
                    {
                        BinaryPrimitives.WriteUInt32BigEndian(reply.AsSpan(at), seconds);
                        BinaryPrimitives.WriteUInt32BigEndian(reply.AsSpan(at + 4), fraction);
                    }
                    udp.Send(reply, reply.Length, client);
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        public void Dispose()
        {
            if (udp != null) udp.Close();
        }
    }
}
