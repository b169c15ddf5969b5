/*
 * Defines the numeric function indexes carried in a frame's FunIndex field, plus holders for a
 * frame header and an outgoing frame. CmdType and PC_Command share the values 0x09 and 0x0A, so a
 * FunIndex alone does not tell which enum a reply belongs to.
 */
using System;

namespace DevOperate
{
    /// <summary>
    /// 设备命令（FunIndex）
    /// </summary>
    public enum CmdType : ushort
    {
        CMDSET_GLOBAL_SAVE_PRESET = 0x09,
        CMDSET_GLOBAL_LOAD_PRESET = 0x0A,
        CMDSET_GLOBAL_GET_PRESETINFO = 0x0B,
        CMDSET_GLOBAL_COPY_PRESET = 0x0C,
        CMDSET_GLOBAL_SET_RESETFACTORY = 0x10,
        CMDSET_GET_ALL_PARAM = 0x12,
        CMDSET_INIT_MCU_PARAM = 0x13,
        CMDSET_CROSS_SETATT = 0x14,
    }

    /// <summary>
    /// PC 命令（FunIndex）
    /// </summary>
    public enum PC_Command : ushort
    {
        SetPeqParam = 0x05,
        PresetSave = 0x09,
        PresetLoad = 0x0A,
        PresetValid = 0x15,
    }

    /// <summary>
    /// 复制预设的开始与结束标志
    /// </summary>
    public enum OpFlag : uint
    {
        SET = 1,
        OVER = 2,
    }

    /// <summary>
    /// 帧头信息
    /// </summary>
    [Serializable]
    public class BaseMode
    {
        /// <summary>
        /// DataReceive.GetBaseMode fills these three fields from bytes 4–11 of a received frame.
        /// </summary>
        public uint ProId;
        public ushort DevAddr;
        public ushort FunIndex;
    }

    /// <summary>
    /// 待发送的一帧
    /// </summary>
    public class DataFrame
    {
        public byte[] Data;
        public int Offset;
        public int Size;
    }
}
