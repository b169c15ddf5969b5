/*
 * Shows one button per entry of a route map in a row over a horizontal arrow line, and reports
 * which entry the user pressed. SetRoute rebuilds the buttons from RouteList, labels unnamed
 * inputs by channel number, and then selects the last key. Each button's name is its route key.
 * Pressing or double-clicking a button first stores that name in CurrKey and then raises
 * ItemMouseClick or ItemDoubleClick with this control as sender. Handlers therefore read CurrKey
 * to learn which input was chosen.
 */
using AppControl;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace AppClient
{
    public class MixControl : PictureBox
    {
        /// <summary>
        /// Maps each button name to its label. A key must begin with "In" and a number whenever its
        /// label is "空" or "Empty".
        /// </summary>
        Dictionary<string, string> _routeList = new Dictionary<string, string>();
        string _currKey = "";

        private IContainer components = null;

        /// <summary>
        /// 路由器列表
        /// </summary>
        public Dictionary<string, string> RouteList
        {
            get
            {
                return _routeList;
            }
            // Assigning a new map does not rebuild the buttons; SetRoute must be called
            // afterwards.
            set
            {
                _routeList = value;
            }
        }

        /// <summary>
        /// 当前坐标
        /// </summary>
        public string CurrKey
        {
            get
            {
                return _currKey;
            }
            set
            {
                _currKey = value;
            }
        }

        /// <summary>
        /// 设置路由器
        /// </summary>
        public void SetRoute()
        {
            // Removes the previous buttons so that repeated calls, such as one on every resize, do
            // not stack duplicates.
            foreach (Control old in Controls.Cast<Control>().ToArray())
            {
                Font oldFont = old.Font;
                old.Dispose();
                oldFont.Dispose();
            }
            Controls.Clear();
            int margin = 8;
            int X = 0;
            foreach (string key in _routeList.Keys)
            {
                MyBaseButton btn = new MyBaseButton();
                btn.BaseColor = System.Drawing.Color.FromArgb(39, 52, 68);
                btn.Font = new Font("微软雅黑", 8F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                btn.ForeColor = System.Drawing.Color.FromArgb(135, 176, 207);
                btn.Name = key;
                btn.Radius = 1;
                btn.ShowNice = true;
                btn.Size = new System.Drawing.Size(75, 20);

                var value = _routeList[key];
                if (value == "空" || value=="Empty")
                {
                    // The channel number is the first '-' part with "In" removed, plus one, so
                    // "In3-x" becomes "CH 4". int.Parse throws if that part is not numeric.
                    var item = key.Split(new char[] { '-' });
                    var num = int.Parse(item[0].Replace("In", ""))+1;
                    value = "CH " + num;
                }
                btn.Text = value;

                btn.UseVisualStyleBackColor = true;
                // The first button sits 16 pixels in, and each next one is 83 further (75 wide
                // plus an 8 gap), giving 16, 99 and 182.
                btn.Left = margin * 2 + X * margin + btn.Width * X;
                btn.Top = 0;
                btn.DoubleClick += btn_DoubleClick;
                btn.MouseDown += btn_MouseDown;
                Controls.Add(btn);
                X++;
            }

            // On an empty map CurrKey keeps its old value; otherwise the last key in enumeration
            // order is selected.
            if (_routeList.Keys.Count > 0)
            {
                _currKey = _routeList.Keys.ToArray()[_routeList.Keys.Count - 1];
            }
        }


        public MixControl()
        {
            InitializeComponent();
        }



        EventHandler _itemDoubleClick;

        /// <summary>
        /// 双击按钮时触发
        /// </summary>
        [Category("附加属性"),
       Description("双击按钮时触发")]
        public event EventHandler ItemDoubleClick
        {


            add
            {
                lock (this)
                {
                    _itemDoubleClick += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _itemDoubleClick -= value;
                }
            }


        }


        private void btn_DoubleClick(object sender, EventArgs e)
        {
            MyBaseButton btn = sender as MyBaseButton;
            // CurrKey is set before the event is raised, so handlers can read it even though the
            // sender is this control.
            CurrKey = btn.Name;
            if (_itemDoubleClick != null)
                _itemDoubleClick(this, e);
        }



        MouseEventHandler _itemClick;

        /// <summary>
        /// 双击按钮时触发
        /// </summary>
        [Category("附加属性"),
       Description("双击按钮时触发")]
        public event MouseEventHandler ItemMouseClick
        {


            add
            {
                lock (this)
                {
                    _itemClick += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _itemClick -= value;
                }
            }


        }


        private void btn_MouseDown(object sender, MouseEventArgs e)
        {
            MyBaseButton btn = sender as MyBaseButton;
            // MouseDown fires for every press of any mouse button, so a double-click also raises
            // ItemMouseClick.
            CurrKey = btn.Name;
           
            if (_itemClick != null)
                _itemClick(this,e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen pen = new Pen(Color.FromArgb(135, 135, 135), 1);
            AdjustableArrowCap arrow = new AdjustableArrowCap(4,4,true);
            // The arrowhead caps the right end of the line that runs across the vertical middle.
            pen.CustomEndCap = arrow;
            g.DrawLine(pen,0,Height / 2,Width,Height/2);
            pen.Dispose();
            arrow.Dispose();
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The height is pinned to 20 to match the buttons, which is also the height of the
            // 29-pixel design size; every resize rebuilds the buttons.
            Height = 20;
            SetRoute();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = System.Drawing.Color.FromArgb(39, 52, 68);
            this.Name = "MixControl";
            this.Size = new System.Drawing.Size(453, 29);
            this.ResumeLayout(false);
        }
    }
}
