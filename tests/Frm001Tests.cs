/*
 * Clicks seat_2_2 on Frm001 and checks the result twice: on the client, in Out0's channel mode and
 * its OutSetDt name, and on the test device, by calling its GetParam handler directly.
 * InitiOutTable runs on an uninitialized FrmMain, so no FrmMain constructor runs.
 */
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using AppClient;
using DevOperate;
using DeviceStandIn;
using Xunit;

namespace Tests
{
    public class Frm001Tests : IClassFixture<DevOperateDevice>
    {
        private readonly DevOperateDevice _d;

        public Frm001Tests(DevOperateDevice d) { _d = d; }

        [Fact]
        public void Frm001_seat_click_moves_current_output_and_device_stores_it()
        {
            CSysMess.CurDevRow = _d.Row;
            // the output table as FrmMain builds it for the device row
            typeof(FrmMain).GetMethod("InitiOutTable", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(FormatterServices.GetUninitializedObject(typeof(FrmMain)), null);
            Frm001 frm = new Frm001();
            frm.InitilFrom();
            frm.RefreshForm();

            ((SpeakButton)frm.Controls.Find("seat_2_2", true)[0]).PerformClick();

            ChannelMode mode = _d.Mess.ChModeList["Out0"].ChMode;
            Assert.Equal(2, mode.Site);
            Assert.Equal(2, mode.Side);
            Assert.Equal(AppCommon.SetOutName(2, 2, mode.Speaker), AppCommon.OutSetDt.Select("chn='Out0'")[0]["text"]);
            // The server's private device is read so its handlers can be called without a network
            // round trip.
            Device dev = (Device)typeof(Server).GetField("_device", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_d.Server);
            uint index = _d.Mess.ChModeList["Out0"].DevModule.Index;
            // reply: error, index, preset, Chn, Site, Side, Speaker
            for (int i = 0; i < 50 && dev.Handlers[FrameBuild.GetParam](new uint[] { index, 0 })[5] != 2; i++) Thread.Sleep(100);
            // The loop above polls up to 50 times, 100 ms apart, until element 5 (Side) reads 2,
            // as the device may store it after the click returns.
            uint[] stored = dev.Handlers[FrameBuild.GetParam](new uint[] { index, 0 });
            Assert.Equal(2u, stored[4]);
            Assert.Equal(2u, stored[5]);
        }
    }
}
