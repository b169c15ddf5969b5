/*
 * Border drawn around MyProgressBar.
 */
namespace AppControl
{
    public enum TProgressBarBorderStyle
    {
        /// <summary>
        /// 无边框
        /// </summary>
        None,
        /// <summary>
        /// 单线边框
        /// </summary>
        Single
    }
}
