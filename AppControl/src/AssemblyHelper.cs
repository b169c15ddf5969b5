/*
 * Skin images of the controls, embedded in this assembly under their dotted names
 * ("<skin>.<control>.<image>.png"). Every call returns a new Image that the caller may dispose.
 * A name with no image of its own gets the blank placeholder, never null.
 */
using System.Drawing;
using System.IO;
using System.Reflection;

namespace AppResource
{
    public static class AssemblyHelper
    {
        private const string Blank = "blank.png";

        /// <summary>
        /// 按资源名取图片，没有该图片时返回空白占位图
        /// </summary>
        public static Image GetImage(string name)
        {
            Assembly asm = typeof(AssemblyHelper).Assembly;
            Stream s = asm.GetManifestResourceStream(name) ?? asm.GetManifestResourceStream(Blank);
            using (s)
            using (Image img = Image.FromStream(s))
            {
                return new Bitmap(img);
            }
        }
    }
}
