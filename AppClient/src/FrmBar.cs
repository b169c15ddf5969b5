/*
 * Shows a borderless wait indicator as either a progress bar or a text label with animated dots.
 * ProStyle decides which of the two controls is visible, and BarValue feeds whichever one is
 * active. Callers usually set ProStyle first, because changing the style later does not redraw the
 * stored value. Maximum passes straight through to the bar.
 */
using System;
using System.Windows.Forms;
using AppControl;

namespace AppClient
{
    public partial class FrmBar : BaseForm
    {
        /// <summary>
        /// Starts as ProcessBar, which matches the designer state where the label is hidden and the
        /// bar is shown.
        /// </summary>
        private Style _proStyle = Style.ProcessBar;
        String txt = "Please wait";
        private int _barValue = 0;//Bar的值

        #region 属性
        /// <summary>
        /// 进度条样式
        /// </summary>
        public Style ProStyle
        {
            get { return _proStyle; }
            set
            {
                _proStyle = value;
                // Only the visibility of the two controls changes here, so the label text or bar
                // value stays stale until BarValue is set again.
                if (_proStyle == Style.LableText)
                {
                    this.pBar.Visible = false;
                    this.lbl_text.Visible = true;
                }
                else
                {
                    this.pBar.Visible = true;
                    this.lbl_text.Visible = false;
                }
            }
        }

        /// <summary>
        /// Bar最大值
        /// </summary>
        public int Maximum
        {
            get { return this.pBar.Maximum; }
            set { this.pBar.Maximum = value; }
        }

        /// <summary>
        /// Bar的值
        /// </summary>
        public int BarValue
        {
            get { return this._barValue; }
            set
            {
                this._barValue = value;
                if (_proStyle == Style.ProcessBar)
                {
                    this.pBar.Value = _barValue;
                }
                else
                {
                    // The value cycles through 0 to 4 dots, so 7 gives 7 % 5 = 2 and the label
                    // shows "Please wait..". The value must not be negative, because a negative
                    // remainder makes PadRight throw.
                    int i = value % 5;
                    this.lbl_text.Text = txt + "".PadRight(i, '.');
                }
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // WS_EX_COMPOSITED has Windows paint the form and its children double-buffered,
                // which reduces flicker while the bar or label updates often.
                cp.ExStyle |= (int)0x02000000;//Composited Window   
                return cp;
            }
        }
        #endregion

        //进度条样式
        public enum Style
        {
            LableText = 0x00,//文本提示
            ProcessBar = 0x01,//进度条

        }

        public FrmBar()
        {
            InitializeComponent();
        }


    }
}
