using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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

        /// <summary>
        /// The main window shown as the program starts it, on drive 0 (D) of the sample disks
        /// alone, which scans quickly.
        /// </summary>
        internal static DRAROTIXTools Shown()
        {
            string dir = Disks.Copy();
            File.Delete(Path.Combine(dir, "PhysicalDrive1.ini"));
            File.Delete(Path.Combine(dir, "PhysicalDrive2.ini"));
            DRAROTIXTools form = new DRAROTIXTools();
            form.Show();
            return form;
        }

        internal static string Text(Form form, string name)
        {
            return form.Controls.Find(name, true)[0].Text;
        }

        internal static void Set(Form form, string name, string text)
        {
            form.Controls.Find(name, true)[0].Text = text;
        }

        /// <summary>
        /// Clicks the button on its tab, closing the message boxes that it opens.
        /// </summary>
        internal static void Click(Form form, string name)
        {
            Control button = form.Controls.Find(name, true)[0];
            ((TabControl)button.Parent.Parent).SelectedTab = (TabPage)button.Parent;
            using (Closer()) ((Button)button).PerformClick();
        }

        /// <summary>
        /// The texts of the message boxes closed so far (Mono keeps a box's text in msgbox_text).
        /// </summary>
        internal static List<string> Messages = new List<string>();

        internal static System.Windows.Forms.Timer Closer()
        {
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is DRAROTIXTools)).ToArray())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null) Messages.Add((string)text.GetValue(f));
                    f.Close();
                }
            };
            closer.Start();
            return closer;
        }

        internal static bool Wait(Func<bool> done, double seconds)
        {
            System.Windows.Forms.Timer closer = Closer();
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
