/*
 * A PictureBox-based toggle button that swaps between caller-supplied images for the normal,
 * selected, link and hover states, and paints two text strings over the image. Two flags decide
 * which image shows: selected and link. Setting Selected clears link, and Link requests are
 * ignored while selected. A click clears link and flips selection, and the mouse enter, leave,
 * down and up handlers pick a hover or resting image from the same flags. OnPaint draws Text in
 * the link or font colour and ChnText centred near the bottom, with transparency that depends on
 * selection. Implementing IButtonControl lets WinForms treat it as a button, for example as a
 * form's accept or cancel button.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace AppClient
{
    public class ChnButton : PictureBox, IButtonControl
    {
        /// <summary>
        /// Backing value for DialogResult; it holds only defined enum members because the setter
        /// filters out anything else.
        /// </summary>
        private DialogResult _DialogResult;
        private Image _selectedImage;
        private Image _normalImage;
        private Image _selectedHoverImage;
        private Image _normalHoverImage;
        private Image _linkHoverImage;
        private Image _linkNormalImage;

        /// <summary>
        /// Together with _link this chooses the displayed image; a true _selected always takes
        /// priority over _link in the mouse handlers.
        /// </summary>
        private bool _selected = false;
        private bool _isDefault = false;
        private bool _link = false;
        private Color _fontColor = SystemColors.ControlText;
        private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;
        private string _chnText = "";
        /// <summary>
        /// Used only for Text while in link mode; OnPaint keeps its RGB and replaces its alpha.
        /// </summary>
        private Color _linkColor = Color.FromArgb(0xff, 0x94,0x00);

        /// <summary>
        /// Private font for ChnText, separate from the Font property; this control owns it and
        /// releases it in Dispose.
        /// </summary>
        Font _chFont = new Font("Calibri", 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        public ChnButton()
        {
            this.BackColor = Color.Transparent;
            this.Size = new Size(75, 23);
            // ResizeRedraw repaints the whole control on resize, so the centred ChnText moves with
            // the new size. Double buffering avoids flicker when the image and text are redrawn.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public DialogResult DialogResult
        {
            get
            {
                return _DialogResult;
            }
            set
            {
                // Enum.IsDefined rejects casts such as (DialogResult)99; such a value is dropped
                // silently and the previous result stays.
                if (System.Enum.IsDefined(typeof(DialogResult), value))
                {
                    _DialogResult = value;
                }
            }
        }

        public void PerformClick()
        {
            // Goes through OnClick, so a programmatic click toggles selection and raises Click
            // exactly as a mouse click does.
            OnClick(EventArgs.Empty);
        }

        [
                Category("Appearance"),
                Description("Image to show when the button is DisEnable.")
        ]
        public bool Selected
        {
            get { return _selected; }
            set
            {
                // Clearing link here means deselecting lands on the normal image, not the link
                // image.
                _selected = value;
                _link = false;
                if (_selected)
                {
                    Image = _selectedImage;
                }
                else
                {
                    Image = _normalImage;
                }
                
            }

        }

        [
                Category("Appearance"),
                Description("Image to show when the button is depressed.")
        ]
        public Image SelectedImage
        {
            get { return _selectedImage; }
            set
            {
                _selectedImage = value;
                // Refreshes the shown image from the selection flag alone, so assigning a selected
                // image while unselected leaves the normal image visible.
                Image = _selected ? _selectedImage : _normalImage;
            }

        }

        [
                Category("Appearance"),
                Description("Image to show when the button is not in any other state.")
        ]
        public Image NormalImage
        {
            get { return _normalImage; }
            set
            {
                _normalImage = value;
                Image = _selected ? _selectedImage : _normalImage;
            }

        }

        /// <summary>
        /// The hover images are only stored here; they appear on the next mouse enter, down or up.
        /// </summary>
        public Image NormalHoverImage
        {
            get { return _normalHoverImage; }
            set
            {
                _normalHoverImage = value;
            }

        }
        public Image SelectHoverImage
        {
            get { return _selectedHoverImage; }
            set
            {
                _selectedHoverImage = value;
            }

        }
        public Image LinkHoverImage
        {
            get { return _linkHoverImage; }
            set
            {
                _linkHoverImage = value;
            }

        }
        [
                Category("Appearance"),
                Description("Image to show when the button is not in any other state.")
        ]
        public Image LinkNormalImage
        {
            get { return _linkNormalImage; }
            set
            {
                _linkNormalImage = value;
                // Chooses between link and normal images by the link flag only.
                Image = _link ? _linkNormalImage : _normalImage;
            }
        }

        public bool Link
        {
            get { return _link; }
            set
            {
                // While selected, link requests are ignored and the selected look stays.
                if(_selected)
                    return ;
                _link = value;
                Image = _link ? _linkNormalImage : _normalImage;
            }
        }

        /// Get or set the text associated with this control.
       
        [
                Browsable(true),
                DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
                Category("Appearance"),
                Description("The text associated with the control.")
        ]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // Invalidate schedules a repaint so OnPaint draws the new Text.
                this.Invalidate();
            }
        }

        public string ChnText
        {
            get { return _chnText; }
            set
            {
                // Triggers a repaint so OnPaint redraws the secondary caption.
                _chnText = value;
                this.Invalidate();
            }
        }

        [
                Browsable(true),
                DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
                Category("Appearance"),
                Description("The font used to display text in the control.")
        ]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        [
                Browsable(true),
                DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
                Category("Appearance"),
                Description("字体颜色")
        ]
        public Color FontColor
        {
            get
            {
                return _fontColor;
            }
            set
            {
                // An unchanged colour returns early and skips a needless repaint.
                if (_fontColor == value)
                    return;
                _fontColor = value;
                this.Invalidate();
            }
        }

        [
            Browsable(true),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
            Category("Appearance"),
            Description("字体位置")
        ]
        public ContentAlignment TextAlign
        {
            get
            {
                return _textAlign;
            }
            set
            {
                if (_textAlign == value)
                    return;
                _textAlign = value;
                this.Invalidate();
            }
        }
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public new Image Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                base.Image = value;
            }
        }
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public new ImageLayout BackgroundImageLayout
        {
            get
            {
                return base.BackgroundImageLayout;
            }
            set
            {
                base.BackgroundImageLayout = value;
            }
        }
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public new Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;
            }
        }
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public new string ImageLocation
        {
            get
            {
                return base.ImageLocation;
            }
            set
            {
                base.ImageLocation = value;
            }
        }
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public new Image ErrorImage
        {
            get
            {
                return base.ErrorImage;
            }
            set
            {
                base.ErrorImage = value;
            }
        }
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public new Image InitialImage
        {
            get
            {
                return base.InitialImage;
            }
            set
            {
                base.InitialImage = value;
            }
        }
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool WaitOnLoad
        {
            get
            {
                return base.WaitOnLoad;
            }
            set
            {
                base.WaitOnLoad = value;
            }
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Order of precedence: selected, then link, then normal. If the chosen hover image was
            // never set, the PictureBox shows no image while hovered.
            if (_selected)
            {
                Image = _selectedHoverImage;
            }
            else if(_link)
            {
                Image = _linkHoverImage;
            }
            else
            {
                Image = _normalHoverImage;
            }

        }

                protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Restores the resting image for the current state, using the same precedence as
            // OnMouseEnter.
            if (_selected)
            {
                Image = _selectedImage;
            }
            else if (_link)
            {
                Image = _linkNormalImage;
            }
            else
            {
                Image = _normalImage;
            }

        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Uses the selection flag only, so a button in link mode shows the normal hover image
            // while pressed.
            Image = _selected ? _selectedHoverImage : _normalHoverImage;
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // WinForms raises Click before MouseUp, so this sees the toggled state. Clicking an
            // unselected button shows the normal hover image on down, then the selected image from
            // OnClick, then the selected hover image here.
            Image = _selected ? _selectedHoverImage : _normalHoverImage;
        }
        protected override void OnClick(EventArgs e)
        {
            // Clearing link before toggling matters for an unselected link button: Link is
            // accepted because it is not yet selected, and then selection turns on.
            Link = false;
            Selected = ! _selected;
            // Raised after the toggle, so Click handlers read the new Selected value.
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // An empty Text returns before ChnText is drawn, so the secondary caption appears only
            // when Text is non-empty.
            if (string.IsNullOrEmpty(this.Text))
                return;
            SizeF textSize = pe.Graphics.MeasureString(this.Text, this.Font);
            Color textColor;
            if(_link)
                textColor = _linkColor;
            else
                textColor = _fontColor;

            // Color.FromArgb(alpha, colour) keeps the RGB and replaces the alpha, so selected text
            // is drawn more opaque (200) than unselected text (150).
            int alpha = _selected ? 200 : 150;

            SolidBrush br = new SolidBrush(Color.FromArgb(alpha, textColor));
            try
            {
                // Text is drawn with its top-left corner at x 20, y 0.
                pe.Graphics.DrawString(this.Text, this.Font, br, 20, 0);
            }
            finally
            {
                // Each brush is disposed in finally, so no GDI brush is left behind if DrawString
                // throws.
                if (br != null) ((IDisposable)(br)).Dispose();
            }

            SizeF chnTextSize = pe.Graphics.MeasureString(_chnText, _chFont);
            // ChnText always uses the font colour, even in link mode.
            br = new SolidBrush(Color.FromArgb(alpha, _fontColor));
            try
            {
                // Centred horizontally and placed 2 pixels above the bottom edge. For example, at
                // 75x23 with text measuring 40x15, it is drawn at x 17.5, y 6.
                pe.Graphics.DrawString(_chnText, _chFont, br, (this.Width - chnTextSize.Width) / 2, (this.Height - chnTextSize.Height) - 2);
            }
            finally
            {
                if (br != null) ((IDisposable)(br)).Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The font is released only on the disposing path. Setting it to null makes a second
            // Dispose call skip it.
            if (disposing && _chFont != null)
            {
                _chFont.Dispose();
                _chFont = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// WinForms calls this when the form makes this its default button or stops doing so; the
        /// flag is only recorded.
        /// </summary>
        public void NotifyDefault(bool value)
        {
            if(_isDefault != value)
            {
                _isDefault = value;
            }
        }
    }
}
