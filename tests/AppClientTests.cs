using System;
using System.Collections.Generic;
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

        /// <summary>
        /// Waits until the device's live fields of the object are the client's
        /// </summary>
        public bool DeviceHolds(ProParam prm)
        {
            List<uint> words = new List<uint>();
            FrameBuild.AddFields(prm, words);
            for (int i = 0; i < 50; i++)
            {
                if (Device.Handlers[FrameBuild.GetParam](new uint[] { prm.DevModule.Index, 0 }).Skip(3).SequenceEqual(words)) return true;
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

        [Fact]
        public void AppClient_eq_band_moved_on_Frm002_reaches_device()
        {
            EqControl eqc = (EqControl)_p.Find("Frm002", "eqc_7");
            Control frm002 = _p.Ui(() => _p.Main.Controls.Find("Frm002", true)[0]);
            _p.Ui(() =>
            {
                eqc.Gain = 7.5f;
                frm002.GetType().GetMethod("eqc_BarMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm002, new object[] { eqc, null });
                return 0;
            });
            ProPeq band = ((DevMess)CSysMess.CurDevRow["mess"]).PeqList["Out0"][7];
            Assert.Equal(7.5f, band.Peq.Gain);
            Assert.True(_p.DeviceHolds(band));
        }

        [Fact]
        public void AppClient_crossover_family_chosen_on_Frm003_reaches_device()
        {
            Control frm003 = _p.Ui(() => _p.Main.Controls.Find("Frm003", true)[0]);
            Control bessel = _p.Find("Frm003", "btn_Bessel");
            _p.Ui(() => frm003.GetType().GetMethod("type_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm003, new object[] { bessel, EventArgs.Empty }));
            DevMess mess = (DevMess)CSysMess.CurDevRow["mess"];
            List<string> types = (List<string>)frm003.GetType().GetField("hltpList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm003);
            Assert.StartsWith("Bessel_", types[mess.HpfList["Out0"].Hlpf.Type]);
            Assert.StartsWith("Bessel_", types[mess.LpfList["Out0"].Hlpf.Type]);
            Assert.True(_p.DeviceHolds(mess.HpfList["Out0"]));
            Assert.True(_p.DeviceHolds(mess.LpfList["Out0"]));
        }

        [Fact]
        public void AppClient_preset_loaded_from_Frm009_restores_its_values()
        {
            DevMess mess = (DevMess)CSysMess.CurDevRow["mess"];
            uint index = mess.GainList["Out2"].DevModule.Index;
            // slot 5 of the device holds -12 dB on Out2, the live value is 0 again, and the client
            // knows the slot as a save on Frm003 leaves it
            _p.Device.Handlers[0x05](new uint[] { index, 0, AppClientProgram.Bits(-12f), 0, 0 });
            _p.Device.Handlers[(ushort)CmdType.CMDSET_GLOBAL_SAVE_PRESET](new uint[1 + FrameBuild.NameSize / 4].Select((w, i) => i == 0 ? 5u : 0u).ToArray());
            _p.Device.Handlers[0x05](new uint[] { index, 0, AppClientProgram.Bits(0f), 0, 0 });
            mess.PresetFlag[5] = 1;
            Frm009 frm = _p.Ui(() => { Frm009 f = new Frm009(); f.Show(); return f; });
            _p.Ui(() =>
            {
                ((ComboBox)frm.Controls.Find("cob_Load", true)[0]).SelectedValue = 5;
                return typeof(Frm009).GetMethod("btn_Load_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { null, EventArgs.Empty });
            });
            LevelBar bar = (LevelBar)_p.Find("Frm004", "Out2");
            Assert.True(_p.WaitFor(() => mess.BootPreset == 5 && Math.Abs(bar.Value + 12f) < 0.01f));
            Assert.Equal(AppClientProgram.Bits(-12f), _p.Device.Handlers[FrameBuild.GetParam](new uint[] { index, 0 })[3]);
            _p.Ui(() => { frm.Close(); return 0; });
        }
    }
}
