/*
 * Which parameter of an EQ point is locked while it is dragged on the curve: none, the centre
 * frequency (the point only moves up and down) or the gain (it only moves sideways).
 */
namespace AppControl
{
    public enum LockType
    {
        /// <summary>
        /// 不锁定
        /// </summary>
        None,
        /// <summary>
        /// 锁定频率
        /// </summary>
        Fc,
        /// <summary>
        /// 锁定增益
        /// </summary>
        Gain
    }
}
