/*
 * Declares an internal class whose only member is an empty parameterless constructor.
 */
using System.Windows.Forms;

namespace AppHelper
{
    class ControlHelper
    {
        public ControlHelper()
        { }
    }
}
