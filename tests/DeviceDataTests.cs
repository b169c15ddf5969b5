using System;
using System.Data;
using System.IO;
using System.Linq;
using DevOperate;
using Xunit;

namespace Tests
{
    public class DeviceDataTests
    {
        static DataTable Load(string file)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", file);
            return CCommon.XmlStrToDt(File.ReadAllText(path));
        }

        /// <summary>
        /// The shipped description, loaded into CSysMess as the start does, builds the full device
        /// that the pages index: 8 outputs with 31 PEQ bands, Main and Sub, and a filter type list
        /// that holds every default type.
        /// </summary>
        [Fact]
        public void ShippedDescriptionBuildsTheEightOutputDevice()
        {
            const uint proId = 4278845955;
            CSysMess.DevListDt = Load("DevListDt.xml");
            DataTable moduleDt = Load("ModuleDt.xml");
            DataTable defValueDt = Load("DefValueDt.xml");
            foreach (DataRow dr in CSysMess.DevListDt.Rows)
            {
                uint id = Convert.ToUInt32(dr["proid"]);
                CSysMess.ModuleDt[id] = new DataView(moduleDt, "proid=" + id, "", DataViewRowState.CurrentRows).ToTable();
                CSysMess.DefValueDt[id] = new DataView(defValueDt, "proid=" + id, "", DataViewRowState.CurrentRows).ToTable();
            }
            Assert.NotEqual("", CSysMess.DevListDt.Select("proid='" + proId + "'")[0]["devname"].ToString());

            if (CSysMess.ProjectDt == null) DevHelper.InlitTable();
            DataRow row = CSysMess.ProjectDt.NewRow();
            DevMess dm = DevHelper.InlitDevMess(CSysMess.ModuleDt[proId], CSysMess.DefValueDt[proId], row);

            string[] outs = Enumerable.Range(0, 8).Select(i => "Out" + i).ToArray();
            Assert.Equal(outs.Concat(new[] { "Main" }), dm.GainList.Keys);
            Assert.Equal(8, dm.OutputNum);
            Assert.Equal(8, row["outputnum"]);
            Assert.True(dm.McuGainList.ContainsKey("Sub"));
            Assert.Equal(31, dm.OutPeqCount);
            foreach (string[] keys in new[] { dm.PeqList.Keys.ToArray(), dm.HpfList.Keys.ToArray(), dm.LpfList.Keys.ToArray(),
                dm.DelayList.Keys.ToArray(), dm.ChModeList.Keys.ToArray() })
            {
                Assert.Equal(outs, keys);
            }
            Assert.All(dm.PeqList.Values, bands => Assert.Equal(31, bands.Count(b => b != null)));
            Assert.Equal(20u, dm.PeqList["Out7"][0].Peq.Fc);
            Assert.Equal(20000u, dm.PeqList["Out7"][30].Peq.Fc);
            Assert.Empty(dm.MixerList);
            // Frm001's input modes: each holds all 32 routes In0..In3-Out0..Out7, mode 0 routes In0/In1 by default, mode 1 In2/In3.
            Assert.Equal(new[] { "0: 32 In0,In1", "1: 32 In2,In3" }, dm.IOMixerList.Select(m => m.Key + ": " + m.Value.Count + " "
                + string.Join(",", m.Value.Where(r => r.Value.Mixer.Mute == 0).Select(r => r.Key.Split('-')[0]).Distinct().ToArray())));

            // Frm002/Frm003 read the type names and slope codes from the HPF Type row.
            string[] lists = CSysMess.DefValueDt[proId].Select("module='HPF' and chntype='Out' and parmname='Type' ")[0]["fixedval"].ToString().Split('|');
            string[] names = lists[0].Split(','), codes = lists[1].Split(',');
            Assert.Equal(names.Length, codes.Length);
            Assert.All(codes, c => Convert.ToByte(c, 16));
            Assert.Equal("ButterWorth_12dB", names[dm.HpfList["Out0"].Hlpf.Type]);
            Assert.Equal("ButterWorth_12dB", names[dm.LpfList["Out0"].Hlpf.Type]);
        }
    }
}
