/*
 * Runs one background loop that takes outgoing frames from per-device queues and writes them to
 * the shared serial port, one frame at a time, waiting for each reply before sending the next.
 * DataReceive.GetBaseMode decodes each frame's function code, which sets the reply timeout and
 * decides whether a failed frame is sent once more. If a frame still gets no valid reply, that
 * device's queue is emptied and SetOnlineState marks the device offline. Reply bytes are collected
 * in a static buffer, checked for header, length and checksum, and then passed to
 * DataReceive.MReceiveData with the device key. Static events report bus idle, offline, reconnect
 * and address-change conditions, and SendThreadStart and SendThreadClose control the single
 * thread.
 */
using AppHelper;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace DevOperate
{
    /// <summary>
    /// 数据发送
    /// </summary>
    public class DataSend
    {
        #region 属性与字段
        /// <summary>
        /// 数据发送线程
        /// </summary>
        public static Thread SendThd = new Thread(Send);
        /// <summary>
        /// 数据发送队列
        /// </summary>
        public static Dictionary<string, Queue<DataFrame>> DevFrameList = new Dictionary<string, Queue<DataFrame>>();
        /// <summary>
        /// 数据返回队列
        /// </summary>
        public static Dictionary<string, Queue<byte[]>> ReceiveDataList = new Dictionary<string, Queue<byte[]>>();
        /// <summary>
        /// 接收数据长度
        /// </summary>
        private static long received_count = 0;
        /// <summary>
        /// 接收数据缓存
        /// </summary>
        private static byte[] buffer = new byte[4096];
        /// <summary>
        /// 总线空闲事件
        /// </summary>
        public static event IdleEventHandler IdleEvent;
        /// <summary>
        /// 设备脱机事件
        /// </summary>
        public static event OffLine DevOffLine;
        /// <summary>
        /// 设备重连事件
        /// </summary>
        public static event Reconnect DevReconnect;
        /// <summary>
        /// 设备重设事件
        /// </summary>
        public static event ModAddrEvents ModAddr;
        #endregion 属性与字段

        #region 方 法
        /// <summary>
        /// 发送数据
        /// </summary>
        private static void Send()
        {
            // t counts visits to keys with an open port since the last frame was dequeued; it
            // drives the idle check further down and is reset whenever a frame is taken.
            int t = 0;
            while (true)
            {
                // The keys are copied to an array on each pass, so the dictionary itself is not
                // enumerated while frames are being processed.
                string[] arrKeys = DevFrameList.Keys.ToArray();
                Queue<string> keys = new Queue<string>(arrKeys);
                while (keys.Count > 0)
                {
                    string key = keys.Dequeue();
                    if (key == null) continue;

                    #region 端口通讯
                    bool isopen = false;
                    try
                    {
                        // The port's open state is read again for every key, so a port closed
                        // between devices sends the next key to the reconnect branch; any
                        // exception while reading it leaves isopen false.
                        SerialPort port = PortHelper.ComPort as SerialPort;
                        isopen = port.IsOpen;
                    }
                    catch
                    {
                        Thread.Sleep(1);
                    }
                    if (isopen)
                    {
                        // A key may have been removed since the snapshot was taken, so it is
                        // looked up again before its queue is used.
                        if (!DevFrameList.ContainsKey(key)) continue;
                        Queue<DataFrame> frameList = DevFrameList[key];
                        if (frameList == null) continue;

                        // Every queued frame for one device is sent, each waiting for its reply,
                        // before the loop moves on to the next key.
                        while (frameList.Count > 0)
                        {
                            try
                            {
                                t = 0;
                                //指令ID
                                DataFrame df = frameList.Dequeue();
                                if (df == null) continue;
                                BaseMode bm = new BaseMode();
                                //接收指针
                                ushort retPoint = 0;
                                // GetBaseMode fills bm from the frame bytes; only FunIndex and
                                // DevAddr are read here, to choose the timeout, the retry rule and
                                // the skip below.
                                DataReceive.GetBaseMode(bm, ref retPoint, df.Data);
                                // 等待数据接收时间（单位：毫秒）
                                int timeout = 1000;
                                #region 等待数据接收时间
                                // Function codes added to this list get no resend after a failed
                                // reply; codes left out (0x0004 and the default case) are written
                                // a second time.
                                List<ushort> disabloutTimeOut = new List<ushort>();
                                switch (bm.FunIndex)
                                {
                                    case 0x000F: // 故障事件（实时日志）
                                        // 返回数据长度已知6*4 
                                        // 但还不知数据位数
                                        // 所以时间相对长一些
                                        timeout = 5000;
                                        disabloutTimeOut.Add(bm.FunIndex);
                                        break;
                                    case 0x0016: // 故障事件（快照）
                                        timeout = 5000;
                                        disabloutTimeOut.Add(bm.FunIndex);
                                        break;
                                    case 0x0003:  // 找机器  
                                        timeout = 150;
                                        // 从机在线状态检测不要超时等待，不然4ms后非在线设备会被检测出来
                                        if (CSysMess.ProjectDt != null && bm.DevAddr == 65535)
                                        {
                                            // Single quotes in the key are doubled so the key can
                                            // sit inside the DataTable.Select filter literal.
                                            DataRow[] rows = CSysMess.ProjectDt.Select("guid='" + key.Replace("'", "''") + "'");
                                            if (rows.Length > 0)
                                            {
                                                DevMess mess = rows[0]["mess"] as DevMess;
                                                // Example: a find frame to address 65535 for a
                                                // device whose project row already shows it online
                                                // is dropped without sending, because continue here
                                                // applies to the frame loop, not to the switch.
                                                if (mess.Online) continue;
                                            }
                                        }
                                        // 根据传入地址非0、非FFFF错误，超时时间
                                        // 应该设定为发送数据时间+设备收到并响应时间+数据发送时间
                                        // 全速情况下，设备收到的时间约1ms，实际可能数10ms或者才此之上，总之快总没错
                                        // 发送数据的时候判断设备是否在线，避免重复进入未知设备状态
                                        disabloutTimeOut.Add(bm.FunIndex);
                                        break;
                                    case 0x0004: // 重置地址
                                        timeout = 300;
                                        break;
                                    case 0x000A:  // 读版本参数
                                        timeout = 3000;
                                        disabloutTimeOut.Add(bm.FunIndex);
                                        break;
                                    default:
                                        timeout = 750;
                                        break;
                                }
                                #endregion

                                // Write failures are swallowed; the ReceiveData call that follows
                                // then times out and the frame is treated like any unanswered
                                // request.
                                try
                                {
                                    SerialPort port = PortHelper.ComPort as SerialPort;
                                    port.Write(df.Data, df.Offset, df.Size);
                                }
                                catch
                                {
                                }
                                // ReceiveData blocks this thread until a checksummed reply of the
                                // declared length arrives, a bad header or checksum is seen, or
                                // timeout milliseconds have passed since the call.
                                bool success = ReceiveData(key, timeout, df);
                                if (!success)
                                {
                                    // Trace: a default-code frame with a 750 ms timeout and no
                                    // reply is written again and waits another 750 ms, for up to
                                    // 1.5 s in all; a 0x000A frame fails after its single 3000 ms
                                    // wait.
                                    if (disabloutTimeOut.IndexOf(bm.FunIndex) < 0)
                                    {
                                        try
                                        {
                                            SerialPort port = PortHelper.ComPort as SerialPort;
                                            port.Write(df.Data, df.Offset, df.Size);
                                        }
                                        catch
                                        {
                                        }
                                        // 重发一次，可以提高蓝牙稳定性。
                                        success = ReceiveData(key, timeout, df);
                                        if (!success)
                                        {
                                            // 如果重发时接收失败，清空发送队列
                                            frameList.Clear();
                                            // After the second failure, the rest of this device's
                                            // frames are dropped and the device is marked offline,
                                            // so no further commands go to a device that stopped
                                            // answering.
                                            SetOnlineState(key);
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        // 如果接收失败，清空发送队列
                                        frameList.Clear();
                                        SetOnlineState(key);
                                        continue;
                                    }
                                }
                                // 指令成功返回后，清空发送队列并触发设备重设事件
                                else if (bm.FunIndex == 0x000D && ModAddr != null)
                                {
                                    // After a successful 0x000D reply, the remaining queue is
                                    // discarded and ModAddr is raised with the key; with no
                                    // handler attached, the queue is kept and sending goes on.
                                    frameList.Clear();
                                    ModAddr(key);
                                }
                            }
                            catch (Exception ex)
                            {
                                // An exception while handling one frame is logged only while the
                                // port is open; the device is then marked offline and the loop
                                // continues with the next queued frame without clearing the queue.
                                if ((PortHelper.ComPort as SerialPort).IsOpen)
                                {
                                    LogHelper.WriteLog(CSysMess.DBConnecting, ex);
                                }
                                // Application.DoEvents pumps Windows messages on this background
                                // thread before the loop resumes.
                                Application.DoEvents();
                                SetOnlineState(key);
                            }
                        }
                        // t grows by one for each key visited with an open port, and any dequeued
                        // frame resets it, so more than 200 such visits with no frame sent count
                        // as an idle bus.
                        t++;
                        // 数据发送队列为空时，超过一定次数认为总线空闲
                        if (t > 200)
                        {
                            t = 0;
                            // While a device is being added or its address edited, the idle event
                            // and the IsConnecting reset are skipped, but t is already zero, so
                            // counting starts again.
                            if (CSysMess.IsAddNew) continue;
                            if (CSysMess.IsEditAddr) continue;
                            // 如果总线空闲事件不为空则触发
                            if (IdleEvent != null)
                            {
                                IdleEvent();
                            }
                            CSysMess.IsConnecting = false;
                        }
                    }
                    else
                    {
                        // With the port closed, a key is skipped when not connected and ProMode is
                        // 1; otherwise the device is marked offline and DevReconnect is raised for
                        // it on every pass while the port stays closed.
                        if (!CSysMess.Connected && CSysMess.ProMode == 1) continue;
                        SetOnlineState(key);
                        if (DevReconnect != null)
                        {
                            DevReconnect(key);
                        }
                    }
                    #endregion 端口通讯

                    // 设备发送间隔
                    Thread.Sleep(1);
                }
                // A one-millisecond pause after each full pass keeps the loop from spinning at
                // full speed when there are no keys.
                Thread.Sleep(1);
            }
        }
        /// <summary>
        /// 接收数据
        /// </summary>
        /// <param name="key">产品ID</param>
        /// <param name="timeout">超时时间（单位ms）</param>
        private static bool ReceiveData(string key, int timeout, DataFrame write)
        {
            // Returns true only once exactly one frame of the length declared in its own header
            // has arrived and passed the checksum, after handing that frame to
            // DataReceive.MReceiveData; timeouts, overflow, bad headers, failed checksums and
            // exceptions all return false.
            try
            {
                #region 接收数据
                // 接收数据
                received_count = 0;
                // The shared buffer and its count are cleared on entry, so bytes left over from an
                // earlier reply are never joined to this one.
                System.Array.Clear(buffer, 0, 4096);
                // _Bufferd holds one raw read from the port; only the useful part of each read is
                // copied into buffer.
                byte[] _Bufferd = new byte[4096];
                // 时间对比   
                int t = 0; DateTime now = DateTime.Now;
                while (true) // 超时时间内没有收到数据，那就退出
                {
                    int count = 0;
                    #region 接收数据
                    try
                    {
                        SerialPort port = PortHelper.ComPort as SerialPort;
                        count = port.BytesToRead; ;
                    }
                    catch { }
                    // The deadline is measured from entry, not from the last byte received, so
                    // timeout limits the whole reply; a slow but steady reply is still cut off.
                    bool timedOut = now.AddMilliseconds(timeout) < DateTime.Now;
                    if (count == 0 || timedOut)
                    {
                        if (timedOut)
                        {
                            // 这里加一个判断超时原因，
                            // 如果数据正常为空，也算正常超时
                            byte[] buffer_fun_index = GetByteData(write.Data, 10, 2);
                            string str_fun_index = CCommon.ByteArrToStr(buffer_fun_index, 2);
                            if ((Convert.ToUInt16(str_fun_index, 16) != 0x0003))
                            {
                                string writeStr = CCommon.ByteToString(write.Data, write.Size);
                                string receive = CCommon.ByteToString(buffer, (int)received_count);
                                LogHelper.WriteLog(CSysMess.DBConnecting, timeout, writeStr, receive, "接收超时");
                            }
                            System.Array.Clear(buffer, 0, 4096);
                            received_count = 0;
                            // Breaking out of the loop reaches the final return false.
                            break;
                        }
                        else
                        {
                            Thread.Sleep(1);
                            t++;
                        }
                    }
                    else
                    {
                        int Number = 0;
                        try
                        {
                            SerialPort port = PortHelper.ComPort as SerialPort;
                            // Reads at most the number of bytes reported as available, capped at
                            // the 4096-byte scratch array; a failed read leaves Number at 0.
                            Number = port.Read(_Bufferd, 0, Math.Min(count, _Bufferd.Length));
                        }
                        catch { }
                        // Example: with 4090 bytes held and 10 more read, 4100 is larger than the
                        // buffer, so the reply is logged as out of range and the call gives up.
                        if (received_count + Number > buffer.Length)
                        {
                            string writeStr = CCommon.ByteToString(write.Data, write.Size);
                            LogHelper.WriteLog(CSysMess.DBConnecting, timeout, writeStr, "", "数据超出范围");
                            System.Array.Clear(buffer, 0, 4096);
                            received_count = 0;
                            break;
                        }
                        // At the start of a reply, bytes before the first 0x1A are discarded.
                        // Example: a read of 3 stray bytes, then 0x1A, then 20 more bytes stores
                        // 21 bytes beginning at 0x1A; a read with no 0x1A is discarded entirely.
                        if (received_count == 0)
                        {
                            int count_temp = System.Array.IndexOf<byte>(_Bufferd, Convert.ToByte("1A", 16));
                            if (count_temp < 0)
                            {
                                Thread.Sleep(1);
                                t++;
                                continue;
                            }
                            // 解决蓝牙抖动问题
                            // 将开始0x1A到最后一位数据拷贝到待处理数组
                            System.Array.Copy(_Bufferd, count_temp, buffer, received_count, Number - count_temp);
                            received_count += Number - count_temp;
                        }
                        else
                        {
                            // 将已接受的数据拷贝到待处理数组
                            System.Array.Copy(_Bufferd, 0, buffer, received_count, Number);
                            received_count += Number;
                        }
                        System.Array.Clear(_Bufferd, 0, 4096);
                        // 设备返回正确的版本参数时最短的返回24字节
                        // 也就是0个串口、0个内存、0个STM32ADC、0个逻辑通道的情况下
                        if (received_count < 24)
                        {
                            // Nothing is parsed until at least 24 bytes are held; sleeping and
                            // continuing returns to polling the port.
                            Thread.Sleep(1);
                            t++;
                            continue;
                        }
                        #region 处理数据
                        // 判断帧头
                        byte[] headCode = GetByteData(buffer, 0, 4);
                        string str = CCommon.ByteArrToStr(headCode, 4);

                        uint nHeader = Convert.ToUInt32(str, 16);
                        // A wrong header discards everything received and ends the wait with
                        // false, without searching further into the data.
                        if (headCode == null || nHeader != 0x5A5A55AA)
                        {
                            string writeStr = CCommon.ByteToString(write.Data, write.Size);
                            string receive = CCommon.ByteToString(buffer, (int)received_count);
                            LogHelper.WriteLog(CSysMess.DBConnecting, timeout, writeStr, receive, "帧头不正确");
                            System.Array.Clear(buffer, 0, 4096);
                            received_count = 0;
                            return false;
                        }
                        // 取出数组长度
                        byte[] datalenByte = GetByteData(buffer, 12, 4);
                        if (datalenByte == null)
                        {
                            string writeStr = CCommon.ByteToString(write.Data, write.Size);
                            string receive = CCommon.ByteToString(buffer, (int)received_count);
                            LogHelper.WriteLog(CSysMess.DBConnecting, timeout, writeStr, receive, "取出数据长度错误");
                            return false;
                        }
                        string str1 = CCommon.ByteArrToStr(datalenByte, 4);
                        // 数据区长度（单位：双字-4字节）
                        uint datalen = Convert.ToUInt32(str1, 16);
                        // 计算是否读到一帧完整的数据。
                        uint sum = (16 + (datalen * 4) + 4);
                        // Polling continues while received_count differs from this total; until
                        // the counts match, only the deadline or the overflow check can end the
                        // call.
                        if (sum != received_count)
                        {
                            Thread.Sleep(1);
                            t++;
                            continue;
                        }
                        // The frame is copied to an array of exactly its length, so the checksum
                        // code and the receiver see no trailing buffer bytes.
                        byte[] buffern = new byte[sum];
                        System.Array.Copy(buffer, 0, buffern, 0, (int)sum);
                        if (IsFrameIntegrity(buffern, datalen))
                        {
                            // The shared buffer can be cleared straight after the hand-off because
                            // buffern is a separate copy.
                            DataReceive.MReceiveData(key, buffern);
                            System.Array.Clear(buffer, 0, 4096);
                            received_count = 0;
                            return true;
                        }
                        else
                        {
                            System.Array.Clear(buffer, 0, 4096);
                            received_count = 0;
                            string buffernStr = CCommon.ByteToString(buffern, (int)sum);
                            string writeStr = CCommon.ByteToString(write.Data, write.Size);
                            LogHelper.WriteLog(CSysMess.DBConnecting, timeout, writeStr, buffernStr, "数据验证错误");
                            return false;
                        }
                        #endregion
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                string writeStr = CCommon.ByteToString(write.Data, write.Size);
                LogHelper.WriteLog(CSysMess.DBConnecting, ex, writeStr);
                return false;
            }
            // Reached only through the timeout or overflow breaks.
            return false;
        }
        /// <summary>
        /// 判断帧的完整性。
        /// </summary>
        /// <param name="buffer">传进的帧</param>
        /// <param name="Datalen">数据区长度（单位：双字-4字节）</param>
        /// <returns></returns>
        public static bool IsFrameIntegrity(byte[] buffer, uint Datalen)
        {
            // Any exception from the checksum is logged and treated as a failed check, so callers
            // only ever get true or false.
            try
            {
                // 进行校验
                if (VerifyCheckSum(buffer, Datalen))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(CSysMess.DBConnecting, ex);
                return false;
            }
        }
        /// <summary>
        /// 取数组数据
        /// </summary>
        /// <param name="frame">原数组</param>
        /// <param name="starIndex">开始位置</param>
        /// <param name="len">截取长度</param>
        /// <returns>截取数组</returns>
        public static byte[] GetByteData(byte[] frame, int starIndex, int len)
        {
            // Copies len bytes from starIndex in reverse order, so a field stored as 02 00 00 00
            // comes back as 00 00 00 02; null is returned when the frame is too short.
            byte[] buffer = new byte[len];
            if (frame.Length < len + starIndex) return null;
            for (int i = 0; i < len; i++)
            {
                buffer[len - 1 - i] = frame[i + starIndex];
            }
            return buffer;
        }
        /// <summary>
        /// 校验数据
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        private static bool VerifyCheckSum(byte[] frame, uint size)
        {
            try
            {
                // 计算校验码
                uint datasum = size;
                // The whole data area is reversed at once. This also reverses the order of the
                // words, but each 4-byte group keeps its bytes in the same order a per-word
                // GetByteData would give, and the sum does not depend on word order.
                byte[] buffer = GetByteData(frame, 16, 4 * (int)size);
                if (buffer == null) return false;
                byte[] temp = new byte[4];
                // Each complete group of four bytes is parsed as one 32-bit value and added to a
                // running total that starts at the word count.
                for (int i = 0; i < 4 * size; i++)
                {
                    if (i % 4 == 0)
                    {
                        temp = new byte[4];
                    }
                    temp[i % 4] = buffer[i];
                    if (i % 4 == 0x03)
                    {
                        string str = CCommon.ByteArrToStr(temp, 4);
                        uint da = Convert.ToUInt32(str, 16);
                        datasum += da;
                    }
                }
                // The total is negated in two's complement with uint wrap-around. Example: size 1
                // with one word of value 5 gives 1 + 5 = 6, so the expected checksum is
                // 0xFFFFFFFA.
                datasum = ~datasum + 1;
                // 取出校验和
                byte[] sum = GetByteData(frame, (int)(16 + (4 * size)), 4);
                // The checksum word sits directly after the data area, at offset 16 + 4 * size.
                if (sum == null) return false;
                string sumStr = CCommon.ByteArrToStr(sum, 4);
                uint dSum = Convert.ToUInt32(sumStr, 16);
                // 对比数据
                if (datasum == dSum) return true;
            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }
        /// <summary>
        /// 启动数据发送线程
        /// </summary>
        public static void SendThreadStart()
        {
            // The thread is started only from the Unstarted state; once it has run, calling this
            // again does nothing.
            if (SendThd.ThreadState == ThreadState.Unstarted)
            {
                SendThd.Start();
            }
        }
        /// <summary>
        /// 关闭发送线程
        /// </summary>
        public static void SendThreadClose()
        {
            // Abort is called whenever the thread has left the Unstarted state.
            if (SendThd.ThreadState != ThreadState.Unstarted)
            {
                SendThd.Abort();
            }
        }
        /// <summary>
        /// 设置离线状态
        /// </summary>
        /// <param name="key"></param>
        public static void SetOnlineState(string key)
        {
            // Marking a device offline needs the project table; without the table nothing changes
            // and DevOffLine is not raised.
            if (CSysMess.ProjectDt == null) return;
            // A null key gives the filter guid='', because concatenating null adds an empty
            // string.
            DataRow[] rows = CSysMess.ProjectDt.Select("guid='" + (key == null ? key : key.Replace("'", "''")) + "'");
            if (rows == null || rows.Length == 0) return;
            if (rows.Length == 0) return;
            // Only the first matching row is updated; its mess column is read as a DevMess before
            // Online is cleared and DevOffLine is raised.
            DevMess mess = rows[0]["mess"] as DevMess;
            mess.Online = false;
            if (DevOffLine != null)
            {
                DevOffLine(key);
            }
        }
        #endregion 方 法

        #region 委 托
        /// <summary>
        /// 设备空闲
        /// </summary>
        public delegate void IdleEventHandler();
        /// <summary>
        /// 设备脱机
        /// </summary>
        public delegate void OffLine(string proId);
        /// <summary>
        /// 设备重连
        /// </summary>
        public delegate void Reconnect(string proId);
        /// <summary>
        /// 设备重设
        /// </summary>
        public delegate void ModAddrEvents(string key);
        #endregion 委 托
    }
}
