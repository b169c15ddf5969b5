using System;
using System.Collections.Generic;
using System.IO;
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
        /// <summary>
        /// Mono posts every BackgroundWorker's completion to one control, made on the first thread
        /// that used WinForms in this process (maybe another test's); while FrmMain runs it is
        /// FrmMain, the program's only UI thread
        /// </summary>
        static readonly FieldInfo PostTo = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
        object _postTo;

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
                    Main.Load += (s, e) =>
                    {
                        _postTo = PostTo.GetValue(null);
                        PostTo.SetValue(null, Main);
                        ready.Set();
                    };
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
            PostTo.SetValue(null, _postTo);
        }
    }

    public class AppClientTests : IClassFixture<AppClientProgram>
    {
        private readonly AppClientProgram _p;

        public AppClientTests(AppClientProgram p) { _p = p; }

        /// <summary>
        /// Runs a handler of the form on the UI thread; a timer that ticks inside its modal loops
        /// answers every message box Yes and accepts a file dialog with the file
        /// </summary>
        void Answer(Form f, string handler, string file = null)
        {
            _p.Ui(() =>
            {
                using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    t.Tick += (s, e) =>
                    {
                        foreach (Form o in Application.OpenForms.Cast<Form>().Where(o => o.Modal).ToArray())
                        {
                            FieldInfo owner = o.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
                            if (owner != null && owner.GetValue(o) is FileDialog d)
                            {
                                // a dialog still open after the file was given is cancelled
                                if (file == null) { o.Close(); continue; }
                                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d)).Text = file;
                                file = null;
                                // pressed after this tick, so that a box it shows gets ticks too
                                o.BeginInvoke(new Action(((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d)).PerformClick));
                            }
                            else o.DialogResult = DialogResult.Yes;
                        }
                    };
                    t.Start();
                    return f.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty });
                }
            });
        }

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

        [Fact]
        public void AppClient_settings_saved_to_file_and_opened_again_restore_device_value()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".LanvirelSet");
            DevMess mess = (DevMess)CSysMess.CurDevRow["mess"];
            uint index = mess.GainList["Out3"].DevModule.Index;
            try
            {
                // File > Save of -3 dB on Out3 to the file last used
                mess.GainList["Out3"].Gain.Value = -3f;
                typeof(FrmMain).GetField("_path", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_p.Main, file);
                Answer(_p.Main, "ts_Save_Click");
                // the value changes on both sides, then File > Open sends the file to the device
                mess.GainList["Out3"].Gain.Value = 0f;
                _p.Device.Handlers[0x05](new uint[] { index, 0, AppClientProgram.Bits(0f), 0, 0 });
                Answer(_p.Main, "ts_Load_Click", file);
                LevelBar bar = (LevelBar)_p.Find("Frm004", "Out3");
                Assert.True(_p.WaitFor(() => !_p.Main.Controls.ContainsKey("FrmBar") && Math.Abs(bar.Value + 3f) < 0.01f));
                Assert.Equal(AppClientProgram.Bits(-3f), _p.Device.Handlers[FrameBuild.GetParam](new uint[] { index, 0 })[3]);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void AppClient_password_changed_on_Frm013_reaches_device()
        {
            Frm013 frm = _p.Ui(() => { Frm013 f = new Frm013(); f.Show(); return f; });
            _p.Ui(() =>
            {
                frm.Controls.Find("txt_New", true)[0].Text = "abc";
                frm.Controls.Find("txt_Again", true)[0].Text = "abc";
                return 0;
            });
            Answer(frm, "btn_Ok_Click");
            try
            {
                // discovery reply: error, proid, addr, cpuid, version, Pw1, Pw2
                uint[] inf = _p.Device.Handlers[FrameBuild.FindDevice](new uint[0]);
                for (int i = 0; i < 50 && inf[5] == 0; i++, inf = _p.Device.Handlers[FrameBuild.FindDevice](new uint[0])) Thread.Sleep(100);
                Assert.Equal(0x00636261u, inf[5]);
                Assert.Equal(0u, inf[6]);
            }
            finally
            {
                // no password again, for the next connect
                _p.Device.Handlers[0x27](new uint[] { 0, 0, 0 });
                ((DevMess)CSysMess.CurDevRow["mess"]).DevInf.Pw1 = new Password();
            }
        }

        [Fact]
        public void AppClient_connect_asks_for_device_password_and_refuses_wrong_one()
        {
            _p.Device.Handlers[0x27](new uint[] { 0, BitConverter.ToUInt32(System.Text.Encoding.UTF8.GetBytes("pw12"), 0), 0 });
            int tries = 0;
            bool refused = false;
            // while Frm010 is open: a wrong password first, the right one once it was refused
            System.Windows.Forms.Timer t = _p.Ui(() => new System.Windows.Forms.Timer { Interval = 100 });
            t.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.OfType<FrmMessBox>().FirstOrDefault();
                Frm010 frm = Application.OpenForms.OfType<Frm010>().FirstOrDefault();
                if (box != null) { refused |= frm != null; box.DialogResult = DialogResult.Yes; return; }
                if (frm == null || tries == 2 || (tries == 1 && !refused)) return;
                frm.Controls.Find("txt_Pw", true)[0].Text = tries++ == 0 ? "pw1" : "pw12";
                frm.BeginInvoke(new Action(((Button)frm.Controls.Find("btn_Ok", true)[0]).PerformClick));
            };
            try
            {
                _p.Ui(() =>
                {
                    t.Start();
                    // File > Connect while the device is offline
                    ((DevMess)CSysMess.CurDevRow["mess"]).Online = false;
                    return typeof(FrmMain).GetMethod("ts_Connect_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_p.Main, new object[] { null, EventArgs.Empty });
                });
                Assert.True(_p.WaitFor(() => tries > 0 && !Application.OpenForms.OfType<Frm010>().Any() && ((DevMess)CSysMess.CurDevRow["mess"]).Online && !_p.Main.Controls.ContainsKey("FrmBar")));
                Assert.True(refused);
                Assert.Equal(2, tries);
            }
            finally
            {
                _p.Ui(() => { t.Dispose(); return 0; });
                _p.Device.Handlers[0x27](new uint[] { 0, 0, 0 });
                ((DevMess)CSysMess.CurDevRow["mess"]).DevInf.Pw1 = new Password();
            }
        }

        [Fact]
        public void AppClient_delay_moved_on_Frm005_reaches_device()
        {
            LevelBar bar = (LevelBar)_p.Find("Frm005", "Out4");
            Control frm005 = _p.Ui(() => _p.Main.Controls.Find("Frm005", true)[0]);
            _p.Ui(() =>
            {
                bar.Value = 5f;
                return frm005.GetType().GetMethod("level_ValueChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm005, new object[] { bar, EventArgs.Empty });
            });
            ProDelay delay = ((DevMess)CSysMess.CurDevRow["mess"]).DelayList["Out4"];
            Assert.Equal(5f, delay.Delay.Time);
            Assert.True(_p.DeviceHolds(delay));
        }

        [Fact]
        public void AppClient_device_gone_turns_offline_and_reconnects_when_back()
        {
            Func<bool> online = () => ((DevMess)CSysMess.CurDevRow["mess"]).Online;
            uint index = ((DevMess)CSysMess.CurDevRow["mess"]).GainList["Out5"].DevModule.Index;
            _p.Server.Stop();
            ToolStripItem connect = (ToolStripItem)typeof(FrmMain).GetField("ts_Connect", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_p.Main);
            // offline: File > Connect is offered again
            Assert.True(_p.WaitFor(() => !online() && connect.Enabled));
            // while it is away the device's Out5 changes; back on the same port, the client reads it
            _p.Device.Handlers[0x05](new uint[] { index, 0, AppClientProgram.Bits(-9f), 0, 0 });
            _p.Server.Start();
            LevelBar bar = (LevelBar)_p.Find("Frm004", "Out5");
            Assert.True(_p.WaitFor(() => online() && !connect.Enabled && !_p.Main.Controls.ContainsKey("FrmBar") && Math.Abs(bar.Value + 9f) < 0.01f));
        }
    }
}
