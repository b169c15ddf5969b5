/*
 * Builds the in-memory project model for a DSP device from two lookup tables: a module table (rows
 * carrying module, channel, mdindex and xh) and a default-variable table (rows carrying module,
 * chntype, parmname and defvalue). InlitTable defines the project table schema and stores it in
 * CSysMess.ProjectDt. InlitDevMess dispatches each distinct module name to a private Inlit*
 * builder and returns a DevMess holding the results. Each builder selects its module rows, then
 * looks up defaults by module, chntype and parmname and parses defvalue strings, some of which are
 * comma-separated lists consumed in row order. InitlRoute must run after a row's "mess" column
 * holds that DevMess, because it derives the input, output and route lists from its MixerList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace DevOperate
{
    /// <summary>
    /// Holds only static members; the only shared state it writes is CSysMess.ProjectDt, plus the
    /// DataRow and name dictionaries that callers pass in.
    /// </summary>
    public class DevHelper
    {
        /// <summary>
        /// 初始化工程表
        /// </summary>
        public static void InlitTable()
        {
            var listDs = new DataTable();
            listDs.Columns.Add("guid", typeof(string));
            listDs.Columns.Add("proid", typeof(uint));
            listDs.Columns.Add("cpuid", typeof(string));
            listDs.Columns.Add("addr", typeof(ushort));
            listDs.Columns.Add("xh", typeof(int));
            listDs.Columns.Add("devname", typeof(string));
            listDs.Columns.Add("unit", typeof(string));
            // These two columns and the ones below store object references (DataTable, DevMess,
            // generic lists) rather than scalar values, so a row carries live objects that other
            // code can change in place.
            listDs.Columns.Add("dt", typeof(DataTable));
            listDs.Columns.Add("defdt", typeof(DataTable));
            // Filled with the DevMess returned by InlitDevMess; InitlRoute reads it back with an
            // "as DevMess" cast.
            listDs.Columns.Add("mess", typeof(DevMess));
            // inputnum and outputnum are written by InlitDevMess, and only when the module table
            // contains a GAIN module.
            listDs.Columns.Add("inputnum", typeof(int));
            listDs.Columns.Add("outputnum", typeof(int));
            listDs.Columns.Add("ingains", typeof(string));
            listDs.Columns.Add("outgains", typeof(string));
            // inputlist, outputlist and routelist are filled by InitlRoute from the mixer state.
            listDs.Columns.Add("inputlist", typeof(List<string>));
            listDs.Columns.Add("outputlist", typeof(List<string>));
            listDs.Columns.Add("routelist", typeof(List<string>));
            listDs.Columns.Add("eqshownum", typeof(List<int>));
            // Replaces the shared project table; callers that kept a reference to the previous
            // table keep seeing the old rows.
            CSysMess.ProjectDt = listDs;
        }

        /// <summary>
        /// 初始化设备信息
        /// </summary>
        /// <param name="mdDt">module信息</param>
        /// <param name="defVarDt">defVar信息</param>
        /// <param name="curRow">当前设备行信息</param>
        /// <returns></returns>
        public static DevMess InlitDevMess(DataTable mdDt, DataTable defVarDt, DataRow curRow)
        {
            var devMess = new DevMess();
            // Collects distinct module names in order of first appearance, so each builder below
            // runs at most once even though a module usually has one row per channel.
            var moduleList = new List<string>();
            foreach (DataRow dr in mdDt.Rows)
            {
                if (!moduleList.Contains(dr["module"].ToString()))
                {
                    moduleList.Add(dr["module"].ToString());
                }
            }

            // Module names with no matching case are ignored, and any DevMess member whose module
            // is absent keeps whatever value the DevMess constructor gave it.
            foreach (var module in moduleList)
            {
                switch (module)
                {
                    case "GAIN":
                        // The counters start at zero and are passed by ref, so after the call they
                        // hold the counts that InlitGain found.
                        var inputNum = 0;
                        var outputNum = 0;
                        // InputNames and OutputNames are filled in place by InlitGain, so they
                        // must already exist on the new DevMess; a channel already present in them
                        // would make Dictionary.Add throw.
                        devMess.GainList = DevHelper.InlitGain(mdDt, defVarDt, ref inputNum, ref outputNum,
                            devMess.InputNames, devMess.OutputNames);
                        devMess.InputNum = inputNum;
                        devMess.OutputNum = outputNum;
                        // curRow must have inputnum and outputnum columns, as the schema from
                        // InlitTable provides; these are the only writes this method makes to
                        // curRow.
                        curRow["inputnum"] = inputNum;
                        curRow["outputnum"] = outputNum;
                        break;
                    case "MCUGAIN":
                        devMess.McuGainList = InlitMcuGain(mdDt, defVarDt);
                        break;
                    case "PEQ":
                        var inPeqCount = 0;
                        var outPeqCount = 0;
                        // Each counter ends up holding the band count of the last input or output
                        // PEQ channel visited, not a total over channels.
                        devMess.PeqList = InlitPeq(mdDt, defVarDt, ref inPeqCount, ref outPeqCount);
                        devMess.InPeqCount = inPeqCount;
                        devMess.OutPeqCount = outPeqCount;
                        break;
                    case "HPF":
                        devMess.HpfList = InlitHPF(mdDt, defVarDt);
                        break;
                    case "LPF":
                        devMess.LpfList = InlitLPF(mdDt, defVarDt);
                        break;
                    case "RMS_DRC":
                        devMess.CompList = DevHelper.InlitComp(mdDt, defVarDt);
                        break;
                    case "PEAK_DRC":
                        devMess.ClipList = DevHelper.InlitClip(mdDt, defVarDt);
                        break;
                    case "PEAK_DRC_BPS":
                        devMess.ClipBypassList = DevHelper.InlitClipBp(mdDt, defVarDt);
                        break;
                    case "COMP_BPS":
                        devMess.CompBypassList = DevHelper.InlitCompBp(mdDt, defVarDt);
                        break;
                    case "NG":
                        devMess.NoiseGateList = DevHelper.InlitNg(mdDt, defVarDt);
                        break;
                    case "NG_BPS":
                        devMess.NgBypassList = DevHelper.InlitNgBp(mdDt, defVarDt);
                        break;
                    case "MIXER":
                        devMess.MixerList = DevHelper.InlitMixer(mdDt, defVarDt);
                        break;
                    case "DELAY":
                        devMess.DelayList = DevHelper.InlitDelay(mdDt, defVarDt);
                        break;
                    case "IN_MODE":
                        // IN_MODE, AUDIO, IO_TEST, SINE_WAVE, the noise generators and MODE are
                        // single-instance modules: their builders use only the first module row.
                        devMess.InputMode = DevHelper.InlitInMode(mdDt, defVarDt);
                        break;
                    case "OUT_MODE":
                        devMess.OutModeList = InlitOutMode(mdDt, defVarDt);
                        break;
                    case "CH_MODE":
                        devMess.ChModeList = InlitChMode(mdDt, defVarDt);
                        break;
                    case "VU":
                        devMess.DspVuList = DevHelper.InlitVu(mdDt, defVarDt);
                        break;
                    case "SINE_WAVE":
                        devMess.DevSineWave = DevHelper.InlitSineWave(mdDt, defVarDt);
                        break;
                    case "PINK_NOISE":
                        devMess.DevPinkNoise = DevHelper.InlitPinkNoise(mdDt, defVarDt);
                        break;
                    case "WHITE_NOISE":
                        devMess.DevWhiteNoise = DevHelper.InlitWhiteNoise(mdDt, defVarDt);
                        break;
                    case "MODE":
                        devMess.RouteMode = DevHelper.InlitRouteMode(mdDt, defVarDt);
                        break;
                    case "TEST_SIGNAL":
                        devMess.TestList = DevHelper.InlitTestSignal(mdDt, defVarDt);
                        break;
                    case "REM_DELAY":
                        devMess.RemDelayList = DevHelper.InlitRemDelay(mdDt, defVarDt);
                        break;
                    case "IO_MIXER":
                        devMess.IOMixerList = DevHelper.InlitIOMixer(mdDt, defVarDt);
                        break;
                    case "IO_TEST":
                        devMess.IOTest = InlitIOText(mdDt, defVarDt);
                        break;
                    case "AUDIO":
                        devMess.Audio = InlitAudio(mdDt, defVarDt);
                        break;
                    case "HP":
                        devMess.HpList = InlitHP(mdDt, defVarDt);
                        break;
                    case "LP":
                        devMess.LpList = InlitLP(mdDt, defVarDt);
                        break;
                }
            }

            // Every DevMess gets 32 archive slots and a name array of the same length; both start
            // with null entries, since nothing here fills them.
            var deviceArchive = new DevArchive[32];
            var archiveNames = new string[deviceArchive.Length];

            devMess.Aarhive = deviceArchive;
            devMess.ArchiveNames = archiveNames;

            return devMess;
        }

        /// <summary>
        /// 初始化路由
        /// </summary>
        /// <param name="dr">当前设备行信息</param>
        public static void InitlRoute(DataRow dr)
        {
            // The three lists are built fresh on each call and are handed to the row at the end,
            // replacing any lists it held before.
            var inputList = new List<string>();
            var outputList = new List<string>();
            var routeList = new List<string>();

            inputList.Clear();
            outputList.Clear();
            routeList.Clear();

            // These four mixer crosspoints get a gain of -6 on every call, before the mute check,
            // so muted crosspoints among them are changed too.
            string[] myliststrarray =
	            {
	                "In0-Out6", "In0-Out7", "In1-Out6", "In1-Out7"
	            };
            var myliststrarraylist = myliststrarray.ToList();
            // If the "mess" cell is empty or holds something other than a DevMess, the cast yields
            // null and the MixerList access throws NullReferenceException; InlitDevMess must have
            // been run and its result stored first.
            var devMess = dr["mess"] as DevMess;
            foreach (string key in devMess.MixerList.Keys)
            {
                // Writes into the shared DevMess, so the change is visible to everyone holding
                // that object, not just to this route calculation.
                if (myliststrarraylist.Contains(key))
                    devMess.MixerList[key].Mixer.Gain = -6;
                // A Mute of 1 means the crosspoint is off, as set by InlitMixer; such keys
                // contribute nothing to the input, output or route lists.
                if (devMess.MixerList[key].Mixer.Mute == 1)
                {
                    continue;
                }
                // Keys are expected in "input-output" form, for example "In0-Out6" gives "In0" and
                // "Out6"; a key with no '-' would make name[1] throw IndexOutOfRangeException.
                var name = key.Split('-');
                // The Contains checks keep the input and output lists free of duplicates, while
                // routeList gets every unmuted key exactly once because dictionary keys are
                // unique.
                if (!inputList.Contains(name[0]))
                {
                    inputList.Add(name[0]);
                }
                if (!outputList.Contains(name[1]))
                {
                    outputList.Add(name[1]);
                }
                routeList.Add(key);
            }
            // Default string ordering is used, so multi-digit channel numbers sort by text: "In10"
            // comes before "In2".
            inputList.Sort();
            outputList.Sort();

            dr["inputlist"] = inputList;
            dr["outputlist"] = outputList;
            dr["routelist"] = routeList;
        }

        /// <summary>
        /// 初始化输入输出增益
        /// </summary>
        /// <param name="mdDt">module信息</param>
        /// <param name="defVarDt">DefVar信息</param>
        /// <param name="inputNum">输入通道设备数</param>
        /// <param name="outputNum">输出通道设备数</param>
        /// <returns></returns>
        private static Dictionary<string, ProGain> InlitGain(DataTable mdDt, DataTable defVarDt, ref int inputNum, ref int outputNum,
            Dictionary<string, string> inputNames, Dictionary<string, string> outputNames)
        {
            // Keys are channel names from the module table; every GAIN row yields one entry, and a
            // repeated channel name makes Add throw.
            var gainList = new Dictionary<string, ProGain>();
            var mdRows = mdDt.Select("module='GAIN'");
            //增益
            var str = "module='GAIN' and chntype='Out'";
            // Defaults are looked up with chntype 'Out' for both input and output channels; Mute
            // and Phase come from the first matching row only, so all channels share them.
            var muteRows = defVarDt.Select(str + " and parmname='Mute'");
            var phaseRows = defVarDt.Select(str + " and parmname='Phase'");
            var gainRows = defVarDt.Select(str + " and parmname='Gain'");
            // Gain defaults are one comma-separated list consumed in row order: the n-th GAIN row
            // takes the n-th value, so the list needs at least as many entries as there are GAIN
            // rows.
            var gains = gainRows[0]["defvalue"].ToString().Split(',');
            var num = 0;

            CultureInfo check = CultureInfo.InvariantCulture;
            foreach (var mdr in mdRows)
            {
                var proGain = new ProGain() { Gain = new Gain() };
                // Any channel whose name contains "In" counts as an input; everything else,
                // including "Main", gets an output display name.
                if (mdr["channel"].ToString().Contains("In"))
                {
                    // Display names are numbered from 1 in row order; for rows In1, In2, Out1,
                    // Out2 the names are "In 1", "In 2", "Out 1", "Out 2" and both counters end at
                    // 2.
                    inputNames.Add(mdr["channel"].ToString(), "In " + (inputNum + 1));
                    inputNum++;
                }
                else
                {
                    outputNames.Add(mdr["channel"].ToString(), "Out " + (outputNum + 1));
                }
                // mdindex goes through its string form, so a non-numeric or out-of-range value
                // throws FormatException or OverflowException.
                proGain.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());
                proGain.Gain.Mute = Convert.ToByte(muteRows[0]["defvalue"].ToString());
                proGain.Gain.Phase = Convert.ToByte(phaseRows[0]["defvalue"].ToString());
                // InvariantCulture makes "-3.5" parse with a dot as the decimal separator on any
                // system locale.
                proGain.Gain.Value = float.Parse(gains[num], check);
                gainList.Add(mdr["channel"].ToString(), proGain);
                num++;
                // outputNum counts only non-input channels other than "Main", and it is
                // incremented after the name is added, so "Main" takes the current number without
                // advancing it.
                if (mdr["channel"].ToString() != "Main" && !mdr["channel"].ToString().Contains("In"))
                {
                    outputNum++;
                }
            }

            return gainList;
        }

        /// <summary>
        /// 初始化McuGain
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<string, ProMcuGain> InlitMcuGain(DataTable mdDt, DataTable defVarDt)
        {
            // Follows the same pattern as InlitGain, but without display names or counters: one
            // shared Mute and Phase default, and a per-row gain taken from a comma list by row
            // order.
            var proMcuGain = new Dictionary<string, ProMcuGain>();
            var mdRows = mdDt.Select("module='MCUGAIN'");
            var str = "module='MCUGAIN' and chntype='Out'";
            var muteRows = defVarDt.Select(str + " and parmname='Mute'");
            var phaseRows = defVarDt.Select(str + " and parmname='Phase'");
            var gainRows = defVarDt.Select(str + " and parmname='Gain'");
            // An empty result from the Select above makes gainRows[0] throw
            // IndexOutOfRangeException, as do the other [0] lookups in these builders.
            var gains = gainRows[0]["defvalue"].ToString().Split(',');
            var num = 0;
            CultureInfo check = CultureInfo.InvariantCulture;
            foreach (var mdr in mdRows)
            {
                var proMcu = new ProMcuGain() { Gain = new Gain() };
                proMcu.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());
                proMcu.Gain.Mute = Convert.ToByte(muteRows[0]["defvalue"].ToString());
                proMcu.Gain.Phase = Convert.ToByte(phaseRows[0]["defvalue"].ToString());
                proMcu.Gain.Value = float.Parse(gains[num], check);
                proMcuGain.Add(mdr["channel"].ToString(), proMcu);
                num++;
            }
            return proMcuGain;
        }

        /// <summary>
        /// 初始化Peq
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <param name="inPeqCount">输入Peq数量</param>
        /// <param name="outPeqCount">输出Peq数量</param>
        /// <returns></returns>
        private static Dictionary<string, ProPeq[]> InlitPeq(DataTable mdDt, DataTable defVarDt, ref int inPeqCount, ref int outPeqCount)
        {
            // Each channel maps to an array of bands, one slot per PEQ row of that channel.
            var proPeq = new Dictionary<string, ProPeq[]>();
            var mdRows = mdDt.Select("module='PEQ'");
            // The module table has one PEQ row per band, so channel names repeat; this collects
            // each channel once, in order of first appearance.
            var channels = new List<string>();
            foreach (var m in mdRows)
            {
                if (!channels.Contains(m["channel"].ToString()))
                {
                    channels.Add(m["channel"].ToString());
                }
            }
            CultureInfo check = CultureInfo.InvariantCulture;
            // The Fc list is read once and shared by all output channels, indexed by band number
            // (xh), not by row order.
            var fcRows = defVarDt.Select("module='PEQ' and chntype='Out' and parmname='Fc'");
            var fcs = fcRows[0]["defvalue"].ToString().Split(',');
            foreach (var channel in channels)
            {
                var chn = "In";
                // Channels are classified as input or output by whether the name contains "In".
                if (channel.Contains("In"))
                {
                    chn = "In";
                }
                else
                {
                    chn = "Out";
                }
                var peqRows = mdDt.Select("module='PEQ' and channel='" + channel + "'");
                var proPeqs = new ProPeq[peqRows.Length];
                // Overwritten for every channel of that kind, so with Out1 having 3 bands and Out2
                // having 5, outPeqCount ends at 5.
                if (chn == "In")
                {
                    inPeqCount = proPeqs.Length;
                }
                else
                {
                    outPeqCount = proPeqs.Length;
                }

                // Bypass, Gain, Q and Type defaults are chosen by the channel kind, and are looked
                // up again for each band with the same result.
                var str = "module='PEQ' and chntype='" + chn + "'";
                foreach (var mdr in peqRows)
                {
                    var proPeqTemp = new ProPeq();
                    proPeqTemp.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());
                    var bypassRows = defVarDt.Select(str + " and parmname='Bypass'");
                    proPeqTemp.Peq.Bypass = Convert.ToByte(bypassRows[0]["defvalue"].ToString());

                    // Only output bands get a default centre frequency; input bands keep the Fc
                    // value a new ProPeq already has.
                    if (chn != "In")
                    {
                        // For an output band with xh 2 the frequency is fcs[2], so the Fc list
                        // needs an entry for every band index used.
                        proPeqTemp.Peq.Fc = Convert.ToUInt32(fcs[int.Parse(mdr["xh"].ToString())]);
                    }

                    var gainRows = defVarDt.Select(str + " and parmname='Gain'");
                    proPeqTemp.Peq.Gain = Convert.ToByte(gainRows[0]["defvalue"].ToString());
                    var qRows = defVarDt.Select(str + " and parmname='Q'");
                    proPeqTemp.Peq.Q = float.Parse(qRows[0]["defvalue"].ToString(), check);
                    var typeRows = defVarDt.Select(str + " and parmname='Type'");
                    proPeqTemp.Peq.Type = Convert.ToByte(typeRows[0]["defvalue"].ToString());

                    // Placement by xh rather than by loop order keeps bands ordered by band number
                    // even if the module rows arrive out of order.
                    proPeqs[int.Parse(mdr["xh"].ToString())] = proPeqTemp;
                }
                proPeq.Add(channel, proPeqs);
            }

            return proPeq;
        }

        /// <summary>
        /// 初始化输出HPF
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<string, ProHlpf> InlitHPF(DataTable mdDt, DataTable defVarDt)
        {
            // Type, Fc and Bypass defaults are three comma lists consumed in parallel by row
            // order: the n-th HPF row takes entry n of each list.
            var proHlpf = new Dictionary<string, ProHlpf>();
            var mdRows = mdDt.Select("module='HPF'");
            var str = "module='HPF' and chntype='Out'";
            var typeRows = defVarDt.Select(str + " and parmname='Type'");
            // Each list needs at least as many entries as there are HPF rows, otherwise indexing
            // throws IndexOutOfRangeException.
            var types = typeRows[0]["defvalue"].ToString().Split(',');

            var fcRows = defVarDt.Select(str + " and parmname='Fc'");
            var bypassRows = defVarDt.Select(str + " and parmname='Bypass'");
            var bypass = bypassRows[0]["defvalue"].ToString().Split(',');
            var fc = fcRows[0]["defvalue"].ToString().Split(',');
            int num = 0;
            foreach (var mdr in mdRows)
            {
                var proHlpfTemp = new ProHlpf();
                proHlpfTemp.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());
                // Convert.ToByte and Convert.ToUInt32 throw on a negative value or one beyond the
                // type's range.
                proHlpfTemp.Hlpf.Bypass = Convert.ToByte(bypass[num]);
                proHlpfTemp.Hlpf.Fc = Convert.ToUInt32(fc[num]);
                proHlpfTemp.Hlpf.Type = Convert.ToByte(types[num]);

                proHlpf.Add(mdr["channel"].ToString(), proHlpfTemp);
                num++;
            }
            return proHlpf;
        }

        /// <summary>
        /// 初始化输出HP
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<string, ProHlp> InlitHP(DataTable mdDt, DataTable defVarDt)
        {
            // Same row-order list scheme as InlitHPF, but for the HP module and producing ProHlp
            // entries.
            var proHlpf = new Dictionary<string, ProHlp>();
            var mdRows = mdDt.Select("module='HP'");
            var str = "module='HP' and chntype='Out'";
            var typeRows = defVarDt.Select(str + " and parmname='Type'");
            var types = typeRows[0]["defvalue"].ToString().Split(',');

            var fcRows = defVarDt.Select(str + " and parmname='Fc'");
            var bypassRows = defVarDt.Select(str + " and parmname='Bypass'");
            var bypass = bypassRows[0]["defvalue"].ToString().Split(',');
            var fc = fcRows[0]["defvalue"].ToString().Split(',');
            int num = 0;
            foreach (var mdr in mdRows)
            {
                var proHlpfTemp = new ProHlp();
                proHlpfTemp.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());
                proHlpfTemp.Hlpf.Bypass = Convert.ToByte(bypass[num]);
                proHlpfTemp.Hlpf.Fc = Convert.ToUInt32(fc[num]);
                proHlpfTemp.Hlpf.Type = Convert.ToByte(types[num]);

                proHlpf.Add(mdr["channel"].ToString(), proHlpfTemp);
                num++;
            }
            return proHlpf;
        }


        /// <summary>
        /// 初始化输出LP
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<string, ProHlp> InlitLP(DataTable mdDt, DataTable defVarDt)
        {
            // Same row-order list scheme as InlitHP, for the LP module.
            var proHlpf = new Dictionary<string, ProHlp>();
            var mdRows = mdDt.Select("module='LP'");
            var str = "module='LP' and chntype='Out'";
            var typeRows = defVarDt.Select(str + " and parmname='Type'");
            var types = typeRows[0]["defvalue"].ToString().Split(',');

            var fcRows = defVarDt.Select(str + " and parmname='Fc'");
            var bypassRows = defVarDt.Select(str + " and parmname='Bypass'");
            var bypass = bypassRows[0]["defvalue"].ToString().Split(',');
            var fc = fcRows[0]["defvalue"].ToString().Split(',');
            int num = 0;
            foreach (var mdr in mdRows)
            {
                var proHlpfTemp = new ProHlp();
                proHlpfTemp.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());
                proHlpfTemp.Hlpf.Bypass = Convert.ToByte(bypass[num]);
                proHlpfTemp.Hlpf.Fc = Convert.ToUInt32(fc[num]);
                proHlpfTemp.Hlpf.Type = Convert.ToByte(types[num]);

                proHlpf.Add(mdr["channel"].ToString(), proHlpfTemp);
                num++;
            }
            return proHlpf;
        }
        /// <summary>
        /// 初始化输出LPF
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<string, ProHlpf> InlitLPF(DataTable mdDt, DataTable defVarDt)
        {
            // Same row-order list scheme as InlitHPF, for the LPF module.
            var proHlpf = new Dictionary<string, ProHlpf>();
            var mdRows = mdDt.Select("module='LPF'");
            var str = "module='LPF' and chntype='Out'";
            var typeRows = defVarDt.Select(str + " and parmname='Type'");
            var types = typeRows[0]["defvalue"].ToString().Split(',');

            var fcRows = defVarDt.Select(str + " and parmname='Fc'");
            var bypassRows = defVarDt.Select(str + " and parmname='Bypass'");
            var bypass = bypassRows[0]["defvalue"].ToString().Split(',');
            var fc = fcRows[0]["defvalue"].ToString().Split(',');
            int num = 0;
            foreach (var mdr in mdRows)
            {
                var proHlpfTemp = new ProHlpf();
                proHlpfTemp.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());
                proHlpfTemp.Hlpf.Bypass = Convert.ToByte(bypass[num]);
                proHlpfTemp.Hlpf.Fc = Convert.ToUInt32(fc[num]);
                proHlpfTemp.Hlpf.Type = Convert.ToByte(types[num]);

                proHlpf.Add(mdr["channel"].ToString(), proHlpfTemp);
                num++;
            }
            return proHlpf;
        }

        /// <summary>
        /// 初始化压缩器
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<string, ProRmsDrc> InlitComp(DataTable mdDt, DataTable defVarDt)
        {
            // Each RMS_DRC row gets its own ProRmsDrc, but all channels of the same kind share one
            // set of defaults.
            var proComps = new Dictionary<string, ProRmsDrc>();
            var mdRows = mdDt.Select("module='RMS_DRC'");
            CultureInfo check = CultureInfo.InvariantCulture;
            foreach (var mdr in mdRows)
            {
                var proTemp = new ProRmsDrc();
                // Defaults are chosen by channel kind: a name containing "In" uses the input
                // defaults, any other name uses the output defaults.
                var chn = "In";
                if (mdr["channel"].ToString().Contains("In"))
                {
                    chn = "In";
                }
                else
                {
                    chn = "Out";
                }
                // The defaults for RMS_DRC modules are stored in the parameter table under the
                // module name 'COMP', not 'RMS_DRC'.
                var str = "module='COMP' and chntype='" + chn + "'";
                proTemp.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());

                var atackRows = defVarDt.Select(str + " and parmname='Attack'");
                proTemp.RmsDrc.Attack = Convert.ToUInt32(atackRows[0]["defvalue"].ToString());
                var bypassRows = defVarDt.Select(str + " and parmname='Bypass'");
                proTemp.RmsDrc.Bypass = Convert.ToByte(bypassRows[0]["defvalue"].ToString());
                var ratioRows = defVarDt.Select(str + " and parmname='Ratio'");
                // Ratio and Thrd may be fractional and are parsed with InvariantCulture; Attack
                // and Release must be whole numbers.
                proTemp.RmsDrc.Ratio = float.Parse(ratioRows[0]["defvalue"].ToString(), check);
                var releaseRows = defVarDt.Select(str + " and parmname='Release'");
                proTemp.RmsDrc.Release = Convert.ToUInt32(releaseRows[0]["defvalue"].ToString());
                var thrdRows = defVarDt.Select(str + " and parmname='Thrd'");
                proTemp.RmsDrc.Thrd = float.Parse(thrdRows[0]["defvalue"].ToString(), check);

                proComps.Add(mdr["channel"].ToString(), proTemp);
            }
            return proComps;
        }

        /// <summary>
        /// 初始化Clip
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<string, ProPeakDrc> InlitClip(DataTable mdDt, DataTable defVarDt)
        {
            // Builds one ProPeakDrc per PEAK_DRC row, keyed by channel, with defaults chosen by
            // input or output channel kind.
            var proPeak = new Dictionary<string, ProPeakDrc>();
            var mdRows = mdDt.Select("module='PEAK_DRC'");
            CultureInfo check = CultureInfo.InvariantCulture;
            foreach (var mdr in mdRows)
            {
                var proTemp = new ProPeakDrc();
                var chn = "In";
                if (mdr["channel"].ToString().Contains("In"))
                {
                    chn = "In";
                }
                else
                {
                    chn = "Out";
                }
                // The defaults for PEAK_DRC modules are stored in the parameter table under the
                // module name 'CLIP'.
                var str = "module='CLIP' and chntype='" + chn + "'";
                proTemp.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());

                // Parameter table names do not match the field names here: the Hold default fills
                // PeakDrc.Attack and the Knee default fills PeakDrc.Bypass.
                var holdRows = defVarDt.Select(str + " and parmname='Hold'");
                proTemp.PeakDrc.Attack = Convert.ToUInt32(holdRows[0]["defvalue"].ToString());
                var kneeRows = defVarDt.Select(str + " and parmname='Knee'");
                proTemp.PeakDrc.Bypass = Convert.ToUInt32(kneeRows[0]["defvalue"].ToString());
                var ratioRows = defVarDt.Select(str + " and parmname='Ratio'");
                proTemp.PeakDrc.Ratio = float.Parse(ratioRows[0]["defvalue"].ToString(), check);
                var releaseRows = defVarDt.Select(str + " and parmname='Release'");
                proTemp.PeakDrc.Release = Convert.ToUInt32(releaseRows[0]["defvalue"].ToString());
                var thrdRows = defVarDt.Select(str + " and parmname='Thrd'");
                proTemp.PeakDrc.Thrd = float.Parse(thrdRows[0]["defvalue"].ToString(), check);

                proPeak.Add(mdr["channel"].ToString(), proTemp);
            }
            return proPeak;
        }

        /// <summary>
        /// 初始化Clip旁路
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<string, ProBypass> InlitClipBp(DataTable mdDt, DataTable defVarDt)
        {
            // Builds one ProBypass per PEAK_DRC_BPS row; the bypass default is read from module
            // 'CLIP_BPS' for the channel kind.
            var proPeak = new Dictionary<string, ProBypass>();
            var mdRows = mdDt.Select("module='PEAK_DRC_BPS'");
            foreach (var mdr in mdRows)
            {
                var proTemp = new ProBypass();
                var chn = "In";
                if (mdr["channel"].ToString().Contains("In"))
                {
                    chn = "In";
                }
                else
                {
                    chn = "Out";
                }
                proTemp.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());
                var str = "module='CLIP_BPS' and chntype='" + chn + "'";
                var bypassRows = defVarDt.Select(str + "and parmname='Bypass'");

                // BpValue is parsed as an unsigned 32-bit value from the first matching default
                // row.
                proTemp.Bypass.BpValue = Convert.ToUInt32(bypassRows[0]["defvalue"].ToString());

                proPeak.Add(mdr["channel"].ToString(), proTemp);
            }
            return proPeak;
        }

        /// <summary>
        /// 初始化压缩器旁路
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<string, ProBypass> InlitCompBp(DataTable mdDt, DataTable defVarDt)
        {
            // Same pattern as InlitClipBp, with both the module rows and the defaults under
            // 'COMP_BPS'.
            var proPeak = new Dictionary<string, ProBypass>();
            var mdRows = mdDt.Select("module='COMP_BPS'");
            foreach (var mdr in mdRows)
            {
                var proTemp = new ProBypass();
                var chn = "In";
                if (mdr["channel"].ToString().Contains("In"))
                {
                    chn = "In";
                }
                else
                {
                    chn = "Out";
                }
                proTemp.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());
                var str = "module='COMP_BPS' and chntype='" + chn + "'";
                var bypassRows = defVarDt.Select(str + "and parmname='Bypass'");

                proTemp.Bypass.BpValue = Convert.ToUInt32(bypassRows[0]["defvalue"].ToString());

                proPeak.Add(mdr["channel"].ToString(), proTemp);
            }
            return proPeak;
        }
        /// <summary>
        /// 初始化噪声门
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<string, ProRmsDrc> InlitNg(DataTable mdDt, DataTable defVarDt)
        {
            // Noise gate settings reuse the ProRmsDrc type, with the same five parameters as the
            // compressor.
            var proComps = new Dictionary<string, ProRmsDrc>();
            var mdRows = mdDt.Select("module='NG'");
            CultureInfo check = CultureInfo.InvariantCulture;
            foreach (var mdr in mdRows)
            {
                var proTemp = new ProRmsDrc();
                // chn is fixed to "In" here, so every NG row, whatever its channel, takes the
                // defaults stored for chntype 'In'.
                var chn = "In";
                var str = "module='NG' and chntype='" + chn + "'";
                proTemp.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());

                var atackRows = defVarDt.Select(str + " and parmname='Attack'");
                proTemp.RmsDrc.Attack = Convert.ToUInt32(atackRows[0]["defvalue"].ToString());
                var bypassRows = defVarDt.Select(str + " and parmname='Bypass'");
                proTemp.RmsDrc.Bypass = Convert.ToByte(bypassRows[0]["defvalue"].ToString());
                var ratioRows = defVarDt.Select(str + " and parmname='Ratio'");
                proTemp.RmsDrc.Ratio = float.Parse(ratioRows[0]["defvalue"].ToString(), check);
                var releaseRows = defVarDt.Select(str + " and parmname='Release'");
                proTemp.RmsDrc.Release = Convert.ToUInt32(releaseRows[0]["defvalue"].ToString());
                var thrdRows = defVarDt.Select(str + " and parmname='Thrd'");
                proTemp.RmsDrc.Thrd = float.Parse(thrdRows[0]["defvalue"].ToString(), check);

                proComps.Add(mdr["channel"].ToString(), proTemp);
            }
            return proComps;
        }

        /// <summary>
        /// 初始化噪声门旁路
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<string, ProBypass> InlitNgBp(DataTable mdDt, DataTable defVarDt)
        {
            // Same pattern as InlitCompBp, with both the module rows and the defaults under
            // 'NG_BPS'.
            var proPeak = new Dictionary<string, ProBypass>();
            var mdRows = mdDt.Select("module='NG_BPS'");
            foreach (var mdr in mdRows)
            {
                var proTemp = new ProBypass();
                var chn = "In";
                if (mdr["channel"].ToString().Contains("In"))
                {
                    chn = "In";
                }
                else
                {
                    chn = "Out";
                }
                proTemp.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());
                var str = "module='NG_BPS' and chntype='" + chn + "'";
                var bypassRows = defVarDt.Select(str + "and parmname='Bypass'");

                proTemp.Bypass.BpValue = Convert.ToUInt32(bypassRows[0]["defvalue"].ToString());

                proPeak.Add(mdr["channel"].ToString(), proTemp);
            }
            return proPeak;
        }

        /// <summary>
        /// 初始化混音器
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<string, ProMixer> InlitMixer(DataTable mdDt, DataTable defVarDt)
        {
            // Each MIXER row is one crosspoint keyed by its channel string (the "In-Out" form that
            // InitlRoute splits); gain and phase come from one shared default.
            var proMixers = new Dictionary<string, ProMixer>();
            var mdRows = mdDt.Select("module='MIXER'");
            CultureInfo check = CultureInfo.InvariantCulture;
            foreach (var mdr in mdRows)
            {
                var proMixer = new ProMixer();
                proMixer.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());
                var str = "module='MIXER' and chntype='In-Out'";
                var gainRows = defVarDt.Select(str + "and parmname='Gain'");
                proMixer.Mixer.Gain = float.Parse(gainRows[0]["defvalue"].ToString(), check);
                var muteRows = defVarDt.Select(str + "and parmname='Mute'");
                // The Mute default lists the crosspoints that start unmuted: with
                // "In0-Out0,In1-Out1", In0-Out0 gets Mute 0 and In0-Out1 gets Mute 1.
                var mutes = muteRows[0]["defvalue"].ToString().Split(',');
                // Array.IndexOf compares whole strings, so a listed key must match the channel
                // name exactly, including case.
                if (Array.IndexOf(mutes, mdr["channel"].ToString()) >= 0)
                {
                    proMixer.Mixer.Mute = 0;
                }
                else
                {
                    proMixer.Mixer.Mute = 1;
                }
                var phaseRows = defVarDt.Select(str + "and parmname='Phase'");
                proMixer.Mixer.Phase = Byte.Parse(phaseRows[0]["defvalue"].ToString());

                proMixers.Add(mdr["channel"].ToString(), proMixer);
            }
            return proMixers;
        }

        /// <summary>
        /// 初始化IO混音器
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<uint, Dictionary<string, ProIOMixer>> InlitIOMixer(DataTable mdDt, DataTable defVarDt)
        {
            // The outer key is the mixer instance number (xh), and the inner dictionary maps
            // crosspoint channel names to their settings.
            var proIOMixers = new Dictionary<uint, Dictionary<string, ProIOMixer>>();
            var dataView = new DataView(mdDt);
            dataView.RowFilter = "module='IO_MIXER'";
            // ToTable with distinct set to true yields one row per different xh value among
            // IO_MIXER rows, so each mixer instance is built once.
            var mdRows = dataView.ToTable(true, new string[] { "xh" });
            CultureInfo check = CultureInfo.InvariantCulture;
            foreach (DataRow dr in mdRows.Rows)
            {
                var xh = Convert.ToUInt32(dr["xh"]);
                var proIOMixer = new Dictionary<string, ProIOMixer>();
                // The filter compares xh with a quoted value, so it finds this instance's
                // crosspoint rows whether xh is stored as text or as a number.
                var mdsTemp = mdDt.Select("module='IO_MIXER' and xh='" + xh + "'");
                var str = "module='IO_MIXER' and chntype='In-Out'";
                var gainRows = defVarDt.Select(str + "and parmname='Gain'");
                var muteRows = defVarDt.Select(str + "and parmname='Mute'");
                var phaseRows = defVarDt.Select(str + "and parmname='Phase'");
                // The Mute default holds one group per instance, separated by '|', with
                // comma-separated unmuted crosspoints inside each group: "In0-Out0|In1-Out0"
                // unmutes In0-Out0 in instance 0 and In1-Out0 in instance 1.
                var mutes = muteRows[0]["defvalue"].ToString().Split('|');
                // xh selects its own group, so the Mute default needs more groups than the largest
                // xh; otherwise this throws IndexOutOfRangeException.
                var mute = mutes[xh].Split(',');
                foreach (var mdr in mdsTemp)
                {
                    var proIOMixerTemp = new ProIOMixer();
                    proIOMixerTemp.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());
                    proIOMixerTemp.Mixer.Gain = float.Parse(gainRows[0]["defvalue"].ToString(), check);
                    // As in InlitMixer, a crosspoint listed in its group starts unmuted (0), and
                    // any other starts muted (1).
                    if (Array.IndexOf(mute, mdr["channel"].ToString()) >= 0)
                    {
                        proIOMixerTemp.Mixer.Mute = 0;
                    }
                    else
                    {
                        proIOMixerTemp.Mixer.Mute = 1;
                    }
                    proIOMixerTemp.Mixer.Phase = Byte.Parse(phaseRows[0]["defvalue"].ToString());
                    proIOMixer.Add(mdr["channel"].ToString(), proIOMixerTemp);
                }
                proIOMixers.Add(xh, proIOMixer);
            }
            return proIOMixers;
        }

        /// <summary>
        /// 初始化测试信号
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<string, ProIOMixer> InlitTestSignal(DataTable mdDt, DataTable defVarDt)
        {
            // Test signal outputs reuse the ProIOMixer type; every TEST_SIGNAL channel gets the
            // same gain, mute and phase defaults from chntype 'Out'.
            var proIOMixer = new Dictionary<string, ProIOMixer>();
            var mdRows = mdDt.Select("module='TEST_SIGNAL'");
            CultureInfo check = CultureInfo.InvariantCulture;
            foreach (var mdr in mdRows)
            {
                var proIOMixerTemp = new ProIOMixer();
                proIOMixerTemp.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());
                var str = "module='TEST_SIGNAL' and chntype='Out'";
                var gainRows = defVarDt.Select(str + "and parmname='Gain'");
                proIOMixerTemp.Mixer.Gain = float.Parse(gainRows[0]["defvalue"].ToString(), check);
                var muteRows = defVarDt.Select(str + "and parmname='Mute'");
                // Unlike the mixers, Mute here is taken directly from the default value rather
                // than from a list of channels.
                proIOMixerTemp.Mixer.Mute = Byte.Parse(muteRows[0]["defvalue"].ToString());
                var phaseRows = defVarDt.Select(str + "and parmname='Phase'");
                proIOMixerTemp.Mixer.Phase = Byte.Parse(phaseRows[0]["defvalue"].ToString());
                proIOMixer.Add(mdr["channel"].ToString(), proIOMixerTemp);
            }
            return proIOMixer;
        }

        /// <summary>
        /// 初始化延时器
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<string, ProDelay> InlitDelay(DataTable mdDt, DataTable defVarDt)
        {
            // Each DELAY row gets its own ProDelay keyed by channel, with the delay time default
            // chosen by channel kind.
            var proDelays = new Dictionary<string, ProDelay>();
            var mdRows = mdDt.Select("module='DELAY'");
            CultureInfo check = CultureInfo.InvariantCulture;
            foreach (var mdr in mdRows)
            {
                var proDelay = new ProDelay();
                var chn = "In";
                if (mdr["channel"].ToString().Contains("In"))
                {
                    chn = "In";
                }
                else
                {
                    chn = "Out";
                }
                proDelay.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());
                var str = "module='DELAY' and chntype='" + chn + "'";
                var bypassRows = defVarDt.Select(str + "and parmname='Bypass'");
                var timeRows = defVarDt.Select(str + "and parmname='Time'");
                // Only Time is set from the defaults; the delay bypass keeps whatever value a new
                // ProDelay has.
                proDelay.Delay.Time = float.Parse(timeRows[0]["defvalue"].ToString(), check);
                proDelays.Add(mdr["channel"].ToString(), proDelay);
            }
            return proDelays;
        }

        /// <summary>
        /// 初始化输入模式
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static ProInputMode InlitInMode(DataTable mdDt, DataTable defVarDt)
        {
            // The returned object is never null: when the module row or its default is missing, an
            // unfilled ProInputMode is returned.
            var proInputMode = new ProInputMode();
            var mdRows = mdDt.Select("module='IN_MODE'");
            var str = "module='IN_MODE' and parmname='Mode'";
            var phaseRows = defVarDt.Select(str);
            // Checking both lengths first lets the [0] lookups below run without an index
            // exception.
            if (mdRows.Length == 0 || phaseRows.Length == 0) return proInputMode;
            // If several IN_MODE rows exist, only the first one's mdindex is used.
            proInputMode.DevModule.Index = Convert.ToUInt16(mdRows[0]["mdindex"].ToString());
            proInputMode.InputMode.Mode = Convert.ToUInt32(phaseRows[0]["defvalue"].ToString());
            return proInputMode;
        }

        /// <summary>
        /// 初始化音频
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static ProAudio InlitAudio(DataTable mdDt, DataTable defVarDt)
        {
            // Same single-instance pattern as InlitInMode for the AUDIO module, filling the
            // InputMode part of a ProAudio.
            var proInputMode = new ProAudio();
            var mdRows = mdDt.Select("module='AUDIO'");
            var str = "module='AUDIO' and parmname='Mode'";
            var phaseRows = defVarDt.Select(str);
            if (mdRows.Length == 0 || phaseRows.Length == 0) return proInputMode;
            proInputMode.DevModule.Index = Convert.ToUInt16(mdRows[0]["mdindex"].ToString());
            proInputMode.InputMode.Mode = Convert.ToUInt32(phaseRows[0]["defvalue"].ToString());
            return proInputMode;
        }

        /// <summary>
        /// 初始化ioTest
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static ProIOTest InlitIOText(DataTable mdDt, DataTable defVarDt)
        {
            // Same single-instance pattern, reading the 'On' default into ProIOTest.On.
            var proIOTest = new ProIOTest();
            var mdRows = mdDt.Select("module='IO_TEST'");
            var str = "module='IO_TEST' and parmname='On'";
            var phaseRows = defVarDt.Select(str);
            if (mdRows.Length == 0 || phaseRows.Length == 0) return proIOTest;
            proIOTest.DevModule.Index = Convert.ToUInt16(mdRows[0]["mdindex"].ToString());
            proIOTest.On = Convert.ToUInt32(phaseRows[0]["defvalue"].ToString());
            return proIOTest;
        }

        /// <summary>
        /// 初始化REM_DELAY
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<string, ProRemDelay> InlitRemDelay(DataTable mdDt, DataTable defVarDt)
        {
            // Every REM_DELAY channel gets the same Time default from the first matching row,
            // whatever its channel kind.
            var proDelays = new Dictionary<string, ProRemDelay>();
            var mdRows = mdDt.Select("module='REM_DELAY'");
            var str = "module='REM_DELAY' and parmname='Time'";
            var timeRows = defVarDt.Select(str);
            foreach (var mdr in mdRows)
            {
                var proDelay = new ProRemDelay();
                proDelay.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());
                // Time is parsed as an unsigned integer here, whereas InlitDelay parses its time
                // as a float.
                proDelay.RemDelay.Time = Convert.ToUInt32(timeRows[0]["defvalue"].ToString());

                proDelays.Add(mdr["channel"].ToString(), proDelay);
            }
            return proDelays;
        }

        /// <summary>
        /// 初始化输出模式
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<string, ProOutMode> InlitOutMode(DataTable mdDt, DataTable defVarDt)
        {
            // Chn, Site, Side and Speaker defaults are four parallel comma lists, read without a
            // chntype filter and consumed by row order.
            var proOutModes = new Dictionary<string, ProOutMode>();
            var mdRows = mdDt.Select("module='OUT_MODE'");
            //波道
            var channelIds = defVarDt.Select("module='OUT_MODE' and parmname='Chn'");
            var channels = channelIds[0]["defvalue"].ToString().Split(',');
            //位置
            var siteIds = defVarDt.Select("module='OUT_MODE' and parmname='Site'");
            var sites = siteIds[0]["defvalue"].ToString().Split(',');
            //侧位
            var sideIds = defVarDt.Select("module='OUT_MODE' and parmname='Side'");
            var sides = sideIds[0]["defvalue"].ToString().Split(',');
            //扬声器
            var speakerIds = defVarDt.Select("module='OUT_MODE' and parmname='Speaker'");
            var speakers = speakerIds[0]["defvalue"].ToString().Split(',');
            // num selects entry n of each list for the n-th OUT_MODE row, so every list needs at
            // least as many entries as there are rows.
            var num = 0;
            foreach (var mdr in mdRows)
            {
                var proOu = new ProOutMode();
                proOu.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());
                // Byte.Parse uses the current culture and throws for values outside 0 to 255 or
                // for non-integer text.
                proOu.OutputMode.Chn = Byte.Parse(channels[num]);
                proOu.OutputMode.Site = Byte.Parse(sites[num]);
                proOu.OutputMode.Side = Byte.Parse(sides[num]);
                proOu.OutputMode.Speaker = Byte.Parse(speakers[num]);
                proOutModes.Add(mdr["channel"].ToString(), proOu);
                num++;
            }
            return proOutModes;
        }

        /// <summary>
        /// 初始化通道模式
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<string, ProChMode> InlitChMode(DataTable mdDt, DataTable defVarDt)
        {
            // Same four-list, row-order scheme as InlitOutMode, for the CH_MODE module and
            // ProChMode.
            var proOutModes = new Dictionary<string, ProChMode>();
            var mdRows = mdDt.Select("module='CH_MODE'");
            //波道
            var channelIds = defVarDt.Select("module='CH_MODE' and parmname='Chn'");
            var channels = channelIds[0]["defvalue"].ToString().Split(',');
            //位置
            var siteIds = defVarDt.Select("module='CH_MODE' and parmname='Site'");
            var sites = siteIds[0]["defvalue"].ToString().Split(',');
            //侧位
            var sideIds = defVarDt.Select("module='CH_MODE' and parmname='Side'");
            var sides = sideIds[0]["defvalue"].ToString().Split(',');
            //扬声器
            var speakerIds = defVarDt.Select("module='CH_MODE' and parmname='Speaker'");
            var speakers = speakerIds[0]["defvalue"].ToString().Split(',');
            var num = 0;
            foreach (var mdr in mdRows)
            {
                var proOu = new ProChMode();
                proOu.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());
                proOu.ChMode.Chn = Byte.Parse(channels[num]);
                proOu.ChMode.Site = Byte.Parse(sites[num]);
                proOu.ChMode.Side = Byte.Parse(sides[num]);
                proOu.ChMode.Speaker = Byte.Parse(speakers[num]);
                proOutModes.Add(mdr["channel"].ToString(), proOu);
                num++;
            }
            return proOutModes;
        }

        /// <summary>
        /// 初始化VU
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static Dictionary<string, ProDspVu> InlitVu(DataTable mdDt, DataTable defVarDt)
        {
            // Meters take nothing from the parameter table; each VU row only gets its module index
            // and a starting level.
            var proDspVus = new Dictionary<string, ProDspVu>();
            var mdRows = mdDt.Select("module='VU'");
            foreach (var mdr in mdRows)
            {
                var proVu = new ProDspVu();
                proVu.DevModule.Index = Convert.ToUInt16(mdr["mdindex"].ToString());
                // The level starts at the fixed value -500 until real readings replace it.
                proVu.DspVu.Level = -500;
                proDspVus.Add(mdr["channel"].ToString(), proVu);
            }
            return proDspVus;
        }

        /// <summary>
        /// 初始化正弦波
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static ProSineWave InlitSineWave(DataTable mdDt, DataTable defVarDt)
        {
            // Like the other single-instance builders, this returns an unfilled object when no
            // SINE_WAVE row exists.
            var proSineWave = new ProSineWave();
            var mdRows = mdDt.Select("module='SINE_WAVE'");
            CultureInfo check = CultureInfo.InvariantCulture;
            // Only the presence of a module row is checked; if the row exists but a Freq, Gain or
            // OnOff default is missing, the [0] lookup throws.
            if (mdRows.Length > 0)
            {
                proSineWave.DevModule.Index = Convert.ToUInt16(mdRows[0]["mdindex"].ToString());
                var freqRows = defVarDt.Select("module='SINE_WAVE' and parmname='Freq'");
                proSineWave.SineWave.Freq = Convert.ToUInt32(freqRows[0]["defvalue"].ToString());
                var gainRows = defVarDt.Select("module='SINE_WAVE' and parmname='Gain'");
                proSineWave.SineWave.Gain = float.Parse(gainRows[0]["defvalue"].ToString(), check);
                var onOffRows = defVarDt.Select("module='SINE_WAVE' and parmname='OnOff'");
                proSineWave.SineWave.OnOff = Convert.ToByte(onOffRows[0]["defvalue"].ToString());
            }
            return proSineWave;
        }

        /// <summary>
        /// 初始化粉红噪声
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static ProPinkNoise InlitPinkNoise(DataTable mdDt, DataTable defVarDt)
        {
            // Same pattern as InlitSineWave for the PINK_NOISE module, with Gain and OnOff only.
            var proSineWave = new ProPinkNoise();
            var mdRows = mdDt.Select("module='PINK_NOISE'");
            CultureInfo check = CultureInfo.InvariantCulture;
            if (mdRows.Length > 0)
            {
                proSineWave.DevModule.Index = Convert.ToUInt16(mdRows[0]["mdindex"].ToString());
                var gainRows = defVarDt.Select("module='PINK_NOISE' and parmname='Gain'");
                proSineWave.PinkNoise.Gain = float.Parse(gainRows[0]["defvalue"].ToString(), check);
                var onOffRows = defVarDt.Select("module='PINK_NOISE' and parmname='OnOff'");
                proSineWave.PinkNoise.OnOff = Convert.ToByte(onOffRows[0]["defvalue"].ToString());
            }
            return proSineWave;
        }

        /// <summary>
        /// 初始化白噪声
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static ProWhiteNoise InlitWhiteNoise(DataTable mdDt, DataTable defVarDt)
        {
            // Same pattern as InlitPinkNoise for the WHITE_NOISE module.
            var proSineWave = new ProWhiteNoise();
            var mdRows = mdDt.Select("module='WHITE_NOISE'");
            CultureInfo check = CultureInfo.InvariantCulture;
            if (mdRows.Length > 0)
            {
                proSineWave.DevModule.Index = Convert.ToUInt16(mdRows[0]["mdindex"].ToString());
                var gainRows = defVarDt.Select("module='WHITE_NOISE' and parmname='Gain'");
                proSineWave.WhiteNoise.Gain = float.Parse(gainRows[0]["defvalue"].ToString(), check);
                var onOffRows = defVarDt.Select("module='WHITE_NOISE' and parmname='OnOff'");
                proSineWave.WhiteNoise.OnOff = Convert.ToByte(onOffRows[0]["defvalue"].ToString());
            }
            return proSineWave;
        }

        /// <summary>
        /// 初始化路由模式
        /// </summary>
        /// <param name="mdDt">模块表</param>
        /// <param name="defVarDt">参数表</param>
        /// <returns></returns>
        private static ProRouteMode InlitRouteMode(DataTable mdDt, DataTable defVarDt)
        {
            // Fills the route mode from the 'MODE' module's Mode default when a module row exists.
            var proDevRoute = new ProRouteMode();
            var mdRows = mdDt.Select("module='MODE'");
            if (mdRows.Length > 0)
            {
                proDevRoute.DevModule.Index = Convert.ToUInt16(mdRows[0]["mdindex"].ToString());
                var move = defVarDt.Select("module='MODE' and parmname='Mode'");
                // uint.Parse uses the current culture and throws on negative or non-integer text.
                proDevRoute.DevRoute.Mode = uint.Parse(move[0]["defvalue"].ToString());
            }
            return proDevRoute;
        }


        /// <summary>
        /// EQ转换值
        /// </summary>
        /// <param name="value">值</param>
        /// <param name="symbol">符号</param>
        /// <returns></returns>
        public static float GetValidValue(float value, string symbol)
        {
            // The original value is kept so that the loop can compare every recomputed result with
            // it, not with the value that is being stepped.
            float last_value = value;
            // Maps the value to an integer through 20000 / (value × ln 10) and back again; for 120
            // this gives 72, and 20000 / (72 × ln 10) rounds to 121.
            var fc = (uint)Math.Round(20000 / (value * Math.Log(10)));
            var temp_d = Convert.ToSingle(Math.Round(20000 / (fc * Math.Log(10))));
            // Keeps stepping while the round trip lands exactly one away from the original. For
            // 120 with "+": 121 still maps back to 121, while 122 maps to 71 and back to 122, so
            // 122 is returned. With "-": 119 maps back to 119, while 118 maps to 74 and back to
            // 117, so 117 is returned.
            while (temp_d == last_value - 1 || temp_d == last_value + 1)
            {
                if (symbol == "+")
                {
                    value++;
                }
                else
                {
                    value--;
                    // Stepping down stops once value drops below zero, and the method then returns
                    // the last round-trip result computed inside the loop.
                    if (value < 0)
                    {
                        return temp_d;
                    }
                }
                fc = (uint)Math.Round(20000 / (value * Math.Log(10)));
                temp_d = Convert.ToSingle(Math.Round(20000 / (fc * Math.Log(10))));
            }
            // When the first round trip is not one away from the original, the loop never runs.
            // For example, 10 maps to 869 and back to 10, and that 10 is returned unchanged.
            return temp_d;
        }
    }
}
