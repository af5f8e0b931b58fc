/*
 * Measures sequential write and read speed of a logical drive for 15 block sizes on a background
 * thread and hands each result to drawhistogram. For each size, Proc_Thread fills TESTFILE of
 * about DataSize KB block by block through SystemIoFunction, repeating until the timing is long
 * enough, then reads it back the same way. With DoubleCheck the whole sweep runs twice, and the
 * second run goes to the DoubleCheck drawing calls. OnFinish reports -1, -2 or -3 for open, write
 * or read failures, and 1 for a finished sweep. Stop must run before another Start, since only
 * Stop clears bStart.
 */
using System;
using System.Threading;
using System.IO;
using System.Security.Cryptography;
using WeltaNex;

namespace TestThread
{
    class SystemReadWriteThread
    {
        public bool bStart;
        /// <summary>
        /// Static, so one worker reference is shared by every instance of the class.
        /// </summary>
        static Thread threadTest;
        /// <summary>
        /// Size of TESTFILE in KB; each block size moves DataSize * 1024 / BlockSize blocks per
        /// pass.
        /// </summary>
        public int DataSize;
        /// <summary>
        /// Must be set before Start; it receives one drawing call per block size for the write and
        /// one for the read.
        /// </summary>
        public DrawHistogram drawhistogram;
        public string LogicalDrive;
        public bool DoubleCheck;

        public SystemReadWriteThread()
        {
            DataSize = 1;
            LogicalDrive = "";
            DoubleCheck = false;
        }

        public event TestEvent_Finish OnFinish;
        public event TestEvent_Progress OnProgress;

        public bool Start()
        {
            if (bStart) return false;
            else
            {
                bStart = true;
                try
                {
                    bStart = true;
                    threadTest = new Thread(new ThreadStart(Proc_Thread));
                    threadTest.Start();
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }
        }

        public void Stop()
        {
            bStart = false;
            if (threadTest != null)
            {
                if (threadTest.IsAlive)
                {
                    threadTest.Abort();
                    // Releases the handle opened by OpenData once the aborted loop has ended (at
                    // most 1 s), since it never reaches its own CloseData.
                    threadTest.Join(1000);
                    SystemIoFunction.CloseData();
                }
                for (int i = 0; i < 100; i++)
                {
                    if (!threadTest.IsAlive) break;
                    Thread.Sleep(10);
                }
            }
            threadTest = null;
        }

        void Proc_Thread()
        {
            // Elapsed ticks per block-size number x: w1 and r1 for the first sweep, w2 and r2 for
            // the DoubleCheck sweep.
            long[] w1 = new long[15];
            long[] r1 = new long[15];
            long[] w2 = new long[15];
            long[] r2 = new long[15];

            DateTime timeStart, timeEnd;
            int iLoop = 1, iRepeatCount = 1;
            int BlockSize;
            byte[] readBuffer = new byte[DataSize * 1024];
            int DTotal;
            for (int i = 0; i < (DataSize * 1024); i++) readBuffer[i] = 0xFF;

            DTotal = 1;
            if (DoubleCheck)
                DTotal = 2;

            for (int iWR = 0; iWR < DTotal; iWR++)
            {
                for (int x = 0; x < 15; x++)
                {
                    // Block sizes are 512 bytes for x = 0 and 2^(x-1) KB after that, so x = 1 is 1
                    // KB and x = 14 is 8192 KB.
                    if (x == 0) BlockSize = 512;
                    else BlockSize = (int)Math.Pow(2, x - 1) * 1024;
                    // Blocks per pass, at least 1. DataSize 1024 with 4 KB blocks gives 256, while
                    // a block larger than the file still writes one whole block.
                    if ((DataSize * 1024) / BlockSize > 1) iLoop = (DataSize * 1024) / BlockSize;
                    else iLoop = 1;
                    iRepeatCount = 1;
                    int i = 0, j = 0;
                    // Repeats the whole-file write iRepeatCount times, adding one repeat until a pass
                    // lasts at least 0.1 s, so tiny fast writes are timed over a measurable span.
                    do
                    {
                        Random rd = new Random();
                        byte[] writeBuffer = new byte[BlockSize];
                        for (int p = 0; p < BlockSize; p++)
                            writeBuffer[p] = (byte)((p % 255) - rd.Next(255));
                        timeStart = DateTime.Now;
                        i = 0;
                        for (int iRepeat = 0; iRepeat < iRepeatCount; iRepeat++)
                        {
                            i++;
                            // Each repeat creates the file anew (CREATE_NEW fails on an existing file).
                            File.Delete(LogicalDrive + ":" + Path.DirectorySeparatorChar + "TESTFILE");
                            if (!SystemIoFunction.OpenData(LogicalDrive + ":\\TESTFILE", true))
                            {
                                SystemIoFunction.CloseData();
                                OnFinish(-1, 0, "Open file error");
                                return;
                            }
                            j = 0;
                            for (int k = 0; k < iLoop; k++)
                            {
                                j++;
                                // Block k goes to byte offset BlockSize * k, so the blocks are
                                // laid down back to back from the start of the file.
                                if (!SystemIoFunction.WriteData(BlockSize * k, writeBuffer.Length, writeBuffer))
                                {
                                    SystemIoFunction.CloseData();
                                    OnFinish(-2, 0, "Write file error");
                                    return;
                                }
                                // A pass that has run more than 10 s stops early, and j then holds
                                // how many blocks of the last repeat were written.
                                if (((DateTime.Now.Ticks - timeStart.Ticks) / 10000000f) > 10)
                                {
                                    break;
                                }
                            }

                            SystemIoFunction.CloseData();
                            if (((DateTime.Now.Ticks - timeStart.Ticks) / 10000000f) > 10)
                            {
                                break;
                            }
                        }
                        timeEnd = DateTime.Now;
                        if (((timeEnd.Ticks - timeStart.Ticks) / 10000000f) < 0.1f)
                            iRepeatCount++;
                        else
                        {
                            break;
                        }
                    } while (true);

                    // KB written is (iRepeatCount - 1) full passes plus j blocks of the last one. For
                    // example, 4 KB blocks with iLoop 256, iRepeatCount 3 and j 256 give 4*256*2 + 4*256
                    // = 3072 KB.
                    double kbWritten = BlockSize / 1024f * iLoop * (iRepeatCount - 1) + BlockSize / 1024f * j;
                    // The second sweep of a DoubleCheck run fills w2 and the DoubleCheck chart;
                    // every other sweep fills w1.
                    if ((iWR == 1) && (DoubleCheck))
                    {
                        w2[x] = timeEnd.Ticks - timeStart.Ticks;
                        drawhistogram.DrawSpeedTest_DoubleCheck(x, w2[x], 0, kbWritten);
                    }
                    else
                    {
                        w1[x] = timeEnd.Ticks - timeStart.Ticks;
                        drawhistogram.DrawSpeedTest(x, w1[x], 0, kbWritten);
                    }
                    Thread.Sleep(1000);

                    iRepeatCount = 1;
                    i = 0;
                    j = 0;
                    // Read passes reuse the existing TESTFILE without deleting it. The repeat
                    // count grows while a pass reads faster than 166 MB/s or takes zero ticks, and
                    // stops at 15 repeats. For example, 1 MB read in 0.005 s is 200 MB/s, so
                    // another repeat is tried.
                    do
                    {
                        byte[] readBlock = new byte[BlockSize];
                        timeStart = DateTime.Now;
                        i = 0;
                        for (int iRepeat = 0; iRepeat < iRepeatCount; iRepeat++)
                        {
                            i++;
                            if (!SystemIoFunction.OpenData(LogicalDrive + ":\\TESTFILE", false))
                            {
                                SystemIoFunction.CloseData();
                                OnFinish(-1, 0, "Open file error");
                                return;
                            }
                            j = 0;
                            for (int k = 0; k < iLoop; k++)
                            {
                                j++;
                                if (!SystemIoFunction.ReadData(BlockSize * k, readBlock.Length, ref readBlock))
                                {
                                    SystemIoFunction.CloseData();
                                    OnFinish(-3, 0, "Read file error");
                                    return;
                                }
                                if (((DateTime.Now.Ticks - timeStart.Ticks) / 10000000f) > 10)
                                {
                                    break;
                                }
                            }
                            SystemIoFunction.CloseData();
                            if (((DateTime.Now.Ticks - timeStart.Ticks) / 10000000f) > 10)
                            {
                                break;
                            }
                        }
                        timeEnd = DateTime.Now;
                        // MB read divided by seconds, built like kbWritten but in MB: the full
                        // passes times iLoop blocks, plus j blocks of the last pass.
                        double readMBps = ((BlockSize / 1024f / 1024f) * iLoop * (iRepeatCount - 1) + (BlockSize / 1024f / 1024f) * j) / ((timeEnd.Ticks - timeStart.Ticks) / 10000000f);
                        if (iRepeatCount >= 15)
                            break;
                        if ((readMBps > 166) || ((timeEnd.Ticks - timeStart.Ticks) == 0))
                            iRepeatCount++;
                        else
                            break;

                        Thread.Sleep(10);

                    } while (true);

                    double kbRead = BlockSize / 1024f * iLoop * (iRepeatCount - 1) + BlockSize / 1024f * j;
                    // Caps the amount passed to the chart at 166 * 1024 = 169984 KB.
                    if (kbRead > (166f * 1024f))
                    {
                        kbRead = (166f * 1024f);
                        r1[x] = 10000000;
                    }
                    if ((iWR == 1) && (DoubleCheck))
                    {
                        r2[x] = timeEnd.Ticks - timeStart.Ticks;
                        drawhistogram.DrawSpeedTest_DoubleCheck(x, 0, r2[x], kbRead);
                    }
                    else
                    {
                        r1[x] = timeEnd.Ticks - timeStart.Ticks;
                        drawhistogram.DrawSpeedTest(x, 0, r1[x], kbRead);
                    }
                }
            }
            // Reached only when every block size of every sweep finished without an error return.
            OnFinish(1, 0, "PASS");
        }
    }
}
