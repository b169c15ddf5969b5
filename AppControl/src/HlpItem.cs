/*
 * Holds one high/low-pass filter setting (Fc, Slope, Type, Bypass and HorL) with display state,
 * plus a list of them that finds an item's position by reference identity, returning -1 when
 * absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AppControl {
	public class HlpItem : IItem {
		public HlpItem() {
			// Visible starts true and BackColor starts at alpha 50 of 255. No attributes give
			// defaults here, so these assignments are the only starting values.
			this.Visible = true;
			this.BackColor = Color.FromArgb(50, 192, 0, 192);
		}
		public string Name { get; set; }

		public int HlpIndex { get; set; }

		public bool IsSelect { get; set; }

		public object Tag { get; set; }

		[DefaultValue("HlpItem")]
		public string Text { get; set; }

		public RectangleF Rectangle { get; set; }

		public ControlState MouseState { get; set; }

		public UInt16 Fc { get; set; }

		public Byte Slope { get; set; }

		public Byte Type { get; set; }

		public Byte Bypass { get; set; }

		public Boolean Visible { get; set; }

		public String HorL { get; set; }

		public Color BackColor { get; set; }
	}

	[System.ComponentModel.ListBindable(false)]
	public class HlpItemCollection : List<HlpItem> {
		private Control _owner = null;

		public HlpItemCollection(Control owner) {
			this._owner = owner;
		}
		public int GetIndexOfRange(HlpItem item) {
			int ret = -1;
			for (int i = 0; i < this.Count; i++) {
				if (item == this[i]) {
					ret = i;
					break;
				}
			}
			return ret;
		}
	}
}
