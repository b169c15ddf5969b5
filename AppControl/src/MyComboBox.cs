/*
 * Draws a combo box on a user control. A borderless inner text box carries the text, and the
 * control paints a border and a drop-down button around it, either with system-drawn pieces or
 * with supplied images. SetSize lays out the text box and computes RectText and RectBtn. It reruns
 * on resize, when the inner box changes size, and when images or style change, and OnPaint and the
 * mouse handlers read those rectangles. Pressing the button builds a new menu from Items each
 * time. Picking an entry, turning the wheel or pressing a navigation key updates _selectedIndex,
 * _selectedValue and txt.Text together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AppHelper;
using System.Linq;

namespace AppControl
{
    public class MyComboBox : UserControl
    {
        public MyComboBox()
        {
            // The styles are applied with UpdateStyles after InitializeComponent, so painting is
            // owner-drawn and double-buffered from the first paint.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
            this.UpdateStyles();
            base.BackColor = this.txt.BackColor = SystemColors.Window;
            // The handlers are attached here because txt exists only after InitializeComponent has
            // created it.
            txt.TextChanged+=new EventHandler(txt_TextChanged);
            txt.SizeChanged+=new EventHandler(txt_SizeChanged);
            txt.MouseWheel+=new MouseEventHandler(txt_MouseWheel);
            txt.KeyDown+=new KeyEventHandler(txt_KeyDown);
        }
        /// <summary>
        /// The inner text box holds the shown string, and Text, ReadOnly, Lines and TextAlign read
        /// or forward to it.
        /// </summary>
        MyBaseTextBox txt;

        /// <summary>
        /// Only SetSize writes these two rectangles, and they stay empty until SetSize first runs.
        /// </summary>
        Rectangle _r1;
        /// <summary>
        /// 文本框所在区域
        /// </summary>
        internal Rectangle RectText
        {
            get { return this._r1; }
            set { this._r1 = value; }
        }
        Rectangle _r2;
        /// <summary>
        /// 下拉按钮所在区域
        /// </summary>
        internal Rectangle RectBtn
        {
            get { return this._r2; }
            set { this._r2 = value; }
        }

        Image _textimg = null;
        [Category("附加属性"), Description("文本框图片")]
        public Image TextImage
        {
            get { return _textimg; }
            set
            {
                _textimg = value;
                // Assigning null stores it but skips relayout and repaint. The same holds for
                // DownImage and NormalImage.
                if (_textimg == null) return;
                SetSize();
                this.Invalidate(false);
            }
        }

        Image _downimg = null;
        [Category("附加属性"), Description("下拉按钮按下图片")]
        public Image DownImage
        {
            get { return _downimg; }
            set
            {
                _downimg = value;
                if (_downimg == null) return;
                SetSize();
                this.Invalidate(false);
            }
        }

        Image _normalimg = null;
        [Category("附加属性"), Description("下拉按钮图片")]
        public Image NormalImage
        {
            get { return _normalimg; }
            set
            {
                _normalimg = value;
                if (_normalimg == null) return;
                SetSize();
                this.Invalidate(false);
            }
        }

        bool _drawImage = false;
        [Category("附加属性"), Description("样式是否绘制图片")]
        public bool DrawImage
        {
            get { return this._drawImage; }
            set
            {
                this._drawImage = value;
                // The flag always changes, but relayout and repaint happen here only when both the
                // text image and the down image are set.
                if (this._textimg == null || this._downimg == null) return;
                SetSize();
                this.Invalidate(false);
            }
        }

        ControlState _mouseState;
        /// <summary>
        /// OnPaint uses this to choose how the button looks, and the mouse handlers set it.
        /// </summary>
        internal ControlState MouseState
        {
            get { return this._mouseState; }
            set { this._mouseState = value; }
        }

        ItemCollection _items = null;
        [Category("附加属性"), Description("组合框中的项")]
        [EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ItemCollection Items
        {
            get
            {
                // The collection is created on first access and bound to this control, so Items is
                // never null.
                if (this._items == null)
                {
                    this._items = new ItemCollection(this);
                }
                return this._items;
            }
        }

        int _itemHeight = 20;
        [Category("附加属性"), Description("组合框中的项的高度")]
        public int ItemHeight
        {
            get { return _itemHeight; }
            set { this._itemHeight = value; }
        }

        int _dropDownWidth = 120;
        [Category("附加属性"), Description("组合框中下拉框的宽度")]
        public int DropDownWidth
        {
            get { return this._dropDownWidth; }
            set { _dropDownWidth = value; }
        }

        ComboBoxStyle _dropDownStyle = ComboBoxStyle.DropDown;
        [Category("附加属性"), Description("组合框的外观和功能")]
        public ComboBoxStyle DropDownStyle
        {
            get { return _dropDownStyle; }
            set
            {
                this._dropDownStyle = value;
                // DropDownList makes the text box read-only so that only list entries can be
                // chosen. SetSize reruns because Simple style has no button area.
                if (_dropDownStyle == ComboBoxStyle.DropDownList)
                {
                    this.txt.ReadOnly = true;
                }
                else
                {
                    this.txt.ReadOnly = false;
                }
                SetSize();
                this.Invalidate(false);
            }
        }

        Color _dropDownColor = SystemColors.Window;
        [Category("附加属性"), Description("组合框的背景色")]
        public Color DropDownColor
        {
            get { return this._dropDownColor; }
            set { this._dropDownColor = value; }
        }

        Color _dropDownTextColor = SystemColors.ControlText;
        [Category("附加属性"), Description("下拉列表字体颜色")]
        public Color DropDownTextColor
        {
            get { return this._dropDownTextColor; }
            set { this._dropDownTextColor = value; }
        }

        bool _itemCheckBox = false;
        [Category("附加属性"), Description("是否显示组合框中的项的选择框")]
        public bool ItemCheckBox
        {
            get { return this._itemCheckBox; }
            set { this._itemCheckBox = value; }
        }

        bool _itemBorder = true;
        [Category("附加属性"), Description("下拉项是否显示边框")]
        public bool ItemBorder
        {
            get { return _itemBorder; }
            set { this._itemBorder = value; }
        }

        int _selectedIndex = -1;
        [Category("附加属性"), Description("选定项的索引")]
        public int SelectedIndex
        {
            get { return this._selectedIndex; }
            set {
                // Values out of range, including -1, are ignored, so this setter cannot clear the
                // selection. For example, with 3 items a value of 3 is dropped and 2 selects the
                // last item. It never raises SelectedIndexChanged, but writing txt.Text raises
                // TextChanged through txt_TextChanged.
                if (this.Items.Count - 1 < value || value < 0) return;
                Item i = this.Items[value];
                this._selectedIndex = value;
                this._selectedValue = i.Value;
                txt.Text = i.Text;
            }
        }

        object _selectedValue = null;
        [Category("附加属性"), Description("选定项的值")]
        public object SelectedValue
        {
            get { return this._selectedValue; }
            set
            {
                foreach (Item item in this.Items)
                {
                    // A null argument never matches, and items whose Value is null are skipped.
                    // The first item whose Value Equals the argument wins, and if none matches,
                    // the earlier selection stays.
                    if (item.Value == null || value == null) continue;
                    if (item.Value.Equals(value))
                    {
                        this._selectedValue = value;
                        this._selectedIndex = this.Items.IndexOf(item);
                        txt.Text = item.Text;
                        break;
                    }
                }
            }
        }

        [Browsable(true)]
        public override string Text
        {
            get
            {
                return this.txt.Text;
            }
            set
            {
                // The item text must match exactly. When no item matches, the typed text is kept
                // with the selection cleared, but in DropDownList the text is emptied instead, so
                // only list texts can appear there.
                bool b = false;
                for (int i = 0; i < this.Items.Count; i++)
                {
                    if (this.Items[i].Text == value)
                    {
                        txt.Text = value;
                        _selectedIndex = i;
                        _selectedValue = this.Items[i].Value;
                        b = true;
                        break;
                    }
                }
                if (!b)
                {
                    if (this._dropDownStyle != ComboBoxStyle.DropDownList)
                    {
                        txt.Text = value;
                        this._selectedIndex = -1;
                        this._selectedValue = null;
                    }
                    else
                    {
                        txt.Text =string.Empty;
                        this._selectedIndex = -1;
                        this._selectedValue = null;
                    }
                }
            }
        }

        [Category("附加属性"), Description("指示应该如何对齐编辑控件的文本。")]
        public virtual HorizontalAlignment TextAlign
        {
            get { return this.txt.TextAlign; }
            set { this.txt.TextAlign = value; }
        }

        [Category("附加属性"), Description("此组件的前景色，用于显示文本。")]
        public virtual Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                // The text box is kept in step with the control, so typed text uses the same
                // colour. Font and BackColor below follow the same pattern.
                this.txt.ForeColor = base.ForeColor;
            }
        }

        [Category("附加属性"), Description("用于显示控件中文本的字体。")]
        public virtual Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                this.txt.Font = base.Font;
            }
        }

        [Category("附加属性"), Description("此组件的前景色，用于显示文本。")]
        public virtual Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                this.txt.BackColor = base.BackColor;
            }
        }

        [Category("附加属性"), Description("多行编辑中的文本行，作为字符串值的数组。")]
        public virtual string[] Lines
        {
            get { return this.txt.Lines; }
            set { this.txt.Lines = value; }
        }

        bool _showItems=true;
        [Category("附加属性"), Description("指示点击下拉按钮时是否显示项")]
        public bool ShowItems
        {
            get { return this._showItems; }
            // When false, a button press still sets the pressed look and raises UpDownButtonClick
            // but opens no list.
            set { this._showItems = value; }
        }

        public bool ReadOnly
        {
            get { return this.txt.ReadOnly; }
            set { this.txt.ReadOnly = value; }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SetSize();
        }

        /// <summary>
        /// Works out layout from the current mode and sizes. In image mode the control's height is
        /// left alone, but otherwise it is forced to match the text box.
        /// </summary>
        private void SetSize()
        {
            if (_drawImage)
            {
                txt.Left = 4;
                if (_textimg == null || _downimg == null)
                {
                    // Without both images, the text box nearly fills the width and RectText covers
                    // the whole control. RectBtn is not reassigned on this path.
                    txt.Top = (this.Height -    txt.Height)/2 + 2;
                    txt.Width = this.Width - 7;
                    RectText = new Rectangle(0, 0, this.Width, this.Height);
                }
                else
                {
                    txt.Top = (this.Height - txt.Height) / 2;
                    txt.Width = this.Width - _downimg.Width - 8;
                    RectText = new Rectangle(0, 0, this.Width - _downimg.Width, this.Height);
                    // The button starts one pixel left of RectText's right edge, so the two areas
                    // overlap by a pixel and take the down image's width.
                    RectBtn = new Rectangle(RectText.Right-1, 0, _downimg.Width, this.Height);
                }
            }
            else
            {
                txt.Left = 4;
                // Height comes from the text box. A 14-pixel box gives Height 20 and txt.Top 3,
                // and setting Height here raises OnSizeChanged, which calls SetSize again.
                this.Height = this.txt.Height + 6;
                txt.Top = (this.Height - this.txt.Height) / 2;
                if (_dropDownStyle == ComboBoxStyle.Simple)
                {
                    txt.Width = this.Width - 7;
                    RectText = new Rectangle(0, 0, this.Width, this.Height);
                }
                else
                {
                    // Example with Width 121 and Height 20: txt.Width = 121 - 20 - 5 = 96 and
                    // txt.Right = 100, so RectText is 103 wide and 21 high, and RectBtn starts at
                    // x 101 and is 20 wide, about as wide as the control is high.
                    txt.Width = this.Width - this.Height - 5;
                    RectText = new Rectangle(0, 0, txt.Right+3, this.Height + 1);
                    RectBtn = new Rectangle(txt.Right+1, 0, this.Width - txt.Right -1, this.Height);
                }
            }
        }

        [Category("附加属性"), Description("文本改变时触发")]
        public event EventHandler UpDownButtonClick;

        /// <summary>
        /// Only a left press inside RectBtn acts. The pressed look is drawn first, then the menu is
        /// rebuilt from the current Items.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            if (!RectBtn.Contains(e.Location)) return;
            MouseState = ControlState.Pressed;
            this.Invalidate(false);
            if (_showItems)
            {
                // With ShowItems on and no items, this returns before UpDownButtonClick is raised.
                // With ShowItems off, the event fires whatever Items holds.
                if (this.Items.Count == 0) return;
                ContextMenuStrip cms = new ContextMenuStrip();
                cms.ShowImageMargin = false;
                cms.ShowCheckMargin = this._itemCheckBox;
                // AutoSize is off, so the width follows DropDownWidth and the height grows by
                // ItemHeight for each entry added below.
                cms.AutoSize = false;
                cms.Width = this._dropDownWidth;
                cms.Font = base.Font;
                cms.ForeColor = this._dropDownTextColor;
                cms.RenderMode = ToolStripRenderMode.System;
                cms.BackColor = this._dropDownColor;
                foreach (Item item in this.Items)
                {
                    ToolStripMenuItem tsmi = new ToolStripMenuItem();
                    tsmi.Name = item.Name;
                    tsmi.Font = base.Font;
                    tsmi.Text = item.Text;
                    tsmi.AutoSize = false;
                    tsmi.ForeColor = this._dropDownTextColor;
                    tsmi.Width = this._dropDownWidth - 1;
                    tsmi.Height = this._itemHeight;
                    tsmi.Enabled = item.Enable;
                    // An entry whose text equals the current text is checked and selected. The
                    // check mark shows only when ItemCheckBox turns on the check margin.
                    if (this.txt.Text == item.Text)
                    {
                        tsmi.Checked = true;
                        tsmi.Select();
                    }
                    tsmi.Click += new EventHandler(item_Click);
                    cms.Height += this._itemHeight;
                    cms.Items.Add(tsmi);
                }
                // Disposal is queued with BeginInvoke, so the menu is not disposed while its own
                // Closed event is still running.
                cms.Closed += delegate { this.BeginInvoke(new MethodInvoker(cms.Dispose)); };
                // The menu opens at the control's left edge, one pixel below its bottom.
                cms.Show(this, 0, this.Height + 1);
            }
            if (UpDownButtonClick != null)
            {
                UpDownButtonClick(this, e);
            }
        }

        [Category("附加属性"), Description("文本改变时触发")]
        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// The text is set first. The selection then moves to the first item with that text whose
        /// index differs from the current one, storing its value and raising SelectedIndexChanged.
        /// If there is none, only the text changes and no event fires.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            txt.Text = item.Text;
            for (int i = 0; i < this.Items.Count; i++)
            {
                if (this.Items[i].Text == item.Text)
                {
                    if (_selectedIndex != i)
                    {
                        _selectedIndex = i;
                        _selectedValue = this.Items[i].Value;
                        if (SelectedIndexChanged != null)
                        {
                            SelectedIndexChanged(this, e);
                        }
                        return;
                    }
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A release outside the button leaves MouseState as it is until the next move or
            // leave.
            if (!RectBtn.Contains(e.Location)) return;
            MouseState = ControlState.Hover;
            this.Invalidate(false);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (RectBtn.Contains(e.Location))
            {
                MouseState = ControlState.Hover;
            }
            else
            {
                MouseState = ControlState.Normal;
            }
            // This repaints on every move, even when the state did not change.
            this.Invalidate(false);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            MouseState = ControlState.Normal;
            this.Invalidate(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (_drawImage)
            {
                if (_textimg != null)
                {
                    DrawHelper.RendererBackground(g, this.RectText, _textimg, true);
                }
                // In image mode, Hover and Normal both draw the normal image, and only Pressed
                // shows the down image.
                switch (MouseState)
                {
                    case ControlState.Hover:
                        DrawHelper.RendererBackground(g, RectBtn, _normalimg, true);
                        break;
                    case ControlState.Normal:
                        DrawHelper.RendererBackground(g, RectBtn, _normalimg, true);
                        break;
                    case ControlState.Pressed:
                        DrawHelper.RendererBackground(g, RectBtn, _downimg, true);
                        break;
                    default:
                        DrawHelper.RendererBackground(g, RectBtn, _normalimg, true);
                        break;
                }
            }
            else
            {
                ControlPaint.DrawBorder3D(g, RectText, Border3DStyle.Etched);
                // Simple style draws just the etched border around the text area, with no button.
                if (_dropDownStyle == ComboBoxStyle.Simple) return;
                switch (MouseState)
                {
                    case ControlState.Hover:
                        ControlPaint.DrawComboButton(g, RectBtn, ButtonState.Flat);
                        break;
                    case ControlState.Normal:
                        ControlPaint.DrawComboButton(g, RectBtn, ButtonState.All);
                        break;
                    case ControlState.Pressed:
                        ControlPaint.DrawComboButton(g, RectBtn, System.Windows.Forms.ButtonState.Checked);
                        break;
                    default:
                        ControlPaint.DrawComboButton(g, RectBtn, System.Windows.Forms.ButtonState.All);
                        break;
                }
            }
        }

        private void txt_SizeChanged(object sender, EventArgs e)
        {
            SetSize();
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            // The inner box's TextChanged is raised as this control's own, so subscribers see both
            // typing and changes made in code.
            this.OnTextChanged(e);
        }

        private void txt_MouseWheel(object sender, MouseEventArgs e)
        {
            // The indices of enabled items are gathered so that stepping skips disabled entries.
            // With items 0 to 3 and item 1 disabled, the list is [0, 2, 3], and turning the wheel
            // down from index 0 selects 2.
            Dictionary<int, Item> dic = new Dictionary<int, Item>();
            for (int i = 0; i < this.Items.Count; i++)
            {
                if (!this.Items[i].Enable) continue;
                dic.Add(i, this.Items[i]);
            }
            List<int> li = dic.Keys.ToList<int>();
            // A negative delta steps forward. When nothing is selected, IndexOf gives -1, so
            // forward picks the first enabled item and backward does nothing.
            if (e.Delta < 0)
            {
                if (li.IndexOf(this._selectedIndex) + 1 > li.Count - 1) return;
                this.SelectedIndex = li[li.IndexOf(this._selectedIndex) + 1];
                // The event is raised here because the SelectedIndex setter does not raise it.
                if (SelectedIndexChanged != null)
                {
                    SelectedIndexChanged(this, e);
                }
            }
            else
            {
                if (li.IndexOf(this._selectedIndex) - 1 < 0) return;
                this.SelectedIndex = li[li.IndexOf(this._selectedIndex) - 1];
                if (SelectedIndexChanged != null)
                {
                    SelectedIndexChanged(this, e);
                }
            }
        }

        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            // The same list of enabled indices is built as in txt_MouseWheel, with the same
            // stepping and edge cases.
            Dictionary<int, Item> dic = new Dictionary<int, Item>();
            for (int i = 0; i < this.Items.Count; i++)
            {
                if (!this.Items[i].Enable) continue;
                dic.Add(i, this.Items[i]);
            }
            List<int> li = dic.Keys.ToList<int>();
            int value = e.KeyValue;
            // The first group of key values steps forward, the second steps back, and 13 sends Tab
            // so focus moves to the next control.
            if (value == 34 || value == 39 || value == 40)
            {
                if (li.IndexOf(this._selectedIndex) + 1 > li.Count - 1) return;
                this.SelectedIndex = li[li.IndexOf(this._selectedIndex) + 1];
                if (SelectedIndexChanged != null)
                {
                    SelectedIndexChanged(this, e);
                }
            }
            else if (value == 33 || value == 37 || value == 38)
            {
                if (li.IndexOf(this._selectedIndex) - 1 < 0) return;
                this.SelectedIndex = li[li.IndexOf(this._selectedIndex) - 1];
                if (SelectedIndexChanged != null)
                {
                    SelectedIndexChanged(this, e);
                }
            }
            else if (value == 13)
            {
                SendKeys.Send("{TAB}");
            }
            // The inner box's key arguments are passed on, so KeyDown handlers on this control
            // also see the key.
            base.OnKeyDown(e);
        }
            #region 组件设计器生成的代码

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer code shown never assigns components, so only base disposal runs then.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support -do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txt = new AppControl.MyBaseTextBox();
            this.SuspendLayout();
            // 
            // txt
            // 
            this.txt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txt.BackColor = System.Drawing.SystemColors.Window;
            this.txt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt.InputTypeSet = AppControl.MyBaseTextBox.Inputtype.Varchar;
            this.txt.Location = new System.Drawing.Point(16, 3);
            this.txt.Margin = new System.Windows.Forms.Padding(0);
            this.txt.Name = "txt";
            this.txt.Size = new System.Drawing.Size(89, 14);
            this.txt.TabIndex = 1;
            this.txt.WaterColor = System.Drawing.Color.DarkGray;
            this.txt.WaterText = "";
            // 
            // MyComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txt);
            this.Name = "MyComboBox";
            this.Size = new System.Drawing.Size(121, 22);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
    }
}
