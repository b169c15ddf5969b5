/*
 * A PictureBox used as a toggle button. Each click flips Selected. Every setter of state or image
 * calls ShowImage, which picks one of five image slots from the enabled, hover and selected flags.
 * OnPaint then draws Text over that image, with its alignment, its offsets and an alpha that
 * depends on the selection. Through IButtonControl a form can also click it by PerformClick, which
 * toggles it in the same way.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace AppClient
{
    /// <summary>
    /// 选择按钮：点击切换选中状态，按状态显示普通/选中/悬停/禁用图片，并绘制文字
    /// </summary>
    public class SelectButton : PictureBox, IButtonControl
    {
        /// <summary>
        /// One ToolTip is shared by every instance; SetToolTip stores the text per control.
        /// </summary>
        private static ToolTip _toolTip = new ToolTip();
        private DialogResult _DialogResult;
        private Image _selectedImage;
        private Image _normalImage;
        private Image _selectHoverImage;
        private Image _normalHoverImage;
        private Image _disEnableImage;
        private bool _selected = false;
        private bool _isEnabled = true;
        private bool _hover = false;
        private Color _fontColor = SystemColors.ControlText;
        private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;
        private string _toolTipText;

        public SelectButton()
        {
            this.BackColor = Color.Transparent;
            this.Size = new Size(75, 23);
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public DialogResult DialogResult
        {
            get { return _DialogResult; }
            // A value outside the DialogResult enum is ignored, and the previous value stays.
            set { if (Enum.IsDefined(typeof(DialogResult), value)) _DialogResult = value; }
        }

        /// <summary>
        /// Nothing is drawn differently when the button becomes a form's default button.
        /// </summary>
        public void NotifyDefault(bool value) { }

        public void PerformClick()
        {
            // Goes through OnClick, so it toggles Selected and does nothing while IsEnabled is
            // false.
            OnClick(EventArgs.Empty);
        }

        public bool Selected
        {
            get { return _selected; }
            // The image is picked again even when the value is unchanged.
            set { _selected = value; ShowImage(); }
        }

        /// <summary>
        /// IsEnabled is separate from Control.Enabled; only this flag stops clicks from toggling
        /// and greys the text.
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; ShowImage(); }
        }

        public Image SelectedImage { get { return _selectedImage; } set { _selectedImage = value; ShowImage(); } }
        public Image NormalImage { get { return _normalImage; } set { _normalImage = value; ShowImage(); } }
        public Image SelectHoverImage { get { return _selectHoverImage; } set { _selectHoverImage = value; ShowImage(); } }
        public Image NormalHoverImage { get { return _normalHoverImage; } set { _normalHoverImage = value; ShowImage(); } }
        public Image DisEnableImage { get { return _disEnableImage; } set { _disEnableImage = value; ShowImage(); } }

        /// <summary>
        /// 文字水平偏移
        /// </summary>
        public int OffsetX { get; set; }
        /// <summary>
        /// 文字垂直偏移
        /// </summary>
        public int OffsetY { get; set; }

        public Color FontColor
        {
            get { return _fontColor; }
            set { _fontColor = value; Invalidate(); }
        }

        public ContentAlignment TextAlign
        {
            get { return _textAlign; }
            set { _textAlign = value; Invalidate(); }
        }

        public string ToolTipText
        {
            get { return _toolTipText; }
            set { _toolTipText = value; _toolTip.SetToolTip(this, value); }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        private void ShowImage()
        {
            // Priority order: the disabled image, but only when one is set (otherwise a disabled
            // button falls through to the hover or normal images), then hover, then plain. A null
            // slot leaves the box with no image.
            if (!_isEnabled && _disEnableImage != null)
                Image = _disEnableImage;
            else if (_hover)
                Image = _selected ? _selectHoverImage : _normalHoverImage;
            else
                Image = _selected ? _selectedImage : _normalImage;
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _hover = true;
            ShowImage();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hover = false;
            ShowImage();
        }

        protected override void OnClick(EventArgs e)
        {
            // Selected is toggled before base.OnClick, so Click handlers already read the new
            // state.
            if (!_isEnabled) return;
            Selected = !_selected;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // base.OnPaint has drawn the image; the text goes on top of it.
            if (string.IsNullOrEmpty(this.Text)) return;
            SizeF size = pe.Graphics.MeasureString(this.Text, this.Font);
            // The text starts centred, then the alignment groups override x or y. For a width of
            // 75 and a text width of 35: centre gives x=20, the left group 0, the right group 40.
            float x = (this.Width - size.Width) / 2, y = (this.Height - size.Height) / 2;
            if (_textAlign == ContentAlignment.TopLeft || _textAlign == ContentAlignment.MiddleLeft || _textAlign == ContentAlignment.BottomLeft) x = 0;
            if (_textAlign == ContentAlignment.TopRight || _textAlign == ContentAlignment.MiddleRight || _textAlign == ContentAlignment.BottomRight) x = this.Width - size.Width;
            if (_textAlign == ContentAlignment.TopLeft || _textAlign == ContentAlignment.TopCenter || _textAlign == ContentAlignment.TopRight) y = 0;
            if (_textAlign == ContentAlignment.BottomLeft || _textAlign == ContentAlignment.BottomCenter || _textAlign == ContentAlignment.BottomRight) y = this.Height - size.Height;
            // Enabled text uses FontColor at alpha 255 when selected and 150 when not; disabled
            // text is gray.
            Color c = _isEnabled ? Color.FromArgb(_selected ? 255 : 150, _fontColor) : Color.Gray;
            using (SolidBrush br = new SolidBrush(c))
            {
                // The offsets are added after alignment, so they can push the text past the edges.
                pe.Graphics.DrawString(this.Text, this.Font, br, x + OffsetX, y + OffsetY);
            }
        }
    }
}
