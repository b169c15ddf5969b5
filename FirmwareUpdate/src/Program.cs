/*
 * The updater's own start: UpdateFrm as the main form. Opened this way ExitApp stays false, so
 * closing the form ends the process.
 */
using System;
using System.Windows.Forms;

namespace FirmwareUpdate
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new UpdateFrm());
        }
    }
}
