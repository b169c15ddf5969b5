/*
 * Radio button of the control library; it keeps the standard behaviour and uses flat drawing,
 * so it matches the flat forms it is placed on.
 */
using System.Windows.Forms;

namespace AppControl
{
    public class MyRadioButton : RadioButton
    {
        public MyRadioButton()
        {
            FlatStyle = FlatStyle.Flat;
        }
    }
}
