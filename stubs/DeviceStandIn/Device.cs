/*
 * The device side of the DSP device stand-in: the state of product 4278845955 (parameters per
 * preset and module index, preset slots, password) and its answers to DevOperate's frames.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using DevOperate;

namespace DeviceStandIn
{
    public partial class Device
    {
        public const uint ProId = 4278845955;
        public const ushort Addr = 1;
        /// <summary>Error codes of the replies</summary>
        public const uint Ok = 0, BadFrame = 1, UnknownCommand = 2, BadArgument = 3;
        const int Presets = 10;

        /// <summary>
        /// Answers one command: gets the request's payload words, returns the reply's words
        /// (the error code first).
        /// </summary>
        public delegate uint[] Handler(uint[] payload);

        /// <summary>
        /// Command dispatch, FunIndex → handler. The boot loader (0x0100-0x0103 and the block
        /// command) lives in its own file of this partial class: it implements
        /// <c>partial void AddBootLoader()</c> and registers its handlers there, e.g.
        /// <c>Handlers[0x0100] = Ask;</c>.
        /// </summary>
        public readonly Dictionary<ushort, Handler> Handlers = new Dictionary<ushort, Handler>();
        partial void AddBootLoader();

        /// <summary>Shipped default values per module index (from the data files)</summary>
        readonly Dictionary<uint, uint[]> _defaults = new Dictionary<uint, uint[]>();
        /// <summary>Parameters per preset (0 = live) and module index</summary>
        readonly Dictionary<uint, uint[]>[] _params = new Dictionary<uint, uint[]>[Presets];
        readonly byte[][] _names = new byte[Presets][];
        uint _flags, _boot, _current, _pw1, _pw2;
        /// <summary>Slot being transferred between COPY_PRESET SET and OVER, or 0</summary>
        uint _copying;

        public Device()
        {
            byte[] pw = new byte[8];
            byte[] set = Encoding.UTF8.GetBytes(Environment.GetEnvironmentVariable("DSP_DEVICE_PASSWORD") ?? "");
            Array.Copy(set, pw, Math.Min(set.Length, 8));
            _pw1 = BitConverter.ToUInt32(pw, 0);
            _pw2 = BitConverter.ToUInt32(pw, 4);
            LoadDefaults();
            Reset(null);

            Handlers[FrameBuild.FindDevice] = p => new uint[] { Ok, ProId, Addr, 0x00A1B2C3, 3, _pw1, _pw2, 1, 0, 0, 20240601 };
            Handlers[FrameBuild.LinkTest] = p => new uint[] { Ok };
            foreach (ushort fun in new ushort[] { 0x05, 0x1A, (ushort)CmdType.CMDSET_INIT_MCU_PARAM, (ushort)CmdType.CMDSET_CROSS_SETATT })
                Handlers[fun] = Write;
            Handlers[FrameBuild.GetParam] = Read;
            Handlers[(ushort)CmdType.CMDSET_GET_ALL_PARAM] = Read;
            Handlers[(ushort)CmdType.CMDSET_GLOBAL_GET_PRESETINFO] = p => new uint[] { Ok, _current, _boot, _flags };
            Handlers[FrameBuild.GetPresetName] = PresetName;
            Handlers[(ushort)CmdType.CMDSET_GLOBAL_SAVE_PRESET] = Save;
            Handlers[(ushort)CmdType.CMDSET_GLOBAL_LOAD_PRESET] = Load;
            Handlers[(ushort)CmdType.CMDSET_GLOBAL_COPY_PRESET] = Copy;
            Handlers[(ushort)PC_Command.PresetValid] = Delete;
            Handlers[(ushort)CmdType.CMDSET_GLOBAL_SET_RESETFACTORY] = Reset;
            Handlers[0x27] = p =>
            {
                if (p.Length < 3) return new uint[] { BadArgument };
                _pw1 = p[1];
                _pw2 = p[2];
                return new uint[] { Ok };
            };
            AddBootLoader();
        }

        /// <summary>
        /// The reply frame to one request frame
        /// </summary>
        public byte[] Answer(byte[] frame)
        {
            ushort fun = frame.Length >= 12 ? BitConverter.ToUInt16(frame, 10) : (ushort)0;
            uint[] reply;
            uint len = frame.Length >= 16 ? BitConverter.ToUInt32(frame, 12) : 0;
            if (frame.Length < 20 || BitConverter.ToUInt32(frame, 0) != 0x5A5A55AA || frame.Length != 20 + 4 * len || !DataSend.IsFrameIntegrity(frame, len))
                reply = new uint[] { BadFrame };
            else if (!Handlers.ContainsKey(fun))
                reply = new uint[] { UnknownCommand };
            else if (fun >= 0x0100 && fun <= 0x0103 && BitConverter.ToUInt32(frame, 4) != ProId)
                reply = new uint[] { WrongProduct };
            else
            {
                uint[] payload = new uint[len];
                for (int i = 0; i < len; i++) payload[i] = BitConverter.ToUInt32(frame, 16 + 4 * i);
                lock (this) reply = Handlers[fun](payload);
            }
            return FrameBuild.Frame(ProId, Addr, fun, reply).Data;
        }

        #region parameters: module index, preset, field words
        uint[] Write(uint[] p)
        {
            if (p.Length < 2 || p[1] >= Presets) return new uint[] { BadArgument };
            _params[p[1]][p[0]] = p.Skip(2).ToArray();
            return new uint[] { Ok };
        }

        uint[] Read(uint[] p)
        {
            if (p.Length < 2 || p[1] >= Presets) return new uint[] { BadArgument };
            uint[] v;
            if (!_params[p[1]].TryGetValue(p[0], out v) && !_defaults.TryGetValue(p[0], out v)) v = new uint[p.Length - 2];
            return new uint[] { Ok, p[0], p[1] }.Concat(v).ToArray();
        }
        #endregion

        #region presets
        uint[] PresetName(uint[] p)
        {
            if (p.Length < 1 || p[0] >= Presets) return new uint[] { BadArgument };
            byte[] name = new byte[FrameBuild.NameSize];
            if (_names[p[0]] != null) _names[p[0]].CopyTo(name, 0);
            return new uint[] { Ok, p[0] }.Concat(Enumerable.Range(0, name.Length / 4).Select(i => BitConverter.ToUInt32(name, 4 * i))).ToArray();
        }

        /// <summary>
        /// Stores the live parameters into the slot, with its name; while the slot is being
        /// transferred (COPY_PRESET) only the name, the parameters came with the preset index
        /// </summary>
        uint[] Save(uint[] p)
        {
            if (p.Length < 1 + FrameBuild.NameSize / 4 || p[0] == 0 || p[0] >= Presets) return new uint[] { BadArgument };
            if (_copying != p[0]) _params[p[0]] = new Dictionary<uint, uint[]>(_params[0]);
            _names[p[0]] = p.Skip(1).Take(FrameBuild.NameSize / 4).SelectMany(BitConverter.GetBytes).ToArray();
            _flags |= 1u << (int)p[0];
            return new uint[] { Ok };
        }

        /// <summary>
        /// Makes a stored slot live; it becomes the current and the boot preset
        /// </summary>
        uint[] Load(uint[] p)
        {
            if (p.Length < 1 || p[0] == 0 || p[0] >= Presets || (_flags & (1u << (int)p[0])) == 0) return new uint[] { BadArgument };
            _params[0] = new Dictionary<uint, uint[]>(_params[p[0]]);
            _current = _boot = p[0];
            return new uint[] { Ok };
        }

        /// <summary>
        /// SET: a preset is transferred into the slot (writes with its preset index follow, then
        /// SAVE_PRESET for its name); OVER: the transfer ends and the slot is stored
        /// </summary>
        uint[] Copy(uint[] p)
        {
            if (p.Length < 2 || p[0] == 0 || p[0] >= Presets) return new uint[] { BadArgument };
            if (p[1] == (uint)OpFlag.SET)
            {
                _params[p[0]] = new Dictionary<uint, uint[]>(_params[0]);
                _copying = p[0];
            }
            else if (p[1] == (uint)OpFlag.OVER)
            {
                _flags |= 1u << (int)p[0];
                _copying = 0;
            }
            else return new uint[] { BadArgument };
            return new uint[] { Ok };
        }

        /// <summary>
        /// Deletes the slots of the bit mask
        /// </summary>
        uint[] Delete(uint[] p)
        {
            if (p.Length < 1 || (p[0] & 1) != 0) return new uint[] { BadArgument };
            for (int i = 1; i < Presets; i++)
            {
                if ((p[0] & (1u << i)) == 0) continue;
                _params[i] = new Dictionary<uint, uint[]>();
                _names[i] = null;
            }
            _flags &= ~p[0];
            return new uint[] { Ok };
        }

        /// <summary>
        /// Factory reset: shipped defaults, slot 1 "Default" stored and booted
        /// </summary>
        uint[] Reset(uint[] p)
        {
            for (int i = 0; i < Presets; i++)
            {
                _params[i] = new Dictionary<uint, uint[]>(_defaults);
                _names[i] = null;
            }
            _names[1] = Encoding.UTF8.GetBytes("Default");
            _flags = 1u << 1;
            _boot = _current = 1;
            _copying = 0;
            return new uint[] { Ok };
        }
        #endregion

        /// <summary>
        /// The shipped default values: the device description data files beside the program
        /// (data/ModuleDt.xml, data/DefValueDt.xml), each module's fields as DevOperate sends them
        /// </summary>
        void LoadDefaults()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            if (!File.Exists(Path.Combine(dir, "ModuleDt.xml")) || !File.Exists(Path.Combine(dir, "DefValueDt.xml"))) return;
            DataTable md = new DataView(CCommon.XmlStrToDt(File.ReadAllText(Path.Combine(dir, "ModuleDt.xml"))), "proid=" + ProId, "", DataViewRowState.CurrentRows).ToTable();
            DataTable def = new DataView(CCommon.XmlStrToDt(File.ReadAllText(Path.Combine(dir, "DefValueDt.xml"))), "proid=" + ProId, "", DataViewRowState.CurrentRows).ToTable();
            DataTable row = new DataTable();
            row.Columns.Add("inputnum", typeof(int));
            row.Columns.Add("outputnum", typeof(int));
            DevMess dm = DevHelper.InlitDevMess(md, def, row.NewRow());
            foreach (ProParam prm in dm.Params())
            {
                var words = new List<uint>();
                FrameBuild.AddFields(prm, words);
                _defaults[prm.DevModule.Index] = words.ToArray();
            }
        }
    }
}
