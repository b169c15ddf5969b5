/*
 * The updater's own sender (not public: the main program's files import DevOperate's UsbDataSend
 * as well). UpdateSendThd takes each frame queued in DevFrameList, writes it to the HID port,
 * waits for the reply (sending once more when none comes) and raises DevRecData with the reply's
 * error code, the first payload word; with no reply at all the code is 0xFFFFFFFF.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UsbHid;

namespace FirmwareUpdate
{
    static class UsbDataSend
    {
        public delegate void RecEvents(byte[] returndata, uint err);

        /// <summary>
        /// 收到回复
        /// </summary>
        public static event RecEvents DevRecData;

        /// <summary>
        /// 发送队列
        /// </summary>
        public static Queue<byte[]> DevFrameList = new Queue<byte[]>();

        /// <summary>
        /// 发送线程
        /// </summary>
        public static Thread UpdateSendThd;

        static UsbHidPort UsbPort = new UsbHidPort();

        /// <summary>
        /// 当前发送线程的代号，旧线程见到新代号即退出
        /// </summary>
        static volatile int _run;

        /// <summary>
        /// (重新)打开设备
        /// </summary>
        public static bool USBConect()
        {
            return UsbPort.Open();
        }

        public static void CloseUSB()
        {
            UsbPort.Close();
        }

        /// <summary>
        /// 启动新的发送线程，关闭后可再次启动
        /// </summary>
        public static void SendThreadStart()
        {
            int run = ++_run;
            UpdateSendThd = new Thread(() => Send(run));
            UpdateSendThd.Start();
        }

        public static void SendThreadClose()
        {
            _run++;
        }

        static void Send(int run)
        {
            while (_run == run)
            {
                byte[] frame = null;
                lock (DevFrameList)
                {
                    if (DevFrameList.Count > 0) frame = DevFrameList.Dequeue();
                }
                if (frame == null)
                {
                    Thread.Sleep(5);
                    continue;
                }
                byte[] ret = WriteRead(frame);
                if (ret == null)
                {
                    //重发一次
                    USBConect();
                    ret = WriteRead(frame);
                }
                uint err = ret == null || ret.Length < 20 ? 0xFFFFFFFF : BitConverter.ToUInt32(ret, 16);
                try
                {
                    RecEvents rec = DevRecData;
                    if (rec != null) rec(ret, err);
                }
                catch
                {
                }
            }
        }

        static byte[] WriteRead(byte[] frame)
        {
            if (UsbPort.SpecifiedDevice == null || !UsbPort.Write(frame)) return null;
            return UsbPort.Read(750);
        }
    }
}
