/*
 * Stand-in for the DSP device (product 4278845955), which is not available here. A console
 * program: it listens on loopback TCP port DSP_DEVICE_PORT (default 47010), one client at a time,
 * each message a 4-byte little-endian length and one frame, as stubs/UsbHid sends them.
 * Start: MONO_IOMAP=all mono out/DeviceStandIn.exe   (DSP_DEVICE_PASSWORD sets the password).
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DeviceStandIn
{
    public class Program
    {
        static void Main(string[] args)
        {
            string port = Environment.GetEnvironmentVariable("DSP_DEVICE_PORT");
            var server = new Server(string.IsNullOrEmpty(port) ? 47010 : int.Parse(port), new Device());
            server.Start();
            Console.WriteLine("Device stand-in: product " + Device.ProId + " on port " + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// TCP server: answers each frame of the connected client with the device's reply
    /// </summary>
    public class Server
    {
        readonly Device _device;
        TcpListener _listener;
        TcpClient _client;
        public int Port { get; private set; }

        public Server(int port, Device device)
        {
            Port = port;
            _device = device;
        }

        public void Start()
        {
            _listener = new TcpListener(IPAddress.Loopback, Port);
            _listener.Start();
            new Thread(Run) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The device goes away: the listener and the connection close
        /// </summary>
        public void Stop()
        {
            _listener.Stop();
            try { _client?.Close(); } catch (Exception) { }
        }

        void Run()
        {
            try
            {
                while (true)
                {
                    using (_client = _listener.AcceptTcpClient())
                    {
                        _client.NoDelay = true;
                        Serve(_client.GetStream());
                    }
                }
            }
            catch (Exception)
            {
                // listener stopped
            }
        }

        void Serve(NetworkStream s)
        {
            try
            {
                BinaryReader r = new BinaryReader(s);
                while (true)
                {
                    int n = r.ReadInt32();
                    byte[] frame = r.ReadBytes(n);
                    if (frame.Length < n) return;
                    byte[] reply = _device.Answer(frame);
                    byte[] msg = new byte[reply.Length + 4];
                    BitConverter.GetBytes(reply.Length).CopyTo(msg, 0);
                    reply.CopyTo(msg, 4);
                    s.Write(msg, 0, msg.Length);
                    if (_device.Restarting()) return; // restarts (boot loader, BootLoader.cs): the connection drops
                }
            }
            catch (Exception)
            {
                // client gone: wait for the next one
            }
        }
    }
}
