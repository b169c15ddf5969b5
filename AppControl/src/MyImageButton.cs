/*
 * A picture button: shows NormalImage, HoverImage while the mouse is over it and DownImage while
 * it is pressed. With IsEnabled false it shows DisEnableImage (NormalImage when there is none)
 * and raises no Click. Text is drawn over the image in FontColor at TextAlign, and ToolTipText is
 * shown as a tool tip. As an IButtonControl it can be a form's accept or cancel button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AppControl
{
    public class MyImageButton : PictureBox, IButtonControl
    {
        private DialogResult _dialogResult;
        private Image _normalImage;
        private Image _hoverImage;
        private Image _downImage;
        private Image _disEnableImage;
        private bool _isEnabled = true;
        private bool _hover;
        private bool _down;
        private Color _fontColor = SystemColors.ControlText;
        private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;
        private string _toolTipText;
        private ToolTip _toolTip;

        public MyImageButton()
        {
            this.BackColor = Color.Transparent;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public DialogResult DialogResult
        {
            get { return _dialogResult; }
            set
            {
                if (Enum.IsDefined(typeof(DialogResult), value))
                {
                    _dialogResult = value;
                }
            }
        }

        public void NotifyDefault(bool value)
        {
        }

        public void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }

        [Category("Appearance"), Description("Image to show normally.")]
        public Image NormalImage
        {
            get { return _normalImage; }
            set { _normalImage = value; UpdateImage(); }
        }

        [Category("Appearance"), Description("Image to show when the mouse is over the button.")]
        public Image HoverImage
        {
            get { return _hoverImage; }
            set { _hoverImage = value; UpdateImage(); }
        }

        [Category("Appearance"), Description("Image to show when the button is pressed.")]
        public Image DownImage
        {
            get { return _downImage; }
            set { _downImage = value; UpdateImage(); }
        }

        [Category("Appearance"), Description("Image to show when the button is disabled.")]
        public Image DisEnableImage
        {
            get { return _disEnableImage; }
            set { _disEnableImage = value; UpdateImage(); }
        }

        [Category("Behavior"), DefaultValue(true), Description("Whether the button reacts to clicks.")]
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; UpdateImage(); }
        }

        [Category("Appearance"), Description("Colour of the text.")]
        public Color FontColor
        {
            get { return _fontColor; }
            set { _fontColor = value; Invalidate(); }
        }

        [Category("Appearance"), DefaultValue(ContentAlignment.MiddleCenter), Description("Alignment of the text.")]
        public ContentAlignment TextAlign
        {
            get { return _textAlign; }
            set { _textAlign = value; Invalidate(); }
        }

        [Category("Appearance"), Description("Tool tip of the button.")]
        public string ToolTipText
        {
            get { return _toolTipText; }
            set
            {
                _toolTipText = value;
                if (_toolTip == null && !string.IsNullOrEmpty(value)) _toolTip = new ToolTip();
                if (_toolTip != null) _toolTip.SetToolTip(this, value);
            }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        private void UpdateImage()
        {
            if (!_isEnabled)
                Image = _disEnableImage ?? _normalImage;
            else if (_down && _downImage != null)
                Image = _downImage;
            else if ((_hover || _down) && _hoverImage != null)
                Image = _hoverImage;
            else
                Image = _normalImage;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _hover = true;
            UpdateImage();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hover = false;
            _down = false;
            UpdateImage();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left) { _down = true; UpdateImage(); }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _down = false;
            UpdateImage();
        }

        protected override void OnClick(EventArgs e)
        {
            if (!_isEnabled) return;
            base.OnClick(e);
            Form form = FindForm();
            if (form != null && _dialogResult != DialogResult.None) form.DialogResult = _dialogResult;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (string.IsNullOrEmpty(Text)) return;
            TextFormatFlags flags = TextFormatFlags.SingleLine;
            if ((_textAlign & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0) flags |= TextFormatFlags.HorizontalCenter;
            else if ((_textAlign & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0) flags |= TextFormatFlags.Right;
            if ((_textAlign & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0) flags |= TextFormatFlags.VerticalCenter;
            else if ((_textAlign & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0) flags |= TextFormatFlags.Bottom;
            TextRenderer.DrawText(pe.Graphics, Text, Font, ClientRectangle, _isEnabled ? _fontColor : SystemColors.GrayText, flags);
        }
    }
}
