/*
 * DevOperateDevice is an xUnit class fixture shared by DevOperateDeviceTests. It starts an
 * in-process Server running a Device on a free loopback port and publishes that port in
 * DSP_DEVICE_PORT. It then builds a device row for project 4278845955 from ModuleDt.xml and
 * DefValueDt.xml, makes it the current device in CSysMess, and restarts UsbDataSend's send thread.
 * Dispose closes USB and stops the server. DevOperateFrameTests needs no device: it checks frame
 * checksums and CCommon.AutoId.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
        /// <summary>
        /// The row's guid identifies the device to FrameBuild.Broadcast.
        /// </summary>
        public string Key { get { return Row["guid"].ToString(); } }
        /// <summary>
        /// The as cast yields null if the column holds anything other than a DevMess.
        /// </summary>
        public DevMess Mess { get { return Row["mess"] as DevMess; } }

        public DevOperateDevice()
        {
            Server = StartServer();
            Environment.SetEnvironmentVariable("DSP_DEVICE_PORT", Server.Port.ToString());
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            uint proId = 4278845955;
            // The row filter keeps only this project's rows, and ToTable copies them into a
            // separate table; the same is done for default values below.
            DataTable md = new DataView(CCommon.XmlStrToDt(File.ReadAllText(Path.Combine(dir, "ModuleDt.xml"))), "proid=" + proId, "", DataViewRowState.CurrentRows).ToTable();
            DataTable def = new DataView(CCommon.XmlStrToDt(File.ReadAllText(Path.Combine(dir, "DefValueDt.xml"))), "proid=" + proId, "", DataViewRowState.CurrentRows).ToTable();
            // This is called before ProjectDt.NewRow below.
            DevHelper.InlitTable();
            Row = CSysMess.ProjectDt.NewRow();
            Row["guid"] = CCommon.BuiltNewKey();
            Row["proid"] = proId;
            Row["addr"] = 0;
            Row["mess"] = DevHelper.InlitDevMess(md, def, Row);
            // connected, as FrmMain leaves the device once its checks pass
            Mess.Online = true;
            CSysMess.ProjectDt.Rows.Add(Row);
            CSysMess.CurDevRow = Row;
            UsbDataSend.CloseUSB();
            UsbDataSend.SendThreadStart();
        }

        public static Server StartServer()
        {
            // Port 0 lets the OS choose a free port. The listener is stopped at once so Server can
            // bind that port itself.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Server s = new Server(port, new Device());
            s.Start();
            return s;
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

        /// <summary>
        /// xUnit passes the same fixture instance to every test in this class.
        /// </summary>
        public DevOperateDeviceTests(DevOperateDevice d)
        {
            _d = d;
        }

        [Fact]
        public void Discovery_raises_InitiEvents_and_leaves_online_to_the_client_checks()
        {
            ProDevInf found = null;
            var got = new ManualResetEvent(false);
            DataReceive.NewEvents h = (k, bm, inf) => { found = inf; got.Set(); };
            DataReceive.InitiEvents += h;
            try
            {
                // Online is cleared so the final assert can show that discovery does not set it.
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
            Assert.False(_d.Mess.Online);
            // Online is restored for the other tests that share this fixture.
            _d.Mess.Online = true;
        }
    }

    public class DevOperateFrameTests
    {
        [Fact]
        public void Frame_with_a_bad_checksum_is_refused()
        {
            DataFrame df = FrameBuild.Frame(4278845955, 1, 5, new uint[] { 7, 0, 0x3F800000 });
            // The 3 matches the three values passed to Frame.
            Assert.True(DataSend.IsFrameIntegrity(df.Data, 3));
            // Flipping the lowest bit of the last byte must make the frame fail the check.
            df.Data[df.Size - 1] ^= 0x01;
            Assert.False(DataSend.IsFrameIntegrity(df.Data, 3));
        }

        [Fact]
        public void AutoId_pads_the_number_with_zeros_and_skips_ids_in_use()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("xh");
            dt.Rows.Add("D001");
            // D001 is already taken, so the next number, 2, is padded to three digits.
            Assert.Equal("D002", CCommon.AutoId("D", 3, "xh", dt));
        }
    }
}
