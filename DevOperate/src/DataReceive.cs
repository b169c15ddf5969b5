/*
 * Decodes one reply frame from a device. GetBaseMode reads the header, and MReceiveData turns the
 * payload into 32-bit words whose first word is the error code. It then finds the device's DevMess
 * in CSysMess.ProjectDt and updates it according to FunIndex. Discovery replies go to InitiEvents,
 * link-test replies bring the device online, and the remaining replies end with RecAckEvents
 * reporting the error code.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace DevOperate
{
    /// <summary>
    /// 数据接收：解析设备的回复（第一个数据双字为错误码，0 = 成功），更新设备信息并触发事件
    /// </summary>
    public class DataReceive
    {
        #region 事件
        /// <summary>
        /// 在线状态改变
        /// </summary>
        public static event RecEvents OnLineState;
        /// <summary>
        /// 搜索到设备
        /// </summary>
        public static event NewEvents InitiEvents;
        /// <summary>
        /// 收到反馈帧（每个命令回复一次）
        /// </summary>
        public static event AckEvents RecAckEvents;
        #endregion

        /// <summary>
        /// 取帧头：产品ID、设备地址、FunIndex；retPoint 为数据开始位置
        /// </summary>
        public static void GetBaseMode(BaseMode bm, ref ushort retPoint, byte[] data)
        {
            // Bytes 4–7 hold the product ID, 8–9 the device address and 10–11 the FunIndex, while
            // bytes 12–15 hold the payload word count read by MReceiveData. Bytes 0–3 are not
            // read.
            bm.ProId = BitConverter.ToUInt32(data, 4);
            bm.DevAddr = BitConverter.ToUInt16(data, 8);
            bm.FunIndex = BitConverter.ToUInt16(data, 10);
            retPoint = 16;
        }

        /// <summary>
        /// 处理一帧回复
        /// </summary>
        /// <param name="key">设备key</param>
        /// <param name="data">完整的帧</param>
        public static void MReceiveData(string key, byte[] data)
        {
            BaseMode bm = new BaseMode();
            ushort p = 0;
            GetBaseMode(bm, ref p, data);
            // With a count of 3, the words come from bytes 16–19, 20–23 and 24–27. If the count
            // exceeds what the frame holds, BitConverter throws.
            uint[] w = new uint[BitConverter.ToUInt32(data, 12)];
            for (int i = 0; i < w.Length; i++) w[i] = BitConverter.ToUInt32(data, p + 4 * i);
            // An empty payload counts as success, giving error 0.
            uint err = w.Length > 0 ? w[0] : 0;

            if (CSysMess.ProjectDt == null) return;
            DataRow[] rows = CSysMess.ProjectDt.Select("guid='" + key.Replace("'", "''") + "'");
            // A frame whose key matches no row is dropped without any event, even a discovery
            // reply.
            if (rows.Length == 0) return;
            DevMess dm = rows[0]["mess"] as DevMess;
            switch (bm.FunIndex)
            {
                case FrameBuild.FindDevice:
                    // 错误码、产品ID、地址、CPU ID、协议版本、密码(2)、硬件版本(3)、日期(yyyyMMdd)
                    if (err != 0 || w.Length < 11) return;
                    ProDevInf inf = new ProDevInf();
                    inf.ProId = w[1];
                    inf.DevAddr = (ushort)w[2];
                    inf.CpuId = w[3].ToString("X8");
                    inf.CpVer = (int)w[4];
                    inf.Pw1.Pw1 = w[5];
                    inf.Pw1.Pw2 = w[6];
                    inf.DevVer.Rev1 = (byte)w[7];
                    inf.DevVer.Rev2 = (byte)w[8];
                    inf.DevVer.Rev3 = (byte)w[9];
                    inf.DevDate = w[10].ToString();
                    // 联机由 InitiEvents 的协议版本与密码检查决定
                    if (InitiEvents != null) InitiEvents(key, bm, inf);
                    // Discovery and link-test replies return here, so RecAckEvents is never raised
                    // for them.
                    return;
                case FrameBuild.LinkTest:
                    if (err == 0) SetOnline(key, dm);
                    return;
                case FrameBuild.GetParam:
                case (ushort)CmdType.CMDSET_GET_ALL_PARAM:
                    // 错误码、模块地址、预设号、各字段
                    if (err == 0 && w.Length >= 3)
                    {
                        // Compares the module address in w[1] with each parameter's
                        // DevModule.Index, in Params() order. The first match wins, and an
                        // unmatched address is ignored while the ack is still raised. Field
                        // decoding starts at word 3.
                        ProParam prm = dm.Params().FirstOrDefault(x => x.DevModule.Index == w[1]);
                        if (prm != null) FrameBuild.GetFields(prm, w, 3);
                    }
                    break;
                case (ushort)CmdType.CMDSET_GLOBAL_GET_PRESETINFO:
                    // 错误码、当前预设、开机预设、预设标志位
                    if (err == 0 && w.Length >= 4)
                    {
                        dm.CurrentPreset = (byte)w[1];
                        dm.BootPreset = w[2];
                        // Bit i of word 3 becomes PresetFlag[i]. With 10 entries, w[3] = 5 (binary
                        // 101) gives 1,0,1,0,0,0,0,0,0,0, and bits 10 and above are ignored.
                        for (int i = 0; i < dm.PresetFlag.Length; i++) dm.PresetFlag[i] = (byte)((w[3] >> i) & 1);
                    }
                    break;
                case FrameBuild.GetPresetName:
                    // 错误码、预设号、名称（32 字节）
                    if (err == 0 && w.Length >= 2 + FrameBuild.NameSize / 4 && w[1] < dm.ArchiveNames.Length)
                    {
                        // Each name word goes back to its four bytes through BitConverter, and
                        // trailing NUL padding is then trimmed.
                        byte[] name = w.Skip(2).Take(FrameBuild.NameSize / 4).SelectMany(BitConverter.GetBytes).ToArray();
                        dm.ArchiveNames[w[1]] = Encoding.UTF8.GetString(name).TrimEnd('\0');
                    }
                    break;
            }
            // Reached for every other FunIndex, including unrecognized ones.
            if (RecAckEvents != null) RecAckEvents(key, err);
        }

        /// <summary>
        /// 设为在线，状态改变时通知
        /// </summary>
        static void SetOnline(string key, DevMess dm)
        {
            // OnLineState fires only on the offline-to-online change, so repeated successful link
            // tests do not raise it again.
            if (dm.Online) return;
            dm.Online = true;
            if (OnLineState != null) OnLineState(key);
        }

        #region 委 托
        public delegate void RecEvents(string key);
        public delegate void NewEvents(string key, BaseMode bm, ProDevInf inf);
        public delegate void AckEvents(string key, uint err);
        #endregion
    }
}
