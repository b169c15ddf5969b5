/*
 * Mouse and focus state of a custom-drawn control or of one item inside it. The owner sets it
 * from its mouse events and picks the colours or images to paint from it.
 */
namespace AppControl
{
    public enum ControlState
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal,
        /// <summary>
        /// 鼠标悬停
        /// </summary>
        Hover,
        /// <summary>
        /// 鼠标按下
        /// </summary>
        Pressed,
        /// <summary>
        /// 获得焦点
        /// </summary>
        Focused,
        /// <summary>
        /// 高亮
        /// </summary>
        Highlight
    }
}
