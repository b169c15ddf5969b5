/*
 * A background thread drives the USB link. It repeatedly snapshots the keys of
 * DataSend.DevFrameList and empties one device queue at a time. For each frame it reads the
 * function index from the frame's own header, picks a wait time and a retry policy, and writes the
 * frame. It then waits for a complete reply with the same function index and hands that reply to
 * DataReceive. When a device fails, its queue is cleared, its DevMess.Online is set to false and
 * DevOffLine is raised. SetWait pauses the loop between frames, for example while another user
 * holds the port.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using AppHelper;
using UsbHid;

namespace DevOperate
{
    /// <summary>
    /// USB 数据发送：逐帧发送 DataSend.DevFrameList 中的帧，每帧等待一个回复交给 DataReceive；
    /// 超时重发一次（搜索设备与读版本除外），仍失败则清空队列并通知设备脱机。
    /// </summary>
    public class UsbDataSend
    {
        #region 属性与字段
        /// <summary>
        /// 数据发送线程
        /// </summary>
        public static Thread SendThd = new Thread(Send) { IsBackground = true };
        /// <summary>
        /// USB 端口
        /// </summary>
        public static UsbHidPort UsbPort = new UsbHidPort();
        /// <summary>
        /// 设备脱机事件
        /// </summary>
        public static event OffLine DevOffLine;
        /// <summary>
        /// 暂停发送（固件升级等占用端口时）
        /// </summary>
        private static volatile bool _wait;
        #endregion

        #region 方 法
        /// <summary>
        /// 启动数据发送线程
        /// </summary>
        public static void SendThreadStart()
        {
            // A Thread can be started only once, so the state check turns repeated calls into
            // no-ops, including after the thread has ended.
            if ((SendThd.ThreadState & ThreadState.Unstarted) != 0) SendThd.Start();
        }
        /// <summary>
        /// 连接 USB 设备
        /// </summary>
        public static bool USBConect()
        {
            // Opens only when no device is attached, and reports whether one is attached
            // afterwards.
            if (UsbPort.SpecifiedDevice == null) UsbPort.Open();
            return UsbPort.SpecifiedDevice != null;
        }
        /// <summary>
        /// 断开 USB 设备
        /// </summary>
        public static void CloseUSB()
        {
            UsbPort.Close();
        }
        /// <summary>
        /// 暂停或继续发送
        /// </summary>
        public static void SetWait(bool wait)
        {
            // The flag is volatile so the send thread sees the change. It is checked before each
            // pass and before each frame, never in the middle of an exchange.
            _wait = wait;
        }
        /// <summary>
        /// 发送数据
        /// </summary>
        private static void Send()
        {
            while (true)
            {
                // The 1 ms sleep keeps an idle loop from spinning a core.
                Thread.Sleep(1);
                if (_wait) continue;
                string[] keys;
                // The keys are copied under the lock so that queues added by FrameBuild.SendQueue
                // cannot break the enumeration.
                lock (DataSend.DevFrameList) keys = DataSend.DevFrameList.Keys.ToArray();
                foreach (string key in keys)
                {
                    Queue<DataFrame> frameList;
                    lock (DataSend.DevFrameList)
                    {
                        // A key that was removed after the snapshot is skipped.
                        if (!DataSend.DevFrameList.TryGetValue(key, out frameList) || frameList == null) continue;
                    }
                    // 重连中端口未连接且无帧可发时，同 DataSend 端口未打开时一样通知脱机，界面据此再次广播；
                    // 每次等一个搜索设备的超时
                    if (CSysMess.IsConnecting && UsbPort.SpecifiedDevice == null && frameList.Count == 0)
                    {
                        SetOffLine(key);
                        Thread.Sleep(150);
                        continue;
                    }
                    // One device's queue is emptied before the next key is served, so a long queue
                    // delays the other devices.
                    while (!_wait)
                    {
                        DataFrame df;
                        // The queue is locked only for the dequeue; writing and waiting happen
                        // outside the lock.
                        lock (frameList)
                        {
                            if (frameList.Count == 0) break;
                            df = frameList.Dequeue();
                        }
                        if (df == null) continue;
                        try
                        {
                            BaseMode bm = new BaseMode();
                            ushort retPoint = 0;
                            // The outgoing frame's own header supplies FunIndex and DevAddr, which
                            // decide the wait time and retry policy below.
                            DataReceive.GetBaseMode(bm, ref retPoint, df.Data);
                            // 等待时间与重发同 DataSend
                            int timeout = 750;
                            bool retry = true;
                            switch (bm.FunIndex)
                            {
                                case FrameBuild.FindDevice:
                                    timeout = 150;
                                    retry = false;
                                    // 设备已在线时不再广播
                                    if (bm.DevAddr == 65535 && IsOnline(key)) continue;
                                    break;
                                // Function 0x000A gets a 3000 ms wait and no retry.
                                case 0x000A:
                                    timeout = 3000;
                                    retry = false;
                                    break;
                            }
                            // 未联机（未通过版本与密码检查）时只发送搜索设备帧
                            if (bm.FunIndex != FrameBuild.FindDevice && !IsOnline(key)) continue;
                            if (UsbPort.SpecifiedDevice == null) USBConect();
                            // The second attempt runs only when the first fails and retry is
                            // allowed. With the defaults, the worst case is two 750 ms waits.
                            bool success = WriteRead(key, df, bm.FunIndex, timeout) || (retry && WriteRead(key, df, bm.FunIndex, timeout));
                            if (!success)
                            {
                                // Frames still queued for a failed device are dropped so they are
                                // not sent later against a stale state.
                                lock (frameList) frameList.Clear();
                                SetOffLine(key);
                            }
                        }
                        catch (Exception ex)
                        {
                            // After an exception the device is marked offline but its queue is
                            // kept, and the loop goes on to the next frame.
                            LogHelper.WriteLog(CSysMess.DBConnecting, ex);
                            SetOffLine(key);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 发送一帧并等待同一命令的完整回复
        /// </summary>
        private static bool WriteRead(string key, DataFrame df, ushort funIndex, int timeout)
        {
            // A failed write counts as a failed attempt, so the caller may retry it.
            if (!UsbPort.Write(df.Data)) return false;
            // The deadline is fixed once, and each Read is given only the milliseconds that
            // remain.
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            while (true)
            {
                int left = (int)(end - DateTime.Now).TotalMilliseconds;
                if (left <= 0) return false;
                byte[] ret = UsbPort.Read(left);
                if (ret == null) return false;
                // A reply needs at least 24 bytes, which is the 20-byte frame plus one payload
                // word, and the AA 55 5A 5A magic. Anything else is ignored while time remains.
                if (ret.Length < 24 || BitConverter.ToUInt32(ret, 0) != 0x5A5A55AA) continue;
                uint len = BitConverter.ToUInt32(ret, 12);
                // The size must match the declared word count exactly; a length of 2 requires 28
                // bytes.
                if (ret.Length != 20 + 4 * len || !DataSend.IsFrameIntegrity(ret, len)) continue;
                // 超时后迟到的其它命令回复丢弃
                if (BitConverter.ToUInt16(ret, 10) != funIndex) continue;
                // Only the reply whose function index matches is forwarded, tagged with the device
                // key.
                DataReceive.MReceiveData(key, ret);
                return true;
            }
        }
        private static DevMess Mess(string key)
        {
            if (CSysMess.ProjectDt == null) return null;
            // The key's quotes are doubled to keep the Select filter literal intact.
            DataRow[] rows = CSysMess.ProjectDt.Select("guid='" + key.Replace("'", "''") + "'");
            return rows.Length == 0 ? null : rows[0]["mess"] as DevMess;
        }
        private static bool IsOnline(string key)
        {
            DevMess mess = Mess(key);
            // A device missing from the project table counts as offline.
            return mess != null && mess.Online;
        }
        /// <summary>
        /// 设置离线状态并通知
        /// </summary>
        private static void SetOffLine(string key)
        {
            DevMess mess = Mess(key);
            // An unknown key changes nothing and raises no event.
            if (mess == null) return;
            mess.Online = false;
            // Handlers run synchronously on the send thread, so sending waits until they return.
            if (DevOffLine != null) DevOffLine(key);
        }
        #endregion 方 法

        #region 委 托
        /// <summary>
        /// 设备脱机
        /// </summary>
        public delegate void OffLine(string key);
        #endregion 委 托
    }
}
