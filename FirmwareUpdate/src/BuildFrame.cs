/*
 * Builds the updater's frames in the device protocol's layout: AA 55 5A 5A, product id, device
 * address (65535, broadcast), command, payload length in 32-bit words, the payload words and a
 * checksum that is the two's complement of the length plus the payload words. CommandFormat
 * carries one of the payload types below; BuildBlock carries one 128-byte block of the image
 * (command 0x0102: block number, byte count, then the bytes padded to whole words).
 */
using System;
using System.Collections.Generic;

namespace FirmwareUpdate
{
    /// <summary>
    /// 握手 0=进入升级 1=升级结束
    /// </summary>
    class Ask
    {
        public uint AskId;
    }

    /// <summary>
    /// 固件长度（字节）
    /// </summary>
    class DataLen
    {
        public uint Len;
    }

    /// <summary>
    /// 是否擦除应用数据 1=擦除
    /// </summary>
    class PresetDel
    {
        public uint Del;
    }

    static class BuildFrame
    {
        /// <summary>
        /// 命令帧
        /// </summary>
        public static byte[] CommandFormat(uint proId, int cmd, object payload)
        {
            uint word = 0;
            if (payload is Ask) word = ((Ask)payload).AskId;
            else if (payload is DataLen) word = ((DataLen)payload).Len;
            else if (payload is PresetDel) word = ((PresetDel)payload).Del;
            return Frame(proId, cmd, new uint[] { word });
        }

        /// <summary>
        /// 数据块帧
        /// </summary>
        public static byte[] BuildBlock(uint proId, byte[] data, int index, int len, int blockNo)
        {
            uint[] words = new uint[2 + (len + 3) / 4];
            words[0] = (uint)blockNo;
            words[1] = (uint)len;
            byte[] block = new byte[(words.Length - 2) * 4];
            Array.Copy(data, index, block, 0, len);
            Buffer.BlockCopy(block, 0, words, 8, block.Length);
            return Frame(proId, 0x0102, words);
        }

        static byte[] Frame(uint proId, int cmd, uint[] words)
        {
            List<byte> frame = new List<byte> { 0xAA, 0x55, 0x5A, 0x5A };
            frame.AddRange(BitConverter.GetBytes(proId));
            frame.AddRange(BitConverter.GetBytes((ushort)65535));
            frame.AddRange(BitConverter.GetBytes((ushort)cmd));
            uint sum = (uint)words.Length;
            frame.AddRange(BitConverter.GetBytes(sum));
            foreach (uint w in words)
            {
                frame.AddRange(BitConverter.GetBytes(w));
                sum += w;
            }
            frame.AddRange(BitConverter.GetBytes(0 - sum));
            return frame.ToArray();
        }
    }
}
