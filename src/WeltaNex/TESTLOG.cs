/*
 * Builds an HTML test report for a storage device and appends it to a file named FileName inside a
 * folder named after the serial number SN. A caller fills the public string fields with product,
 * platform and settings details, then calls WriteLog or WriteErrorLog once per result. Each of
 * those calls checks whether the report file exists yet and, only if it does not, starts its
 * output with the page header that GetHtmlHead assembles from the fields. Because the header is
 * written only on the first call for a given file, fields changed afterwards never reach it.
 * Result tables are then appended in call order, so the file grows as a run of tables under that
 * header.
 */
namespace WeltaNex
{
    using System;
    using System.IO;

    /// <summary>
    /// Holds the descriptive values of one test run as plain strings and turns them into HTML
    /// report text. Every field value is pasted verbatim into the markup, so a value carries any
    /// HTML it contains straight into the page.
    /// </summary>
    internal class TESTLOG
    {
        /// <summary>
        /// Report file name, combined with SN to form the path, so the file always lives in a
        /// folder named after the serial number, resolved against the current working directory
        /// when SN is relative.
        /// </summary>
        public string FileName;//File name

        public string ReportTitle;//Test Title
        public string ModelName;//Model name
        /// <summary>
        /// Shown in the header and also used as the name of the folder that holds the report; both
        /// write methods strip trailing '\0' characters from it in place before they use it.
        /// </summary>
        public string SN;//S/N
        /// <summary>
        /// Text shown in the header's Fixed / Removable row only; the choice of which device rows
        /// appear is made by bRemovable, not by this string.
        /// </summary>
        public string DiskType;//Fixed or Removable
        public string LBA;
        public string Capacity;
        public string CFCard;//CF Card
        public string Firmware;//Firmware
        public string Label;//Label name
        public string FileSystem;//File system
        public string Security;//Security support
        public string VID;//Vendor ID
        public string PID;//Product ID
        public string Manufacture;//Manufacture
        public string Speed;//Speed
        public string SMART;//SMART status
        public string HPA;//HPA status
        public string UDMA;//UDMA mode
        public string PIO;//PIO mode
        public string OStype;//OS type
        public string CPU;//CPU
        public string Chipset;//Chipset
        public string PhysicalMemory;//Physical memory
        public string PhysicalMemoryAvailable;//Physical memory available
        public string TestMode;//Test mode
        public string TestLoop;//Test loop
        public string PowerPin;//Power on/off pin
        public string TestRange;//Test range
        public string DataSize;//Read/write data size
        public string TestTime;//Test time
        public string PowerOfftime;//Off time
        public string ExecuteLLF;//LLF
        /// <summary>
        /// Printed above the current time in every result row, giving each row a start-to-now pair;
        /// nothing in this class sets it, so it stays empty unless a caller assigns it.
        /// </summary>
        public string StartTime;
        /// <summary>
        /// Chooses the header's device rows: true shows VID, PID, Manufacture and Speed, false
        /// shows SMART, HPA, UDMA and PIO; the other set of fields is left out of the page.
        /// </summary>
        public bool bRemovable;

        /// <summary>
        /// Starts every string as empty rather than null, so SN.TrimEnd in the write methods does
        /// not throw before a caller sets the serial number, and unset values render as blank
        /// cells.
        /// </summary>
        public TESTLOG()
        {
            this.FileName = "";
            this.ReportTitle = "";
            this.ModelName = "";
            this.SN = "";
            this.DiskType = "";
            this.LBA = "";
            this.Capacity = "";
            this.CFCard = "";
            this.Firmware = "";
            this.Label = "";
            this.FileSystem = "";
            this.Security = "";
            this.VID = "";
            this.PID = "";
            this.Manufacture = "";
            this.Speed = "";
            this.SMART = "";
            this.HPA = "";
            this.UDMA = "";
            this.PIO = "";
            this.OStype = "";
            this.CPU = "";
            this.Chipset = "";
            this.PhysicalMemory = "";
            this.PhysicalMemoryAvailable = "";
            this.TestMode = "";
            this.TestLoop = "";
            this.PowerPin = "";
            this.TestRange = "";
            this.DataSize = "";
            this.TestTime = "";
            this.PowerOfftime = "";
            this.ExecuteLLF = "";
            this.bRemovable = false;
            this.StartTime = "";
        }

        /// <summary>
        /// Produces the page header and hands it back through the ref argument; the first statement
        /// assigns rather than appends, so whatever the argument held before is replaced. Both
        /// write methods pass an empty string and call this only when the report file does not
        /// exist yet.
        /// </summary>
        private void GetHtmlHead(ref string strContent)
        {
            // The meta tag declares UTF-8, which matches File.AppendAllText without an encoding
            // argument, so the non-ASCII font name below reads correctly in a browser.
            strContent = "<meta http-equiv='Content-Type' content='text/html; charset=utf-8'>";
            strContent = strContent + "<style type=\"text/css\">\n";
            strContent = strContent + "<!--\n";
            strContent = strContent + "body,td,th {\n";
            // The font list includes a CJK font name as a fallback between Arial and the system
            // font.
            strContent = strContent + "font-family: Arial, 新細明體, System;\n";
            strContent = strContent + "font-size: 12px;\n";
            strContent = strContent + "color: #4C4C4C;\n";
            strContent = strContent + "}\n";
            strContent = strContent + "body {\n";
            strContent = strContent + "background-color: #F0F0F0;\n";
            strContent = strContent + "}\n";
            // The highlight and normal classes are switched by the onmouseover and onmouseout
            // handlers on result rows, shading a row grey while the pointer is over it.
            strContent = strContent + ".highlight {\n";
            strContent = strContent + "background : #BEBEBE;\n";
            strContent = strContent + "color : Black;\n";
            strContent = strContent + "font-size : 12px;\n";
            strContent = strContent + "}\n";
            strContent = strContent + ".normal {\n";
            strContent = strContent + "background : #FFFFFF;\n";
            strContent = strContent + "color : Black;\n";
            strContent = strContent + "font-size : 12px;\n";
            strContent = strContent + "}\n";
            strContent = strContent + "-->\n";
            strContent = strContent + "</style>\n";
            strContent = strContent + "<p align=\"center\"><font size=\"7\"><b>";
            // The title is joined directly to the words that follow with no separator, so any
            // space between them must be part of ReportTitle itself.
            strContent = strContent + this.ReportTitle;
            strContent = strContent + "test report</b></font></p><p>&nbsp;</p>\n";
            // Section bands use the darker colour and a cellpadding of 5; each field below is its
            // own one-row table with a 200-pixel label column, so rows can be added or dropped one
            // block at a time.
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"5\" cellspacing=\"0\" bordercolor=\"#B6D8D8\" bgcolor=\"#B6D8D8\">\n";
            strContent = strContent + "<tr><td align=\"center\"><b>Product Information</b></td></tr>\n";
            strContent = strContent + "</table>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "Model name: ";                       //Model name: 產品型號 
            strContent = strContent + "</div></td><td>";
            strContent = strContent + this.ModelName;
            strContent = strContent + "</td></tr></table>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "S/N: ";
            strContent = strContent + "</div></td><td>";
            strContent = strContent + this.SN;
            strContent = strContent + "</td></tr></table>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "Fixed / Removable: ";
            strContent = strContent + "</div></td><td>";
            strContent = strContent + this.DiskType;
            strContent = strContent + "</td></tr></table>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "LBA: ";
            strContent = strContent + "</div></td><td>";
            strContent = strContent + this.LBA;
            strContent = strContent + "</td></tr></table>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "Capacity: ";
            strContent = strContent + "</div></td><td>";
            strContent = strContent + this.Capacity;
            strContent = strContent + "</td></tr></table>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "CF card: ";
            strContent = strContent + "</div></td><td>";
            strContent = strContent + this.CFCard;
            strContent = strContent + "</td></tr></table>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "Firmware version: ";
            strContent = strContent + "</div></td><td>";
            strContent = strContent + this.Firmware;
            strContent = strContent + "</td></tr></table>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "Label name: ";
            strContent = strContent + "</div></td><td>";
            strContent = strContent + this.Label;
            strContent = strContent + "</td></tr></table>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "File system: ";
            strContent = strContent + "</div></td><td>";
            strContent = strContent + this.FileSystem;
            strContent = strContent + "</td></tr></table>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "Security: ";
            strContent = strContent + "</div></td><td>";
            strContent = strContent + this.Security;
            strContent = strContent + "</td></tr></table>\n";

            // Only one of the two device-specific row groups is emitted, depending on bRemovable.
            if (bRemovable)
            {
                strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
                strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
                strContent = strContent + "VID: ";
                strContent = strContent + "</div></td><td>";
                strContent = strContent + this.VID;
                strContent = strContent + "</td></tr></table>\n";
                strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
                strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
                strContent = strContent + "PID: ";
                strContent = strContent + "</div></td><td>";
                strContent = strContent + this.PID;
                strContent = strContent + "</td></tr></table>\n";
                strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
                strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
                strContent = strContent + "Manufacture: ";
                strContent = strContent + "</div></td><td>";
                strContent = strContent + this.Manufacture;
                strContent = strContent + "</td></tr></table>\n";
                strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
                strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
                strContent = strContent + "Speed: ";
                strContent = strContent + "</div></td><td>";
                strContent = strContent + this.Speed;
                strContent = strContent + "</td></tr></table>\n";
            }
            else
            {
                strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
                strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
                strContent = strContent + "SMART (Disable / Enable): ";
                strContent = strContent + "</div></td><td>";
                strContent = strContent + this.SMART;
                strContent = strContent + "</td></tr></table>\n";
                strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
                strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
                strContent = strContent + "HPA (Disable / Enable): ";
                strContent = strContent + "</div></td><td>";
                strContent = strContent + this.HPA;
                strContent = strContent + "</td></tr></table>\n";
                strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
                strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
                strContent = strContent + "UDMA mode: ";
                strContent = strContent + "</div></td><td>";
                strContent = strContent + this.UDMA;
                strContent = strContent + "</td></tr></table>\n";
                strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
                strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
                strContent = strContent + "PIO mode: ";
                strContent = strContent + "</div></td><td>";
                strContent = strContent + this.PIO;
                strContent = strContent + "</td></tr></table>\n";
            }

            // Platform rows describe the host machine, taken from the OStype, CPU, Chipset and
            // memory fields.
            strContent = strContent + "<p>&nbsp;</p>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"5\" cellspacing=\"0\" bordercolor=\"#B6D8D8\" bgcolor=\"#B6D8D8\">\n";
            strContent = strContent + "<tr><td align=\"center\"><b>Platform Information</b></td></tr>\n";
            strContent = strContent + "</table>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "OS type: ";
            strContent = strContent + "</div></td><td>";
            strContent = strContent + this.OStype;
            strContent = strContent + "</td></tr></table>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "CPU: ";
            strContent = strContent + "</div></td><td>";
            strContent = strContent + this.CPU;
            strContent = strContent + "</td></tr></table>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "Chipset: ";
            strContent = strContent + "</div></td><td>";
            strContent = strContent + this.Chipset;
            strContent = strContent + "</td></tr></table>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "Physical memory: ";
            strContent = strContent + "</div></td><td>";
            strContent = strContent + this.PhysicalMemory;
            strContent = strContent + "</td></tr></table>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "Physical memory available: ";
            strContent = strContent + "</div></td><td>";
            strContent = strContent + this.PhysicalMemoryAvailable;
            strContent = strContent + "</td></tr></table>\n";

            strContent = strContent + "<p>&nbsp;</p>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"5\" cellspacing=\"0\" bordercolor=\"#B6D8D8\" bgcolor=\"#B6D8D8\">\n";
            strContent = strContent + "<tr><td align=\"center\"><b>Settings Information</b></td></tr>\n";
            strContent = strContent + "</table>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            // Settings rows switch to a four-column layout of 20% and 30% widths, placing two
            // label and value pairs side by side in each table.
            strContent = strContent + "<tr><td width=\"20%\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "Test mode: ";
            strContent = strContent + "</div></td><td width=\"30%\">";
            strContent = strContent + this.TestMode;
            strContent = strContent + "</td><td width=\"20%\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">\n";
            strContent = strContent + "Read/write data size: ";
            strContent = strContent + "</div></td><td width=\"30%\">";
            strContent = strContent + this.DataSize;
            strContent = strContent + "</td></tr></table>\n";

            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr><td width=\"20%\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "Test loop: ";
            strContent = strContent + "</div></td><td width=\"30%\">";
            strContent = strContent + this.TestLoop;
            strContent = strContent + "</td><td width=\"20%\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">\n";
            strContent = strContent + "Test time: ";
            strContent = strContent + "</div></td><td width=\"30%\">";
            strContent = strContent + this.TestTime;
            strContent = strContent + "</td></tr></table>\n";

            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr><td width=\"20%\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "Power on/off pin: ";
            strContent = strContent + "</div></td><td width=\"30%\">";
            strContent = strContent + this.PowerPin;
            strContent = strContent + "</td><td width=\"20%\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">\n";
            strContent = strContent + "Power off time: ";
            strContent = strContent + "</div></td><td width=\"30%\">";
            strContent = strContent + this.PowerOfftime;
            strContent = strContent + "</td></tr></table>\n";

            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr><td width=\"20%\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            strContent = strContent + "Test range: ";
            strContent = strContent + "</div></td><td width=\"30%\">";
            strContent = strContent + this.TestRange;
            strContent = strContent + "</td><td width=\"20%\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">\n";
            strContent = strContent + "Execute LLF: ";
            strContent = strContent + "</div></td><td width=\"30%\">";
            strContent = strContent + this.ExecuteLLF;
            strContent = strContent + "</td></tr></table>\n";

            strContent = strContent + "<p>&nbsp;</p>\n";
            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"5\" cellspacing=\"0\" bordercolor=\"#B6D8D8\" bgcolor=\"#B6D8D8\">\n";
            // The header ends with the Test result band; every result table appended later by the
            // write methods lands beneath it.
            strContent = strContent + "<tr><td align=\"center\"><b>Test result</b></td></tr>\n";
            strContent = strContent + "</table>\n";
        }

        /// <summary>
        /// Appends one result to the report. On failure it writes a byte-by-byte dump of one
        /// sector, comparing the expected pattern with the data read back; on success it writes one
        /// row with the info text and three speed figures. pPatternByte is read at indexes 0 to
        /// SECTOR_SIZE - 1, and pByte at i + nOffset * SECTOR_SIZE, so nOffset picks which sector
        /// of a multi-sector buffer is shown and pByte must hold at least (nOffset + 1) *
        /// SECTOR_SIZE bytes.
        /// </summary>
        public void WriteErrorLog(bool pass, string strInfo, string maxspeed, string minspeed, string avgspeed,
                                string errLBA, byte[] pPatternByte, byte[] pByte, int nOffset)
        {
            DateTime now = DateTime.Now;
            string strContent = "";

            // Trailing '\0' characters are stripped from SN first, as WriteLog does, since paths
            // cannot hold them.
            SN = SN.TrimEnd('\u0000');
            // The header is prepended only when the file is not there yet, so deleting the file
            // makes the next call start a fresh report with the current field values.
            if (!System.IO.File.Exists(Path.Combine(SN, FileName)))
            {
                this.GetHtmlHead(ref strContent);
            }
            // Parts are not zero-padded, so a time of 9 hours 5 minutes 3 seconds prints as 9:5:3.
            string strTime = now.Year.ToString() + "-" + now.Month.ToString() + "-" + now.Day.ToString() + " " + now.Hour.ToString() + ":" + now.Minute.ToString() + ":" + now.Second.ToString();
            if (!pass)
            {
                strContent = strContent + "<br><br>\n";
                // Failure tables use a fixed width of 900 pixels instead of 90%, so the 17 columns
                // below keep a steady size.
                strContent = strContent + "<table align=\"center\" width=\"900\" border=\"1\" cellpadding=\"5\" cellspacing=\"0\" bordercolor=\"#B6D8D8\" bgcolor=\"#B6D8D8\">\n";
                strContent = strContent + "<tr><td align=\"center\"><b>";
                // The band stacks start time, current time, the caller's info text and the failing
                // LBA, separated by line breaks.
                strContent = strContent + this.StartTime +
                           "<br>" + strTime +
                           "<br>" + strInfo +
                           "<br>Error LBA (" + errLBA + ") Read data / Write data";
                strContent = strContent + "</b></td></tr>\n";
                strContent = strContent + "</table>\n";
                strContent = strContent + "<table align=\"center\" width=\"900\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
                strContent = strContent + "<tr><td width=\"100\" align=\"center\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\">Offset</td>";
                // Column headings 0 to 15 in hex print as 0 to 9 and A to F, one per byte within a
                // 16-byte row.
                for (int i = 0 ; i < 16 ; i++)
                {
                    strContent = strContent + "<td width=\"50\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\">" + string.Format("{0:X}", i) + "</td>";
                }
                strContent = strContent + "</tr></table>\n";
                // The data table opens with its first row already started, so the loop only has to
                // close and reopen rows at 16-byte boundaries.
                strContent = strContent + "<table align=\"center\" width=\"900\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n" +
                           "<tr onmouseover=\"this.className='highlight'\" onmouseout=\"this.className='normal'\">";
                for (int i = 0 ; i < SystemIoFunction.SECTOR_SIZE ; i++)
                {
                    // At the start of each 16-byte group an offset cell is written in hex, so byte
                    // 32 starts a row labelled 20.
                    if (i % 16 == 0)
                    {
                        strContent = strContent + "<td width=\"100\" align=\"center\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\">" + string.Format("{0:X}", i) + "</td>";
                    }
                    string strlog = "";
                    // Byte i of the pattern is compared with byte i of the chosen sector; with
                    // nOffset 2, byte i of the dump comes from pByte[i + 2 * SECTOR_SIZE].
                    if (pPatternByte[i] == pByte[i + nOffset * SystemIoFunction.SECTOR_SIZE])
                        strlog = "<td width=\"50\">" + string.Format("{0:X}", pByte[i + nOffset * SystemIoFunction.SECTOR_SIZE]) + "</td>";
                    else
                    {
                        // A mismatch is shown on red as the read value followed by the expected
                        // value in parentheses; since i is always below SECTOR_SIZE, i %
                        // SECTOR_SIZE is just i here.
                        strlog = "<td width=\"50\" bgcolor=\"red\"><font color=\"white\">" + string.Format("{0:X}", pByte[i + nOffset * SystemIoFunction.SECTOR_SIZE]) + "(" + string.Format("{0:X}", pPatternByte[i % SystemIoFunction.SECTOR_SIZE]) + ")</font></td>";
                    }
                    strContent = strContent + strlog;
                    // After every sixteenth byte the current row is closed and the next one
                    // opened, so each table row holds exactly 16 byte cells after its offset cell.
                    if ((i + 1) % 16 == 0) strContent = strContent + "\n</tr>\n<tr onmouseover=\"this.className='highlight'\" onmouseout=\"this.className='normal'\">\n";
                }
                // Closes whichever row the loop left open and then ends the dump table.
                strContent = strContent + "\n</tr>\n</table>\n";
            }
            else
            {
                // Success rows always print all three speed labels, even when a speed string is
                // empty, unlike WriteLog which omits them in that case.
                strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
                strContent = strContent + "<tr onmouseover=\"this.className='highlight'\" onmouseout=\"this.className='normal'\"><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
                strContent = strContent + this.StartTime +
                           "<br>" + strTime;
                strContent = strContent + "</div></td>";
                strContent = strContent + "<td>";

                strContent = strContent + strInfo +
                           "<br>Max speed: " + maxspeed + ", Min speed:" + minspeed + ", Avg speed:" + avgspeed;

                strContent = strContent + "</td></tr></table>\n";
            }
            // The folder is created before appending because File.AppendAllText creates a missing
            // file but not a missing folder; CreateDirectory does nothing when the folder already
            // exists.
            System.IO.Directory.CreateDirectory(SN);
            // Each call opens, appends and closes the file, so nothing stays open between results
            // and the file on disk holds every row written so far.
            System.IO.File.AppendAllText(Path.Combine(SN, FileName), strContent);
        }

        /// <summary>
        /// Appends one result row, used for regular progress entries rather than a sector dump.
        /// Failure is marked by a red cell with white text; speed figures are added only when all
        /// three are given, and an optional picture row follows the text.
        /// </summary>
        public void WriteLog(bool pass, string strInfo, string maxspeed, string minspeed, string avgspeed, string loop, string sPicName)
        {
            DateTime now = DateTime.Now;
            string strContent = "";

            // Trimmed again here so that either write method can be the first to run and build the
            // path.
            SN = SN.TrimEnd('\u0000');
            // Same first-write check as in WriteErrorLog, so the header appears once no matter
            // which method writes first.
            if (!System.IO.File.Exists(Path.Combine(SN, FileName)))
            {
                this.GetHtmlHead(ref strContent);
            }
            string strTime = now.Year.ToString() + "-" + now.Month.ToString() + "-" + now.Day.ToString() + " " + now.Hour.ToString() + ":" + now.Minute.ToString() + ":" + now.Second.ToString();

            strContent = strContent + "<table align=\"center\" width=\"90%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#DFEEEE\" bgcolor=\"#FFFFFF\">\n";
            strContent = strContent + "<tr onmouseover=\"this.className='highlight'\" onmouseout=\"this.className='normal'\"><td width=\"200\" bordercolor=\"#FFFFFF\" bgcolor=\"#DFEEEE\"><div align=\"right\">";
            // The left cell stacks the stored start time over the current time, giving each row
            // its own time stamp.
            strContent = strContent + this.StartTime +
                       "<br>" + strTime;
            strContent = strContent + "</div></td>";

            // The font tag opened for failures is closed just before the cell ends, so the red
            // styling covers both the info text and any speeds.
            if (!pass) strContent = strContent + "<td bgcolor=\"red\"><font color=\"white\">";
            else strContent = strContent + "<td>";

            // The loop value is appended after the info text with its label, so a loop of 3 gives
            // the text followed by " ,Loop:3".
            strContent = strContent + strInfo + " ,Loop:" + loop;

            // Speeds are written only when all three strings are non-empty; if any one is empty
            // the speed line is left out entirely.
            if (maxspeed.Length != 0 && minspeed.Length != 0 && avgspeed.Length != 0)
            {
                strContent = strContent +
                           "<br>Max speed: " + maxspeed + ", Min speed:" + minspeed + ", Avg speed:" + avgspeed;
            }

            if (!pass) strContent = strContent + "</font>";
            strContent = strContent + "</td>";
            strContent = strContent + "</tr>";
            // When a picture name is given, it fills a second row spanning both cells; a relative
            // name is resolved by the browser from the report's folder, which is the SN folder.
            if (sPicName != null && sPicName != "")
            {
                strContent = strContent + "<tr><td colspan=2 align=center><img src=" + sPicName + "></td></tr>";
            }
            strContent = strContent + "</table>\n";

            // Same order as in WriteErrorLog: make sure the SN folder exists, then append the text
            // to the report file.
            System.IO.Directory.CreateDirectory(SN);
            System.IO.File.AppendAllText(Path.Combine(SN, FileName), strContent);
        }
    }
}
// Test log
