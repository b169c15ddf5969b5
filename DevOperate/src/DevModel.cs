/*
 * Defines the parameter objects that FrameBuild turns into frame payloads and reads back from
 * replies. Every DevObject can be cloned by a serialize and deserialize round trip through
 * ObjHelper. Each Pro* module class pairs a ProParam module address with one nested parameter
 * object, and FrameBuild flattens the nested public fields into 32-bit words. Preset, password and
 * system commands derive from DevObject directly, so they carry no module address or preset words.
 * The order in which fields are declared is the order of their words in a frame.
 */
using System;
using System.Text;
using AppHelper;

namespace DevOperate
{
    /// <summary>
    /// 可序列化、可深拷贝的设备对象
    /// </summary>
    [Serializable]
    public abstract class DevObject : ICloneable
    {
        public object Clone()
        {
            // The clone is built from ObjHelper.SerializeObject of this instance fed into
            // ObjHelper.DeserializeObject, so every field reachable from the object must be
            // serializable, which is why each class here carries [Serializable].
            return ObjHelper.DeserializeObject(ObjHelper.SerializeObject(this));
        }
    }

    /// <summary>
    /// 模块地址（ModuleDt 的 mdindex）
    /// </summary>
    [Serializable]
    public class ModuleIndex
    {
        /// <summary>
        /// FrameBuild.AddFields and GetFields skip any ModuleIndex field; BuildFrame writes Index
        /// as the first payload word of a ProParam instead.
        /// </summary>
        public ushort Index;
    }

    /// <summary>
    /// 带模块地址的参数对象；帧数据：模块地址、预设号、各字段
    /// </summary>
    [Serializable]
    public abstract class ProParam : DevObject
    {
        /// <summary>
        /// Created with every instance so BuildFrame can read DevModule.Index without a null check.
        /// </summary>
        public ModuleIndex DevModule = new ModuleIndex();
    }

    #region 参数
    [Serializable]
    public class Gain : DevObject
    {
        /// <summary>
        /// A float field goes on the wire as its IEEE bit pattern, so 1.0f becomes the word
        /// 0x3F800000.
        /// </summary>
        public float Value;
        /// <summary>
        /// Byte fields still take a full 32-bit word each; on read-back only the low 8 bits are
        /// kept.
        /// </summary>
        public byte Mute;
        public byte Phase;
    }

    [Serializable]
    public class Peq : DevObject
    {
        /// <summary>
        /// The words follow declaration order: Fc, Gain, Q, Type, Bypass. A ProPeq with module
        /// address 2 and preset 0 therefore sends 2, 0, Fc, the Gain bits, the Q bits, Type and
        /// Bypass, which is 7 words.
        /// </summary>
        public uint Fc;
        public float Gain;
        public float Q;
        public byte Type;
        public byte Bypass;
    }

    [Serializable]
    public class Hlpf : DevObject
    {
        public uint Fc;
        public byte Type;
        public byte Bypass;
    }

    [Serializable]
    public class RmsDrc : DevObject
    {
        public uint Attack;
        public byte Bypass;
        public float Ratio;
        public uint Release;
        public float Thrd;
    }

    [Serializable]
    public class PeakDrc : DevObject
    {
        public uint Attack;
        /// <summary>
        /// This is a uint, not a byte as in RmsDrc, but it still fills one word. The layout matches
        /// RmsDrc; only the read-back conversion differs.
        /// </summary>
        public uint Bypass;
        public float Ratio;
        public uint Release;
        public float Thrd;
    }

    [Serializable]
    public class Bypass : DevObject
    {
        public uint BpValue;
    }

    [Serializable]
    public class Mixer : DevObject
    {
        public float Gain;
        public byte Mute;
        public byte Phase;
    }

    [Serializable]
    public class Delay : DevObject
    {
        public float Time;
    }

    [Serializable]
    public class InMode : DevObject
    {
        public uint Mode;
    }

    [Serializable]
    public class RemDelay : DevObject
    {
        public uint Time;
    }

    [Serializable]
    public class ChannelMode : DevObject
    {
        public byte Chn;
        public byte Site;
        public byte Side;
        public byte Speaker;
    }

    [Serializable]
    public class DspVu : DevObject
    {
        public float Level;
    }

    [Serializable]
    public class SineWave : DevObject
    {
        public uint Freq;
        public float Gain;
        public byte OnOff;
    }

    [Serializable]
    public class Noise : DevObject
    {
        public float Gain;
        public byte OnOff;
    }

    [Serializable]
    public class DevRoute : DevObject
    {
        public uint Mode;
    }
    #endregion

    #region 模块
    [Serializable]
    public class ProGain : ProParam { public Gain Gain = new Gain(); }
    [Serializable]
    public class ProMcuGain : ProParam { public Gain Gain = new Gain(); }
    [Serializable]
    public class ProPeq : ProParam { public Peq Peq = new Peq(); }
    [Serializable]
    public class ProHlpf : ProParam { public Hlpf Hlpf = new Hlpf(); }
    [Serializable]
    public class ProHlp : ProParam { public Hlpf Hlpf = new Hlpf(); }
    [Serializable]
    public class ProRmsDrc : ProParam { public RmsDrc RmsDrc = new RmsDrc(); }
    [Serializable]
    public class ProPeakDrc : ProParam { public PeakDrc PeakDrc = new PeakDrc(); }
    [Serializable]
    public class ProBypass : ProParam { public Bypass Bypass = new Bypass(); }
    [Serializable]
    public class ProMixer : ProParam { public Mixer Mixer = new Mixer(); }
    [Serializable]
    public class ProIOMixer : ProParam { public Mixer Mixer = new Mixer(); }
    [Serializable]
    public class ProDelay : ProParam { public Delay Delay = new Delay(); }
    [Serializable]
    public class ProInputMode : ProParam { public InMode InputMode = new InMode(); }
    [Serializable]
    public class ProAudio : ProParam { public InMode InputMode = new InMode(); }
    /// <summary>
    /// A plain field on the module itself becomes one word right after the module address and
    /// preset.
    /// </summary>
    [Serializable]
    public class ProIOTest : ProParam { public uint On; }
    [Serializable]
    public class ProRemDelay : ProParam { public RemDelay RemDelay = new RemDelay(); }
    [Serializable]
    public class ProOutMode : ProParam { public ChannelMode OutputMode = new ChannelMode(); }
    [Serializable]
    public class ProChMode : ProParam { public ChannelMode ChMode = new ChannelMode(); }
    [Serializable]
    public class ProDspVu : ProParam { public DspVu DspVu = new DspVu(); }
    [Serializable]
    public class ProSineWave : ProParam { public SineWave SineWave = new SineWave(); }
    [Serializable]
    public class ProPinkNoise : ProParam { public Noise PinkNoise = new Noise(); }
    [Serializable]
    public class ProWhiteNoise : ProParam { public Noise WhiteNoise = new Noise(); }
    [Serializable]
    public class ProRouteMode : ProParam { public DevRoute DevRoute = new DevRoute(); }
    /// <summary>
    /// With no fields of its own, the payload is only the module address and preset words.
    /// </summary>
    [Serializable]
    public class ProInputConfig : ProParam { }
    #endregion

    #region 预设与系统命令
    /// <summary>
    /// 保存预设（名称为 UTF-8，最多 32 字节）；0x11 时读取预设名称
    /// </summary>
    [Serializable]
    public class ProPresetSave : DevObject
    {
        /// <summary>
        /// Since this class is not a ProParam, the payload starts straight with PresetNo, followed
        /// by the 8 name words, 9 words in all.
        /// </summary>
        public uint PresetNo;
        /// <summary>
        /// Sent as exactly 32 bytes, which is 8 words. A longer array is cut to 32 bytes and a
        /// shorter or null one is zero-padded. On read-back the field receives all 32 bytes,
        /// padding included.
        /// </summary>
        public byte[] PresetName;
    }

    [Serializable]
    public class ProPresetCopy : DevObject
    {
        public uint PresetNo;
        public uint SaveFlag;
    }

    [Serializable]
    public class ProPresetLoad : DevObject
    {
        public uint LoadNo;
    }

    /// <summary>
    /// Has no fields, so its frame carries zero payload words.
    /// </summary>
    [Serializable]
    public class ProPresetInfoGet : DevObject { }

    /// <summary>
    /// 删除预设：Valid 为预设位掩码
    /// </summary>
    [Serializable]
    public class ProDelPreset : DevObject
    {
        public uint Valid;
    }

    [Serializable]
    public class ProReset : DevObject { }

    /// <summary>
    /// 密码：8 字节 UTF-8，分为两个 32 位数
    /// </summary>
    [Serializable]
    public class Password : DevObject
    {
        public uint Pw1;
        public uint Pw2;

        /// <summary>
        /// Joins the two words into 8 bytes in BitConverter's byte order and decodes them as UTF-8.
        /// TrimEnd removes the zero padding, so a short password stored with trailing zero bytes
        /// comes back without them.
        /// </summary>
        public override string ToString()
        {
            byte[] b = new byte[8];
            BitConverter.GetBytes(Pw1).CopyTo(b, 0);
            BitConverter.GetBytes(Pw2).CopyTo(b, 4);
            return Encoding.UTF8.GetString(b).TrimEnd('\0');
        }
    }

    [Serializable]
    public class PasswordHead : DevObject
    {
        public uint PasswordId;
    }

    [Serializable]
    public class ProPassword : DevObject
    {
        /// <summary>
        /// Head comes before Password in declaration order, so the payload is PasswordId, Pw1, Pw2.
        /// </summary>
        public PasswordHead Head = new PasswordHead();
        public Password Password = new Password();
    }

    /// <summary>
    /// DevVersion and ProDevInf do not derive from DevObject, so they have no Clone.
    /// </summary>
    [Serializable]
    public class DevVersion
    {
        public byte Rev1;
        public byte Rev2;
        public byte Rev3;
    }

    /// <summary>
    /// 设备信息（搜索设备的返回）
    /// </summary>
    [Serializable]
    public class ProDevInf
    {
        public uint ProId;
        public ushort DevAddr;
        public string CpuId;
        public int CpVer;
        public Password Pw1 = new Password();
        public DevVersion DevVer = new DevVersion();
        public string DevDate;
    }
    #endregion
}
