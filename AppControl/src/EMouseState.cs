/*
 * Mouse state of MyCheckBox, set from its mouse events and used to choose the glyph image.
 */
namespace AppControl
{
    public enum EMouseState
    {
        Normal,
        Move,
        Down,
        Up,
        Leave
    }
}
