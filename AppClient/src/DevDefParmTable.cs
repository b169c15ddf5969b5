/*
 * Declares a partial class whose parameterless constructor sets no state.
 */
namespace AppClient
{
    public partial class DevDefParmTable
    {
        public DevDefParmTable()
        {
        }
    }
}
