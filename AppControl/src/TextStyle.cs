/*
 * How MyLable paints its text: Normal and None as a plain label, left at the left edge, Border
 * inside a border of BorderSize and BorderColor, Outline3D with a light and a dark offset copy.
 */
namespace AppControl
{
    public enum TextStyle
    {
        Normal = 0,
        None,
        left,
        Border,
        Outline3D
    }
}
