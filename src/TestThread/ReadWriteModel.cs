/*
 * Runs sector-level tests on a disk over a range that is cut into chunks of SectorAmount sectors.
 * The tests are sequential, random-order and random-size writes and reads, fill-and-check passes,
 * file-based passes and read-only timing passes. Each pass opens the target through
 * SystemIoFunction, builds a per-sector pattern that can be rebuilt later, and times each transfer
 * with DateTime.Now. A verifying read rebuilds the same pattern and logs the first mismatching
 * sector through Testlog. Timings go to DrawDiagram, whose latest Bitmap is kept in chart, and to
 * ShowTestSpeed, which fills the Info_ speed strings. A verifying read must use the same seeds,
 * range and SectorAmount as the write before it, and ErrorLBA with ErrorCount, left by a failed
 * transfer, let a later read stop where that write stopped.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using WeltaNex;


namespace TestThread
{
    /// <summary>
    /// Holds the state that all passes of one instance share: the chart, the Info_ strings and the
    /// last failure position. Every pass writes these fields, so two passes on one instance must
    /// not run at once. Each pass calls the matching close (CloseReadWrite or CloseData) on its
    /// ways out, and reports through its bool return and its ErrorCode, SysErrorCode and testtime
    /// ref parameters.
    /// </summary>
    class ReadWriteModel
    {
        /// <summary>
        /// Latest chart image. A pass starts it with DrawBase and then replaces it with the return
        /// of every Draw call, so a reader sees the chart as of the last charted point.
        /// </summary>
        public Bitmap chart;
        /// <summary>
        /// Bytes per sector, taken from SystemIoFunction, so the buffer sizes here match the byte
        /// counts passed to ReadLBA and WriteLBA. Every pattern below fills exactly this many bytes
        /// per sector.
        /// </summary>
        const int SECTOR_SIZE = SystemIoFunction.SECTOR_SIZE;
        /// <summary>
        /// Receives the first data mismatch of a verifying pass through WriteErrorLog, with the
        /// expected sector, the whole read buffer and the index of the failing sector in that
        /// buffer. It is used only on a mismatch, so it must be assigned before any verifying pass
        /// can fail on data.
        /// </summary>
        public TESTLOG Testlog;
        /// <summary>
        /// ErrorLBA and ErrorCount record the chunk start and the chunk index of the last failed
        /// transfer. Read passes compare against them when Overlap is set, so they carry over from
        /// one call to the next on this instance. ErrorLBA is -1 until a transfer fails.
        /// </summary>
        public long ErrorLBA = -1;
        /// <summary>
        /// This is a pass position (currentcount), not a sector number. Random passes match it
        /// against the position in their pick order, because the same chunk can come up at several
        /// positions.
        /// </summary>
        public long ErrorCount;
        /// <summary>
        /// Info_Lba holds the start sector of the chunk in progress, as text.
        /// </summary>
        public string Info_Lba;
        /// <summary>
        /// Speed strings that ShowTestSpeed fills in MB with three decimals. Combined write-read
        /// passes give a "write/read" pair, other passes give one value. Info_currspeed is the
        /// latest charted point.
        /// </summary>
        public string Info_currspeed;
        /// <summary>
        /// Info_maxspeed comes from the shortest charted time and Info_minspeed from the longest,
        /// because speed is size divided by time.
        /// </summary>
        public string Info_maxspeed;
        public string Info_minspeed;
        /// <summary>
        /// Info_avgspeed divides the size by the mean charted time, so it is total size over total
        /// time rather than the mean of the per-point speeds.
        /// </summary>
        public string Info_avgspeed;
        /// <summary>
        /// Only SequentialWrite reads this. While it is above zero that pass refuses to write and
        /// returns ErrorCode -1. Nothing in this class sets it.
        /// </summary>
        public int PartitionFlag = 0;
        /// <summary>
        /// One diagram that every pass shares. Each pass calls InitDraw with its TimeSize and then
        /// DrawBase before its first charted point.
        /// </summary>
        DrawDiagram drawdiagram = new DrawDiagram();
        /// <summary>
        /// Its GetInfo result for the current ErrorCode is passed as the message to WriteErrorLog
        /// when a mismatch is logged.
        /// </summary>
        public ERRORINFO errorinfo = new ERRORINFO();

        /// <summary>
        /// DataWrite_Sp and DataRead_Sp show an error message box and return false while this is 0.
        /// The raw sector passes ignore it.
        /// </summary>
        public int RealDriverFlag = 0;//1-->real driver

        /// <summary>
        /// Turns the charted per-chunk times at entries 0 through index of value1, and of value2
        /// for reads when it is not null, into MB strings. Entries are in ticks, so dividing by
        /// TimeSpan.TicksPerSecond gives seconds, and speed is kbyte / seconds / 1024. Callers pass
        /// SectorAmount / 2 as kbyte. Example: kbyte 64 with entries of 0.5 s and 0.25 s gives
        /// current 0.250, max 64 / 0.25 / 1024 = 0.250, min 0.125, and average 64 / 0.375 / 1024 =
        /// 0.167.
        /// </summary>
        public void ShowTestSpeed(int index, double[] value1, double[] value2,double kbyte)
        {
            if(value2 != null)
            {
                // Before the conversion below, Awrite sums seconds, while Mawrite and Miwrite hold
                // the longest and shortest times. The same names hold speeds afterwards, so
                // Miwrite ends up as the highest speed. The read variables follow the same scheme.
                double Awrite=0;
                double Mawrite=0;
                double Miwrite = 0;
                double Aread = 0;
                double Maread=0;
                double Miread = 0;
                double currwrite = 0, currread = 0;
                // The current value is the entry at index itself, taken before the loop and still
                // in ticks.
                currwrite = value1[index];
                currread = value2[index];
                for (int i = 0; i < index + 1; i++)
                {
                    Awrite = Awrite + (value1[i] / TimeSpan.TicksPerSecond);
                    Aread = Aread + (value2[i] / TimeSpan.TicksPerSecond);
                    // The first entry seeds both extremes, so the comparisons start from a real
                    // time. Without it the minimum would stay at its starting value of 0.
                    if (i == 0)
                    {
                        Miwrite = value1[i] / TimeSpan.TicksPerSecond;
                        Mawrite = value1[i] / TimeSpan.TicksPerSecond;
                        Miread = value2[i] / TimeSpan.TicksPerSecond;
                        Maread = value2[i] / TimeSpan.TicksPerSecond;
                    }
                    if (Mawrite < value1[i]/TimeSpan.TicksPerSecond)
                        Mawrite = value1[i] / TimeSpan.TicksPerSecond;
                    if (Miwrite > value1[i] / TimeSpan.TicksPerSecond)
                        Miwrite = value1[i] / TimeSpan.TicksPerSecond;
                    if (Maread < value2[i] / TimeSpan.TicksPerSecond)
                        Maread = value2[i] / TimeSpan.TicksPerSecond;
                    if (Miread > value2[i] / TimeSpan.TicksPerSecond)
                        Miread = value2[i] / TimeSpan.TicksPerSecond;
                }
                // From here the time variables become speeds. The shortest time gives the largest
                // speed, which is why Miwrite feeds Info_maxspeed. A zero time would divide to
                // infinity, and every caller in this class replaces a zero time before calling.
                Miwrite = (kbyte / Miwrite) / 1024;
                Mawrite = (kbyte / Mawrite) / 1024;
                // Averages the times over index + 1 entries and only then converts, so two chunks
                // of 0.5 s and 0.25 s average to 0.375 s before the size is divided by it.
                Awrite = Awrite / (index + 1);
                Awrite = (kbyte / Awrite) / 1024;
                currwrite = (kbyte / (currwrite / TimeSpan.TicksPerSecond)) / 1024;
                Miread = (kbyte / Miread) / 1024;
                Maread = (kbyte / Maread) / 1024;
                Aread = Aread / (index + 1);
                Aread = (kbyte / Aread) / 1024;
                currread = (kbyte / (currread / TimeSpan.TicksPerSecond)) / 1024;
                // Write and read values are joined by a slash in that order, for example
                // "0.250/0.300MB".
                Info_currspeed = currwrite.ToString("F3") + "/" + currread.ToString("F3") + "MB";
                Info_maxspeed = Miwrite.ToString("F3") + "/" + Miread.ToString("F3") + "MB";
                Info_minspeed = Mawrite.ToString("F3") + "/" + Maread.ToString("F3") + "MB";
                Info_avgspeed = Awrite.ToString("F3") + "/" + Aread.ToString("F3") + "MB";
            }
            else
            {
                // Write-only path, taken when value2 is null. It does the same sums and extremes
                // for value1 alone and fills each Info_ string with a single value.
                double Awrite = 0;
                double Mawrite = 0;
                double Miwrite = 0;
                double currwrite = 0;
                currwrite = value1[index];
                for (int i = 0; i < index + 1; i++)
                {
                    Awrite = Awrite + (value1[i] / TimeSpan.TicksPerSecond);
                    if (i == 0)
                    {
                        Miwrite = value1[i] / TimeSpan.TicksPerSecond;
                        Mawrite = value1[i] / TimeSpan.TicksPerSecond;
                    }
                    if (Mawrite < value1[i] / TimeSpan.TicksPerSecond)
                        Mawrite = value1[i] / TimeSpan.TicksPerSecond;
                    if (Miwrite > value1[i] / TimeSpan.TicksPerSecond)
                        Miwrite = value1[i] / TimeSpan.TicksPerSecond;
                }
                Miwrite = (kbyte / Miwrite) / 1024;
                Mawrite = (kbyte / Mawrite) / 1024;
                Awrite = Awrite / (index + 1);
                Awrite = (kbyte / Awrite) / 1024;
                currwrite = (kbyte / (currwrite / TimeSpan.TicksPerSecond)) / 1024;
                Info_currspeed = currwrite.ToString("F3") + "MB";
                Info_maxspeed = Miwrite.ToString("F3") + "MB";
                Info_minspeed = Mawrite.ToString("F3") + "MB";
                Info_avgspeed = Awrite.ToString("F3") + "MB";
            }
        }

        #region TestSequential Function For Power Cycle
        /// <summary>
        /// Writes whole chunks from StartSector upward with the SEQ2 method tag and random tails
        /// seeded with iloop + sector + 10. SequentialRead_PowCyc tells these sectors apart from
        /// the RAND2 sectors of RandomWrite_PowCyc and rebuilds either one. Returns false with
        /// ErrorCode -1 when the device does not open. The first failed write ends the pass with
        /// ErrorCode -2 and sets ErrorLBA and ErrorCount. Unlike SequentialWrite it does not check
        /// PartitionFlag.
        /// </summary>
        public bool SequentialWrite_PowCyc(int iloop, int drive, bool Overlap, long DelayGet,long TimeSize,
            long StartSector, long EndSector, long SectorAmount, bool Physical,ref double[] testtime,ref int ErrorCode,ref int SysErrorCode)
        {
            DateTime writestart, writeend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            int i, j,rd;
            // One chunk buffer. It is rebuilt in place for every chunk before that chunk is
            // written.
            byte[] writebyte =new byte[SECTOR_SIZE * SectorAmount];
            // Start and end ticks per chunk, indexed by currentcount. (EndSector - StartSector) /
            // SectorAmount + 1 is at least the number of chunks the loop writes: StartSector 0,
            // EndSector 1000 and SectorAmount 100 give 11 slots for 10 chunks.
            long[] tstart = new long[(EndSector - StartSector) / SectorAmount+1];
            long[] tend = new long[(EndSector - StartSector) / SectorAmount+1];
            // Opens the device for raw sector access. On failure SysErrorCode takes
            // SystemIoFunction's last error, read before the close, and ErrorCode -1 marks an open
            // failure.
            Success = SystemIoFunction.InitReadWrite(drive, Physical, Overlap);
            if (!Success)
            {
                SysErrorCode=SystemIoFunction.GetLastError();
                SystemIoFunction.CloseReadWrite();
                ErrorCode = -1;
                return Success;
            }

            // Sets up the diagram with this pass's TimeSize and draws its empty base before any
            // point is charted.
            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();

            // Header of every sector: bytes 0-15 hold this fixed tag, 16-31 the loop text, 32-47
            // the sector number text and 48-63 the method text. A string shorter than 16 bytes is
            // padded with 255, and a longer one is cut at 16.
            byte[] entepatt = Encoding.Default.GetBytes("SMI BURN-IN PATT");
            // The loop text holds iloop + 1, so iloop 0 is written as LOOP:1. A reader must pass
            // the same iloop to rebuild it.
            string loopstring = "LOOP:" + (iloop + 1).ToString();
            byte[] entloop = Encoding.Default.GetBytes(loopstring);
            byte[] method = Encoding.Default.GetBytes("Method:SEQ2");

            // Visits whole chunks only. The last start is at or below EndSector - SectorAmount, so
            // the last chunk ends at or below EndSector - 1. Example: StartSector 0, EndSector
            // 1000 and SectorAmount 100 write chunks starting at 0, 100, ..., 900.
            for (long startsector = StartSector; startsector <= EndSector - SectorAmount; startsector=startsector+SectorAmount)
            {
                for (rd = 0; rd < SectorAmount; rd++)
                {
                    // A new Random for each sector, seeded so that a reader can rebuild the same
                    // tail. The seed is iloop plus the sector number startsector + rd plus 10.
                    // Example: iloop 0, chunk 200 and rd 3 give seed 213. The offset 10 belongs to
                    // this method; the other patterns use 0, 1 and 11.
                    int seed = iloop + (int)startsector + rd+10;
                    Random random = new Random(seed);
                    // The sector number text fits the 16-byte field up to 12 digits after the four
                    // characters of the prefix.
                    string lbastring = "LBA:" + (startsector + rd).ToString();
                    byte[] entlba = Encoding.Default.GetBytes(lbastring);
                    // Fills one sector: the four 16-byte header fields, then random bytes from
                    // offset 64 to the end. random.Next(255) returns 0 to 254, so tail bytes are
                    // never 255.
                    for (i = 0; i < SECTOR_SIZE; i++)
                    {
                        if (i < 16)
                        {
                            if (i < entepatt.Length)
                                writebyte[rd * SECTOR_SIZE + i] = entepatt[i];
                            else
                                writebyte[rd * SECTOR_SIZE + i] = 255;
                        }
                        else if (i < 32)
                        {
                            if (i-16 < entloop.Length)
                                writebyte[rd * SECTOR_SIZE + i] = entloop[i-16];
                            else
                                writebyte[rd * SECTOR_SIZE +i] = 255;
                        }
                        else if (i < 48)
                        {
                            if (i-32 < entlba.Length)
                                writebyte[rd * SECTOR_SIZE + i] = entlba[i-32];
                            else
                                writebyte[rd * SECTOR_SIZE + i] = 255;
                        }
                        else if (i < 64)
                        {
                            if (i-48 < method.Length)
                                writebyte[rd * SECTOR_SIZE + i] = method[i-48];
                            else
                                writebyte[rd * SECTOR_SIZE + i] = 255;
                        }
                        else
                            writebyte[rd * SECTOR_SIZE + i] = (byte)random.Next(255);
                    }
                }

                Info_Lba = startsector.ToString();

                // Only the WriteLBA call is timed. Building the pattern stays outside the measured
                // span.
                writestart = DateTime.Now;
                Success = SystemIoFunction.WriteLBA(startsector, SECTOR_SIZE * SectorAmount, writebyte, Overlap);
                writeend = DateTime.Now;
                // A failed write records the chunk start and its pass position, closes the device
                // and leaves the loop. Success stays false, so the method returns false after the
                // final close, and the failed chunk is never charted.
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -2;
                    ErrorLBA = startsector;
                    ErrorCount = currentcount;
                    break;
                }
               
                // Times are stored only for chunks that were written successfully.
                tstart[currentcount] = writestart.Ticks;
                tend[currentcount] = writeend.Ticks;

                //画曲线
                if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                {
                    // Charts a point for every chunk when DelayGet is 0. Otherwise it charts only
                    // at positions that are nonzero multiples of DelayGet, averaging that chunk
                    // and the DelayGet - 1 before it. Example: DelayGet 4 charts at positions 4, 8
                    // and 12, averaging chunks 1-4, 5-8 and 9-12, so chunk 0 never enters an
                    // average. diacount counts points, so testtime needs one slot per point.
                    long delaygetflag;
                    if (DelayGet == 0)
                        delaygetflag = 1;
                    else
                        delaygetflag = DelayGet;
                    testtime[diacount] = 0;
                    // Sums end minus start for positions currentcount back to currentcount -
                    // DelayGet + 1. For DelayGet 0 this loop does not run, and the single duration
                    // is taken below.
                    for (j = 0; j < DelayGet; j++)
                        testtime[diacount] = testtime[diacount] + (tend[currentcount - j] - tstart[currentcount - j]);
                    if (DelayGet != 0)
                        testtime[diacount] = testtime[diacount] / delaygetflag;
                    else
                        testtime[diacount] = tend[currentcount] - tstart[currentcount];
                    // A zero duration, when DateTime.Now gave the same value before and after the
                    // write, is replaced by kbyte / 256000 seconds. ShowTestSpeed then reports
                    // 256000 / 1024 = 250.000 MB instead of dividing by zero. Example:
                    // SectorAmount 128 gives 64 / 256000 s, which is 2500 ticks.
                    if (testtime[diacount] == 0)
                        testtime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    // chart is replaced with the updated chart after every point.
                    chart = drawdiagram.DrawWriteLBA(diacount, testtime[diacount], (double)SectorAmount / 2);
                    // Recomputes the Info_ strings over all points so far, write-only because
                    // value2 is null.
                    ShowTestSpeed(diacount, testtime, null, (double)SectorAmount / 2);
                    diacount++;
                }

                // currentcount advances only after a successful write, so on failure ErrorCount
                // holds the position of the failed chunk.
                currentcount++;
            }

            // Returns the last Success: true after a full pass and false after a write failure. If
            // the range holds no whole chunk the loop does not run, and the open result, true, is
            // returned.
            SystemIoFunction.CloseReadWrite();
            return Success;       
        }
        #endregion

        #region TestSequential Function
        /// <summary>
        /// The same pass as SequentialWrite_PowCyc, but with the SEQ method tag and a tail seed of
        /// iloop + sector with no offset, which is the pattern that SequentialRead rebuilds. It
        /// also refuses to write while PartitionFlag is above zero.
        /// </summary>
        public bool SequentialWrite(int iloop, int drive, bool Overlap, long DelayGet, long TimeSize,
            long StartSector, long EndSector, long SectorAmount, bool Physical,ref double[] testtime,ref int ErrorCode,ref int SysErrorCode)
        {
            DateTime writestart, writeend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            int i, j,rd;
            byte[] writebyte = new byte[SECTOR_SIZE * SectorAmount];
            long[] tstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] tend = new long[(EndSector - StartSector) / SectorAmount + 1];
            Success = SystemIoFunction.InitReadWrite(drive, Physical, Overlap);
            if (!Success)
            {
                SysErrorCode=SystemIoFunction.GetLastError();
                SystemIoFunction.CloseReadWrite();
                ErrorCode = -1;
                return Success;
            }

            // Checked after the open, so the device is closed again before returning. SysErrorCode
            // is left unchanged because no system call failed.
            if (PartitionFlag > 0)
            {
                SystemIoFunction.CloseReadWrite();
                ErrorCode = -1;
                return false;
            }

            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();

            // Same header layout as in SequentialWrite_PowCyc; only the method text differs.
            byte[] entepatt = Encoding.Default.GetBytes("SMI BURN-IN PATT");
            string loopstring = "LOOP:" + (iloop + 1).ToString();
            byte[] entloop = Encoding.Default.GetBytes(loopstring);
            byte[] method = Encoding.Default.GetBytes("Method:SEQ");

            // Same whole-chunk bound: chunks start at StartSector + k * SectorAmount up to
            // EndSector - SectorAmount.
            for (long startsector = StartSector; startsector <= EndSector - SectorAmount; startsector=startsector+SectorAmount)
            {
                for (rd = 0; rd < SectorAmount; rd++)
                {
                    // The seed is iloop + sector, with no offset. SequentialRead uses exactly this
                    // formula, so changing it here without changing it there makes every sector
                    // fail to verify. Example: iloop 2 and sector 1005 give seed 1007.
                    int seed = iloop +(int)startsector +rd;
                    Random random = new Random(seed);
                    string lbastring = "LBA:" + (startsector + rd).ToString();
                    byte[] entlba = Encoding.Default.GetBytes(lbastring);
                    for (i = 0; i < SECTOR_SIZE; i++)
                    {
                        if (i < 16)
                        {
                            if (i < entepatt.Length)
                                writebyte[rd * SECTOR_SIZE + i] = entepatt[i];
                            else
                                writebyte[rd * SECTOR_SIZE + i] = 255;
                        }
                        else if (i < 32)
                        {
                            if (i - 16 < entloop.Length)
                                writebyte[rd * SECTOR_SIZE + i] = entloop[i - 16];
                            else
                                writebyte[rd * SECTOR_SIZE + i] = 255;
                        }
                        else if (i < 48)
                        {
                            if (i - 32 < entlba.Length)
                                writebyte[rd * SECTOR_SIZE + i] = entlba[i - 32];
                            else
                                writebyte[rd * SECTOR_SIZE + i] = 255;
                        }
                        else if (i < 64)
                        {
                            if (i - 48 < method.Length)
                                writebyte[rd * SECTOR_SIZE + i] = method[i - 48];
                            else
                                writebyte[rd * SECTOR_SIZE + i] = 255;
                        }
                        else
                            writebyte[rd * SECTOR_SIZE + i] = (byte)random.Next(255);
                    }
                }

                Info_Lba = startsector.ToString();
                writestart = DateTime.Now;
                // Writes the whole chunk in one call of SECTOR_SIZE * SectorAmount bytes starting
                // at startsector.
                Success = SystemIoFunction.WriteLBA(startsector, SECTOR_SIZE * SectorAmount, writebyte, Overlap);
                writeend = DateTime.Now;
                // The failed chunk start and its position are kept for a later SequentialRead with
                // Overlap set, which stops when it reaches the same chunk at the same position.
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -2;
                    ErrorLBA = startsector;
                    ErrorCount = currentcount;
                    break;
                }
                tstart[currentcount] = writestart.Ticks;
                tend[currentcount] = writeend.Ticks;

                //画曲线
                if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                {
                    // Same charting rule as the other passes: every chunk for DelayGet 0,
                    // otherwise the average of the last DelayGet chunks at each nonzero multiple
                    // of DelayGet.
                    long delaygetflag;
                    if (DelayGet == 0)
                        delaygetflag = 1;
                    else
                        delaygetflag = DelayGet;
                    testtime[diacount] = 0;
                    for (j = 0; j < DelayGet; j++)
                        testtime[diacount] = testtime[diacount] + (tend[currentcount - j] - tstart[currentcount - j]);
                    if (DelayGet != 0)
                        testtime[diacount] = testtime[diacount] / delaygetflag;
                    else
                        testtime[diacount] = tend[currentcount] - tstart[currentcount];
                    // Same zero-time fallback, worth 250 MB in ShowTestSpeed.
                    if (testtime[diacount] == 0)
                        testtime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    chart = drawdiagram.DrawWriteLBA(diacount, testtime[diacount], (double)SectorAmount / 2);
                    ShowTestSpeed(diacount, testtime, null, (double)SectorAmount / 2);
                    diacount++;
                }

                currentcount++;
                
            }

            SystemIoFunction.CloseReadWrite();
            return Success;

            
        }
        
        /// <summary>
        /// Reads the chunks that SequentialWrite wrote, in the same order, and compares each sector
        /// with the pattern rebuilt from the same iloop and seed. It passes only after a
        /// SequentialWrite with the same iloop, range and SectorAmount. ErrorCode -3 marks a failed
        /// read and -4 a mismatch. With Overlap set, it stops without error at the chunk where the
        /// earlier write failed.
        /// </summary>
        public bool SequentialRead(int iloop, int drive, bool Overlap, long DelayGet, long TimeSize, 
            long StartSector, long EndSector, long SectorAmount, bool Physical,ref double[] testtime,ref int ErrorCode,ref int SysErrorCode)
        {
            DateTime readstart, readend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            // Holds one chunk and is passed by ref so ReadLBA can fill it.
            byte[] readbyte = new byte[SECTOR_SIZE * SectorAmount];
            // Expected bytes of one sector, rebuilt for each sector before the comparison.
            byte[] rightdata=new byte[SECTOR_SIZE];
            long[] tstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] tend = new long[(EndSector - StartSector) / SectorAmount + 1];
            Success = SystemIoFunction.InitReadWrite(drive, Physical, Overlap);
            if (!Success)
            {
                SysErrorCode=SystemIoFunction.GetLastError();
                SystemIoFunction.CloseReadWrite();
                ErrorCode = -1;
                return Success;
            }

            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();

            int i, j;
            string lbastring;
            byte[] entepatt = Encoding.Default.GetBytes("SMI BURN-IN PATT");
            string loopstring = "LOOP:" + (iloop + 1).ToString();
            byte[] entloop = Encoding.Default.GetBytes(loopstring);
            byte[] method = Encoding.Default.GetBytes("Method:SEQ");

            for (long startsector = StartSector; startsector <= EndSector - SectorAmount; startsector=startsector+SectorAmount)
            {
                // Stops at the chunk whose write failed, matching both the start sector and the
                // position. It returns the previous Success: true after an earlier good read, or
                // the open result, also true, at the first chunk. Data that was never written is
                // therefore not checked.
                if (Overlap && startsector == ErrorLBA && ErrorCount == currentcount)
                {
                    SystemIoFunction.CloseReadWrite();
                    return Success;
                }

                //test speed
                Info_Lba = startsector.ToString();
                // Only the ReadLBA call is timed; the check below runs outside the measured span.
                readstart = DateTime.Now;
                Success = SystemIoFunction.ReadLBA(startsector, SECTOR_SIZE * SectorAmount, ref readbyte, Overlap);
                readend = DateTime.Now;
                // A failed read records its chunk and position like a failed write, but returns
                // straight away with ErrorCode -3.
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -3;
                    ErrorLBA = startsector;
                    ErrorCount = currentcount;
                    return Success;
                }

                //check data
                for (i = 0; i < SectorAmount; i++)
                {
                    // Must equal the writer's seed, iloop + sector, for the random tail to match.
                    int seed = iloop + (int)startsector + i;
                    Random random = new Random(seed);
                    lbastring = "LBA:" + (startsector + i).ToString();
                    byte[] entlba = Encoding.Default.GetBytes(lbastring);
                    // Rebuilds the header fields and tail the same way SequentialWrite built them.
                    for (j = 0; j < SECTOR_SIZE; j++)
                    {
                        if (j < 16)
                        {
                            if (j < entepatt.Length)
                                rightdata[j] = entepatt[j];
                            else
                                rightdata[j] = 255;
                        }
                        else if (j < 32)
                        {
                            if (j - 16 < entloop.Length)
                                rightdata[j] = entloop[j - 16];
                            else
                                rightdata[j] = 255;
                        }
                        else if (j < 48)
                        {
                            if (j - 32 < entlba.Length)
                                rightdata[j] = entlba[j - 32];
                            else
                                rightdata[j] = 255;
                        }
                        else if (j < 64)
                        {
                            if (j - 48 < method.Length)
                                rightdata[j] = method[j - 48];
                            else
                                rightdata[j] = 255;
                        }
                        else
                            rightdata[j] = (byte)random.Next(255);
                    }

                    // Compares the rebuilt sector with its slice of the chunk buffer. The first
                    // differing byte ends the pass.
                    for (j = 0; j < SECTOR_SIZE; j++)
                    {
                        if(readbyte[i*SECTOR_SIZE+j]!=rightdata[j])
                        {
                            SystemIoFunction.CloseReadWrite();
                            ErrorCode = -4;
                            // A mismatch in the chunk recorded as the last failed start is still
                            // logged, but Success keeps its value from the good read, so the
                            // method returns true.
                            if (ErrorLBA != startsector)
                                Success = false;
                            // Logs the sector number startsector + i, the expected sector, the
                            // whole chunk buffer and i, the index of the failing sector in that
                            // buffer.
                            Testlog.WriteErrorLog(false,errorinfo.GetInfo(ErrorCode),"","","", (startsector + i).ToString(), rightdata,readbyte,i);
                            return Success;
                        }
                    }
                }

                // Times are stored only after the chunk verified, so a chunk that fails to verify
                // is never charted.
                tstart[currentcount] = readstart.Ticks;
                tend[currentcount] = readend.Ticks;

                //画曲线
                if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                {
                    // Charting works as in the write passes, but draws read points with
                    // DrawReadLBA.
                    long delaygetflag;
                    if (DelayGet == 0)
                        delaygetflag = 1;
                    else
                        delaygetflag = DelayGet;
                    testtime[diacount] = 0;
                    for (j = 0; j < DelayGet; j++)
                        testtime[diacount] = testtime[diacount] + (tend[currentcount-j] - tstart[currentcount-j]);
                    if (DelayGet != 0)
                        testtime[diacount] = testtime[diacount] / delaygetflag;
                    else
                        testtime[diacount] = tend[currentcount] - tstart[currentcount];
                    if(testtime[diacount]==0)
                        testtime[diacount] =(double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    chart = drawdiagram.DrawReadLBA(diacount, testtime[diacount], (double)SectorAmount / 2);
                    ShowTestSpeed(diacount,testtime, null, (double)SectorAmount / 2);
                    diacount++;
                }

                // Counts verified chunks; ErrorCount comparisons use this position.
                currentcount++;
                
            }

            SystemIoFunction.CloseReadWrite();

            // A full pass returns true from the last read. An empty range returns the open result.
            return Success;
        }

        /// <summary>
        /// Writes each chunk and reads it straight back, checking it before moving on. Each sector
        /// starts with the decimal digits of its sector number as byte values 0-9, and the rest is
        /// filled with sector % 8. Example: sector 1234 starts 1, 2, 3, 4 and is filled with 2. No
        /// loop number is stored, so repeated runs write identical data.
        /// </summary>
        public bool SequentialWriteRead(int drive, bool Overlap, long DelayGet, long TimeSize,
            long StartSector, long EndSector, long SectorAmount, bool Physical,ref double[] Wtesttime, ref double[] Rtesttime, ref int ErrorCode, ref int SysErrorCode)
        {
            DateTime writestart, writeend, readstart, readend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            // writebyte and readbyte hold one chunk each. tmpbyte holds one expected sector for
            // the comparison and the log.
            byte[] writebyte = new byte[SECTOR_SIZE * SectorAmount],readbyte = new byte[SECTOR_SIZE * SectorAmount],tmpbyte = new byte[SECTOR_SIZE];
            // Separate write and read tick arrays, so each chart point can show both times.
            long[] wstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] wend = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] rstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] rend = new long[(EndSector - StartSector) / SectorAmount + 1];
            Success = SystemIoFunction.InitReadWrite(drive, Physical, Overlap);
            if (!Success)
            {
                SysErrorCode=SystemIoFunction.GetLastError();
                SystemIoFunction.CloseReadWrite();
                ErrorCode = -1;
                return Success;
            }

            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();
            for (long startsector = StartSector; startsector <= EndSector - SectorAmount; startsector=startsector+SectorAmount)
            {
                for (int diffsector = 0; diffsector < SectorAmount; diffsector++)
                {
                    string str = (startsector + diffsector).ToString();
                    for (int i = 0; i < str.Length; i++)
                    {
                        // byte.Parse of a single digit character gives its value 0 to 9, not its
                        // character code.
                        writebyte[diffsector * SECTOR_SIZE + i] = byte.Parse(str.Substring(i, 1));
                    }
                    // The fill value is sector % 8, so it is 0 to 7 and differs between
                    // neighbouring sectors.
                    Byte temp = byte.Parse(((startsector + diffsector) % 8).ToString());
                    for (int i = str.Length; i < SECTOR_SIZE; i++)
                        writebyte[diffsector * SECTOR_SIZE + i] = temp;
                }

                //Test speed
                Info_Lba = startsector.ToString();
                
                // Only the WriteLBA call is timed.
                writestart = DateTime.Now;
                Success = SystemIoFunction.WriteLBA(startsector, SECTOR_SIZE * SectorAmount, writebyte, Overlap);
                writeend = DateTime.Now;
                // Write ticks are stored before the success check. On failure the pass ends, so
                // they are never charted.
                wstart[currentcount] = writestart.Ticks;
                wend[currentcount] = writeend.Ticks;
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -2;
                    ErrorLBA = startsector;
                    ErrorCount = currentcount;
                    break;
                }
                
                // The read-back starts right after the write, with the same start and length, and
                // its time is kept apart from the write time.
                readstart = DateTime.Now;
                Success = SystemIoFunction.ReadLBA(startsector, SECTOR_SIZE * SectorAmount, ref readbyte, Overlap);
                readend = DateTime.Now;
                // A failed read-back records the chunk and position and returns with ErrorCode -3.
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -3;
                    ErrorLBA = startsector;
                    ErrorCount = currentcount;
                    return Success;
                }
               

                // Rebuilds each sector's expected bytes in tmpbyte the same way they were written
                // and compares them with the read-back.
                for (int diffsector = 0; diffsector < SectorAmount; diffsector++)
                {
                    string str = (startsector + diffsector).ToString();
                    for (int i = 0; i < str.Length; i++)
                    {
                        tmpbyte[i] = byte.Parse(str.Substring(i, 1));
                    }
                    Byte temp = byte.Parse(((startsector + diffsector) % 8).ToString());
                    for (int i = str.Length; i < SECTOR_SIZE; i++)
                        tmpbyte[i] = temp;

                    for (int i = 0; i < SECTOR_SIZE; i++)
                    {
                        if (readbyte[diffsector * SECTOR_SIZE + i] != tmpbyte[i])
                        {
                            SystemIoFunction.CloseReadWrite();
                            ErrorCode = -4;
                            Success = false;
                            // str, the sector number as text, is logged as the failing sector, and
                            // diffsector is its index in readbyte.
                            Testlog.WriteErrorLog(false,errorinfo.GetInfo(ErrorCode), "", "", "", str, tmpbyte, readbyte, diffsector);
                            return Success;
                        }
                    }
                }

                
                // Read ticks are stored only after the chunk verified.
                rstart[currentcount] = readstart.Ticks;
                rend[currentcount] = readend.Ticks;
                // Averages write and read times the same way and passes both arrays to
                // ShowTestSpeed, which gives write/read strings.
                if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                {
                    //画图
                    long delaygetflag;
                    if (DelayGet == 0)
                        delaygetflag = 1;
                    else
                        delaygetflag = DelayGet;
                    Wtesttime[diacount] = 0;
                    Rtesttime[diacount] = 0;
                    for (int t = 0; t < DelayGet; t++)
                    {
                        Wtesttime[diacount] = Wtesttime[diacount] + (wend[currentcount - t] - wstart[currentcount - t]);
                        Rtesttime[diacount] = Rtesttime[diacount] + (rend[currentcount - t] - rstart[currentcount - t]);
                    }
                    if (DelayGet != 0)
                    {
                        Wtesttime[diacount] = Wtesttime[diacount] / delaygetflag;
                        Rtesttime[diacount] = Rtesttime[diacount] / delaygetflag;
                    }
                    else
                    {
                        Wtesttime[diacount] = wend[currentcount] - wstart[currentcount];
                        Rtesttime[diacount] = rend[currentcount] - rstart[currentcount];
                    }
                    // Each time gets its own zero fallback, so a zero write time does not affect
                    // the read time.
                    if (Wtesttime[diacount] == 0)
                        Wtesttime[diacount] = (double)SectorAmount / 2 /256000 * TimeSpan.TicksPerSecond;
                    if (Rtesttime[diacount] == 0)
                        Rtesttime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    // DrawWriteReadLBA receives both times for one point.
                    chart = drawdiagram.DrawWriteReadLBA(diacount, Wtesttime[diacount], Rtesttime[diacount], (double)SectorAmount / 2);
                    ShowTestSpeed(diacount,Wtesttime, Rtesttime, (double)SectorAmount / 2);
                    diacount++;
                }

                currentcount++;
                
            }

            // Returns true after a full pass and false after a write failure, which breaks out of
            // the loop.
            SystemIoFunction.CloseReadWrite();
            return Success;
            

        }
        #endregion

        #region TestRand Function
        /// <summary>
        /// One step of x * 16807 mod 2147483647, which is 2^31 - 1. For inputs from 1 to 2147483646
        /// the result stays in that range, and the long product cannot overflow. Example: 1 gives
        /// 16807, and 16807 gives 282475249.
        /// </summary>
        private long rand32(long dwX)
        {
            return (dwX * 16807) % 2147483647;
        }
        /// <summary>
        /// Hashes the decimal digits of str as byte values 0-9, not as text characters, and returns
        /// the 16-byte MD5 digest. Example: "705" hashes the three bytes 7, 0 and 5. A non-digit
        /// character such as a minus sign makes byte.Parse throw.
        /// </summary>
        private byte[] GetMD5(string str)
        {
            byte[] digits = new byte[str.Length];
            for (int i = 0; i < str.Length; i++)
            {
                digits[i] = byte.Parse(str.Substring(i, 1));
            }
            System.Security.Cryptography.MD5 md5;
            md5 = System.Security.Cryptography.MD5.Create();

            return md5.ComputeHash(digits);
        }
        /// <summary>
        /// Writes chunkcount chunks in pseudo-random order. Each pick advances rand32 from the seed
        /// loop and takes the result modulo chunkcount, so picks can repeat and some chunks may
        /// never be written. The same loop value and chunkcount give the same order, which
        /// RandomRead relies on to visit the chunks in step. Sectors carry the RAND method tag and
        /// tails seeded with iloop + sector + 1.
        /// </summary>
        public bool RandomWrite(int iloop, int drive, bool Overlap, long DelayGet, long TimeSize,int loop, 
            long StartSector, long EndSector, long SectorAmount, bool Physical,ref double[] testtime, ref int ErrorCode,ref int SysErrorCode)
        {
            DateTime writestart, writeend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            long i, randnum,randnum1;
            byte[] writebyte = new byte[SECTOR_SIZE * SectorAmount];
            long[] tstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] tend = new long[(EndSector - StartSector) / SectorAmount + 1];
            
            Success = SystemIoFunction.InitReadWrite(drive,Physical, Overlap);
            if (!Success)
            {
                SysErrorCode=SystemIoFunction.GetLastError();
                SystemIoFunction.CloseReadWrite();
                ErrorCode = -1;
                return Success;
            }
            
            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();

            //random data
            randnum = loop;
            // Number of whole chunks in the inclusive range. Chunk k starts at StartSector + k *
            // SectorAmount, and k < chunkcount keeps its last sector at or below EndSector. Example:
            // StartSector 0, EndSector 999 and SectorAmount 100 give 10 chunks, the last covering
            // 900 to 999. There is one transfer per chunk slot, and the timing arrays have at
            // least chunkcount entries.
            long chunkcount=(EndSector-StartSector+1)/SectorAmount;
            int rd,j;
            byte[] entepatt = Encoding.Default.GetBytes("SMI BURN-IN PATT");
            string loopstring =  "LOOP:" + (iloop + 1).ToString();
            byte[] entloop = Encoding.Default.GetBytes(loopstring);
            byte[] method = Encoding.Default.GetBytes("Method:RAND");
            // One write per draw, whether or not the chunk was already written earlier in the
            // pass.
            for (i = 0; i < chunkcount; i++)
            {
                // The generator state carries over from pick to pick. Example: loop 1 and
                // chunkcount 10 give 16807 % 10 = 7 first, then 282475249 % 10 = 9, so chunks 7
                // and 9 come first.
                randnum1 = rand32(randnum);
                long chunkindex = randnum1 % chunkcount;
                randnum = randnum1;
                // chunkindex is below chunkcount, which keeps the whole chunk inside the range.
                long sectorst = StartSector + chunkindex * SectorAmount;
                byte[] md5value = GetMD5(sectorst.ToString());
                for (rd = 0; rd < SectorAmount; rd++)
                {
                    // The + 1 offset sets RAND tails apart from SEQ tails. RandomRead must use the
                    // same offset.
                    int seed = iloop +(int)sectorst +rd+ 1;
                    Random random = new Random(seed);
                    string lbastring = "LBA:" + (sectorst + rd).ToString();
                    byte[] entlba = Encoding.Default.GetBytes(lbastring);
                    for (j = 0; j < SECTOR_SIZE; j++)
                    {
                        if (j < 16)
                        {
                            if (j < entepatt.Length)
                                writebyte[rd * SECTOR_SIZE + j] = entepatt[j];
                            else
                                writebyte[rd * SECTOR_SIZE + j] = 255;
                        }
                        else if (j < 32)
                        {
                            if (j - 16 < entloop.Length)
                                writebyte[rd * SECTOR_SIZE + j] = entloop[j - 16];
                            else
                                writebyte[rd * SECTOR_SIZE + j] = 255;
                        }
                        else if (j < 48)
                        {
                            if (j - 32 < entlba.Length)
                                writebyte[rd * SECTOR_SIZE + j] = entlba[j - 32];
                            else
                                writebyte[rd * SECTOR_SIZE + j] = 255;
                        }
                        else if (j < 64)
                        {
                            if (j - 48 < method.Length)
                                writebyte[rd * SECTOR_SIZE + j] = method[j - 48];
                            else
                                writebyte[rd * SECTOR_SIZE + j] = 255;
                        }
                        else
                            writebyte[rd * SECTOR_SIZE + j] = (byte)random.Next(255);
                    }
                }

                Info_Lba = sectorst.ToString();
                writestart = DateTime.Now;
                // Writes the whole chunk at the picked start in one timed call.
                Success = SystemIoFunction.WriteLBA(sectorst, SECTOR_SIZE * SectorAmount, writebyte, Overlap);
                writeend = DateTime.Now;
                // Records the failed pick's chunk start and its position in the pick order.
                // RandomRead matches both, because a chunk can appear at several positions.
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -2;
                    ErrorLBA = sectorst;
                    ErrorCount = currentcount;
                    break;
                }
                // Times are stored only for successful writes.
                tstart[currentcount] = writestart.Ticks;
                tend[currentcount] = writeend.Ticks;

                //画曲线
                if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                {
                    // Same charting rule as the sequential passes, counted over positions in the
                    // pick order rather than over sector order.
                    long delaygetflag;
                    if (DelayGet == 0)
                        delaygetflag = 1;
                    else
                        delaygetflag = DelayGet;
                    testtime[diacount] = 0;
                    for (j = 0; j < DelayGet; j++)
                        testtime[diacount] = testtime[diacount] + (tend[currentcount - j] - tstart[currentcount - j]);
                    if (DelayGet != 0)
                        testtime[diacount] = testtime[diacount] / delaygetflag;
                    else
                        testtime[diacount] = tend[currentcount] - tstart[currentcount];
                    if (testtime[diacount] == 0)
                        testtime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    chart = drawdiagram.DrawWriteLBA(diacount, testtime[diacount], (double)SectorAmount / 2);
                    ShowTestSpeed(diacount,testtime, null, (double)SectorAmount / 2);
                    diacount++;
                }
                currentcount++;
            }

            // Returns true after all draws and false after a write failure.
            SystemIoFunction.CloseReadWrite();
            return Success;

           

        }
        /// <summary>
        /// Replays RandomWrite's pick order from the same loop value and checks each picked chunk
        /// against the RAND pattern with tail seed iloop + sector + 1. loop, iloop, range and
        /// SectorAmount must all match the write pass. ErrorCode -3 marks a failed read and -4 a
        /// mismatch.
        /// </summary>
        public bool RandomRead(int iloop,int drive, bool Overlap, long DelayGet, long TimeSize,int loop,
            long StartSector, long EndSector, long SectorAmount, bool Physical,ref double[] testtime,ref int ErrorCode,ref int SysErrorCode)
        {
            DateTime readstart, readend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            byte[] readbyte = new byte[SECTOR_SIZE * SectorAmount];
            byte[] rightdata=new byte[SECTOR_SIZE];
            long[] tstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] tend = new long[(EndSector - StartSector) / SectorAmount + 1];
            Success = SystemIoFunction.InitReadWrite(drive,Physical, Overlap);
            if (!Success)
            {
                SysErrorCode=SystemIoFunction.GetLastError();
                SystemIoFunction.CloseReadWrite();
                ErrorCode = -1;
                return Success;
            }

            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();

            //random sector
            long randnum1,randnum;
            // Must be the same loop value RandomWrite used, or the picks land on chunks in a
            // different order.
            randnum = loop;
            // Computed as in RandomWrite. A different range or SectorAmount gives a different
            // chunkcount and so a different order.
            long chunkcount = (EndSector - StartSector + 1) / SectorAmount;

            int i, j;
            string lbastring;
            byte[] entepatt = Encoding.Default.GetBytes("SMI BURN-IN PATT");
            string loopstring ="LOOP:" + (iloop + 1).ToString() ;
            byte[] entloop = Encoding.Default.GetBytes(loopstring);
            byte[] method = Encoding.Default.GetBytes("Method:RAND");
            for (i = 0; i < chunkcount; i++)
            {
                randnum1 = rand32(randnum);
                long chunkindex = randnum1 % chunkcount;
                randnum = randnum1;
                long sectorst = StartSector + chunkindex * SectorAmount;

                // With Overlap set, stops at the pick position where the write pass failed and
                // returns the previous Success.
                if (Overlap && sectorst == ErrorLBA && ErrorCount == currentcount)
                {
                    SystemIoFunction.CloseReadWrite();
                    return Success;
                }

                //test speed
                Info_Lba = sectorst.ToString();
                readstart = DateTime.Now;
                // Only the read is timed; the check in the else branch below is not.
                Success = SystemIoFunction.ReadLBA(sectorst, SECTOR_SIZE * SectorAmount, ref readbyte, Overlap);
                readend = DateTime.Now;
                // A failed read records its pick and position and returns ErrorCode -3.
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -3;
                    ErrorLBA = sectorst;
                    ErrorCount = currentcount;
                    return Success;
                }
                else//check data
                {                    
                    // Rebuilds and compares every sector of the chunk with the writer's seed and
                    // header.
                    for (int diffsector = 0; diffsector < SectorAmount; diffsector++)
                    {
                        // Must match RandomWrite's seed, iloop + sector + 1.
                        int seed = iloop + (int)sectorst + diffsector+1;
                        Random random = new Random(seed);
                        lbastring = "LBA:" + (sectorst + diffsector).ToString();
                        byte[] entlba = Encoding.Default.GetBytes(lbastring);
                        for (int k = 0; k < SECTOR_SIZE; k++)
                        {
                            if (k < 16)
                            {
                                if (k < entepatt.Length)
                                    rightdata[k] = entepatt[k];
                                else
                                    rightdata[k] = 255;
                            }
                            else if (k < 32)
                            {
                                if (k - 16 < entloop.Length)
                                    rightdata[k] = entloop[k - 16];
                                else
                                    rightdata[k] = 255;
                            }
                            else if (k < 48)
                            {
                                if (k - 32 < entlba.Length)
                                    rightdata[k] = entlba[k - 32];
                                else
                                    rightdata[k] = 255;
                            }
                            else if (k < 64)
                            {
                                if (k - 48 < method.Length)
                                    rightdata[k] = method[k - 48];
                                else
                                    rightdata[k] = 255;
                            }
                            else
                                rightdata[k] = (byte)random.Next(255);
                        }
                        // The first differing byte ends the pass, unless the Overlap case below
                        // applies.
                        for (int l = 0; l < SECTOR_SIZE; l++)
                        {
                            if (readbyte[diffsector * SECTOR_SIZE + l] != rightdata[l])
                            {
                                // With Overlap set, a mismatch in the chunk recorded as failed, at
                                // a pick position before the failure, ends the comparison of that
                                // sector only and moves on to the next sector. Picks repeat, so
                                // that chunk can come up before its failing write.
                                if (Overlap && sectorst == ErrorLBA && currentcount!=ErrorCount && currentcount<ErrorCount)
                                {
                                    break;
                                }
                                SystemIoFunction.CloseReadWrite();
                                ErrorCode = -4;
                                Success = false;
                                Testlog.WriteErrorLog(false, errorinfo.GetInfo(ErrorCode), "", "", "", (sectorst + diffsector).ToString(), rightdata, readbyte, diffsector);
                                return Success;
                            }
                        }
                    }
                }

                // Times are stored only after the chunk passed its check.
                tstart[currentcount] = readstart.Ticks;
                tend[currentcount] = readend.Ticks;

                //画曲线
                if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                {
                    // Charts read points with the same DelayGet rule.
                    long delaygetflag;
                    if (DelayGet == 0)
                        delaygetflag = 1;
                    else
                        delaygetflag = DelayGet;
                    testtime[diacount] = 0;
                    for (j = 0; j < DelayGet; j++)
                        testtime[diacount] = testtime[diacount] + (tend[currentcount-j] - tstart[currentcount-j]);
                    if (DelayGet != 0)
                        testtime[diacount] = testtime[diacount] / delaygetflag;
                    else
                        testtime[diacount] = tend[currentcount] - tstart[currentcount];
                    if(testtime[diacount]==0)
                        testtime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    chart = drawdiagram.DrawReadLBA(diacount, testtime[diacount], (double)SectorAmount / 2);
                    ShowTestSpeed(diacount,testtime, null, (double)SectorAmount / 2);
                    diacount++;
                }

                currentcount++;
            }                                        

            // Returns true after all picks verified. An empty pick range returns the open result.
            SystemIoFunction.CloseReadWrite();
            return Success;
        }

        /// <summary>
        /// Random-order write and immediate read-back, using the same pick order as RandomWrite,
        /// with data that does not depend on any loop number. Every sector of a chunk holds the MD5
        /// of the chunk start's digits, repeated every 16 bytes, so all sectors in a chunk are
        /// identical.
        /// </summary>
        public bool RandomWriteRead(int drive, bool Overlap, long DelayGet, long TimeSize,int loop, 
            long StartSector, long EndSector, long SectorAmount, bool Physical,ref double[] Wtesttime, ref double[] Rtesttime, ref int ErrorCode, ref int SysErrorCode)
        {
            DateTime writestart, writeend, readstart, readend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            long randnum,randnum1;
            byte[] writebyte = new byte[SECTOR_SIZE * SectorAmount], readbyte = new byte[SECTOR_SIZE * SectorAmount], tmpbyte = new byte[SECTOR_SIZE];
            long[] wstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] wend = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] rstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] rend = new long[(EndSector - StartSector) / SectorAmount + 1];
            Success = SystemIoFunction.InitReadWrite(drive,Physical, Overlap);
            if (!Success)
            {
                SysErrorCode=SystemIoFunction.GetLastError();
                SystemIoFunction.CloseReadWrite();
                ErrorCode = -1;
                return Success;
            }

            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();

            //random data
            randnum = loop;
            // Same chunk count and pick rule as RandomWrite, seeded by loop.
            long chunkcount = (EndSector - StartSector + 1) / SectorAmount;
            for (long i = 0; i < chunkcount; i++)
            {                
                // Advances the shared generator state. The sequence depends only on loop and
                // chunkcount.
                randnum1 = rand32(randnum);
                long chunkindex = randnum1 % chunkcount;
                randnum = randnum1;
                long sectorst = StartSector + chunkindex * SectorAmount;
                // Example: chunk start 700 hashes the bytes 7, 0 and 0. Byte k of each sector is
                // digest byte k % 16.
                byte[] md5value = GetMD5(sectorst.ToString());
                // Fills tmpbyte with one sector of the expected data for the log.
                for(int i1=0;i1<SECTOR_SIZE;i1++)
                    tmpbyte[i1]=md5value[i1%16];
                // Every sector of the chunk gets the same repeated digest.
                for (int diffsector = 0; diffsector < SectorAmount; diffsector++)
                {
                    for (int i2 = 0; i2 < SECTOR_SIZE; i2++)
                    {
                        writebyte[diffsector * SECTOR_SIZE + i2] = md5value[i2%16];
                    }
                }

                //Test speed
                Info_Lba = sectorst.ToString();
                writestart = DateTime.Now;
                // Timed write of the whole chunk.
                Success = SystemIoFunction.WriteLBA(sectorst, SECTOR_SIZE * SectorAmount, writebyte, Overlap);
                writeend = DateTime.Now;
                // Write ticks are kept before the success check; a failed write breaks the loop,
                // so they are not charted.
                wstart[currentcount] = writestart.Ticks;
                wend[currentcount] = writeend.Ticks;
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -2;
                    ErrorLBA = sectorst;
                    ErrorCount = currentcount;
                    break;
                }
                
                // Reads the same chunk back right away.
                readstart = DateTime.Now;
                Success = SystemIoFunction.ReadLBA(sectorst, SECTOR_SIZE * SectorAmount, ref readbyte, Overlap);
                readend = DateTime.Now;
                // Read ticks are kept before the success check; a failed read returns, so they are
                // not charted.
                rstart[currentcount] = readstart.Ticks;
                rend[currentcount] = readend.Ticks;
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -3;
                    ErrorLBA = sectorst;
                    ErrorCount = currentcount;
                    return Success;
                }
               
                // Checks every byte of every sector against the digest.
                for (int diffsector = 0; diffsector < SectorAmount; diffsector++)
                {
                    for (int i3 = 0; i3 < SECTOR_SIZE; i3++)
                    {
                        // The comparison uses md5value directly; tmpbyte is passed only to the log.
                        if (readbyte[diffsector * SECTOR_SIZE + i3] != md5value[i3%16])
                        {
                            SystemIoFunction.CloseReadWrite();
                            ErrorCode = -4;
                            Success = false;
                            Testlog.WriteErrorLog(false, errorinfo.GetInfo(ErrorCode), "", "", "", (sectorst + diffsector).ToString(), tmpbyte, readbyte, diffsector);
                            return Success;
                        }
                    }
                }
                
                // Charts write and read times together with the same DelayGet rule.
                if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                {
                    //画图
                    long delaygetflag;
                    if (DelayGet == 0)
                        delaygetflag = 1;
                    else
                        delaygetflag = DelayGet;
                    Wtesttime[diacount] = 0;
                    Rtesttime[diacount] = 0;
                    for (int t = 0; t < DelayGet; t++)
                    {
                        Wtesttime[diacount] = Wtesttime[diacount] + (wend[currentcount - t] - wstart[currentcount - t]);
                        Rtesttime[diacount] = Rtesttime[diacount] + (rend[currentcount - t] - rstart[currentcount - t]);
                    }
                    if (DelayGet != 0)
                    {
                        Wtesttime[diacount] = Wtesttime[diacount] / delaygetflag;
                        Rtesttime[diacount] = Rtesttime[diacount] / delaygetflag;
                    }
                    else
                    {
                        Wtesttime[diacount] = wend[currentcount] - wstart[currentcount];
                        Rtesttime[diacount] = rend[currentcount] - rstart[currentcount];
                    }
                    if (Wtesttime[diacount] == 0)
                        Wtesttime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    if (Rtesttime[diacount] == 0)
                        Rtesttime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    // Both times go to one chart point.
                    chart = drawdiagram.DrawWriteReadLBA(diacount, Wtesttime[diacount], Rtesttime[diacount], (double)SectorAmount / 2);
                    ShowTestSpeed(diacount,Wtesttime, Rtesttime, (double)SectorAmount / 2);
                    diacount++;
                }

                currentcount++;
            }

            // Returns true after all picks verified and false after a write failure.
            SystemIoFunction.CloseReadWrite();
            return Success;
        }
        #endregion

        #region TestLowLevelFormat
        /// <summary>
        /// Fills the range with FormatData in every byte, chunk by chunk with timing, then writes
        /// the rest in one untimed call. The loop uses a strict bound, so even a range that is an
        /// exact multiple of SectorAmount leaves its last chunk to the tail write.
        /// </summary>
        public bool LowLevelFormat(int drive, bool Overlap, long DelayGet, long TimeSize,byte FormatData,
            long StartSector, long EndSector, long SectorAmount, bool Physical,ref double[] testtime,ref int ErrorCode,ref int SysErrorCode)
        {
            DateTime writestart, writeend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            byte[] writebyte = new byte[SECTOR_SIZE * SectorAmount];
            long[] tstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] tend = new long[(EndSector - StartSector) / SectorAmount + 1];
            Success = SystemIoFunction.InitReadWrite(drive,Physical, Overlap);
            if (!Success)
            {
                SysErrorCode=SystemIoFunction.GetLastError();
                SystemIoFunction.CloseReadWrite();
                ErrorCode = -1;
                return Success;
            }
           
            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();

            // Filled once, since every chunk gets the same byte.
            for (int i = 0; i < writebyte.Length; i++)
                writebyte[i] = FormatData;
            
            // Strict bound: the last chunk starts below EndSector - SectorAmount.
            for (long startsector = StartSector; startsector < EndSector - SectorAmount; startsector=startsector+SectorAmount)
            {
                Info_Lba = startsector.ToString();
                writestart = DateTime.Now;
                // Timed write of one chunk of the fill byte.
                Success = SystemIoFunction.WriteLBA(startsector, SECTOR_SIZE * SectorAmount, writebyte, Overlap);
                writeend = DateTime.Now;
                // A failed chunk write records its start and position and leaves the loop. The
                // tail write below is then skipped because Success is false.
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -2;
                    ErrorLBA = startsector;
                    ErrorCount = currentcount;
                    break;
                }
                // Times are stored only for successful chunk writes.
                tstart[currentcount] = writestart.Ticks;
                tend[currentcount] = writeend.Ticks;
                //画曲线
                if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                {
                    // Same charting rule as the other write passes.
                    long delaygetflag;
                    if (DelayGet == 0)
                        delaygetflag = 1;
                    else
                        delaygetflag = DelayGet;
                    testtime[diacount] = 0;
                    for (int j = 0; j < DelayGet; j++)
                        testtime[diacount] = testtime[diacount] + (tend[currentcount - j] - tstart[currentcount - j]);
                    if (DelayGet != 0)
                        testtime[diacount] = testtime[diacount] / delaygetflag;
                    else
                        testtime[diacount] = tend[currentcount] - tstart[currentcount];
                    if (testtime[diacount] == 0)
                        testtime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    chart = drawdiagram.DrawWriteLBA(diacount, testtime[diacount], (double)SectorAmount / 2);
                    ShowTestSpeed(diacount,testtime, null, (double)SectorAmount / 2);
                    diacount++;
                }
                currentcount++;
            }

            // Writes the tail, starting at the chunk after the last one begun and ending at
            // EndSector - 1. The main loop always leaves 1 to SectorAmount sectors for this write.
            // Example: StartSector 0, EndSector 1000 and SectorAmount 100 make the loop write 0 to
            // 899 in chunks that start at 0 through 800, so the tail is 900 to 999. If the range
            // is too short for the loop to run, the tail is the whole range. The tail write is
            // neither timed nor charted.
            if (Success)
            {
                // currentcount counts the chunks written, so this is the first sector not yet
                // written.
                long tailstart = StartSector + currentcount * SectorAmount;
                // Gives the number of sectors up to EndSector - 1.
                long tailcount = EndSector - tailstart;
                // The buffer is rebuilt at the tail size, so the tail write covers exactly
                // tailcount sectors.
                writebyte = new byte[SECTOR_SIZE * tailcount];
                for (int i = 0; i < writebyte.Length; i++)
                    writebyte[i] = FormatData;
                Success = SystemIoFunction.WriteLBA(tailstart, SECTOR_SIZE * tailcount, writebyte, Overlap);
                // A failed tail write sets ErrorCode -2 and ErrorLBA to the tail start, with
                // ErrorCount equal to the number of full chunks written. SysErrorCode is not read
                // here.
                if (!Success)
                {
                    SystemIoFunction.CloseReadWrite();
                     ErrorCode = -2;
                     ErrorLBA = tailstart;
                     ErrorCount = currentcount;
                }
            }

            // Returns the tail write's result, or false from an earlier failed chunk.
            SystemIoFunction.CloseReadWrite();
            return Success;
           
            
        }
        #endregion

        #region TestLowLevelFormatCheck
        /// <summary>
        /// Reads the chunks that LowLevelFormat wrote, with the same strict bound, and checks every
        /// byte against FormatData. The tail that LowLevelFormat writes separately is not read.
        /// With Overlap set, it stops at the chunk where the format write failed.
        /// </summary>
        public bool LowLevelFormatCheck(int drive, bool Overlap, long DelayGet, long TimeSize,byte FormatData,
            long StartSector, long EndSector, long SectorAmount, bool Physical,ref double[] testtime,ref int ErrorCode,ref int SysErrorCode)
        {
            DateTime readstart, readend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            byte[] readbyte = new byte[SECTOR_SIZE * SectorAmount];
            byte[] rightdata=new byte[SECTOR_SIZE];
            long[] tstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] tend = new long[(EndSector - StartSector) / SectorAmount + 1];
            Success = SystemIoFunction.InitReadWrite(drive, Physical,Overlap);
            if (!Success)
            {
                SysErrorCode=SystemIoFunction.GetLastError();
                SystemIoFunction.CloseReadWrite();
                ErrorCode = -1;
                return Success;
            }

            // rightdata is only the expected sector handed to the log; the comparison below uses
            // FormatData directly.
            for (int i = 0; i < SECTOR_SIZE; i++)
                rightdata[i] = FormatData;

            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();

            // Same strict bound as LowLevelFormat, so both passes cover the same chunks.
            for (long startsector = StartSector; startsector < EndSector - SectorAmount; startsector=startsector+SectorAmount)
            {
                // Stops with the previous Success at the chunk and position of a failed format
                // write.
                if (Overlap && startsector == ErrorLBA && ErrorCount == currentcount)
                {
                    SystemIoFunction.CloseReadWrite();
                    return Success;
                }

                Info_Lba = startsector.ToString();
                readstart = DateTime.Now;
                // Only the read is timed.
                Success = SystemIoFunction.ReadLBA(startsector, SECTOR_SIZE * SectorAmount, ref readbyte, Overlap);
                readend = DateTime.Now;
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -3;
                    ErrorLBA = startsector;
                    ErrorCount = currentcount;
                    return Success;
                }
                else
                {
                    // Checks the chunk as one flat buffer, and i / SECTOR_SIZE gives the failing
                    // sector in it. Example with SECTOR_SIZE 512: byte 1030 is in sector 2, so
                    // startsector + 2 is logged.
                    for (int i = 0; i < readbyte.Length; i++)
                    {
                        if (readbyte[i] != FormatData)
                        {
                            SystemIoFunction.CloseReadWrite();
                            ErrorCode = -4;
                            Success = false;
                            Testlog.WriteErrorLog(false, errorinfo.GetInfo(ErrorCode), "", "", "", (startsector + i / SECTOR_SIZE).ToString(), rightdata, readbyte, i / SECTOR_SIZE);
                            return Success;
                        }
                    }
                }

                // Times are stored only for chunks that passed the check.
                tstart[currentcount] = readstart.Ticks;
                tend[currentcount] = readend.Ticks;

                //画曲线
                if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                {
                    // Charts read points with the same DelayGet rule.
                    long delaygetflag;
                    if (DelayGet == 0)
                        delaygetflag = 1;
                    else
                        delaygetflag = DelayGet;
                    testtime[diacount] = 0;
                    for (int j = 0; j < DelayGet; j++)
                        testtime[diacount] = testtime[diacount] + (tend[currentcount - j] - tstart[currentcount - j]);
                    if (DelayGet != 0)
                        testtime[diacount] = testtime[diacount] / delaygetflag;
                    else
                        testtime[diacount] = tend[currentcount] - tstart[currentcount];
                    if (testtime[diacount] == 0)
                        testtime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    chart = drawdiagram.DrawReadLBA(diacount, testtime[diacount], (double)SectorAmount / 2);
                    ShowTestSpeed(diacount,testtime, null, (double)SectorAmount / 2);
                    diacount++;
                }

                currentcount++;
            }        

            // Returns true after a full check. An empty range returns the open result.
            SystemIoFunction.CloseReadWrite();
            return Success;


           
        }
        #endregion

        #region TestRandomWriteAndReadRandomSize
        /// <summary>
        /// Encodes rdsize as 16 bytes of decimal digits, right-aligned, one digit value 0-9 per
        /// byte, with byte 15 as the units digit. The loop never writes byte 0, which stays 0, so
        /// up to 15 digits fit. Example: 37 gives 3 at byte 14, 7 at byte 15 and 0 everywhere else.
        /// </summary>
        private byte[] RandSizeToByte(int rdsize)
        {
            byte[] bytevalue=new byte[16];
            // j is the number of digits still to place, counted from the right.
            int j = rdsize.ToString().Length;
            for (int i = 15; i > 0; i--)
            {
                bytevalue[i] = 0;
                // Once every digit is placed, the higher bytes keep 0.
                if (j > 0)
                {
                    bytevalue[i] = byte.Parse(rdsize.ToString().Substring(j - 1, 1));
                }
                j--;
            }

            return bytevalue;
        }

        /// <summary>
        /// The inverse of RandSizeToByte. It reads the 16 bytes as decimal digits, with byte 15 as
        /// the units and byte 0 as the highest place. Example: zeros followed by 3 and 7 give 37.
        /// RandomReadRandomSize feeds it the first sector of a chunk, whose first 16 bytes hold the
        /// size written there.
        /// </summary>
        private long RandSizeToInt(byte[] rdsize)
        {
            long rdvalue=0;
            // Each byte is multiplied by its place value and the products are summed.
            rdvalue = rdsize[15] + rdsize[14] * 10 + rdsize[13] * 100 + rdsize[12] * 1000 + rdsize[11] * 10000 +
                rdsize[10] * 100000 + rdsize[9] * 1000000 + rdsize[8] * 10000000 + rdsize[7] * 100000000 +
                rdsize[6] * 1000000000 + rdsize[5] * 10000000000 + rdsize[4] * 100000000000 +
                rdsize[3] * 1000000000000 + rdsize[2] * 10000000000000 + rdsize[1] * 100000000000000 +
                rdsize[0] * 1000000000000000;
            return rdvalue;
        }

        /// <summary>
        /// Random-order writes like RandomWrite, but each pick writes a random count of 1 to
        /// SectorAmount - 1 sectors at the chunk start, or 1 when SectorAmount is 1. Every sector
        /// written starts with that count encoded by RandSizeToByte, followed by the MD5 of the
        /// chunk start's digits repeated, so a reader can learn from the first sector how many
        /// sectors to read.
        /// </summary>
        public bool RandomWriteRandomSize(int drive, bool Overlap, long DelayGet, long TimeSize, int loop,
            long StartSector, long EndSector, long SectorAmount, bool Physical, ref double[] testtime, ref int ErrorCode,ref int SysErrorCode)
        {
            DateTime writestart, writeend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            long randnum,randnum1;
            long[] tstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] tend = new long[(EndSector - StartSector) / SectorAmount + 1];
            Success = SystemIoFunction.InitReadWrite(drive, Physical, Overlap);
            if (!Success)
            {
                SysErrorCode=SystemIoFunction.GetLastError();
                SystemIoFunction.CloseReadWrite();
                ErrorCode = -1;
                return Success;
            }

            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();

            //random data
            randnum = loop;
            // Same chunk count and loop-seeded pick order as RandomWrite.
            long chunkcount = (EndSector - StartSector + 1) / SectorAmount;
            int j1;
            for (long i = 0; i < chunkcount; i++)
            {
                // The size comes from a Random created without a seed, so it cannot be recomputed.
                // Readers take it from the sector header instead.
                System.Random ran = new Random();
                // Random.Next(1, SectorAmount) excludes its upper bound, so a full chunk is never
                // written; with both bounds 1 it returns 1.
                int rdsize=ran.Next(1,(int)SectorAmount);
                // The buffer is sized per pick to exactly rdsize sectors.
                byte[] writebyte = new byte[SECTOR_SIZE * rdsize];
                randnum1 = rand32(randnum);
                long chunkindex = randnum1 % chunkcount;
                randnum = randnum1;
                long sectorst = StartSector + chunkindex * SectorAmount;
                byte[] md5value = GetMD5(sectorst.ToString());
                // The 16-byte size header, the same for every sector in this write.
                byte[] rdsizevalue = RandSizeToByte(rdsize);
                // Bytes 0-15 of each sector are the size header. Bytes 16 to the end repeat the
                // digest, starting at digest byte 0 because 16 % 16 is 0.
                for (int rd = 0; rd < rdsize; rd++)
                {
                    for(int i1=0;i1<16;i1++)
                    {
                        writebyte[rd * SECTOR_SIZE + i1] = rdsizevalue[i1];
                    }
                    for (int j = 16; j < SECTOR_SIZE; j++)
                    {
                        writebyte[rd * SECTOR_SIZE + j] = md5value[j % 16];
                    }
                }
                Info_Lba = sectorst.ToString();
                writestart = DateTime.Now;
                // Only rdsize sectors are written; the rest of the chunk keeps whatever it held.
                Success = SystemIoFunction.WriteLBA(sectorst, SECTOR_SIZE * rdsize, writebyte, Overlap);
                writeend = DateTime.Now;
                // A failed write records the pick and position and leaves the loop.
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -2;
                    ErrorLBA = sectorst;
                    ErrorCount = currentcount;
                    break;
                }
                tstart[currentcount] = writestart.Ticks;
                tend[currentcount] = writeend.Ticks;

                //画曲线
                if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                {
                    long delaygetflag;
                    if (DelayGet == 0)
                        delaygetflag = 1;
                    else
                        delaygetflag = DelayGet;
                    testtime[diacount] = 0;
                    for (j1 = 0; j1 < DelayGet; j1++)
                        testtime[diacount] = testtime[diacount] + (tend[currentcount - j1] - tstart[currentcount - j1]);
                    if (DelayGet != 0)
                        testtime[diacount] = testtime[diacount] / delaygetflag;
                    else
                        testtime[diacount] = tend[currentcount] - tstart[currentcount];
                    if (testtime[diacount] == 0)
                        testtime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    // The chart is drawn with SectorAmount / 2 as the size for every point.
                    chart = drawdiagram.DrawWriteLBA(diacount, testtime[diacount], (double)SectorAmount / 2);
                    ShowTestSpeed(diacount,testtime, null, (double)SectorAmount / 2);
                    diacount++;
                }

                currentcount++;
            }

            SystemIoFunction.CloseReadWrite();
            return Success;
        }
        /// <summary>
        /// Replays the pick order and, for each pick, reads the chunk's first sector to learn the
        /// written size from its header. It then reads that many sectors in a timed call and checks
        /// each header and the digest fill. When a chunk was picked more than once, the header
        /// holds the size of its last write. The pass relies on a RandomWriteRandomSize with the
        /// same loop, range and SectorAmount.
        /// </summary>
        public bool RandomReadRandomSize(int drive, bool Overlap, long DelayGet, long TimeSize, int loop,
            long StartSector, long EndSector, long SectorAmount, bool Physical, ref double[] testtime, ref int ErrorCode ,ref int SysErrorCode)
        {
            DateTime readstart, readend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            // One-sector buffer for the untimed header read.
            byte[] readbyte = new byte[SECTOR_SIZE];
            byte[] tmpbyte=new byte[SECTOR_SIZE];
            long[] tstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] tend = new long[(EndSector - StartSector) / SectorAmount + 1];
            Success = SystemIoFunction.InitReadWrite(drive, Physical, Overlap);
            if (!Success)
            {
                SysErrorCode=SystemIoFunction.GetLastError();
                SystemIoFunction.CloseReadWrite();
                ErrorCode = -1;
                return Success;
            }

            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();

            //random sector
            long randnum,randnum1;
            randnum = loop;
            // Must match the writer's chunk count for the pick order to match.
            long chunkcount = (EndSector - StartSector + 1) / SectorAmount;

            for (int i = 0; i < chunkcount; i++)
            {
                randnum1 = rand32(randnum);
                long chunkindex = randnum1 % chunkcount;
                randnum = randnum1;
                long sectorst = StartSector + chunkindex * SectorAmount;

                // With Overlap set, stops at the pick position where the write pass failed.
                if (Overlap && sectorst == ErrorLBA && ErrorCount == currentcount)
                {
                    SystemIoFunction.CloseReadWrite();
                    return Success;
                }

                // Expected digest for the sectors at this chunk start.
                byte[] md5value = GetMD5(sectorst.ToString());
                //test speed
                Info_Lba = sectorst.ToString();
                // Untimed read of the first sector, which only supplies the size header.
                Success = SystemIoFunction.ReadLBA(sectorst, SECTOR_SIZE, ref readbyte, Overlap);
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -3;
                    ErrorLBA = sectorst;
                    ErrorCount = currentcount;
                    return Success;
                }
                // Size decoded from bytes 0-15 of that sector, then re-encoded so each sector's
                // header can be compared byte by byte.
                long rdsize = RandSizeToInt(readbyte);
                byte[] rdsizevalue = RandSizeToByte((int)rdsize);
                // The buffer is sized to the decoded count.
                byte[] readbyte2 = new byte[SECTOR_SIZE*rdsize];
                // Only this read of the full written size is timed.
                readstart = DateTime.Now;
                Success = SystemIoFunction.ReadLBA(sectorst, SECTOR_SIZE * rdsize, ref readbyte2, Overlap);
                readend = DateTime.Now;
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -3;
                    ErrorLBA = sectorst;
                    ErrorCount = currentcount;
                    return Success;
                }
                // tmpbyte holds one expected sector for the log: header then digest.
                for (int k = 0; k < SECTOR_SIZE; k++)
                {
                    if (k < 16)
                        tmpbyte[k] = rdsizevalue[k];
                    else
                        tmpbyte[k] = md5value[k % 16];
                }
                // Checks every sector read: header bytes first, then the digest bytes.
                for (int diffsector = 0; diffsector < rdsize; diffsector++)
                {
                    for (int l = 0; l < 16; l++)
                    {
                        if (readbyte2[diffsector * SECTOR_SIZE + l] != rdsizevalue[l])
                        {
                            // With Overlap set, a header mismatch in the failed chunk at an
                            // earlier pick position leaves only the header loop. The digest bytes
                            // of the same sector are still checked below.
                            if (Overlap && sectorst == ErrorLBA && currentcount != ErrorCount && currentcount < ErrorCount)
                            {
                                break;
                            }
                            SystemIoFunction.CloseReadWrite();
                            ErrorCode = -4;
                            Success = false;
                            Testlog.WriteErrorLog(false, errorinfo.GetInfo(ErrorCode), "", "", "", (sectorst + diffsector).ToString(), tmpbyte, readbyte2, diffsector);
                            return Success;
                        }
                    }

                    // Digest bytes run from offset 16 to the end of the sector.
                    for (int l = 16; l < SECTOR_SIZE; l++)
                    {
                        if (readbyte2[diffsector * SECTOR_SIZE + l] != md5value[l % 16])
                        {
                            // Same Overlap tolerance as for the header bytes, for this sector's
                            // digest bytes.
                            if (Overlap && sectorst == ErrorLBA && currentcount != ErrorCount && currentcount < ErrorCount)
                            {
                                break;
                            }
                            SystemIoFunction.CloseReadWrite();
                            ErrorCode = -4;
                            Success = false;
                            Testlog.WriteErrorLog(false, errorinfo.GetInfo(ErrorCode), "", "", "", (sectorst + diffsector).ToString(), tmpbyte, readbyte2, diffsector);
                            return Success;
                        }
                    }
                }
                // Times are stored only after all sectors verified.
                tstart[currentcount] = readstart.Ticks;
                tend[currentcount] = readend.Ticks;
                //画曲线
                if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                {
                    long delaygetflag;
                    if (DelayGet == 0)
                        delaygetflag = 1;
                    else
                        delaygetflag = DelayGet;
                    testtime[diacount] = 0;
                    for (int j = 0; j < DelayGet; j++)
                        testtime[diacount] = testtime[diacount] + (tend[currentcount-j] - tstart[currentcount-j]);
                    if (DelayGet != 0)
                        testtime[diacount] = testtime[diacount] / delaygetflag;
                    else
                        testtime[diacount] = tend[currentcount] - tstart[currentcount];
                    if (testtime[diacount] == 0)
                        testtime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    // Read points are charted with SectorAmount / 2 as the size.
                    chart = drawdiagram.DrawReadLBA(diacount, testtime[diacount], (double)SectorAmount / 2);
                    ShowTestSpeed(diacount,testtime, null, (double)SectorAmount / 2);
                    diacount++;
                }

                currentcount++;
            }
            
            SystemIoFunction.CloseReadWrite();
            return Success;
        }

        /// <summary>
        /// Combines RandomWriteRandomSize's data with an immediate read-back of the same rdsize
        /// sectors, so the size is already known and no header read is needed. A mismatch anywhere
        /// ends the pass with ErrorCode -4; there is no Overlap tolerance.
        /// </summary>
        public bool RandomWriteReadRandomSize(int drive, bool Overlap, long DelayGet, long TimeSize, int loop,
            long StartSector, long EndSector, long SectorAmount, bool Physical, ref double[] Wtesttime, ref double[] Rtesttime, ref int ErrorCode,ref int SysErrorCode)
        {
            DateTime writestart, writeend, readstart, readend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            long randnum,randnum1;
            long[] wstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] wend = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] rstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] rend = new long[(EndSector - StartSector) / SectorAmount + 1];
            // One expected sector, rebuilt per pick for the log.
            byte[] tmpbyte = new byte[SECTOR_SIZE];
            Success = SystemIoFunction.InitReadWrite(drive, Physical, Overlap);
            if (!Success)
            {
                SysErrorCode=SystemIoFunction.GetLastError();
                SystemIoFunction.CloseReadWrite();
                ErrorCode = -1;
                return Success;
            }
            
            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();

            //random data
            randnum = loop;
            long chunkcount = (EndSector - StartSector + 1) / SectorAmount;
            for (long i = 0; i < chunkcount; i++)
            {

                // An unseeded Random per pick gives the size; the read-back uses the same rdsize,
                // so the value never has to be stored.
                System.Random ran = new Random();
                int rdsize = ran.Next(1, (int)SectorAmount);
                // Write and read buffers are both sized to rdsize sectors.
                byte[] writebyte = new byte[SECTOR_SIZE * rdsize];
                byte[] readbyte = new byte[SECTOR_SIZE * rdsize];
                randnum1 = rand32(randnum);
                long chunkindex = randnum1 % chunkcount;
                randnum = randnum1;
                long sectorst = StartSector + chunkindex * SectorAmount;
                byte[] md5value = GetMD5(sectorst.ToString());
                byte[] rdsizevalue = RandSizeToByte(rdsize);
                for (int rd = 0; rd < rdsize; rd++)
                {
                    for (int i1 = 0; i1 < 16; i1++)
                    {
                        writebyte[rd * SECTOR_SIZE + i1] = rdsizevalue[i1];
                    }
                    for (int j = 16; j < SECTOR_SIZE; j++)
                    {
                        writebyte[rd * SECTOR_SIZE + j] = md5value[j % 16];
                    }
                }

                Info_Lba = sectorst.ToString();
                writestart = DateTime.Now;
                // Timed write of rdsize sectors at the chunk start.
                Success = SystemIoFunction.WriteLBA(sectorst, SECTOR_SIZE * rdsize, writebyte, Overlap);
                writeend = DateTime.Now;
                wstart[currentcount] = writestart.Ticks;
                wend[currentcount] = writeend.Ticks;
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -2;
                    ErrorLBA = sectorst;
                    ErrorCount = currentcount;
                    break;
                }

                readstart = DateTime.Now;
                // Timed read-back of the same sectors.
                Success = SystemIoFunction.ReadLBA(sectorst, SECTOR_SIZE * rdsize, ref readbyte, Overlap);
                readend = DateTime.Now;
                rstart[currentcount] = readstart.Ticks;
                rend[currentcount] = readend.Ticks;
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -3;
                    ErrorLBA = sectorst;
                    ErrorCount = currentcount;
                    return Success;
                }
                // Builds the expected sector, size header then digest, for the log.
                for (int k = 0; k < SECTOR_SIZE; k++)
                {
                    if (k < 16)
                        tmpbyte[k] = rdsizevalue[k];
                    else
                        tmpbyte[k] = md5value[k % 16];
                }
                // Checks header and digest bytes of every sector read back.
                for (int diffsector = 0; diffsector < rdsize; diffsector++)
                {
                    for (int l = 0; l < 16; l++)
                    {
                        if (readbyte[diffsector * SECTOR_SIZE + l] != rdsizevalue[l])
                        {
                            SystemIoFunction.CloseReadWrite();
                            ErrorCode = -4;
                            Success = false;
                            Testlog.WriteErrorLog(false, errorinfo.GetInfo(ErrorCode), "", "", "", (sectorst + diffsector).ToString(), tmpbyte, readbyte, diffsector);
                            return Success;
                        }
                    }

                    for (int l = 16; l < SECTOR_SIZE; l++)
                    {
                        if (readbyte[diffsector * SECTOR_SIZE + l] != md5value[l % 16])
                        {
                            SystemIoFunction.CloseReadWrite();
                            ErrorCode = -4;
                            Success = false;
                            Testlog.WriteErrorLog(false, errorinfo.GetInfo(ErrorCode), "", "", "", (sectorst + diffsector).ToString(), tmpbyte, readbyte, diffsector);
                            return Success;
                        }
                    }
                }
                // Charts write and read times together with the same DelayGet rule.
                if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                {
                    //画图
                    long delaygetflag;
                    if (DelayGet == 0)
                        delaygetflag = 1;
                    else
                        delaygetflag = DelayGet;
                    Wtesttime[diacount] = 0;
                    Rtesttime[diacount] = 0;
                    for (int t = 0; t < DelayGet; t++)
                    {
                        Wtesttime[diacount] = Wtesttime[diacount] + (wend[currentcount - t] - wstart[currentcount - t]);
                        Rtesttime[diacount] = Rtesttime[diacount] + (rend[currentcount - t] - rstart[currentcount - t]);
                    }
                    if (DelayGet != 0)
                    {
                        Wtesttime[diacount] = Wtesttime[diacount] / delaygetflag;
                        Rtesttime[diacount] = Rtesttime[diacount] / delaygetflag;
                    }
                    else
                    {
                        Wtesttime[diacount] = wend[currentcount] - wstart[currentcount];
                        Rtesttime[diacount] = rend[currentcount] - rstart[currentcount];
                    }
                    if (Wtesttime[diacount] == 0)
                        Wtesttime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    if (Rtesttime[diacount] == 0)
                        Rtesttime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    // Both times go to one chart point, sized as SectorAmount / 2.
                    chart = drawdiagram.DrawWriteReadLBA(diacount, Wtesttime[diacount], Rtesttime[diacount], (double)SectorAmount / 2);
                    ShowTestSpeed(diacount,Wtesttime, Rtesttime, (double)SectorAmount / 2);
                    diacount++;
                }

                currentcount++;
            }

            SystemIoFunction.CloseReadWrite();
            return Success;
        }

        #endregion

        #region Power Cycle Func
        /// <summary>
        /// RandomWrite with the RAND2 method tag and tail seeds iloop + sector + 11.
        /// SequentialRead_PowCyc spots the RAND2 tag in a sector and rebuilds this pattern for it,
        /// so a range written partly by this pass and partly by SequentialWrite_PowCyc can be
        /// checked in one sequential read.
        /// </summary>
        public bool RandomWrite_PowCyc(int iloop, int drive, bool Overlap, long DelayGet, long TimeSize, int loop,
            long StartSector, long EndSector, long SectorAmount, bool Physical, ref double[] testtime, ref int ErrorCode,ref int SysErrorCode)
        {
            DateTime writestart, writeend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            long i, randnum, randnum1;
            byte[] writebyte = new byte[SECTOR_SIZE * SectorAmount];
            long[] tstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] tend = new long[(EndSector - StartSector) / SectorAmount + 1];
            Success = SystemIoFunction.InitReadWrite(drive,Physical,Overlap);
            if (!Success)
            {
                SysErrorCode=SystemIoFunction.GetLastError();
                SystemIoFunction.CloseReadWrite();
                ErrorCode = -1;
                return Success;
            }

            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();

            //random data
            randnum = loop;
            long chunkcount = (EndSector - StartSector + 1) / SectorAmount;
            int rd, j;
            byte[] entepatt = Encoding.Default.GetBytes("SMI BURN-IN PATT");
            string loopstring = "LOOP:" + (iloop + 1).ToString();
            byte[] entloop = Encoding.Default.GetBytes(loopstring);
            // The RAND2 text puts R, A, N, D, 2 at bytes 55 to 59 of each sector, which is where
            // SequentialRead_PowCyc looks.
            byte[] method = Encoding.Default.GetBytes("Method:RAND2");
            for (i = 0; i < chunkcount; i++)
            {
                randnum1 = rand32(randnum);
                long chunkindex = randnum1 % chunkcount;
                randnum = randnum1;
                long sectorst = StartSector + chunkindex * SectorAmount;
                for (rd = 0; rd < SectorAmount; rd++)
                {
                    // The offset 11 must match the seed SequentialRead_PowCyc uses for RAND2
                    // sectors.
                    int seed = iloop + (int)sectorst + rd+11;
                    Random random = new Random(seed);
                    string lbastring = "LBA:" + (sectorst + rd).ToString();
                    byte[] entlba = Encoding.Default.GetBytes(lbastring);
                    for (j = 0; j < SECTOR_SIZE; j++)
                    {
                        if (j < 16)
                        {
                            if (j < entepatt.Length)
                                writebyte[rd * SECTOR_SIZE + j] = entepatt[j];
                            else
                                writebyte[rd * SECTOR_SIZE + j] = 255;
                        }
                        else if (j < 32)
                        {
                            if (j - 16 < entloop.Length)
                                writebyte[rd * SECTOR_SIZE + j] = entloop[j - 16];
                            else
                                writebyte[rd * SECTOR_SIZE + j] = 255;
                        }
                        else if (j < 48)
                        {
                            if (j - 32 < entlba.Length)
                                writebyte[rd * SECTOR_SIZE + j] = entlba[j - 32];
                            else
                                writebyte[rd * SECTOR_SIZE + j] = 255;
                        }
                        else if (j < 64)
                        {
                            if (j - 48 < method.Length)
                                writebyte[rd * SECTOR_SIZE + j] = method[j - 48];
                            else
                                writebyte[rd * SECTOR_SIZE + j] = 255;
                        }
                        else
                            writebyte[rd * SECTOR_SIZE + j] = (byte)random.Next(255);
                    }
                }
                Info_Lba = sectorst.ToString();
                writestart = DateTime.Now;
                // Timed write of the whole picked chunk.
                Success = SystemIoFunction.WriteLBA(sectorst, SECTOR_SIZE * SectorAmount, writebyte, Overlap);
                writeend = DateTime.Now;
                // A failed write records the pick and position and leaves the loop.
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -2;
                    ErrorLBA = sectorst;
                    ErrorCount = currentcount;
                    break;
                }

                tstart[currentcount] = writestart.Ticks;
                tend[currentcount] = writeend.Ticks;

                //画曲线
                if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                {
                    long delaygetflag;
                    if (DelayGet == 0)
                        delaygetflag = 1;
                    else
                        delaygetflag = DelayGet;
                    testtime[diacount] = 0;
                    for (j = 0; j < DelayGet; j++)
                        testtime[diacount] = testtime[diacount] + (tend[currentcount - j] - tstart[currentcount - j]);
                    if (DelayGet != 0)
                        testtime[diacount] = testtime[diacount] / delaygetflag;
                    else
                        testtime[diacount] = tend[currentcount] - tstart[currentcount];
                    if (testtime[diacount] == 0)
                        testtime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    // Charts write points with the same DelayGet rule.
                    chart = drawdiagram.DrawWriteLBA(diacount, testtime[diacount], (double)SectorAmount / 2);
                    ShowTestSpeed(diacount,testtime, null, (double)SectorAmount / 2);
                    diacount++;
                }

                currentcount++;
            }

            SystemIoFunction.CloseReadWrite();
            return Success;
        }
         /// <summary>
         /// Reads the range sequentially and decides, sector by sector, which power-cycle writer
         /// produced it by looking for RAND2 in the method field. If found, it rebuilds the RAND2
         /// pattern with seed offset 11; otherwise it rebuilds the SEQ2 pattern with offset 10.
         /// Both writers must have used the same iloop. There is no Overlap stop; instead the whole
         /// pass is skipped when ErrorLBA equals StartSector.
         /// </summary>
         public bool SequentialRead_PowCyc(int iloop, int drive, bool Overlap, long DelayGet, long TimeSize, 
            long StartSector, long EndSector, long SectorAmount, bool Physical,ref double[] testtime,ref int ErrorCode,ref int SysErrorCode)
        {
            DateTime readstart, readend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            byte[] readbyte = new byte[SECTOR_SIZE * SectorAmount];
            byte[] rightdata=new byte[SECTOR_SIZE];
            long[] tstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] tend = new long[(EndSector - StartSector) / SectorAmount + 1];
            Success = SystemIoFunction.InitReadWrite(drive, Physical, Overlap);
            if (!Success)
            {
                SysErrorCode=SystemIoFunction.GetLastError();
                SystemIoFunction.CloseReadWrite();
                ErrorCode = -1;
                return Success;
            }

            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();

            int i, j;
            int seed=0;
            string lbastring;
            byte[] entepatt = Encoding.Default.GetBytes("SMI BURN-IN PATT");
            string loopstring = "LOOP:" + (iloop + 1).ToString();
            // Loop text shared by both patterns, from iloop + 1.
            byte[] entloop = Encoding.Default.GetBytes(loopstring);

            // Same whole-chunk bound as SequentialWrite_PowCyc.
            for (long startsector = StartSector; startsector <= EndSector - SectorAmount; startsector=startsector+SectorAmount)
            {
                // Compares ErrorLBA with StartSector, the range start, so the answer is the same
                // for every chunk. Either all chunks are read, or none are and the open result,
                // true, is returned.
                if (ErrorLBA != StartSector)
                {
                    //test speed
                    Info_Lba = startsector.ToString();
                    readstart = DateTime.Now;
                    // Only the read is timed.
                    Success = SystemIoFunction.ReadLBA(startsector, SECTOR_SIZE * SectorAmount, ref readbyte, Overlap);
                    readend = DateTime.Now;
                    if (!Success)
                    {
                        SysErrorCode = SystemIoFunction.GetLastError();
                        SystemIoFunction.CloseReadWrite();
                        ErrorCode = -3;
                        ErrorLBA = startsector;
                        ErrorCount = currentcount;
                        return Success;
                    }
                    else//check data
                    {
                        // Each sector is checked against whichever pattern its own method field
                        // names.
                        for (i = 0; i < SectorAmount; i++)
                        {

                            // Bytes 55-59 are characters 7-11 of the method field, just after the
                            // seven characters of "Method:". A SEQ2 sector holds S, E, Q, 2 and
                            // the padding byte 255 there, so it falls to the else branch.
                            if (readbyte[i * SECTOR_SIZE + 48 + 7] == 82 &&//'R'
                            readbyte[i * SECTOR_SIZE + 48 + 8] == 65 &&//'A'
                            readbyte[i * SECTOR_SIZE + 48 + 9] == 78 &&//'N'
                            readbyte[i * SECTOR_SIZE + 48 + 10] == 68 &&//'D'
                            readbyte[i * SECTOR_SIZE + 48 + 11] == 50)//'2'
                        {
                            // Seed and method text must match RandomWrite_PowCyc.
                            seed = iloop + (int)startsector + i+11;
                            Random random1 = new Random(seed);
                            lbastring = "LBA:" + (startsector + i).ToString();
                            byte[] entlba = Encoding.Default.GetBytes(lbastring);
                            byte[] method1 = Encoding.Default.GetBytes("Method:RAND2");
                            for (j = 0; j < SECTOR_SIZE; j++)
                            {
                                if (j < 16)
                                {
                                    if (j < entepatt.Length)
                                        rightdata[j] = entepatt[j];
                                    else
                                        rightdata[j] = 255;
                                }
                                else if (j < 32)
                                {
                                    if (j - 16 < entloop.Length)
                                        rightdata[j] = entloop[j - 16];
                                    else
                                        rightdata[j] = 255;
                                }
                                else if (j < 48)
                                {
                                    if (j - 32 < entlba.Length)
                                        rightdata[j] = entlba[j - 32];
                                    else
                                        rightdata[j] = 255;
                                }
                                else if (j < 64)
                                {
                                    if (j - 48 < method1.Length)
                                        rightdata[j] = method1[j - 48];
                                    else
                                        rightdata[j] = 255;
                                }
                                else
                                    rightdata[j] = (byte)random1.Next(255);
                            }
                            // The first differing byte of a RAND2 sector ends the pass with
                            // ErrorCode -4.
                            for (j = 0; j < SECTOR_SIZE; j++)
                            {
                                if (readbyte[i * SECTOR_SIZE + j] != rightdata[j])
                                {
                                    SystemIoFunction.CloseReadWrite();
                                    ErrorCode = -4;
                                    Success = false;
                                    Testlog.WriteErrorLog(false, errorinfo.GetInfo(ErrorCode), "", "", "", (startsector + i).ToString(), rightdata, readbyte, i);
                                    return Success;
                                }
                            }
                        }
                            else
                            {
                                 // Seed and method text must match SequentialWrite_PowCyc.
                                 seed = iloop + (int)startsector + i+10;
                                 Random random = new Random(seed);
                                 lbastring = "LBA:" + (startsector + i).ToString();
                                byte[] entlba = Encoding.Default.GetBytes(lbastring);
                                byte[] method = Encoding.Default.GetBytes("Method:SEQ2");
                                for (j = 0; j < SECTOR_SIZE; j++)
                                {
                                    if (j < 16)
                                    {
                                        if (j < entepatt.Length)
                                            rightdata[j] = entepatt[j];
                                        else
                                            rightdata[j] = 255;
                                    }
                                    else if (j < 32)
                                    {
                                        if (j - 16 < entloop.Length)
                                            rightdata[j] = entloop[j - 16];
                                        else
                                            rightdata[j] = 255;
                                    }
                                    else if (j < 48)
                                    {
                                        if (j - 32 < entlba.Length)
                                            rightdata[j] = entlba[j - 32];
                                        else
                                            rightdata[j] = 255;
                                    }
                                    else if (j < 64)
                                    {
                                        if (j - 48 < method.Length)
                                            rightdata[j] = method[j - 48];
                                        else
                                            rightdata[j] = 255;
                                    }
                                    else
                                        rightdata[j] = (byte)random.Next(255);
                                }
                                for (j = 0; j < SECTOR_SIZE; j++)
                                {
                                    if (readbyte[i * SECTOR_SIZE + j] != rightdata[j])
                                    {
                                        SystemIoFunction.CloseReadWrite();
                                        ErrorCode = -4;
                                        Success = false;
                                        Testlog.WriteErrorLog(false, errorinfo.GetInfo(ErrorCode), "", "", "", (startsector + i).ToString(), rightdata, readbyte, i);
                                        return Success;
                                    }
                                }
                            }
                        }

                        // Timing is stored inside the branch of a good read, so only verified
                        // chunks are charted.
                        tstart[currentcount] = readstart.Ticks;
                        tend[currentcount] = readend.Ticks;

                        //画曲线
                        if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                        {
                            // Charts read points with the same DelayGet rule.
                            long delaygetflag;
                            if (DelayGet == 0)
                                delaygetflag = 1;
                            else
                                delaygetflag = DelayGet;
                            testtime[diacount] = 0;
                            for (j = 0; j < DelayGet; j++)
                                testtime[diacount] = testtime[diacount] + (tend[currentcount - j] - tstart[currentcount - j]);
                            if (DelayGet != 0)
                                testtime[diacount] = testtime[diacount] / delaygetflag;
                            else
                                testtime[diacount] = tend[currentcount] - tstart[currentcount];
                            if (testtime[diacount] == 0)
                                testtime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                            chart = drawdiagram.DrawReadLBA(diacount, testtime[diacount], (double)SectorAmount / 2);
                            ShowTestSpeed(diacount,testtime, null, (double)SectorAmount / 2);
                            diacount++;
                        }


                        // Counts verified chunks only.
                        currentcount++;
                    }
                }              
               
            }     

            // Returns true after a full pass, and also when the ErrorLBA guard skipped every
            // chunk.
            SystemIoFunction.CloseReadWrite();

            return Success;
        }

        #endregion

        #region Data File TestCase
        /// <summary>
        /// File-based version of SequentialWriteRead's data. For each chunk it creates a file named
        /// from the drive letter and the chunk start, writes the digit and sector % 8 pattern into
        /// it at offset 0, and closes it. DataRead_Sp reopens the same names. It runs only when
        /// RealDriverFlag is nonzero and does not open the raw device.
        /// </summary>
        public bool DataWrite_Sp(int drive, bool Overlap, long DelayGet, long TimeSize, 
            long StartSector, long EndSector, long SectorAmount, bool Physical,ref double[] testtime,ref int ErrorCode,ref int SysErrorCode)
        {
            DateTime writestart, writeend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            byte[] writebyte = new byte[SECTOR_SIZE * SectorAmount];
            long[] tstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] tend = new long[(EndSector - StartSector) / SectorAmount + 1];
            // Returns before any chart or file work, leaving ErrorCode unchanged.
            if (RealDriverFlag == 0)
            {
                MessageBox.Show("No Real Driver !!!", "Error");
                return false;
            }
            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();
            // The loop stops 16384 sectors earlier than the raw sector loops, so the same range
            // covers fewer chunks here.
            for (long startsector = StartSector; startsector <= EndSector - SectorAmount - 16384; startsector=startsector+SectorAmount)
            {
                // 0x43 + drive gives the letter: drive 0 is C and drive 1 is D. The name has no
                // separator after the colon, so under Windows path rules it is relative to that
                // drive's current directory. Example: drive 1 and chunk 2048 give D:2048.
                string FileName = char.ConvertFromUtf32(0x43 + drive) + ":" + startsector.ToString();
                // Opened with true for writing, once per chunk, and closed at the end of each
                // iteration.
                Success = SystemIoFunction.OpenData(FileName, true);
                if (!Success)
                {
                    SysErrorCode=SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseData();
                    ErrorCode = -1;
                    return Success;
                }

                // Same digit-then-fill pattern as SequentialWriteRead. DataRead_Sp rebuilds it to
                // check the file.
                for (int diffsector = 0; diffsector < SectorAmount; diffsector++)
                {
                    string str = (startsector + diffsector).ToString();
                    for (int i = 0; i < str.Length; i++)
                    {
                        writebyte[diffsector * SECTOR_SIZE + i] = byte.Parse(str.Substring(i, 1));
                    }
                    Byte temp = byte.Parse(((startsector + diffsector) % 8).ToString());
                    for (int i = str.Length; i < SECTOR_SIZE; i++)
                        writebyte[diffsector * SECTOR_SIZE + i] = temp;
                }

                Info_Lba = startsector.ToString();

                writestart = DateTime.Now;
                // Writes the whole buffer at file offset 0. WriteData takes an offset and a
                // length, not a sector number.
                Success = SystemIoFunction.WriteData(0, writebyte.Length, writebyte);
                writeend = DateTime.Now;
                // On failure the file is closed and the loop left, so false is returned. A file
                // already created stays on disk.
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseData();
                    ErrorCode = -2;
                    ErrorLBA = startsector;
                    ErrorCount = currentcount;
                    break;
                }

                // Times are stored only for successful file writes.
                tstart[currentcount] = writestart.Ticks;
                tend[currentcount] = writeend.Ticks;
                //画曲线
                if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                {
                    long delaygetflag;
                    if (DelayGet == 0)
                        delaygetflag = 1;
                    else
                        delaygetflag = DelayGet;
                    testtime[diacount] = 0;
                    for (int j = 0; j < DelayGet; j++)
                        testtime[diacount] = testtime[diacount] + (tend[currentcount - j] - tstart[currentcount - j]);
                    if (DelayGet != 0)
                        testtime[diacount] = testtime[diacount] / delaygetflag;
                    else
                        testtime[diacount] = tend[currentcount] - tstart[currentcount];
                    if (testtime[diacount] == 0)
                        testtime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    chart = drawdiagram.DrawWriteLBA(diacount, testtime[diacount], (double)SectorAmount / 2);
                    ShowTestSpeed(diacount,testtime, null, (double)SectorAmount / 2);
                    diacount++;
                }

                currentcount++;

                // Each file is closed here and kept for DataRead_Sp.
                SystemIoFunction.CloseData();
            }           
            // No device close is needed because no device was opened. If the loop never runs, the
            // initial Success, false, is returned.
            return Success;
        }

        /// <summary>
        /// Reopens each file that DataWrite_Sp created for the same drive, range and SectorAmount,
        /// reads it whole from offset 0, checks the digit and sector % 8 pattern, and deletes the
        /// file once it verifies. A file whose read or check fails is left in place.
        /// </summary>
        public bool DataRead_Sp(int drive, bool Overlap, long DelayGet, long TimeSize, 
            long StartSector, long EndSector, long SectorAmount, bool Physical, ref double[] testtime, ref int ErrorCode, ref int SysErrorCode)
        {
            DateTime readstart, readend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            byte[] readbyte = new byte[SECTOR_SIZE * SectorAmount],rightdata=new byte[SECTOR_SIZE];
            long[] tstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] tend = new long[(EndSector - StartSector) / SectorAmount + 1];
            // Same RealDriverFlag guard as DataWrite_Sp.
            if (RealDriverFlag == 0)
            {
                MessageBox.Show("No Real Driver !!!", "Error");
                return false;
            }
            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();
            for (long startsector = StartSector; startsector <= EndSector - SectorAmount - 16384; startsector=startsector+SectorAmount)
            {
                // Stops with the previous Success at the chunk and position recorded by a failed
                // DataWrite_Sp.
                if (Overlap && startsector == ErrorLBA && ErrorCount == currentcount)
                {
                    SystemIoFunction.CloseData();
                    return Success;
                }

                // Must build the same name as DataWrite_Sp: drive letter, colon, chunk start.
                string FileName = char.ConvertFromUtf32(0x43 + drive) + ":" + startsector.ToString();
                // Opened with false, for reading, and closed at the end of each iteration.
                Success = SystemIoFunction.OpenData(FileName, false);
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseData();
                    ErrorCode = -1;
                    
                    return Success;
                }

                Info_Lba = startsector.ToString();
                readstart = DateTime.Now;
                // Timed read of the whole chunk-sized buffer from file offset 0.
                Success = SystemIoFunction.ReadData(0, readbyte.Length, ref readbyte);
                readend = DateTime.Now;
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseData();
                    ErrorCode = -3;
                    ErrorLBA = startsector;
                    ErrorCount = currentcount;
                    return Success;
                }

                string str1;
                // Rebuilds each sector's digits and fill value and compares them with its slice of
                // the buffer.
                for (int diffsector = 0; diffsector < SectorAmount; diffsector++)
                {
                    str1 = (startsector + diffsector).ToString();
                    byte temp;
                    for (int i = 0; i < str1.Length; i++)
                    {
                        rightdata[i] = byte.Parse(str1.Substring(i, 1));
                    }
                    temp = byte.Parse(((startsector + diffsector) % 8).ToString());
                    for (int i = str1.Length; i < SECTOR_SIZE; i++)
                        rightdata[i] = temp;

                    for (int i = 0; i < SECTOR_SIZE; i++)
                    {
                        if (readbyte[diffsector * SECTOR_SIZE + i] != rightdata[i])
                        {
                            SystemIoFunction.CloseData();
                            ErrorCode = -4;
                            // As in SequentialRead, a mismatch in the chunk recorded as the last
                            // failed start keeps Success true while the mismatch is still logged.
                            if (ErrorLBA != startsector)
                                Success = false;
                            Testlog.WriteErrorLog(false, errorinfo.GetInfo(ErrorCode), "", "", "", str1, rightdata, readbyte, diffsector);
                            return Success;
                        }
                    }
                }

                // Times are stored only after the file verified.
                tstart[currentcount] = readstart.Ticks;
                tend[currentcount] = readend.Ticks;

                //画曲线
                if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                {
                    long delaygetflag;
                    if (DelayGet == 0)
                        delaygetflag = 1;
                    else
                        delaygetflag = DelayGet;
                    testtime[diacount] = 0;
                    for (int j = 0; j < DelayGet; j++)
                        testtime[diacount] = testtime[diacount] + (tend[currentcount - j] - tstart[currentcount - j]);
                    if (DelayGet != 0)
                        testtime[diacount] = testtime[diacount] / delaygetflag;
                    else
                        testtime[diacount] = tend[currentcount] - tstart[currentcount];
                    if (testtime[diacount] == 0)
                        testtime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    chart = drawdiagram.DrawReadLBA(diacount, testtime[diacount], (double)SectorAmount / 2);
                    ShowTestSpeed(diacount,testtime, null, (double)SectorAmount / 2);
                    diacount++;
                }

                currentcount++;

                // Closes the file before deleting it.
                SystemIoFunction.CloseData();
                // Deletes the file only after the whole chunk verified.
                File.Delete(FileName);
            }

            // Returns false for an empty range, since Success starts false and no file is opened.
            return Success;
        }
        #endregion

        /// <summary>
        /// Times sequential chunk reads over the same whole-chunk range as SequentialRead, without
        /// checking the data, so it works on any content. Only a failed read ends the pass, with
        /// ErrorCode -3.
        /// </summary>
        public bool SequentialReadOnly(int drive, bool Overlap, long DelayGet, long TimeSize,
            long StartSector, long EndSector, long SectorAmount, bool Physical, ref double[] testtime, ref int ErrorCode, ref int SysErrorCode)
        {
            DateTime readstart, readend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            byte[] readbyte = new byte[SECTOR_SIZE * SectorAmount];
            long[] tstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] tend = new long[(EndSector - StartSector) / SectorAmount + 1];
            Success = SystemIoFunction.InitReadWrite(drive, Physical, Overlap);
            if (!Success)
            {
                SysErrorCode = SystemIoFunction.GetLastError();
                SystemIoFunction.CloseReadWrite();
                ErrorCode = -1;
                return Success;
            }

            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();

            // Same whole-chunk bound as the sequential write and read passes.
            for (long startsector = StartSector; startsector <= EndSector - SectorAmount; startsector = startsector + SectorAmount)
            {
                // With Overlap set, stops at the chunk and position of an earlier failure.
                if (Overlap && startsector == ErrorLBA && ErrorCount == currentcount)
                {
                    SystemIoFunction.CloseReadWrite();
                    return Success;
                }

                //test speed
                Info_Lba = startsector.ToString();
                readstart = DateTime.Now;
                // Timed read of one chunk; the data is not examined.
                Success = SystemIoFunction.ReadLBA(startsector, SECTOR_SIZE * SectorAmount, ref readbyte, Overlap);
                readend = DateTime.Now;
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -3;
                    ErrorLBA = startsector;
                    ErrorCount = currentcount;
                    return Success;
                }

                // Every successful read is stored and can be charted.
                tstart[currentcount] = readstart.Ticks;
                tend[currentcount] = readend.Ticks;

                //画曲线
                if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                {
                    long delaygetflag;
                    if (DelayGet == 0)
                        delaygetflag = 1;
                    else
                        delaygetflag = DelayGet;
                    testtime[diacount] = 0;
                    for (int j = 0; j < DelayGet; j++)
                        testtime[diacount] = testtime[diacount] + (tend[currentcount - j] - tstart[currentcount - j]);
                    if (DelayGet != 0)
                        testtime[diacount] = testtime[diacount] / delaygetflag;
                    else
                        testtime[diacount] = tend[currentcount] - tstart[currentcount];
                    if (testtime[diacount] == 0)
                        testtime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    chart = drawdiagram.DrawReadLBA(diacount, testtime[diacount], (double)SectorAmount / 2);
                    ShowTestSpeed(diacount, testtime, null, (double)SectorAmount / 2);
                    diacount++;
                }

                currentcount++;
            }

            // Closes the device after the last chunk.
            SystemIoFunction.CloseReadWrite();

            // Returns true after a full pass, or the open result for an empty range.
            return Success;
        }

        /// <summary>
        /// Times reads in the pick order that rand32 gives from loop, without checking the data.
        /// The same loop value visits the same chunks as the random write passes.
        /// </summary>
        public bool RandomReadOnly(int drive,bool Overlap, long DelayGet, long TimeSize, int loop,
            long StartSector, long EndSector, long SectorAmount, bool Physical, ref double[] testtime, ref int ErrorCode, ref int SysErrorCode)
        {
            DateTime readstart, readend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            byte[] readbyte = new byte[SECTOR_SIZE * SectorAmount];
            long[] tstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] tend = new long[(EndSector - StartSector) / SectorAmount + 1];
            Success = SystemIoFunction.InitReadWrite(drive, Physical, Overlap);
            if (!Success)
            {
                SysErrorCode = SystemIoFunction.GetLastError();
                SystemIoFunction.CloseReadWrite();
                ErrorCode = -1;
                return Success;
            }

            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();

            //random sector
            long randnum1, randnum;
            // Seeds the pick sequence; equal loop values give equal orders.
            randnum = loop;
            long chunkcount = (EndSector - StartSector + 1) / SectorAmount;

            // chunkcount draws, with repeats allowed.
            for (int i = 0; i < chunkcount; i++)
            {
                randnum1 = rand32(randnum);
                long chunkindex = randnum1 % chunkcount;
                randnum = randnum1;
                long sectorst = StartSector + chunkindex * SectorAmount;

                // With Overlap set, stops at the pick position of an earlier failure.
                if (Overlap && sectorst == ErrorLBA && ErrorCount == currentcount)
                {
                    SystemIoFunction.CloseReadWrite();
                    return Success;
                }

                //test speed
                Info_Lba = sectorst.ToString();
                readstart = DateTime.Now;
                // Timed read of the picked chunk.
                Success = SystemIoFunction.ReadLBA(sectorst, SECTOR_SIZE * SectorAmount, ref readbyte, Overlap);
                readend = DateTime.Now;
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -3;
                    ErrorLBA = sectorst;
                    ErrorCount = currentcount;
                    return Success;
                }

                // Every successful read is stored for charting.
                tstart[currentcount] = readstart.Ticks;
                tend[currentcount] = readend.Ticks;

                //画曲线
                if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                {
                    long delaygetflag;
                    if (DelayGet == 0)
                        delaygetflag = 1;
                    else
                        delaygetflag = DelayGet;
                    testtime[diacount] = 0;
                    for (int j = 0; j < DelayGet; j++)
                        testtime[diacount] = testtime[diacount] + (tend[currentcount - j] - tstart[currentcount - j]);
                    if (DelayGet != 0)
                        testtime[diacount] = testtime[diacount] / delaygetflag;
                    else
                        testtime[diacount] = tend[currentcount] - tstart[currentcount];
                    if (testtime[diacount] == 0)
                        testtime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    chart = drawdiagram.DrawReadLBA(diacount, testtime[diacount], (double)SectorAmount / 2);
                    ShowTestSpeed(diacount, testtime, null, (double)SectorAmount / 2);
                    diacount++;
                }

                currentcount++;
            }

            SystemIoFunction.CloseReadWrite();
            // Returns true after all picks, or the open result when chunkcount is 0.
            return Success;
        }

        /// <summary>
        /// Like RandomReadRandomSize without the check. It reads the first sector of each picked
        /// chunk for its size header and times a read of that many sectors. The sizes come from a
        /// RandomWriteRandomSize pass over the same picks.
        /// </summary>
        public bool RandomReadRandomSizeOnly(int drive, bool Overlap, long DelayGet, long TimeSize, int loop,
            long StartSector, long EndSector, long SectorAmount, bool Physical, ref double[] testtime, ref int ErrorCode, ref int SysErrorCode)
        {
            DateTime readstart, readend;
            int currentcount = 0;
            int diacount = 0;
            bool Success = false;
            // One-sector buffer for the untimed header read.
            byte[] readbyte = new byte[SECTOR_SIZE];
            long[] tstart = new long[(EndSector - StartSector) / SectorAmount + 1];
            long[] tend = new long[(EndSector - StartSector) / SectorAmount + 1];
            Success = SystemIoFunction.InitReadWrite(drive, Physical, Overlap);
            if (!Success)
            {
                SysErrorCode = SystemIoFunction.GetLastError();
                SystemIoFunction.CloseReadWrite();
                ErrorCode = -1;
                return Success;
            }

            drawdiagram.InitDraw(TimeSize);
            chart = drawdiagram.DrawBase();

            //random sector
            long randnum1, randnum;
            randnum = loop;
            // Same chunk count and pick order as the random-size writer for equal loop values.
            long chunkcount = (EndSector - StartSector + 1) / SectorAmount;

            for (int i = 0; i < chunkcount; i++)
            {
                randnum1 = rand32(randnum);
                long chunkindex = randnum1 % chunkcount;
                randnum = randnum1;
                long sectorst = StartSector + chunkindex * SectorAmount;

                // With Overlap set, stops at the pick position of an earlier failure.
                if (Overlap && sectorst == ErrorLBA && ErrorCount == currentcount)
                {
                    SystemIoFunction.CloseReadWrite();
                    return Success;
                }

                //test speed
                Info_Lba = sectorst.ToString();
                // Untimed read of the first sector, which only supplies the size.
                Success = SystemIoFunction.ReadLBA(sectorst, SECTOR_SIZE, ref readbyte, Overlap);
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -3;
                    ErrorLBA = sectorst;
                    ErrorCount = currentcount;
                    return Success;
                }
                // Decodes the size from bytes 0-15 of that sector.
                long rdsize = RandSizeToInt(readbyte);
                byte[] rdsizevalue = RandSizeToByte((int)rdsize);
                // Buffer sized to the decoded count.
                byte[] readbyte2 = new byte[SECTOR_SIZE * rdsize];
                readstart = DateTime.Now;
                // Only this read of the full written size is timed.
                Success = SystemIoFunction.ReadLBA(sectorst, SECTOR_SIZE * rdsize, ref readbyte2, Overlap);
                readend = DateTime.Now;
                if (!Success)
                {
                    SysErrorCode = SystemIoFunction.GetLastError();
                    SystemIoFunction.CloseReadWrite();
                    ErrorCode = -3;
                    ErrorLBA = sectorst;
                    ErrorCount = currentcount;
                    return Success;
                }
                // Times are stored for every successful sized read.
                tstart[currentcount] = readstart.Ticks;
                tend[currentcount] = readend.Ticks;
                //画曲线
                if (DelayGet == 0 || (currentcount % DelayGet == 0 && currentcount != 0))
                {
                    long delaygetflag;
                    if (DelayGet == 0)
                        delaygetflag = 1;
                    else
                        delaygetflag = DelayGet;
                    testtime[diacount] = 0;
                    for (int j = 0; j < DelayGet; j++)
                        testtime[diacount] = testtime[diacount] + (tend[currentcount - j] - tstart[currentcount - j]);
                    if (DelayGet != 0)
                        testtime[diacount] = testtime[diacount] / delaygetflag;
                    else
                        testtime[diacount] = tend[currentcount] - tstart[currentcount];
                    if (testtime[diacount] == 0)
                        testtime[diacount] = (double)SectorAmount / 2 / 256000 * TimeSpan.TicksPerSecond;
                    chart = drawdiagram.DrawReadLBA(diacount, testtime[diacount], (double)SectorAmount / 2);
                    ShowTestSpeed(diacount, testtime, null, (double)SectorAmount / 2);
                    diacount++;
                }

                currentcount++;
            }

            SystemIoFunction.CloseReadWrite();
            // Returns true after all picks, or the open result when chunkcount is 0.
            return Success;
        }



    }
}
