/*
 * Look shared by the controls and forms: the theme colour of captions, buttons and menus, and
 * the skin name that prefixes the names of the skin images (AssemblyHelper.GetImage).
 */
using System.Drawing;

namespace AppControl
{
    public static class ControlMess
    {
        /// <summary>
        /// 界面主题色
        /// </summary>
        public static Color AppColor { get; } = Color.FromArgb(41, 128, 185);

        /// <summary>
        /// 皮肤名称（图片资源名前缀）
        /// </summary>
        public static string AppStyle { get; } = "Tencent";
    }
}
