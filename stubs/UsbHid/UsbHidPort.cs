/*
 * Stand-in for the USB HID device port and its HID library (not available here).
 * UsbHidPort carries each frame over loopback TCP to the device stand-in (stubs/DeviceStandIn):
 * host and port come from the settings DSP_DEVICE_HOST (default "localhost") and
 * DSP_DEVICE_PORT (default 47010); every message is a 4-byte little-endian length and one frame.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace UsbHid
{
    public class UsbHidPort
    {
        TcpClient _client;
        NetworkStream _stream;

        /// <summary>
        /// 已连接的设备，未连接时为 null
        /// </summary>
        public object SpecifiedDevice { get; private set; }

        public bool Open()
        {
            Close();
            string host = Environment.GetEnvironmentVariable("DSP_DEVICE_HOST");
            string port = Environment.GetEnvironmentVariable("DSP_DEVICE_PORT");
            try
            {
                var client = new TcpClient();
                client.NoDelay = true;
                client.ReceiveTimeout = 5000;
                client.Connect(string.IsNullOrEmpty(host) ? "localhost" : host, string.IsNullOrEmpty(port) ? 47010 : int.Parse(port));
                _client = client;
                _stream = client.GetStream();
                SpecifiedDevice = client;
                return true;
            }
            catch (Exception)
            {
                Close();
                return false;
            }
        }

        public void Close()
        {
            SpecifiedDevice = null;
            try { _client?.Close(); } catch (Exception) { }
            _client = null;
            _stream = null;
        }

        public bool Write(byte[] frame)
        {
            NetworkStream s = _stream;
            if (s == null) return false;
            try
            {
                byte[] msg = new byte[frame.Length + 4];
                BitConverter.GetBytes(frame.Length).CopyTo(msg, 0);
                frame.CopyTo(msg, 4);
                s.Write(msg, 0, msg.Length);
                return true;
            }
            catch (Exception)
            {
                Close();
                return false;
            }
        }

        /// <summary>
        /// 读一帧，超时返回 null；连接断开时关闭端口
        /// </summary>
        public byte[] Read(int timeoutMs)
        {
            TcpClient c = _client;
            NetworkStream s = _stream;
            if (c == null || s == null) return null;
            try
            {
                if (!c.Client.Poll(timeoutMs * 1000, SelectMode.SelectRead)) return null;
                BinaryReader r = new BinaryReader(s);
                int n = r.ReadInt32();
                byte[] frame = r.ReadBytes(n);
                if (frame.Length < n) throw new EndOfStreamException();
                return frame;
            }
            catch (Exception)
            {
                Close();
                return null;
            }
        }
    }
}
