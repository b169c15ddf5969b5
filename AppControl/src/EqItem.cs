/*
 * Holds one equalizer band's settings (Fc, Gain, Q, Type and Bypass) along with its display state,
 * and a list of bands that finds an item's position by reference identity, returning -1 when
 * absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AppControl {
	public class EqItem : IItem {
		public EqItem() {
			this.Visible = true;
			// The DefaultValue attributes only guide the designer and set nothing. The actual
			// starting values come from here, so BackColor begins at this alpha-50 colour, not
			// Red.
			this.BackColor = Color.FromArgb(50, 192, 0, 192);
		}
		public string Name { get; set; }

		public int EqIndex { get; set; }

		public bool IsSelect { get; set; }

		public object Tag { get; set; }

		[DefaultValue("EqItem")]
		public string Text { get; set; }

		/// <summary>
		/// Both a floating-point and an integer area are kept, and nothing in this class keeps them
		/// in step.
		/// </summary>
		public RectangleF Rectangle { get; set; }

		public Rectangle Rect { get; set; }

		public ControlState MouseState { get; set; }

		public UInt32 Fc { get; set; }

		public float Gain { get; set; }

		public float Q { get; set; }

		public Byte Type { get; set; }

		public Byte Bypass { get; set; }

		[DefaultValue(true)]
		public Boolean Visible { get; set; }

		[DefaultValue(LockType.None)]
		public LockType LockParameter { get; set; }

		[DefaultValue(typeof(Color), "Red")]
		public Color BackColor { get; set; }

		public Image NorImage { get; set; }

		public Image HoverImage { get; set; }

		public Image SelectedImage { get; set; }

		public Image SelectedHoverImage { get; set; }
	}

	[System.ComponentModel.ListBindable(false)]
	public class EqItemCollection : List<EqItem> {
		private Control _owner = null;

		public EqItemCollection(Control owner) {
			this._owner = owner;
		}
		public int GetIndexOfRange(EqItem item) {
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
