/*
 * Saves a JPEG snapshot of the application's active form into a folder under the executable's
 * directory, and hands the bare file name back through the ref parameter.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace WeltaNex
{
    class PrintScreen
    {
        public void PrintScreenToJPG(string LoopStr, Point point1, Point point2, int width, int height, string directory, ref string picname)
        {
            DateTime dt = DateTime.Now;
            // The name is the prefix, an underscore, then a yyyyMMddHHmmss timestamp, so two calls
            // with the same prefix within one second get the same name.
            string fileName = LoopStr + "_" + dt.Year.ToString("0000")
                + dt.Month.ToString("00")
                + dt.Day.ToString("00")
                + dt.Hour.ToString("00")
                + dt.Minute.ToString("00")
                + dt.Second.ToString("00") + ".jpg";

            picname = fileName;

            Bitmap bmp = new Bitmap(Form.ActiveForm.Width, Form.ActiveForm.Height);
            Form.ActiveForm.DrawToBitmap(bmp, new Rectangle(0, 0, Form.ActiveForm.Width, Form.ActiveForm.Height));

            // Trailing NUL characters and surrounding spaces are removed, so a padded buffer still
            // gives a usable folder name.
            directory = directory.TrimEnd('\0');

            fileName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), directory.Trim(), fileName);

            // The folder is created first so that Save has a place to write.
            Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), directory.Trim()));
            bmp.Save(fileName, ImageFormat.Jpeg);
            bmp.Dispose();
        }
    }
}
