/*
 * Starts the application by showing the DRAROTIXTools form until it closes.
 */
using System;
using System.Windows.Forms;

namespace WeltaNex
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new DRAROTIXTools());
        }
    }
}
