/*
 * Holds everything known about one device: its connection state and identity, per-channel
 * parameter objects in dictionaries keyed by string, single parameter objects, and preset names
 * and flags. Params() flattens all parameter objects into one sequence, which DataReceive searches
 * by module address when a parameter reply arrives. DevArchive and McuPreset store channel
 * parameters as arrays instead of dictionaries. DevFactory bundles presets, their names, the
 * current and boot preset, and one MCU snapshot.
 */
using System;
using System.Collections.Generic;

namespace DevOperate
{
    /// <summary>
    /// 设备信息：各模块参数、预设与连接状态
    /// </summary>
    [Serializable]
    public class DevMess
    {
        /// <summary>
        /// DataReceive only ever sets this to true, after a successful link test.
        /// </summary>
        public bool Online;
        public int CpVer;
        public ProDevInf DevInf;
        public BaseMode BaseMode;
        public ProPassword Password = new ProPassword();
        public Dictionary<string, string> InputNames = new Dictionary<string, string>();
        public Dictionary<string, string> OutputNames = new Dictionary<string, string>();
        public int InputNum;
        public int OutputNum;
        public int InPeqCount;
        public int OutPeqCount;
        public Dictionary<string, ProGain> GainList = new Dictionary<string, ProGain>();
        public Dictionary<string, ProMcuGain> McuGainList = new Dictionary<string, ProMcuGain>();
        /// <summary>
        /// Each key maps to an array of PEQ objects, and Params() yields every element.
        /// </summary>
        public Dictionary<string, ProPeq[]> PeqList = new Dictionary<string, ProPeq[]>();
        public Dictionary<string, ProHlpf> HpfList = new Dictionary<string, ProHlpf>();
        public Dictionary<string, ProHlpf> LpfList = new Dictionary<string, ProHlpf>();
        public Dictionary<string, ProHlp> HpList = new Dictionary<string, ProHlp>();
        public Dictionary<string, ProHlp> LpList = new Dictionary<string, ProHlp>();
        public Dictionary<string, ProRmsDrc> CompList = new Dictionary<string, ProRmsDrc>();
        public Dictionary<string, ProRmsDrc> NoiseGateList = new Dictionary<string, ProRmsDrc>();
        public Dictionary<string, ProPeakDrc> ClipList = new Dictionary<string, ProPeakDrc>();
        public Dictionary<string, ProBypass> ClipBypassList = new Dictionary<string, ProBypass>();
        public Dictionary<string, ProBypass> CompBypassList = new Dictionary<string, ProBypass>();
        public Dictionary<string, ProBypass> NgBypassList = new Dictionary<string, ProBypass>();
        public Dictionary<string, ProMixer> MixerList = new Dictionary<string, ProMixer>();
        public Dictionary<string, ProDelay> DelayList = new Dictionary<string, ProDelay>();
        public Dictionary<string, ProOutMode> OutModeList = new Dictionary<string, ProOutMode>();
        public Dictionary<string, ProChMode> ChModeList = new Dictionary<string, ProChMode>();
        public Dictionary<string, ProDspVu> DspVuList = new Dictionary<string, ProDspVu>();
        public Dictionary<string, ProIOMixer> TestList = new Dictionary<string, ProIOMixer>();
        public Dictionary<string, ProRemDelay> RemDelayList = new Dictionary<string, ProRemDelay>();
        /// <summary>
        /// A two-level map keyed first by a uint and then by a string, and Params() yields each
        /// inner value.
        /// </summary>
        public Dictionary<uint, Dictionary<string, ProIOMixer>> IOMixerList = new Dictionary<uint, Dictionary<string, ProIOMixer>>();
        public ProInputMode InputMode = new ProInputMode();
        public ProInputConfig InputConfig = new ProInputConfig();
        public ProAudio Audio = new ProAudio();
        public ProIOTest IOTest = new ProIOTest();
        public ProSineWave DevSineWave = new ProSineWave();
        public ProPinkNoise DevPinkNoise = new ProPinkNoise();
        public ProWhiteNoise DevWhiteNoise = new ProWhiteNoise();
        public ProRouteMode RouteMode = new ProRouteMode();
        /// <summary>
        /// 预设快照（1 = 默认，20 = 调用前备份）
        /// </summary>
        public DevArchive[] Aarhive;
        /// <summary>
        /// Indexed by the preset number in a name reply, and a decoded name is stored only when
        /// that number is in range.
        /// </summary>
        public string[] ArchiveNames;
        /// <summary>
        /// 预设标志：1 = 已保存
        /// </summary>
        public byte[] PresetFlag = new byte[10];
        /// <summary>
        /// 读写的预设号，0 = 当前参数
        /// </summary>
        public byte PresetIndex;
        /// <summary>
        /// BootPreset keeps the full word from a preset-info reply, while CurrentPreset keeps only
        /// its low byte.
        /// </summary>
        public uint BootPreset;
        public byte CurrentPreset;

        /// <summary>
        /// 所有带模块地址的参数对象
        /// </summary>
        public IEnumerable<ProParam> Params()
        {
            // The dictionaries are read through the non-generic IDictionary so that different
            // value types fit in one array. Each value is cast to ProParam during enumeration, so
            // a value that does not derive from it throws InvalidCastException.
            var lists = new System.Collections.IDictionary[] { GainList, McuGainList, HpfList, LpfList, HpList, LpList, CompList, NoiseGateList,
                ClipList, ClipBypassList, CompBypassList, NgBypassList, MixerList, DelayList, OutModeList, ChModeList, DspVuList, TestList, RemDelayList };
            foreach (var list in lists)
                foreach (ProParam p in list.Values) yield return p;
            // The PEQ arrays and nested IOMixer maps come after the plain dictionaries, and the
            // eight single objects come last. This order decides which object a module-index
            // search finds first when two share an index.
            foreach (ProPeq[] peqs in PeqList.Values)
                foreach (ProPeq p in peqs) yield return p;
            foreach (var mode in IOMixerList.Values)
                foreach (ProIOMixer p in mode.Values) yield return p;
            // Enumeration is lazy, so adding or removing dictionary entries while a caller is
            // still iterating throws InvalidOperationException.
            foreach (ProParam p in new ProParam[] { InputMode, InputConfig, Audio, IOTest, DevSineWave, DevPinkNoise, DevWhiteNoise, RouteMode })
                yield return p;
        }
    }

    /// <summary>
    /// 一个预设的参数快照
    /// </summary>
    [Serializable]
    public class DevArchive
    {
        public ProSineWave DevSineWave;
        public ProPinkNoise DevPinkNoise;
        public ProWhiteNoise DevWhiteNoise;
        public ProRouteMode RouteMode;
        public byte PresetIndex;
        public ProDelay[] InDelayList;
        public ProDelay[] OutDelayList;
        public ProGain[] InGainList;
        public ProGain[] OutGainList;
        public int InPeqCount;
        /// <summary>
        /// Two-dimensional arrays, unlike the per-key arrays in DevMess.PeqList.
        /// </summary>
        public ProPeq[,] InPeqList;
        public ProPeq[,] OutPeqList;
        public ProBypass[] NgBypassList;
        public ProBypass[] ClipBypassList;
        public ProRmsDrc[] NoiseGateList;
        public ProRmsDrc[] CompList;
        public ProPeakDrc[] ClipList;
        public ProHlpf[] HpfList;
        public ProHlpf[] LpfList;
        public ProInputMode InputMode;
        public ProChMode[] ChModeList;
        public ProMixer[] MixerList;
    }

    /// <summary>
    /// MCU 参数快照
    /// </summary>
    [Serializable]
    public class McuPreset
    {
        public ProAudio Audio;
        public ProInputConfig InputCfg;
        public ProIOTest IOTest;
        public ProChMode[] ChModeList;
        public ProHlp[] HpList;
        public ProHlp[] LpList;
        public ProMcuGain[] McuGainList;
        public ProIOMixer[] TestList;
        /// <summary>
        /// Two-dimensional counterpart of the nested DevMess.IOMixerList.
        /// </summary>
        public ProIOMixer[,] IOMixerList;
        public ProRemDelay[] RemDelayList;
    }

    /// <summary>
    /// 预设文件
    /// </summary>
    [Serializable]
    public class DevFactory
    {
        public uint ProId;
        public string DevUint;
        public string[] PresetNames;
        public DevArchive[] Presets;
        public byte CurrentPreset;
        public uint BootPreset;
        /// <summary>
        /// The MCU snapshot is stored once per file, next to the preset array, and not inside each
        /// preset.
        /// </summary>
        public McuPreset McuPreset;
    }

    /// <summary>
    /// 均衡器方案文件
    /// </summary>
    [Serializable]
    public class DevEqPreset
    {
    }
}
