/*
 * Declares a partial class with a public constructor that does nothing.
 */
namespace DevOperate
{
    /// <summary>
    /// 默认参数表
    /// </summary>
    public partial class DevDefParmTable
    {
        /// <summary>
        /// Creates an instance without initializing any state.
        /// </summary>
        public DevDefParmTable()
        {
        }
    }
}
