/*
 * Base window that, on load, gives the title bar the application colour and applies the shared
 * system settings. If a main.ico file sits next to the executable, it becomes the window icon.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DevOperate;
using System.Drawing;
namespace AppClient
{
    public class Win8Base : AppControl.Win8Form
    {
     
        private ContextMenuStrip _FormContextMenu;
        private System.ComponentModel.IContainer components = null;
        public ContextMenuStrip FormContextMenu
        {
            get { return _FormContextMenu; }
            set { _FormContextMenu = value; }
        }
        #region 构造函数
        public Win8Base()
        {
            InitializeComponent();
        }
        #endregion

        #region 加载时初始化
        protected override void OnLoad(EventArgs e)
        {
            this.ColorTable.CaptionActive = AppControl.ControlMess.AppColor;

            AppCommon.InitilSystemSet(this);
            try
            {

                string path = Application.StartupPath + "\\main.ico";
                if (File.Exists(path))
                {
                    Icon icon = new Icon(path);
                    this.Icon = icon;
                }
            }
            catch
            { }
            // Called last, so Load handlers of derived windows run after the colour, settings and
            // icon are applied.
            base.OnLoad(e);
           
        }
        #endregion

        #region 释放资源
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "Win8Base";
        }
    }
}
