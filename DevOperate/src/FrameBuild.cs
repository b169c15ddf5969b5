/*
 * Builds device frames and converts parameter objects to and from 32-bit payload words. BuildFrame
 * prefixes a ProParam with its module address and the device's preset index, then calls AddFields.
 * AddFields writes public fields in metadata-token order and recurses into nested DevObjects;
 * GetFields walks the same order to fill an object from received words. Frame lays out the header,
 * the payload and a checksum that makes the length plus all payload words plus the checksum sum to
 * zero modulo 2^32. The per-device queues live in DataSend.DevFrameList, and SendQueue locks that
 * dictionary, as UsbDataSend does when it reads from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace DevOperate
{
    /// <summary>
    /// 帧生成。帧格式：AA 55 5A 5A、产品ID(u32)、设备地址(u16，65535 = 广播)、FunIndex(u16)、
    /// 数据长度(u32，单位：双字)、数据（双字，小端）、校验和 = -(长度 + 各数据双字之和)。
    /// 参数对象的数据：模块地址、预设号（DevMess.PresetIndex），然后按声明顺序的各字段，
    /// 每个字段一个双字（float 按 IEEE 位），名称（byte[]）固定 32 字节。
    /// </summary>
    public class FrameBuild
    {
        /// <summary>
        /// 搜索设备
        /// </summary>
        public const ushort FindDevice = 0x0003;
        /// <summary>
        /// 在线检测
        /// </summary>
        public const ushort LinkTest = 0x0002;
        /// <summary>
        /// 读参数
        /// </summary>
        public const ushort GetParam = 0x06;
        /// <summary>
        /// 读预设名称
        /// </summary>
        public const ushort GetPresetName = 0x11;
        /// <summary>
        /// 名称长度（字节）
        /// </summary>
        public const int NameSize = 32;

        /// <summary>
        /// 生成一帧，由调用者加入发送队列
        /// </summary>
        public static DataFrame BuildFrame(DataRow dr, object param, ushort funIndex)
        {
            List<uint> words = new List<uint>();
            if (param is ProParam p)
            {
                // If the row's mess cell is not a DevMess, preset 0 is sent.
                DevMess dm = dr["mess"] as DevMess;
                words.Add(p.DevModule.Index);
                words.Add(dm == null ? 0u : dm.PresetIndex);
            }
            AddFields(param, words);
            // The row must hold proid and addr values that convert to uint and ushort, or Convert
            // throws.
            return Frame(Convert.ToUInt32(dr["proid"]), Convert.ToUInt16(dr["addr"]), funIndex, words);
        }

        /// <summary>
        /// 生成一帧并直接加入该设备的发送队列
        /// </summary>
        public static DataFrame BuildFrame(DataRow dr, object param, ushort funIndex, bool flag)
        {
            DataFrame df = BuildFrame(dr, param, funIndex);
            // The frame is queued under the row's guid text, which is the same key UsbDataSend
            // uses when it looks up the device row.
            SendQueue(dr["guid"].ToString()).Enqueue(df);
            return df;
        }

        /// <summary>
        /// 广播搜索设备
        /// </summary>
        public static void Broadcast(string key)
        {
            uint proId = 0;
            // Single quotes in the key are doubled so the Select filter literal stays intact. An
            // unknown key leaves proId at 0.
            DataRow[] rows = CSysMess.ProjectDt == null ? new DataRow[0] : CSysMess.ProjectDt.Select("guid='" + key.Replace("'", "''") + "'");
            if (rows.Length > 0) proId = Convert.ToUInt32(rows[0]["proid"]);
            // With no payload the checksum is 0 (sum 0, ~0 + 1 wraps to 0), so the broadcast is 20
            // bytes.
            SendQueue(key).Enqueue(Frame(proId, 65535, FindDevice, new uint[0]));
        }

        /// <summary>
        /// 在线检测帧
        /// </summary>
        public static DataFrame OnlineTest(DataRow dr)
        {
            // Only makes sure the device's queue exists; the frame is returned to the caller and
            // is not enqueued here.
            SendQueue(dr["guid"].ToString());
            return Frame(Convert.ToUInt32(dr["proid"]), Convert.ToUInt16(dr["addr"]), LinkTest, new uint[0]);
        }

        /// <summary>
        /// 设备的发送队列，没有时创建
        /// </summary>
        public static Queue<DataFrame> SendQueue(string key)
        {
            lock (DataSend.DevFrameList)
            {
                // Creates the queue on first use, so every caller for the same key gets the same
                // instance.
                if (!DataSend.DevFrameList.ContainsKey(key)) DataSend.DevFrameList[key] = new Queue<DataFrame>();
                return DataSend.DevFrameList[key];
            }
        }

        /// <summary>
        /// 组帧（设备替身也用它回复）
        /// </summary>
        public static DataFrame Frame(uint proId, ushort addr, ushort funIndex, IList<uint> words)
        {
            // 16 header bytes, 4 per word, and 4 checksum bytes. Two words give 28 bytes.
            byte[] data = new byte[20 + 4 * words.Count];
            // Written little-endian, this constant produces the bytes AA 55 5A 5A.
            BitConverter.GetBytes(0x5A5A55AAu).CopyTo(data, 0);
            BitConverter.GetBytes(proId).CopyTo(data, 4);
            BitConverter.GetBytes(addr).CopyTo(data, 8);
            BitConverter.GetBytes(funIndex).CopyTo(data, 10);
            BitConverter.GetBytes((uint)words.Count).CopyTo(data, 12);
            // The checksum covers the word count as well as the words. For words {1, 2}, sum is 2
            // + 1 + 2 = 5 and the checksum is 0xFFFFFFFB.
            uint sum = (uint)words.Count;
            for (int i = 0; i < words.Count; i++)
            {
                BitConverter.GetBytes(words[i]).CopyTo(data, 16 + 4 * i);
                sum += words[i];
            }
            // ~sum + 1 is the two's-complement negation, with unchecked wraparound.
            BitConverter.GetBytes(~sum + 1).CopyTo(data, 16 + 4 * words.Count);
            return new DataFrame() { Data = data, Offset = 0, Size = data.Length };
        }

        /// <summary>
        /// 对象的各字段转为双字
        /// </summary>
        public static void AddFields(object obj, List<uint> words)
        {
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                object v = f.GetValue(obj);
                // Module addresses are skipped because BuildFrame has already written them ahead
                // of the preset word.
                if (f.FieldType == typeof(ModuleIndex)) continue;
                if (f.FieldType == typeof(byte[]))
                {
                    byte[] name = new byte[NameSize];
                    if (v != null) Array.Copy((byte[])v, name, Math.Min(((byte[])v).Length, NameSize));
                    for (int i = 0; i < NameSize; i += 4) words.Add(BitConverter.ToUInt32(name, i));
                }
                else if (v is DevObject) AddFields(v, words);
                else if (v is float) words.Add(BitConverter.ToUInt32(BitConverter.GetBytes((float)v), 0));
                else words.Add(unchecked((uint)Convert.ToInt64(v)));
            }
        }

        /// <summary>
        /// 从双字取回对象的各字段，返回下一个位置
        /// </summary>
        internal static int GetFields(object obj, uint[] words, int pos)
        {
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                Type t = f.FieldType;
                // ModuleIndex fields take no words here, which matches AddFields.
                if (t == typeof(ModuleIndex)) continue;
                if (typeof(DevObject).IsAssignableFrom(t))
                {
                    // A nested object is filled in place; pos moves on by however many words it
                    // used.
                    pos = GetFields(f.GetValue(obj), words, pos);
                    continue;
                }
                int n = t == typeof(byte[]) ? NameSize / 4 : 1;
                // If a field's words are not all present, the read of this object stops, and this
                // field and the rest of the object keep their current values.
                if (pos + n > words.Length) return pos;
                uint w = words[pos];
                if (t == typeof(byte[])) f.SetValue(obj, words.Skip(pos).Take(n).SelectMany(BitConverter.GetBytes).ToArray());
                else if (t == typeof(float)) f.SetValue(obj, BitConverter.ToSingle(BitConverter.GetBytes(w), 0));
                else if (t == typeof(byte)) f.SetValue(obj, (byte)w);
                else if (t == typeof(ushort)) f.SetValue(obj, (ushort)w);
                else if (t == typeof(int)) f.SetValue(obj, (int)w);
                else f.SetValue(obj, w);
                pos += n;
            }
            return pos;
        }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            // GetFields returns fields in no fixed order. Sorting by metadata token gives
            // AddFields and GetFields the same stable order, the one the frame layout relies on.
            return t.GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.MetadataToken);
        }
    }
}
