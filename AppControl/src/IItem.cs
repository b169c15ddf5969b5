/*
 * One clickable item drawn by EqualizerList or MyEqualizer (EqItem, HlpItem, CpRItem): what
 * DrawOneItem reads to paint it.
 */
using System.Drawing;

namespace AppControl
{
    public interface IItem
    {
        bool Visible { get; }
        bool IsSelect { get; }
        Color BackColor { get; }
        ControlState MouseState { get; }
        RectangleF Rectangle { get; }
        string Text { get; }
    }
}
