/*
 * Tests the whole client against the device server running in this process. AppClientProgram is
 * the xUnit class fixture shared by every AppClientTests test: it starts the server, points
 * DSP_DEVICE_PORT at it, and runs FrmMain on its own STA thread until the device is online and
 * every parameter has been read. Tests touch the UI only through Ui (Control.Invoke on FrmMain)
 * and call private handlers by reflection. They check the device by calling its command handlers
 * directly. DialogAnswerer answers the modal boxes those handlers open, from a WinForms timer on
 * the UI thread. The program and device are shared, so tests that change passwords, links, preset
 * slots or the connection restore them in finally blocks.
 */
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
        /// <summary>
        /// Tests call Stop and Start on it to make the device go away and come back on the same
        /// port.
        /// </summary>
        public readonly Server Server;
        /// <summary>
        /// The server's private _device, taken by reflection so that tests can read and set device
        /// state through its handlers without going over TCP.
        /// </summary>
        public readonly Device Device;
        public FrmMain Main;
        /// <summary>The gain page's Out1 once the read at connect is done</summary>
        public float ConnectedOut1;
        /// <summary>
        /// Mono posts every BackgroundWorker's completion to one control, made on the first thread
        /// that used WinForms in this process (maybe another test's); while FrmMain runs it is
        /// FrmMain, the program's only UI thread
        /// </summary>
        static readonly FieldInfo PostTo = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
        /// <summary>
        /// The value invoke_control had before the constructor replaced it. Dispose puts it back.
        /// </summary>
        object _postTo;

        public AppClientProgram()
        {
            Server = DevOperateDevice.StartServer();
            Device = (Device)typeof(Server).GetField("_device", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Server);
            // Set before the client starts, so that UsbHidPort.Open connects to this server's port
            // rather than 47010. The variable stays set for the rest of the process.
            Environment.SetEnvironmentVariable("DSP_DEVICE_PORT", Server.Port.ToString());
            // the device holds -6 dB on GAIN Out1 (module 2) before the client connects
            Device.Handlers[0x05](new uint[] { 2, 0, Bits(-6f), 0, 0 });
            UsbDataSend.CloseUSB();
            // Set by FrmMain's Load handler or by the catch on the UI thread, so a failed start
            // also ends the wait below instead of leaving it to the 30 s limit.
            ManualResetEvent ready = new ManualResetEvent(false);
            Exception error = null;
            // Becomes true once FrmMain gains a FrmBar child. Without it, the later check that
            // FrmBar is absent would also pass before the read had started.
            bool read = false;
            Thread ui = new Thread(() =>
            {
                try
                {
                    AppClient.Program.Start(new string[0]);
                    Main = new FrmMain();
                    Main.Load += (s, e) =>
                    {
                        // Keeps the old posting control, then makes FrmMain receive every
                        // BackgroundWorker completion, so they run on the program's UI thread.
                        _postTo = PostTo.GetValue(null);
                        PostTo.SetValue(null, Main);
                        ready.Set();
                    };
                    // Uses |= so that the flag stays true after the bar is removed again.
                    Main.ControlAdded += (s, e) => read |= e.Control is FrmBar;
                    // Blocks this thread for the life of the fixture, since FrmMain is never
                    // closed.
                    Application.Run(Main);
                }
                catch (Exception ex) { error = ex; ready.Set(); }
            });
            // WinForms needs a single-threaded apartment for its dialogs and message loop, so the
            // thread is set before it starts.
            ui.SetApartmentState(ApartmentState.STA);
            // A background thread, so the test process can end while FrmMain's message loop still
            // runs.
            ui.IsBackground = true;
            ui.Start();
            // Either result of the 30 s wait fails the fixture, and with it every test in the
            // class.
            Assert.True(ready.WaitOne(30000));
            Assert.Null(error);
            // online, and the read of every parameter finished (its progress bar closed)
            Assert.True(WaitFor(() => read && ((DevMess)CSysMess.CurDevRow["mess"]).Online && !Main.Controls.ContainsKey("FrmBar")));
            // Read on the UI thread. The connect test compares it with the -6 dB the device was
            // given before the client connected.
            ConnectedOut1 = Ui(() => ((LevelBar)Find("Frm004", "Out1")).Value);
        }

        /// <summary>
        /// Gives the IEEE 754 bit pattern of a float as the device stores it. For example, -6f is
        /// -1.5 × 2², which is sign 1, exponent 129 and fraction .5, so the result is 0xC0C00000.
        /// </summary>
        public static uint Bits(float f) { return BitConverter.ToUInt32(BitConverter.GetBytes(f), 0); }

        /// <summary>
        /// Runs f on FrmMain's thread and blocks until it returns. Called from that thread itself,
        /// Invoke runs f directly.
        /// </summary>
        public T Ui<T>(Func<T> f) { return (T)Main.Invoke(f); }

        /// <summary>
        /// Polls done on the UI thread up to 300 times, 100 ms apart, so it waits about 30 s plus
        /// the time of each check. It returns false instead of throwing, and callers wrap it in
        /// Assert.True.
        /// </summary>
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
            // The field words the client would send for prm, built by the same FrameBuild code the
            // client uses. The loop compares them with what the device returns for the live
            // values.
            List<uint> words = new List<uint>();
            FrameBuild.AddFields(prm, words);
            for (int i = 0; i < 50; i++)
            {
                // Asks the device for module prm.DevModule.Index in preset 0 and skips the three
                // words before the fields. It retries 50 times, 100 ms apart (about 5 s), because
                // the client's write may arrive after the handler that sent it returns.
                if (Device.Handlers[FrameBuild.GetParam](new uint[] { prm.DevModule.Index, 0 }).Skip(3).SequenceEqual(words)) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        public Control Find(string form, string name)
        {
            // Takes the first match by name at each step, searching nested controls too. A name
            // that is not found throws IndexOutOfRangeException inside the Invoke.
            return Ui(() => Main.Controls.Find(form, true)[0].Controls.Find(name, true)[0]);
        }

        /// <summary>
        /// The first field word that the device holds for the module index in the preset
        /// </summary>
        public uint Stored(uint index, uint preset = 0)
        {
            // Word 3 of the GetParam reply is the first field word. Preset 0 gives the live
            // values, and other numbers read stored slots, as the Save All test does.
            return Device.Handlers[FrameBuild.GetParam](new uint[] { index, preset })[3];
        }

        /// <summary>
        /// Sets a control of a page on the UI thread, then runs the page's mouse-up handler for it,
        /// as releasing the control does
        /// </summary>
        public void Release(string page, string handler, Control c, Action set)
        {
            // Looks the page up in its own Invoke first, so that the second Invoke only sets the
            // value and runs the handler.
            Control form = Ui(() => Main.Controls.Find(page, true)[0]);
            Ui(() =>
            {
                set();
                // Calls the private handler with the control as sender and null as the event
                // arguments, in the same UI call as set, so nothing runs between the change and
                // the handler.
                return form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { c, null });
            });
        }

        public void Dispose()
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            Ui(() =>
            {
                // Stops every System.Timers.Timer field of FrmMain. FrmMain is only hidden,
                // because closing it exits the process, so its timers would otherwise keep firing
                // after the fixture ends.
                foreach (FieldInfo f in typeof(FrmMain).GetFields(all).Where(f => typeof(System.Timers.Timer).IsAssignableFrom(f.FieldType)))
                    ((System.Timers.Timer)f.GetValue(Main)).Enabled = false;
                Main.Hide();
                return 0;
            });
            // Removes from the static delegates of DataReceive and UsbDataSend every handler whose
            // target is an object of the client's assembly. Handlers of static methods (null
            // Target) and handlers from other assemblies stay.
            foreach (Type t in new[] { typeof(DataReceive), typeof(UsbDataSend) })
                foreach (FieldInfo f in t.GetFields(all).Where(f => f.IsStatic && typeof(Delegate).IsAssignableFrom(f.FieldType)))
                {
                    Delegate d = (Delegate)f.GetValue(null);
                    if (d == null) continue;
                    foreach (Delegate h in d.GetInvocationList().Where(h => h.Target != null && h.Target.GetType().Assembly == typeof(FrmMain).Assembly))
                        d = Delegate.Remove(d, h);
                    // Writes the reduced delegate back. Delegate.Remove gives null once the last
                    // handler is gone.
                    f.SetValue(null, d);
                }
            // Closes the client's port before the server stops, then restores invoke_control for
            // whatever runs WinForms next in this process.
            UsbDataSend.CloseUSB();
            Server.Stop();
            PostTo.SetValue(null, _postTo);
        }
    }

    /// <summary>
    /// Answers the program's modal dialogs while it lives, from a timer on the thread that makes
    /// it (ticking inside their modal loops): act handles a form first; a file dialog gets the
    /// file once (then it is cancelled); every other box is answered Yes.
    /// </summary>
    public sealed class DialogAnswerer : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// A WinForms timer ticks through the message loop of the thread that made it, so the
        /// answerer must be made on the thread whose dialogs it answers. It then also ticks inside
        /// their modal loops.
        /// </summary>
        readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 100 };
        /// <summary>
        /// Given to the first file dialog only. Any later file dialog is closed without a file.
        /// </summary>
        string _file;

        public DialogAnswerer(string file = null, Func<Form, bool> act = null)
        {
            _file = file;
            _timer.Tick += (s, e) =>
            {
                // ToArray takes a copy first, because closing a form or setting its DialogResult
                // changes Application.OpenForms during the loop.
                foreach (Form o in Application.OpenForms.Cast<Form>().Where(o => o.Modal).ToArray())
                {
                    // When act returns true, the form is left as act handled it and gets no
                    // default answer.
                    if (act != null && act(o)) continue;
                    // A modal form whose private field owner holds a FileDialog is treated as that
                    // dialog's window. Its file name box and button are private fields of
                    // FileDialog.
                    FieldInfo owner = o.GetType().GetField("owner", Any);
                    if (owner != null && owner.GetValue(o) is FileDialog d)
                    {
                        // With no file left, closing the window cancels the dialog, so the handler
                        // sees a cancel.
                        if (_file == null) { o.Close(); continue; }
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(d)).Text = _file;
                        _file = null;
                        // pressed after this tick, so that a box it shows gets ticks too
                        o.BeginInvoke(new Action(((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(d)).PerformClick));
                    }
                    else o.DialogResult = DialogResult.Yes;
                }
            };
            // Starts at once, so the first tick comes about 100 ms later, inside whatever modal
            // loop the handler opens by then.
            _timer.Start();
        }

        /// <summary>
        /// Runs a click handler of the form with its dialogs answered
        /// </summary>
        public static object Press(Form f, string handler, string file = null, Func<Form, bool> act = null)
        {
            // The handler runs on the calling thread, and a dialog it opens runs a nested loop in
            // which the timer ticks. The using stops the timer once the handler returns.
            using (new DialogAnswerer(file, act)) return Call(f, handler);
        }

        public static object Call(Form f, string handler, object sender = null)
        {
            // Finds the method by name, public or not. A missing name fails with
            // NullReferenceException, an overloaded one with AmbiguousMatchException, and an
            // exception thrown in the handler comes back wrapped in TargetInvocationException.
            return f.GetType().GetMethod(handler, Any).Invoke(f, new object[] { sender, EventArgs.Empty });
        }

        public void Dispose() { _timer.Dispose(); }
    }

    public class AppClientTests : IClassFixture<AppClientProgram>
    {
        private readonly AppClientProgram _p;

        public AppClientTests(AppClientProgram p) { _p = p; }

        /// <summary>
        /// Runs a handler of the form on the UI thread with its dialogs answered (DialogAnswerer);
        /// with until, the answers go on until the flow it started is done and no dialog is open
        /// </summary>
        void Answer(Form f, string handler, string file = null, Func<bool> until = null, Func<Form, bool> act = null, object sender = null)
        {
            // Made through Ui so that its timer belongs to the UI thread, where the handler and
            // its dialogs run.
            DialogAnswerer answers = _p.Ui(() => new DialogAnswerer(file, act));
            try
            {
                _p.Ui(() => DialogAnswerer.Call(f, handler, sender));
                // With until, the answers go on after the handler returns, for flows that continue
                // in the background. The wait ends only when the flow is done and no modal form is
                // open, or it fails after about 30 s.
                if (until != null) Assert.True(_p.WaitFor(() => until() && !Application.OpenForms.Cast<Form>().Any(o => o.Modal)));
            }
            finally { _p.Ui(() => { answers.Dispose(); return 0; }); }
        }

        [Fact]
        public void AppClient_connect_reads_device_value_into_gain_page()
        {
            // The last argument rounds both values to one decimal place before comparing them.
            Assert.Equal(-6f, _p.ConnectedOut1, 1);
        }

        [Fact]
        public void AppClient_gain_moved_on_Frm004_reaches_device()
        {
            LevelBar bar = (LevelBar)_p.Find("Frm004", "Out0");
            _p.Release("Frm004", "level_BarMouseUp", bar, () => bar.Value = -10f);
            Func<uint> gain = () => _p.Stored(1);
            // Waits up to 50 × 100 ms for module 1's live value to become 0xC1200000, the bits of
            // -10f.
            for (int i = 0; i < 50 && gain() != AppClientProgram.Bits(-10f); i++) Thread.Sleep(100);
            Assert.Equal(AppClientProgram.Bits(-10f), gain());
        }

        [Fact]
        public void AppClient_eq_band_moved_on_Frm002_reaches_device()
        {
            EqControl eqc = (EqControl)_p.Find("Frm002", "eqc_7");
            _p.Release("Frm002", "eqc_BarMouseUp", eqc, () => eqc.Gain = 7.5f);
            // Band 7 of Out0 in the client's own model. The first assert checks that the page
            // changed the model, the second that the device received it.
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
            // The page's private list of filter type names, indexed by Hlpf.Type. Both the
            // high-pass and the low-pass filter of Out0 must have switched to a Bessel entry.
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
            // with no slot stored the load list is empty and Load does nothing
            for (int i = 2; i < mess.PresetFlag.Length; i++) mess.PresetFlag[i] = 0;
            Frm009 frm = _p.Ui(() => { Frm009 f = new Frm009(); f.Show(); return f; });
            _p.Ui(() => { DialogAnswerer.Call(frm, "btn_Load_Click"); frm.Close(); return 0; });
            // slot 5 of the device holds -12 dB on Out2, the live value is 0 again, and the client
            // knows the slot as a save on Frm003 leaves it
            _p.Device.Handlers[0x05](new uint[] { index, 0, AppClientProgram.Bits(-12f), 0, 0 });
            // The argument is 1 + NameSize/4 words: the slot number 5, followed by zero words for
            // the preset name.
            _p.Device.Handlers[(ushort)CmdType.CMDSET_GLOBAL_SAVE_PRESET](new uint[1 + FrameBuild.NameSize / 4].Select((w, i) => i == 0 ? 5u : 0u).ToArray());
            _p.Device.Handlers[0x05](new uint[] { index, 0, AppClientProgram.Bits(0f), 0, 0 });
            // Sets by hand the client state that a save would leave: the slot flagged as used and
            // given a name.
            mess.PresetFlag[5] = 1;
            mess.ArchiveNames[5] = "POS4";
            frm = _p.Ui(() => { Frm009 f = new Frm009(); f.Show(); return f; });
            _p.Ui(() =>
            {
                ((ComboBox)frm.Controls.Find("cob_Load", true)[0]).SelectedValue = 5;
                // Invoked without an answerer, so no modal box is expected on this path.
                return typeof(Frm009).GetMethod("btn_Load_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { null, EventArgs.Empty });
            });
            LevelBar bar = (LevelBar)_p.Find("Frm004", "Out2");
            // Waits until the client has taken slot 5 as its boot preset and the Out2 bar shows
            // -12, within 0.01.
            Assert.True(_p.WaitFor(() => mess.BootPreset == 5 && Math.Abs(bar.Value + 12f) < 0.01f));
            Assert.Equal(AppClientProgram.Bits(-12f), _p.Stored(index));
            _p.Ui(() => { frm.Close(); return 0; });
            // the client knows slot 7 but the device holds nothing there and refuses the load:
            // the load ends and the dialog can be used again
            mess.PresetFlag[7] = 1;
            try
            {
                frm = _p.Ui(() => { Frm009 f = new Frm009(); f.Show(); ((ComboBox)f.Controls.Find("cob_Load", true)[0]).SelectedValue = 7; return f; });
                Control pnl = _p.Ui(() => frm.Controls.Find("pnl", true)[0]);
                // Done only when the panel is enabled again and its FrmBar is gone, that is, when
                // the refused load has ended.
                Answer(frm, "btn_Load_Click", until: () => pnl.Enabled && !pnl.Controls.ContainsKey("FrmBar"));
            }
            finally
            {
                // Cleared again so that later tests of the shared fixture do not see slot 7 as
                // stored.
                mess.PresetFlag[7] = 0;
                _p.Ui(() => { frm.Close(); return 0; });
            }
        }

        [Fact]
        public void AppClient_start_with_a_damaged_settings_file_takes_the_default_settings()
        {
            string file = Application.StartupPath + @"\SystemSet.dat";
            SystemSet kept = CSysMess.SystemSet;
            byte[] saved = File.ReadAllBytes(file);
            try
            {
                // Three bytes as a damaged settings file. InitiSystemSet is then expected to fall
                // back to defaults, whose language is L002.
                File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
                CSysMess.SystemSet = null;
                AppCommon.InitiSystemSet();
                Assert.Equal("L002", CSysMess.SystemSet.SysLang);
            }
            finally
            {
                // Restores the file bytes, and the static settings along with the language and
                // port derived from them, because the fixture and later tests use them.
                File.WriteAllBytes(file, saved);
                CSysMess.SystemSet = kept;
                CSysMess.SysLang = kept.SysLang;
                CSysMess.Port = kept.Port;
            }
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
                // Sets the private _path so that ts_Save_Click saves to this temp file as the file
                // last used.
                typeof(FrmMain).GetField("_path", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_p.Main, file);
                Answer(_p.Main, "ts_Save_Click");
                // the value changes on both sides, then File > Open sends the file to the device
                mess.GainList["Out3"].Gain.Value = 0f;
                // Sets the device's live Out3 back to 0, so that only the load from the file can
                // bring back -3.
                _p.Device.Handlers[0x05](new uint[] { index, 0, AppClientProgram.Bits(0f), 0, 0 });
                Answer(_p.Main, "ts_Load_Click", file);
                LevelBar bar = (LevelBar)_p.Find("Frm004", "Out3");
                // Waits until the read after the load has finished (no FrmBar) and the Out3 bar
                // shows -3.
                Assert.True(_p.WaitFor(() => !_p.Main.Controls.ContainsKey("FrmBar") && Math.Abs(bar.Value + 3f) < 0.01f));
                Assert.Equal(AppClientProgram.Bits(-3f), _p.Stored(index));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void AppClient_password_changed_on_Frm013_reaches_device()
        {
            Frm013 frm = _p.Ui(() => { Frm013 f = new Frm013(); f.Show(); return f; });
            Action<string> type = pw => _p.Ui(() =>
            {
                frm.Controls.Find("txt_New", true)[0].Text = pw;
                frm.Controls.Find("txt_Again", true)[0].Text = pw;
                return 0;
            });
            // three Chinese characters are nine UTF-8 bytes, more than the device's eight: refused
            type("一二三");
            // The password is refused, and the message box that says so is answered. DevInf.Pw1
            // must stay empty.
            Answer(frm, "btn_Ok_Click");
            Assert.Equal("", ((DevMess)CSysMess.CurDevRow["mess"]).DevInf.Pw1.ToString());
            type("abc");
            Answer(frm, "btn_Ok_Click");
            try
            {
                // discovery reply: error, proid, addr, cpuid, version, Pw1, Pw2
                uint[] inf = _p.Device.Handlers[FrameBuild.FindDevice](new uint[0]);
                for (int i = 0; i < 50 && inf[5] == 0; i++, inf = _p.Device.Handlers[FrameBuild.FindDevice](new uint[0])) Thread.Sleep(100);
                // "abc" as UTF-8 bytes 0x61 0x62 0x63, read little-endian into one word with a
                // zero high byte, gives 0x00636261.
                Assert.Equal(0x00636261u, inf[5]);
                // Word 6 is the second password, which stays 0.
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
            // Gives the device the password pw12. Its four UTF-8 bytes 0x70 0x77 0x31 0x32, read
            // little-endian, make the word 0x32317770.
            _p.Device.Handlers[0x27](new uint[] { 0, BitConverter.ToUInt32(System.Text.Encoding.UTF8.GetBytes("pw12"), 0), 0 });
            int tries = 0;
            bool refused = false;
            // while Frm010 is open: a wrong password first, the right one once it was refused
            System.Windows.Forms.Timer t = _p.Ui(() => new System.Windows.Forms.Timer { Interval = 100 });
            t.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.OfType<FrmMessBox>().FirstOrDefault();
                Frm010 frm = Application.OpenForms.OfType<Frm010>().FirstOrDefault();
                // A message box seen while Frm010 is open counts as the refusal of the wrong
                // password. It is answered Yes and the tick ends.
                if (box != null) { refused |= frm != null; box.DialogResult = DialogResult.Yes; return; }
                // At most two tries, and the second waits until the first has been refused.
                if (frm == null || tries == 2 || (tries == 1 && !refused)) return;
                // The post-increment gives "pw1" on the first try and "pw12" on the second.
                frm.Controls.Find("txt_Pw", true)[0].Text = tries++ == 0 ? "pw1" : "pw12";
                // Clicked after this tick returns, so that the box it may open gets ticks too.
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
                // Exactly two tries: the wrong one and the right one.
                Assert.Equal(2, tries);
            }
            finally
            {
                _p.Ui(() => { t.Dispose(); return 0; });
                // Clears the device password and the client's copy, so that later connects need no
                // login.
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
                // The delay page writes on level_ValueChanged, not on mouse-up, so that is the
                // handler run here.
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
            // Closes the listener and the open connection, so the client's next read or write
            // fails and its port closes.
            _p.Server.Stop();
            ToolStripItem connect = (ToolStripItem)typeof(FrmMain).GetField("ts_Connect", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_p.Main);
            // offline: File > Connect is offered again
            Assert.True(_p.WaitFor(() => !online() && connect.Enabled));
            // while it is away the device's Out5 changes; back on the same port, the client reads it
            _p.Device.Handlers[0x05](new uint[] { index, 0, AppClientProgram.Bits(-9f), 0, 0 });
            // Server.Start makes a new listener on the same Port, so the client can reconnect
            // without being told a new port.
            _p.Server.Start();
            LevelBar bar = (LevelBar)_p.Find("Frm004", "Out5");
            // Back online, Connect is disabled again and the read has finished once the Out5 bar
            // shows the -9 the device took while it was away.
            Assert.True(_p.WaitFor(() => online() && !connect.Enabled && !_p.Main.Controls.ContainsKey("FrmBar") && Math.Abs(bar.Value + 9f) < 0.01f));
        }

        [Fact]
        public void AppClient_save_all_to_file_and_load_all_restores_every_preset_slot()
        {
            // The extension is the device row's unit followed by "Sets".
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "." + CSysMess.CurDevRow["unit"] + "Sets");
            DevMess mess = (DevMess)CSysMess.CurDevRow["mess"];
            uint index = mess.GainList["Out6"].DevModule.Index;
            Func<uint, uint> slot = n => _p.Stored(index, n);
            Action<uint, float> store = (n, db) =>
            {
                _p.Device.Handlers[0x05](new uint[] { index, n, AppClientProgram.Bits(db), 0, 0 });
                // Copies the values set for slot n with OVER, so the device holds them as stored
                // preset n, which the slot function reads back.
                _p.Device.Handlers[(ushort)CmdType.CMDSET_GLOBAL_COPY_PRESET](new uint[] { n, (uint)OpFlag.OVER });
            };
            // POS1 and POS8 of the device hold -4 and -8 dB on Out6; the client knows both slots
            // as a write on Frm003 leaves them
            store(2, -4f);
            store(9, -8f);
            mess.PresetFlag[2] = mess.PresetFlag[9] = 1;
            mess.ArchiveNames[2] = "POS1";
            mess.ArchiveNames[9] = "POS8";
            try
            {
                // with no preset slot known, Save All writes the file at once
                for (int i = 2; i < mess.PresetFlag.Length; i++) mess.PresetFlag[i] = 0;
                Answer(_p.Main, "btn_SaveAll_Click", file, () => File.Exists(file));
                // Deleted so that File.Exists in the next wait can only be met by the second Save
                // All.
                File.Delete(file);
                // Flags slots 2 and 9 again, so the second Save All has to read both from the
                // device before the file is done.
                mess.PresetFlag[2] = mess.PresetFlag[9] = 1;
                Answer(_p.Main, "btn_SaveAll_Click", file, () => File.Exists(file) && !_p.Main.Controls.ContainsKey("FrmBar"));
                // Overwrites both slots with 0 dB, so only Load All can bring back -4 and -8.
                store(2, 0f);
                store(9, 0f);
                Answer(_p.Main, "ts_LoadAll_Click", file, () => !_p.Main.Controls.ContainsKey("FrmBar"));
                Assert.Equal(AppClientProgram.Bits(-4f), slot(2));
                Assert.Equal(AppClientProgram.Bits(-8f), slot(9));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void AppClient_factory_reset_online_brings_a_changed_gain_back_to_its_default()
        {
            DevMess mess = (DevMess)CSysMess.CurDevRow["mess"];
            uint index = mess.GainList["Out7"].DevModule.Index;
            _p.Device.Handlers[0x05](new uint[] { index, 0, AppClientProgram.Bits(-5f), 0, 0 });
            mess.GainList["Out7"].Gain.Value = -5f;
            Answer(_p.Main, "ts_Reset_Click", until: () => !_p.Main.Controls.ContainsKey("FrmBar"));
            // After the reset, the device's live Out7 holds the bits of 0f and the page's bar
            // shows 0.
            Assert.Equal(AppClientProgram.Bits(0f), _p.Stored(index));
            LevelBar bar = (LevelBar)_p.Find("Frm004", "Out7");
            Assert.Equal(0f, _p.Ui(() => bar.Value));
        }

        [Fact]
        public void AppClient_about_shows_the_hardware_version_and_date_the_device_reported()
        {
            // discovery reply: ..., hardware version (words 7-9), date
            uint[] inf = _p.Device.Handlers[FrameBuild.FindDevice](new uint[0]);
            string shown = null;
            // Act reads the label and closes FrmAbout itself, returning true so that the answerer
            // does not set its DialogResult.
            Answer(_p.Main, "ts_About_Click", act: o =>
            {
                if (!(o is FrmAbout)) return false;
                shown = o.Controls.Find("lbl_HwVer", true)[0].Text;
                o.Close();
                return true;
            });
            // For example, words 7 to 10 of 1, 0, 4 and 7 would be shown as "1.0.4  Date: 7", with
            // two spaces before Date.
            Assert.Equal(inf[7] + "." + inf[8] + "." + inf[9] + "  Date: " + inf[10], shown);
        }

        [Fact]
        public void AppClient_link_on_Frm001_syncs_eq_to_the_other_side_and_edits_reach_both()
        {
            Frm001 frm001 = (Frm001)_p.Ui(() => _p.Main.Controls.Find("Frm001", true)[0]);
            // The other side is Out2 when this page shows Out1, and Out1 otherwise.
            string a = frm001.Chn, b = a == "Out1" ? "Out2" : "Out1";
            DevMess mess = (DevMess)CSysMess.CurDevRow["mess"];
            mess.PeqList[a][4].Peq.Gain = 6f;
            // The answerer ticks every 100 ms while Frm006 is open, so this flag makes sure OK is
            // clicked only once.
            bool pressed = false;
            try
            {
                // LINK of the other side; Frm006 copies left to right on OK
                Answer(frm001, "link_Click", sender: _p.Find("Frm001", "link_" + b), act: o =>
                {
                    if (!(o is Frm006)) return false;
                    if (!pressed) o.BeginInvoke(new Action(((Button)o.Controls.Find("btn_Ok", true)[0]).PerformClick));
                    pressed = true;
                    return true;
                });
                // Linking the other side records the pair as a_b, the page's channel first.
                Assert.Contains(a + "_" + b, AppCommon.AmLink);
                Assert.Equal(6f, mess.PeqList[b][4].Peq.Gain);
                Assert.True(_p.DeviceHolds(mess.PeqList[b][4]));
                // a band moved on one side reaches the linked side on the device
                EqControl eqc = (EqControl)_p.Find("Frm002", "eqc_3");
                _p.Release("Frm002", "eqc_BarMouseUp", eqc, () => eqc.Gain = -4.5f);
                // Band 3 moved on Frm002 must also change the linked side b, both in the model and
                // on the device.
                Assert.Equal(-4.5f, mess.PeqList[b][3].Peq.Gain);
                Assert.True(_p.DeviceHolds(mess.PeqList[b][3]));
            }
            finally { _p.Ui(() => { AppCommon.AmLink.Clear(); return 0; }); }
        }

        [Fact]
        public void AppClient_preset_deleted_in_Frm009_is_cleared_on_device_and_page()
        {
            DevMess mess = (DevMess)CSysMess.CurDevRow["mess"];
            // slot 6 (POS5) is stored on the device and known to the client
            _p.Device.Handlers[(ushort)CmdType.CMDSET_GLOBAL_COPY_PRESET](new uint[] { 6, (uint)OpFlag.OVER });
            mess.PresetFlag[6] = 1;
            Frm003 frm003 = (Frm003)_p.Ui(() => _p.Main.Controls.Find("Frm003", true)[0]);
            SelectButton pos5 = (SelectButton)_p.Find("Frm003", "P_6");
            // RefreshForm rebuilds the buttons from PresetFlag, so P_6 must be enabled and
            // selected once slot 6 is flagged.
            Assert.True(_p.Ui(() => { frm003.RefreshForm(); return pos5.IsEnabled && pos5.Selected; }));
            bool chosen = false;
            Answer(frm003, "btn_Del_Click", act: o =>
            {
                if (!(o is Frm009)) return false;
                // Sets the slot and clicks Del only on the first tick that sees Frm009. Later
                // ticks just report the form as handled.
                if (!chosen)
                {
                    ((ComboBox)o.Controls.Find("cob_Load", true)[0]).SelectedValue = 6;
                    o.BeginInvoke(new Action(((Button)o.Controls.Find("btn_Del", true)[0]).PerformClick));
                }
                chosen = true;
                return true;
            });
            Assert.Equal(0, mess.PresetFlag[6]);
            Assert.False(_p.Ui(() => pos5.IsEnabled));
            // preset info: error, current, boot, slot flags
            Func<uint> flags = () => _p.Device.Handlers[(ushort)CmdType.CMDSET_GLOBAL_GET_PRESETINFO](new uint[0])[3];
            for (int i = 0; i < 50 && (flags() & (1u << 6)) != 0; i++) Thread.Sleep(100);
            Assert.Equal(0u, flags() & (1u << 6));
        }

        [Fact]
        public void AppClient_login_cancelled_leaves_device_offline_and_writes_nothing()
        {
            Func<DevMess> mess = () => (DevMess)CSysMess.CurDevRow["mess"];
            // The private _stop field of FrmMain. The wait below uses it to tell that the connect
            // attempts have stopped.
            FieldInfo stop = typeof(FrmMain).GetField("_stop", BindingFlags.Instance | BindingFlags.NonPublic);
            _p.Device.Handlers[0x27](new uint[] { 0, BitConverter.ToUInt32(System.Text.Encoding.UTF8.GetBytes("pw12"), 0), 0 });
            bool asked = false, onlineWhileAsked = false;
            try
            {
                // File > Connect while offline, Close on the login dialog, until the broadcasts stop
                _p.Ui(() => mess().Online = false);
                Answer(_p.Main, "ts_Connect_Click", until: () => asked && (bool)stop.GetValue(_p.Main), act: o =>
                {
                    if (!(o is Frm010)) return false;
                    // Closes the login dialog only the first time. The later ticks record whether
                    // the device was online while it was open.
                    if (!asked) o.BeginInvoke(new Action(((Button)o.Controls.Find("btn_Close", true)[0]).PerformClick));
                    onlineWhileAsked |= mess().Online;
                    asked = true;
                    return true;
                });
                Assert.False(onlineWhileAsked);
                Assert.False(mess().Online);
                // The status label must show the text of C0046 in the current language.
                Assert.Equal(AppCommon.GetText("C0046"), _p.Ui(() => _p.Main.Controls.Find("lbl_State", true)[0].Text));
                // a gain typed on the GAIN page afterwards does not reach the device
                LevelBar bar = (LevelBar)_p.Find("Frm004", "Out0");
                Func<uint> gain = () => _p.Stored(mess().GainList["Out0"].DevModule.Index);
                uint before = gain();
                _p.Release("Frm004", "level_BarMouseUp", bar, () => bar.Value = -11f);
                // Gives any write the mouse-up might have started two seconds to reach the device
                // before the check.
                Thread.Sleep(2000);
                Assert.False(mess().Online);
                Assert.Equal(before, gain());
            }
            finally
            {
                // Clears the device password and connects again, so later tests start online with
                // the read finished.
                _p.Device.Handlers[0x27](new uint[] { 0, 0, 0 });
                Answer(_p.Main, "ts_Connect_Click", until: () => mess().Online && !_p.Main.Controls.ContainsKey("FrmBar"));
            }
        }

        [Fact]
        public void AppClient_device_lost_during_the_read_leaves_connect_reachable_and_a_new_read_enables_the_pages()
        {
            FieldInfo stop = typeof(FrmMain).GetField("_stop", BindingFlags.Instance | BindingFlags.NonPublic);
            ToolStripItem connect = (ToolStripItem)typeof(FrmMain).GetField("ts_Connect", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_p.Main);
            Control file = _p.Ui(() => _p.Main.Controls.Find("btn_File", true)[0]);
            Control top = _p.Ui(() => _p.Main.Controls.Find("pnl_top", true)[0]);
            Control eq = _p.Ui(() => _p.Main.Controls.Find("pnl_eq", true)[0]);
            // Keeps the device's GetParam handler, so the wrapper can call it and the finally
            // block can put it back.
            Device.Handler read = _p.Device.Handlers[FrameBuild.GetParam];
            int reads = 0;
            // the device goes away at the tenth parameter read after File > Connect
            _p.Device.Handlers[FrameBuild.GetParam] = p =>
            {
                // The tenth read still goes to the saved handler, but Stop has already closed the
                // connection its reply would be written to.
                if (++reads == 10) _p.Server.Stop();
                return read(p);
            };
            try
            {
                _p.Ui(() => ((DevMess)CSysMess.CurDevRow["mess"]).Online = false);
                // Done once ten reads have happened and FrmMain has set _stop.
                Answer(_p.Main, "ts_Connect_Click", until: () => reads >= 10 && (bool)stop.GetValue(_p.Main));
                // After the lost read, the File button and Connect stay usable while the top panel
                // is disabled.
                Assert.True(_p.Ui(() => file.Enabled && connect.Enabled && !top.Enabled));
            }
            finally
            {
                // Restores the handler before the server starts again, so the reconnect below
                // reads every parameter normally.
                _p.Device.Handlers[FrameBuild.GetParam] = read;
                _p.Server.Start();
            }
            // The new read must finish and enable both the top and the EQ panels again.
            Answer(_p.Main, "ts_Connect_Click", until: () => ((DevMess)CSysMess.CurDevRow["mess"]).Online && !_p.Main.Controls.ContainsKey("FrmBar") && top.Enabled && eq.Enabled);
        }
    }
}
