using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DeviceStandIn;
using FirmwareUpdate;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The updater's form against the device stand-in: a .bin dropped on the form, Start, and the
    /// replies driving the transfer to its end message or to the device's error.
    /// </summary>
    public class FirmwareUpdateTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        readonly Server _device;
        readonly string _xml;
        readonly bool _ownXml;
        readonly string _bin = Path.Combine(Path.GetTempPath(), "fwtest_" + Guid.NewGuid().ToString("N") + ".bin");
        readonly UpdateFrm _frm;

        public FirmwareUpdateTests()
        {
            string outDir = Path.GetDirectoryName(typeof(UpdateFrm).Assembly.Location);
            _device = DevOperateDevice.StartServer();
            Environment.SetEnvironmentVariable("DSP_DEVICE_PORT", _device.Port.ToString());
            // the form reads Update.XML beside the running program
            _xml = Path.Combine(Application.StartupPath, "Update.XML");
            if (!File.Exists(_xml))
            {
                File.Copy(Path.Combine(outDir, "Update.XML"), _xml);
                _ownXml = true;
            }
            _frm = new UpdateFrm { ExitApp = true };
            _frm.Show();
        }

        public void Dispose()
        {
            UsbDataSend.SendThreadClose();
            UsbDataSend.CloseUSB();
            _frm.Dispose();
            _device.Stop();
            File.Delete(_bin);
            if (_ownXml) File.Delete(_xml);
        }

        T Field<T>(string name)
        {
            return (T)typeof(UpdateFrm).GetField(name, Any).GetValue(_frm);
        }

        void Call(string name, EventArgs e)
        {
            typeof(UpdateFrm).GetMethod(name, Any).Invoke(_frm, new object[] { _frm, e });
        }

        /// <summary>
        /// Writes a .bin (product id, summary length, GB2312 summary, image) and drops it on the form
        /// </summary>
        void Drop(int imageLength, int summaryLength = -1)
        {
            byte[] summary = Encoding.GetEncoding("gb2312").GetBytes("修正均衡器 F");
            byte[] image = Enumerable.Range(0, imageLength).Select(i => (byte)(i * 7)).ToArray();
            using (BinaryWriter w = new BinaryWriter(File.Create(_bin)))
            {
                w.Write(4278845955u);
                w.Write(summaryLength < 0 ? summary.Length : summaryLength);
                w.Write(summary);
                w.Write(image);
            }
            Call("c_DragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { _bin }), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
        }

        /// <summary>
        /// Drops a .bin on the form and presses Start; returns the log once it holds the end
        /// message or an error.
        /// </summary>
        string Run(int imageLength)
        {
            Drop(imageLength);
            Assert.Equal("修正均衡器 ", Field<RichTextBox>("txt_Update").Text);
            Call("btn_Ok_Click", EventArgs.Empty);
            RichTextBox log = Field<RichTextBox>("txt_Mess");
            DateTime end = DateTime.Now.AddSeconds(30);
            while (DateTime.Now < end && !log.Text.Contains(CCommon.GetText("C0014")) && !log.Text.Contains(CCommon.GetText("C0016")))
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return log.Text;
        }

        [Fact]
        public void UpdateThroughTheFormReachesTheEndMessage()
        {
            string log = Run(1000);
            Assert.Contains(CCommon.GetText("C0012"), log);
            Assert.Contains(CCommon.GetText("C0014"), log);
            Assert.DoesNotContain(CCommon.GetText("C0016"), log);
            ProgressBar bar = Field<ProgressBar>("pBar");
            Assert.Equal(bar.Maximum, bar.Value);
        }

        [Fact]
        public void ShortImageFailsWithTheDeviceError()
        {
            // once the form has queued its frames, the last block is lost: the boot loader gets
            // fewer bytes than the length announced to it
            bool cut = false;
            UsbDataSend.RecEvents drop = (data, err) =>
            {
                Queue<byte[]> list = Field<Queue<byte[]>>("_tempList");
                if (cut || list.Count < 2) return;
                cut = true;
                List<byte[]> frames = list.ToList();
                frames.RemoveAt(frames.Count - 2);
                list.Clear();
                frames.ForEach(list.Enqueue);
            };
            UsbDataSend.DevRecData += drop;
            try
            {
                string log = Run(700);
                string prefix = CCommon.GetText("C0016");
                Assert.Contains(prefix, log);
                uint code = uint.Parse(log.Substring(log.IndexOf(prefix) + prefix.Length).Trim());
                Assert.NotEqual(0u, code);
                Assert.NotEqual(0xFFFFFFFFu, code);
                Assert.DoesNotContain(CCommon.GetText("C0014"), log);
                Assert.Equal(0, Field<ProgressBar>("pBar").Value);
            }
            finally
            {
                UsbDataSend.DevRecData -= drop;
            }
        }

        [Fact]
        public void FileThatCannotBeReadIsNotReplacedByThePreviousOne()
        {
            Drop(1000);
            // the second file's summary length runs past its end
            Drop(100, 5000);
            bool tip = false;
            DialogAnswerer.Press(_frm, "btn_Ok_Click", act: o => { tip = true; return false; });
            Assert.True(tip);
            Assert.DoesNotContain(CCommon.GetText("C0010"), Field<RichTextBox>("txt_Mess").Text);
        }
    }
}
