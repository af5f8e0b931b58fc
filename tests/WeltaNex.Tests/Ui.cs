using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace WeltaNex.Tests
{
    /// <summary>
    /// A main window with a handle (its workers' events BeginInvoke onto this thread), pumped
    /// while a test waits; message boxes that open meanwhile are closed.
    /// </summary>
    static class Ui
    {
        internal static DRAROTIXTools Form()
        {
            DRAROTIXTools form = new DRAROTIXTools();
            IntPtr handle = form.Handle;
            return form;
        }

        internal static string Text(Form form, string name)
        {
            return form.Controls.Find(name, true)[0].Text;
        }

        internal static bool Wait(Func<bool> done, double seconds)
        {
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is DRAROTIXTools)).ToArray()) f.Close();
            };
            closer.Start();
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            closer.Dispose();
            return done();
        }
    }
}
