/*
 * Project images of AppClient (main window background per language, preset save/load buttons),
 * read through the shared resource helper; an image that is not embedded is the blank placeholder.
 */
using System.Drawing;
using AppResource;

namespace AppClient.Properties
{
    internal static class Resources
    {
        internal static Bitmap ch { get { return (Bitmap)AssemblyHelper.GetImage("ch.png"); } }

        internal static Bitmap en { get { return (Bitmap)AssemblyHelper.GetImage("en.png"); } }

        internal static Bitmap save { get { return (Bitmap)AssemblyHelper.GetImage("save.png"); } }

        internal static Bitmap load { get { return (Bitmap)AssemblyHelper.GetImage("load.png"); } }

        internal static Bitmap normal { get { return (Bitmap)AssemblyHelper.GetImage("normal.png"); } }
    }
}
