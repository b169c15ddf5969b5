using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DeviceStandIn;
using DevOperate;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The device stand-in in this process on a free port, and a device row set up as FrmMain does.
    /// </summary>
    public class DevOperateDevice : IDisposable
    {
        public readonly Server Server;
        public readonly DataRow Row;
        public string Key { get { return Row["guid"].ToString(); } }
        public DevMess Mess { get { return Row["mess"] as DevMess; } }

        public DevOperateDevice()
        {
            Server = StartServer();
            Environment.SetEnvironmentVariable("DSP_DEVICE_PORT", Server.Port.ToString());
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            uint proId = 4278845955;
            DataTable md = new DataView(CCommon.XmlStrToDt(File.ReadAllText(Path.Combine(dir, "ModuleDt.xml"))), "proid=" + proId, "", DataViewRowState.CurrentRows).ToTable();
            DataTable def = new DataView(CCommon.XmlStrToDt(File.ReadAllText(Path.Combine(dir, "DefValueDt.xml"))), "proid=" + proId, "", DataViewRowState.CurrentRows).ToTable();
            DevHelper.InlitTable();
            Row = CSysMess.ProjectDt.NewRow();
            Row["guid"] = CCommon.BuiltNewKey();
            Row["proid"] = proId;
            Row["addr"] = 0;
            Row["mess"] = DevHelper.InlitDevMess(md, def, Row);
            CSysMess.ProjectDt.Rows.Add(Row);
            CSysMess.CurDevRow = Row;
            UsbDataSend.CloseUSB();
            UsbDataSend.SendThreadStart();
        }

        public static Server StartServer()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Server s = new Server(port, new Device());
            s.Start();
            return s;
        }

        /// <summary>
        /// Queues one frame as the forms do and returns the error code of its reply
        /// </summary>
        public uint Send(object param, ushort fun)
        {
            uint err = uint.MaxValue;
            var got = new ManualResetEvent(false);
            DataReceive.AckEvents ack = (k, e) => { err = e; got.Set(); };
            DataReceive.RecAckEvents += ack;
            try
            {
                FrameBuild.BuildFrame(Row, param, fun, false);
                Assert.True(got.WaitOne(5000), "no reply to command " + fun);
                return err;
            }
            finally { DataReceive.RecAckEvents -= ack; }
        }

        public void Dispose()
        {
            UsbDataSend.CloseUSB();
            Server.Stop();
        }
    }

    public class DevOperateDeviceTests : IClassFixture<DevOperateDevice>
    {
        readonly DevOperateDevice _d;

        public DevOperateDeviceTests(DevOperateDevice d)
        {
            _d = d;
            _d.Mess.PresetIndex = 0;
        }

        [Fact]
        public void Discovery_raises_InitiEvents_with_the_product_and_sets_online()
        {
            ProDevInf found = null;
            var got = new ManualResetEvent(false);
            DataReceive.NewEvents h = (k, bm, inf) => { found = inf; got.Set(); };
            DataReceive.InitiEvents += h;
            try
            {
                _d.Mess.Online = false;
                // the broadcast waits 150 ms and is not repeated, as FrmMain's timer repeats it
                for (int i = 0; i < 20 && !got.WaitOne(0); i++)
                {
                    FrameBuild.Broadcast(_d.Key);
                    got.WaitOne(500);
                }
            }
            finally { DataReceive.InitiEvents -= h; }
            Assert.NotNull(found);
            Assert.Equal(4278845955u, found.ProId);
            Assert.Equal(3, found.CpVer);
            Assert.Equal("", found.Pw1.ToString());
            Assert.True(_d.Mess.Online);
        }

        [Fact]
        public void Gain_written_with_5_is_read_back_with_6()
        {
            ProGain gain = _d.Mess.GainList.Values.First();
            gain.Gain.Value = -12.5f;
            gain.Gain.Mute = 1;
            Assert.Equal(0u, _d.Send(gain, 5));
            gain.Gain.Value = 0;
            gain.Gain.Mute = 0;
            Assert.Equal(0u, _d.Send(gain, 6));
            Assert.Equal(-12.5f, gain.Gain.Value);
            Assert.Equal(1, gain.Gain.Mute);
        }

        [Fact]
        public void Saved_preset_is_listed_and_loading_it_restores_its_values()
        {
            ProPeq band = _d.Mess.PeqList.Values.First()[3];
            band.Peq.Fc = 1234;
            band.Peq.Q = 2.5f;
            Assert.Equal(0u, _d.Send(band, 5));
            var save = new ProPresetSave { PresetNo = 4, PresetName = Encoding.UTF8.GetBytes("Stage") };
            Assert.Equal(0u, _d.Send(save, (ushort)PC_Command.PresetSave));
            band.Peq.Fc = 50;
            Assert.Equal(0u, _d.Send(band, 5));

            Assert.Equal(0u, _d.Send(new ProPresetInfoGet(), (ushort)CmdType.CMDSET_GLOBAL_GET_PRESETINFO));
            Assert.Equal(1, _d.Mess.PresetFlag[4]);
            Assert.Equal(0u, _d.Send(new ProPresetSave { PresetNo = 4, PresetName = new byte[1] }, 0x11));
            Assert.Equal("Stage", _d.Mess.ArchiveNames[4]);

            Assert.Equal(0u, _d.Send(new ProPresetLoad { LoadNo = 4 }, (ushort)PC_Command.PresetLoad));
            band.Peq.Fc = 0;
            band.Peq.Q = 0;
            Assert.Equal(0u, _d.Send(band, 6));
            Assert.Equal(1234u, band.Peq.Fc);
            Assert.Equal(2.5f, band.Peq.Q);
        }

        [Fact]
        public void Device_going_away_raises_DevOffLine()
        {
            Server gone = DevOperateDevice.StartServer();
            string offline = null;
            var got = new ManualResetEvent(false);
            UsbDataSend.OffLine h = k => { offline = k; got.Set(); };
            UsbDataSend.DevOffLine += h;
            try
            {
                UsbDataSend.CloseUSB();
                Environment.SetEnvironmentVariable("DSP_DEVICE_PORT", gone.Port.ToString());
                Assert.Equal(0u, _d.Send(new ProPresetInfoGet(), (ushort)CmdType.CMDSET_GLOBAL_GET_PRESETINFO));
                _d.Mess.Online = true;
                gone.Stop();
                FrameBuild.SendQueue(_d.Key).Enqueue(FrameBuild.OnlineTest(_d.Row));
                Assert.True(got.WaitOne(5000));
            }
            finally
            {
                UsbDataSend.DevOffLine -= h;
                Environment.SetEnvironmentVariable("DSP_DEVICE_PORT", _d.Server.Port.ToString());
            }
            Assert.Equal(_d.Key, offline);
            Assert.False(_d.Mess.Online);
        }
    }

    public class DevOperateFrameTests
    {
        [Fact]
        public void Frame_with_a_bad_checksum_is_refused()
        {
            DataFrame df = FrameBuild.Frame(4278845955, 1, 5, new uint[] { 7, 0, 0x3F800000 });
            Assert.True(DataSend.IsFrameIntegrity(df.Data, 3));
            df.Data[df.Size - 1] ^= 0x01;
            Assert.False(DataSend.IsFrameIntegrity(df.Data, 3));
        }
    }
}
