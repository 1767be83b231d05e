/*
 * Entry point: checks the license before any window opens, shows the helper's message and exits if
 * the check fails, and otherwise runs Form1 until it closes.
 */
using System;
using System.Windows.Forms;

namespace KetQuaNoiSoi
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string message;
            DateTime expireDate;
            if (!new LicenseHelper().CheckLicense(out message, out expireDate))
            {
                MessageBox.Show(message);
                return;
            }

            Application.Run(new Form1());
        }
    }
}
