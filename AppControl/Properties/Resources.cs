/*
 * Project images of AppControl (the light button's circle skins), read from the images
 * embedded in this assembly.
 */
using System.Drawing;
using AppResource;

namespace AppControl.Properties
{
    internal static class Resources
    {
        internal static Bitmap circle_normal { get { return (Bitmap)AssemblyHelper.GetImage("circle_normal.png"); } }

        internal static Bitmap circle_move { get { return (Bitmap)AssemblyHelper.GetImage("circle_move.png"); } }

        internal static Bitmap circle_down { get { return (Bitmap)AssemblyHelper.GetImage("circle_down.png"); } }
    }
}
