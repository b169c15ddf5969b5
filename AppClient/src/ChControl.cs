/*
 * Builds one row control on a PictureBox that holds four SelectButtons: input, output, a channel
 * label and a hidden link button. Clicking input or output makes the row active through the
 * Activity setter, which restyles all four buttons, and then raises InputClick or OutputClick. The
 * link button only resyncs its selected look to the Link flag and raises LinkClick. Activity and
 * Link both drive the channel and link buttons, so either flag lights them. A mouse-down on any
 * child except the link button is re-raised as the row's own MouseDown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AppClient
{
	public class ChControl : PictureBox
	{
		private IContainer components = null;

		private SelectButton btn_InText;

		private SelectButton btn_OutText;

		private SelectButton btn_ChnText;

		private SelectButton btn_Link;

		private byte _siteY = 0;

		private byte _sideX = 0;

		private byte _speaker = 0;

		/// <summary>
		/// The setter stores the caller's list reference as it is, so later changes the caller
		/// makes to that list show up here.
		/// </summary>
		private List<string> _inputList = new List<string>();

		private bool _link = false;

		private bool _activity = false;

		private EventHandler _inputClick = null;

		private EventHandler _outputClick = null;

		private EventHandler _linkClick = null;

		public ChControl()
		{
			this.InitializeComponent();
			this.btn_InText.Click += new EventHandler(this.btn_InText_Click);
			this.btn_OutText.Click += new EventHandler(this.btn_OutText_Click);
			this.btn_Link.Click += new EventHandler(this.btn_Link_Click);
			// This runs after InitializeComponent has added the buttons, and the name check relies
			// on the Name values set there; a press on btn_Link is not passed on as a row
			// mouse-down.
			foreach (Control obj in this.Controls)
			{
				if (!(obj.Name == "btn_Link"))
				{
					obj.MouseDown += new MouseEventHandler(this.Child_MouseDown);
				}
			}
		}

		public byte SiteY
		{
			get
			{
				return this._siteY;
			}
			set
			{
				this._siteY = value;
			}
		}

		public byte SideX
		{
			get
			{
				return this._sideX;
			}
			set
			{
				this._sideX = value;
			}
		}

		public byte Speaker
		{
			get
			{
				return this._speaker;
			}
			set
			{
				this._speaker = value;
			}
		}

		public string ChnText
		{
			get
			{
				return this.btn_ChnText.Text;
			}
			set
			{
				this.btn_ChnText.Text = value;
			}
		}

		public string OutText
		{
			get
			{
				return this.btn_OutText.Text;
			}
			set
			{
				this.btn_OutText.Text = value;
			}
		}

		public string InText
		{
			get
			{
				return this.btn_InText.Text;
			}
			set
			{
				this.btn_InText.Text = value;
			}
		}

		public List<string> InputList
		{
			get
			{
				return this._inputList;
			}
			set
			{
				this._inputList = value;
			}
		}

		public bool Link
		{
			get
			{
				return this._link;
			}
			set
			{
				this._link = value;
				// The result is _activity OR _link, so with Link false and Activity true both
				// buttons stay selected.
				this.btn_Link.Selected = (this._activity ? this._activity : this._link);
				this.btn_ChnText.Selected = (this._activity ? this._activity : this._link);
			}
		}

		[Category("附加属性")]
		[DefaultValue(false)]
		[Description("指示控件是否当前的活动控件")]
		public bool Activity
		{
			get
			{
				return this._activity;
			}
			set
			{
				this._activity = value;
				// A disabled input button is forced unselected whatever the Activity value is.
				if (this.btn_InText.IsEnabled)
				{
					this.btn_InText.Selected = this._activity;
				}
				else
				{
					this.btn_InText.Selected = false;
					this.btn_InText.IsEnabled = false;
				}
				this.btn_OutText.Selected = this._activity;
				// This is the same OR as the one in the Link setter, written with the operands
				// swapped.
				this.btn_ChnText.Selected = (this._link ? this._link : this._activity);
				this.btn_Link.Selected = (this._activity ? this._activity : this._link);
			}
		}

		public bool InEnable
		{
			get
			{
				return this.btn_InText.IsEnabled;
			}
			set
			{
				this.btn_InText.IsEnabled = value;
			}
		}

		[Description("单击输入按钮时触发")]
		[Category("附加属性")]
		public event EventHandler InputClick
		{
			add
			{
				// The loop retries the CompareExchange until no other thread has replaced the
				// delegate between the read and the write, so a concurrent add or remove is not
				// lost.
				EventHandler current = this._inputClick;
				EventHandler original;
				do
				{
					original = current;
					EventHandler updated = (EventHandler)Delegate.Combine(original, value);
					current = global::System.Threading.Interlocked.CompareExchange<EventHandler>(ref this._inputClick, updated, original);
				}
				while (current != original);
			}
			remove
			{
				EventHandler current = this._inputClick;
				EventHandler original;
				do
				{
					original = current;
					EventHandler updated = (EventHandler)Delegate.Remove(original, value);
					current = global::System.Threading.Interlocked.CompareExchange<EventHandler>(ref this._inputClick, updated, original);
				}
				while (current != original);
			}
		}

		private void btn_InText_Click(object sender, EventArgs e)
		{
			// The Activity setter then sets this Selected value again, leaving it true only while
			// btn_InText.IsEnabled is true.
			this.btn_InText.Selected = true;
			this.Activity = true;
			if (this._inputClick != null)
			{
				// Subscribers receive the row control as sender, not the button that was clicked.
				this._inputClick(this, e);
			}
		}

		private void Child_MouseDown(object sender, MouseEventArgs e)
		{
			// The MouseEventArgs are passed unchanged, so their coordinates are relative to the
			// child button, not to the row.
			base.OnMouseDown(e);
		}

		[Description("单击输出按钮时触发")]
		[Category("附加属性")]
		public event EventHandler OutputClick
		{
			add
			{
				EventHandler current = this._outputClick;
				EventHandler original;
				do
				{
					original = current;
					EventHandler updated = (EventHandler)Delegate.Combine(original, value);
					current = global::System.Threading.Interlocked.CompareExchange<EventHandler>(ref this._outputClick, updated, original);
				}
				while (current != original);
			}
			remove
			{
				EventHandler current = this._outputClick;
				EventHandler original;
				do
				{
					original = current;
					EventHandler updated = (EventHandler)Delegate.Remove(original, value);
					current = global::System.Threading.Interlocked.CompareExchange<EventHandler>(ref this._outputClick, updated, original);
				}
				while (current != original);
			}
		}

		private void btn_OutText_Click(object sender, EventArgs e)
		{
			this.Activity = true;
			// The Activity setter has already selected btn_OutText, so this line only repeats that
			// state.
			this.btn_OutText.Selected = true;
			if (this._outputClick != null)
			{
				this._outputClick(this, e);
			}
		}

		[Description("单击输出按钮时触发")]
		[Category("附加属性")]
		public event EventHandler LinkClick
		{
			add
			{
				EventHandler current = this._linkClick;
				EventHandler original;
				do
				{
					original = current;
					EventHandler updated = (EventHandler)Delegate.Combine(original, value);
					current = global::System.Threading.Interlocked.CompareExchange<EventHandler>(ref this._linkClick, updated, original);
				}
				while (current != original);
			}
			remove
			{
				EventHandler current = this._linkClick;
				EventHandler original;
				do
				{
					original = current;
					EventHandler updated = (EventHandler)Delegate.Remove(original, value);
					current = global::System.Threading.Interlocked.CompareExchange<EventHandler>(ref this._linkClick, updated, original);
				}
				while (current != original);
			}
		}

		private void btn_Link_Click(object sender, EventArgs e)
		{
			// The click never changes _link itself; it only puts the button's selected look back
			// to match the stored flag before LinkClick runs.
			this.btn_Link.Selected = this._link;
			if (this._linkClick != null)
			{
				this._linkClick(this, e);
			}
		}

		/// <summary>
		/// This handler is attached in InitializeComponent rather than in the constructor, and it
		/// only marks the row active without raising any event.
		/// </summary>
		private void btn_ChnText_Click(object sender, EventArgs e)
		{
			this.Activity = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Places the buttons left to right at x 0, 55, 172 and 210 inside a row 231 by 24 pixels,
		/// and loads their images from the ChControl resources; btn_Link starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ChControl));
			this.btn_Link = new SelectButton();
			this.btn_ChnText = new SelectButton();
			this.btn_OutText = new SelectButton();
			this.btn_InText = new SelectButton();
			((ISupportInitialize)this.btn_Link).BeginInit();
			((ISupportInitialize)this.btn_ChnText).BeginInit();
			((ISupportInitialize)this.btn_OutText).BeginInit();
			((ISupportInitialize)this.btn_InText).BeginInit();
			((ISupportInitialize)this).BeginInit();
			base.SuspendLayout();
			this.btn_Link.BackColor = Color.Transparent;
			this.btn_Link.DialogResult = DialogResult.None;
			this.btn_Link.DisEnableImage = null;
			this.btn_Link.Font = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btn_Link.FontColor = Color.White;
			this.btn_Link.IsEnabled = true;
			this.btn_Link.Location = new Point(210, 2);
			this.btn_Link.Name = "btn_Link";
			this.btn_Link.NormalHoverImage = (Image)componentResourceManager.GetObject("btn_Link.NormalHoverImage");
			this.btn_Link.NormalImage = (Image)componentResourceManager.GetObject("btn_Link.NormalImage");
			this.btn_Link.OffsetX = 0;
			this.btn_Link.OffsetY = 0;
			this.btn_Link.Selected = false;
			this.btn_Link.SelectedImage = (Image)componentResourceManager.GetObject("btn_Link.SelectedImage");
			this.btn_Link.SelectHoverImage = (Image)componentResourceManager.GetObject("btn_Link.SelectHoverImage");
			this.btn_Link.Size = new Size(18, 18);
			this.btn_Link.TabIndex = 3;
			this.btn_Link.TabStop = false;
			this.btn_Link.TextAlign = ContentAlignment.MiddleCenter;
			this.btn_Link.ToolTipText = null;
			this.btn_Link.Visible = false;
			this.btn_ChnText.BackColor = Color.Transparent;
			this.btn_ChnText.DialogResult = DialogResult.None;
			this.btn_ChnText.DisEnableImage = null;
			this.btn_ChnText.Font = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btn_ChnText.FontColor = Color.White;
			this.btn_ChnText.IsEnabled = true;
			this.btn_ChnText.Location = new Point(172, 1);
			this.btn_ChnText.Name = "btn_ChnText";
			this.btn_ChnText.NormalHoverImage = (Image)componentResourceManager.GetObject("btn_ChnText.NormalHoverImage");
			this.btn_ChnText.NormalImage = (Image)componentResourceManager.GetObject("btn_ChnText.NormalImage");
			this.btn_ChnText.OffsetX = 0;
			this.btn_ChnText.OffsetY = 0;
			this.btn_ChnText.Selected = false;
			this.btn_ChnText.SelectedImage = (Image)componentResourceManager.GetObject("btn_ChnText.SelectedImage");
			this.btn_ChnText.SelectHoverImage = (Image)componentResourceManager.GetObject("btn_ChnText.SelectHoverImage");
			this.btn_ChnText.Size = new Size(35, 23);
			this.btn_ChnText.TabIndex = 2;
			this.btn_ChnText.TabStop = false;
			this.btn_ChnText.Text = "CH1";
			this.btn_ChnText.TextAlign = ContentAlignment.MiddleCenter;
			this.btn_ChnText.ToolTipText = null;
			this.btn_ChnText.Click += new EventHandler(this.btn_ChnText_Click);
			this.btn_OutText.BackColor = Color.Transparent;
			this.btn_OutText.DialogResult = DialogResult.None;
			this.btn_OutText.DisEnableImage = null;
			this.btn_OutText.Font = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btn_OutText.FontColor = Color.White;
			this.btn_OutText.IsEnabled = true;
			this.btn_OutText.Location = new Point(55, 1);
			this.btn_OutText.Name = "btn_OutText";
			this.btn_OutText.NormalHoverImage = (Image)componentResourceManager.GetObject("btn_OutText.NormalHoverImage");
			this.btn_OutText.NormalImage = (Image)componentResourceManager.GetObject("btn_OutText.NormalImage");
			this.btn_OutText.OffsetX = 3;
			this.btn_OutText.OffsetY = 0;
			this.btn_OutText.Selected = false;
			this.btn_OutText.SelectedImage = (Image)componentResourceManager.GetObject("btn_OutText.SelectedImage");
			this.btn_OutText.SelectHoverImage = (Image)componentResourceManager.GetObject("btn_OutText.SelectHoverImage");
			this.btn_OutText.Size = new Size(114, 23);
			this.btn_OutText.TabIndex = 1;
			this.btn_OutText.TabStop = false;
			this.btn_OutText.Text = "Subwoofer R";
			this.btn_OutText.TextAlign = ContentAlignment.MiddleLeft;
			this.btn_OutText.ToolTipText = null;
			this.btn_InText.BackColor = Color.Transparent;
			this.btn_InText.DialogResult = DialogResult.None;
			this.btn_InText.DisEnableImage = (Image)componentResourceManager.GetObject("btn_InText.DisEnableImage");
			this.btn_InText.Font = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.btn_InText.FontColor = Color.White;
			this.btn_InText.IsEnabled = true;
			this.btn_InText.Location = new Point(0, 1);
			this.btn_InText.Name = "btn_InText";
			this.btn_InText.NormalHoverImage = (Image)componentResourceManager.GetObject("btn_InText.NormalHoverImage");
			this.btn_InText.NormalImage = (Image)componentResourceManager.GetObject("btn_InText.NormalImage");
			this.btn_InText.OffsetX = 1;
			this.btn_InText.OffsetY = 0;
			this.btn_InText.Selected = false;
			this.btn_InText.SelectedImage = (Image)componentResourceManager.GetObject("btn_InText.SelectedImage");
			this.btn_InText.SelectHoverImage = (Image)componentResourceManager.GetObject("btn_InText.SelectHoverImage");
			this.btn_InText.Size = new Size(53, 23);
			this.btn_InText.TabIndex = 0;
			this.btn_InText.TabStop = false;
			this.btn_InText.Text = "FL";
			this.btn_InText.TextAlign = ContentAlignment.MiddleLeft;
			this.btn_InText.ToolTipText = null;
			this.Controls.Add(this.btn_Link);
			this.Controls.Add(this.btn_ChnText);
			this.Controls.Add(this.btn_OutText);
			this.Controls.Add(this.btn_InText);
			base.Size = new Size(231, 24);
			((ISupportInitialize)this.btn_Link).EndInit();
			((ISupportInitialize)this.btn_ChnText).EndInit();
			((ISupportInitialize)this.btn_OutText).EndInit();
			((ISupportInitialize)this.btn_InText).EndInit();
			((ISupportInitialize)this).EndInit();
			base.ResumeLayout(false);
		}
	}
}
