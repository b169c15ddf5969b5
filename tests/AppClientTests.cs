using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AppClient;
using DeviceStandIn;
using DevOperate;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The device stand-in in this process, and FrmMain as the start builds it, running on its own
    /// UI thread. FrmMain is never closed (closing it exits the process); on dispose its timers stop
    /// and its forms leave the static device events.
    /// </summary>
    public class AppClientProgram : IDisposable
    {
        public readonly Server Server;
        public readonly Device Device;
        public FrmMain Main;

        public AppClientProgram()
        {
            Server = DevOperateDevice.StartServer();
            Device = (Device)typeof(Server).GetField("_device", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Server);
            Environment.SetEnvironmentVariable("DSP_DEVICE_PORT", Server.Port.ToString());
            // the device holds -6 dB on GAIN Out1 (module 2) before the client connects
            Device.Handlers[0x05](new uint[] { 2, 0, Bits(-6f), 0, 0 });
            UsbDataSend.CloseUSB();
            ManualResetEvent ready = new ManualResetEvent(false);
            Exception error = null;
            bool read = false;
            Thread ui = new Thread(() =>
            {
                try
                {
                    AppClient.Program.Start(new string[0]);
                    Main = new FrmMain();
                    Main.Load += (s, e) => ready.Set();
                    Main.ControlAdded += (s, e) => read |= e.Control is FrmBar;
                    Application.Run(Main);
                }
                catch (Exception ex) { error = ex; ready.Set(); }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(ready.WaitOne(30000));
            Assert.Null(error);
            // online, and the read of every parameter finished (its progress bar closed)
            Assert.True(WaitFor(() => read && ((DevMess)CSysMess.CurDevRow["mess"]).Online && !Main.Controls.ContainsKey("FrmBar")));
        }

        public static uint Bits(float f) { return BitConverter.ToUInt32(BitConverter.GetBytes(f), 0); }

        public T Ui<T>(Func<T> f) { return (T)Main.Invoke(f); }

        public bool WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 300; i++)
            {
                if (Ui(done)) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        public Control Find(string form, string name)
        {
            return Ui(() => Main.Controls.Find(form, true)[0].Controls.Find(name, true)[0]);
        }

        public void Dispose()
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            Ui(() =>
            {
                foreach (FieldInfo f in typeof(FrmMain).GetFields(all).Where(f => typeof(System.Timers.Timer).IsAssignableFrom(f.FieldType)))
                    ((System.Timers.Timer)f.GetValue(Main)).Enabled = false;
                Main.Hide();
                return 0;
            });
            foreach (Type t in new[] { typeof(DataReceive), typeof(UsbDataSend) })
                foreach (FieldInfo f in t.GetFields(all).Where(f => f.IsStatic && typeof(Delegate).IsAssignableFrom(f.FieldType)))
                {
                    Delegate d = (Delegate)f.GetValue(null);
                    if (d == null) continue;
                    foreach (Delegate h in d.GetInvocationList().Where(h => h.Target != null && h.Target.GetType().Assembly == typeof(FrmMain).Assembly))
                        d = Delegate.Remove(d, h);
                    f.SetValue(null, d);
                }
            UsbDataSend.CloseUSB();
            Server.Stop();
        }
    }

    public class AppClientTests : IClassFixture<AppClientProgram>
    {
        private readonly AppClientProgram _p;

        public AppClientTests(AppClientProgram p) { _p = p; }

        [Fact]
        public void AppClient_connect_reads_device_value_into_gain_page()
        {
            LevelBar bar = (LevelBar)_p.Find("Frm004", "Out1");
            Assert.Equal(-6f, _p.Ui(() => bar.Value), 1);
        }

        [Fact]
        public void AppClient_gain_moved_on_Frm004_reaches_device()
        {
            LevelBar bar = (LevelBar)_p.Find("Frm004", "Out0");
            Control frm004 = _p.Ui(() => _p.Main.Controls.Find("Frm004", true)[0]);
            _p.Ui(() =>
            {
                bar.Value = -10f;
                frm004.GetType().GetMethod("level_BarMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm004, new object[] { bar, null });
                return 0;
            });
            Func<uint> gain = () => _p.Device.Handlers[FrameBuild.GetParam](new uint[] { 1, 0 })[3];
            for (int i = 0; i < 50 && gain() != AppClientProgram.Bits(-10f); i++) Thread.Sleep(100);
            Assert.Equal(AppClientProgram.Bits(-10f), gain());
        }
    }
}
