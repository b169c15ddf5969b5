/*
 * Which corners of a rounded rectangle are rounded. All is 1, as the DefaultValue attribute on
 * MyGroupBox.RoundStyle states.
 */
namespace AppControl
{
    public enum RoundStyle
    {
        /// <summary>
        /// 四个角都不是圆角
        /// </summary>
        None = 0,
        /// <summary>
        /// 四个角都为圆角
        /// </summary>
        All = 1,
        /// <summary>
        /// 上边两个角为圆角
        /// </summary>
        Top = 2,
        /// <summary>
        /// 下边两个角为圆角
        /// </summary>
        Bottom = 3
    }
}
