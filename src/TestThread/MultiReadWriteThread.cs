/*
 * Runs an endless file stress test on a logical drive on its own thread. Each pass writes
 * DataCount files of DataSize KB filled with one byte value, reads each back and compares it, then
 * deletes them. While it runs, iStatus, iFileNumber, iLoop and the speed fields expose its state
 * to other threads. Any failure sets a negative iStatus, raises OnMRWFinish and ends the thread;
 * otherwise it runs until Stop. Stop closes the open stream, aborts the thread and removes the
 * test files.
 */
using System;
using System.Threading;
using System.IO;
using System.Security.Cryptography;
using WeltaNex;


namespace TestThread
{
    class MultiReadWriteThread
    {
        public bool bStart;
        /// <summary>
        /// Per instance, so several testers can run at once; each one's iNumber is passed back in
        /// every OnMRWFinish call.
        /// </summary>
        Thread threadTest;

        public string sFileName;
        public string sLogicalDrive;
        public int DataSize;
        public int DataCount;

        public int iNumber;
        /// <summary>
        /// Progress codes: 1 creating, 2 writing, 3 opening for read, 4 reading, 5 comparing, 0
        /// pass finished. The values -1 to -5 mark the step that failed.
        /// </summary>
        public int iStatus;
        public int iLoop;
        public int iFileNumber;
        /// <summary>
        /// Write and read speeds in KB per second over the latest timing window; the A fields hold
        /// the running means of all windows.
        /// </summary>
        public float fWSpeed = 0;
        public float fRSpeed = 0;
        public float fWASpeed = 0;
        public float fRASpeed = 0;

        /// <summary>
        /// Shared with Stop, which closes it so that a blocked write or read throws and the thread
        /// exits.
        /// </summary>
        FileStream fs;

        public MultiReadWriteThread()
        {
            iNumber = 0;
            sFileName = "";
            sLogicalDrive = "";
            DataSize = 1;
            DataCount = 1;
            iStatus = 0;
            iLoop = 0;
            iFileNumber = 0;
            fWSpeed = 0;
            fRSpeed = 0;
            fWASpeed = 0;
             fRASpeed = 0;
        }

        public event TestEvent_MRWFinish OnMRWFinish;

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
                // Closing the stream before the abort makes the pending I/O fail. bStart is
                // already false, so the catch blocks return without raising an event.
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                    Thread.Sleep(50);

                }

                if (threadTest.IsAlive) threadTest.Abort();
                for (int i = 0; i < 100; i++)
                {
                    if (!threadTest.IsAlive) break;
                    Thread.Sleep(10);
                }
            }
            threadTest = null;
            // Removes every file name the test could have made. For example, drive E, name T and
            // DataCount 2 give E:\T0 and E:\T1; missing or locked files are skipped.
            for (int j = 0; j < DataCount; j++)
            {
                try
                {
                    File.Delete(sLogicalDrive + ":" + Path.DirectorySeparatorChar + sFileName + j.ToString());
                }
                catch
                {
                }
            }
        }

        void Proc_Thread()
        {
            bool bStartTimeLog;
            int iNowLog;
            int iWriteAvgCount = 0;
            int iReadAvgCount = 0;
            while (true)
            {
                bStartTimeLog = false;
                iNowLog = 0;

                DateTime timeStart = DateTime.Now;
                iLoop++;
                DateTime timeWriteEnd, timeEnd;
                int i = 0;
                byte[] tWriteBuffer = new byte[DataSize * 1024];
                for (i = 0; i < DataCount; i++)
                {
                    iFileNumber = i;
                    if (!bStartTimeLog)
                    {
                        timeStart = DateTime.Now;
                        bStartTimeLog = true;
                        iNowLog = 1;
                    }
                    // Each file holds DataSize * 1024 copies of the low byte of DataSize; for
                    // example, 300 KB gives byte 300 & 0xFF = 44.
                    for (int j = 0; j < (DataSize * 1024); j++) tWriteBuffer[j] = (byte)(DataSize & 0xFF);
                    iStatus = 1;
                    try
                    {
                        fs = new FileStream(sLogicalDrive + ":\\" + sFileName + i.ToString(), FileMode.Create);
                    }
                    catch
                    {
                        if (bStart)
                        {
                            iStatus = -1;
                            OnMRWFinish(iNumber, iStatus, "Create file Error");
                        }
                        return;
                    }
                    iStatus = 2;
                    try
                    {
                        fs.Write(tWriteBuffer, 0, DataSize * 1024);
                    }
                    catch
                    {
                        if (bStart)
                        {
                            iStatus = -2;
                            OnMRWFinish(iNumber, iStatus, "Write file Error");
                        }
                        return;
                    }

                    try
                    {
                        fs.Close();
                    }
                    catch
                    {
                    }

                    timeWriteEnd = DateTime.Now;
                    // Speed is measured over windows longer than 100000 ticks (10 ms), with
                    // iNowLog counting the files in the window. For example, DataSize 64 with 3
                    // files over 0.02 s gives 64 * 3 / 0.02 = 9600 KB/s. The window then restarts
                    // at the next file.
                    if((timeWriteEnd.Ticks - timeStart.Ticks) > 100000)
                    {
                        fWSpeed = (float)DataSize * iNowLog / ((timeWriteEnd.Ticks - timeStart.Ticks) / 10000000f);
                        bStartTimeLog = false;
                        iNowLog = 0;
                        iWriteAvgCount++;
                        // Incremental mean: with a previous mean of 100 over one window and a new
                        // speed of 200, the second window gives (100 * 1 + 200) / 2 = 150.
                        fWASpeed = (fWASpeed * (iWriteAvgCount - 1) + fWSpeed) / iWriteAvgCount;
                    }
                    else
                    {
                        iNowLog++;
                    }
                    Thread.Sleep(1);
                }

                bStartTimeLog = false;
                iNowLog = 0;
                i = 0;
                for (i = 0; i < DataCount; i++)
                {
                    iFileNumber = i;
                    iStatus = 3;
                    if (!bStartTimeLog)
                    {
                        timeStart = DateTime.Now;
                        bStartTimeLog = true;
                        iNowLog = 1;
                    }
                    try
                    {
                        fs = new FileStream(sLogicalDrive + ":\\" + sFileName + i.ToString(), FileMode.Open);
                    }
                    catch
                    {
                        if (bStart)
                        {
                            iStatus = -3;
                            OnMRWFinish(iNumber, iStatus, "Open file Error");
                        }
                        return;
                    }
                    iStatus = 4;
                    int iRead = 0;
                    try
                    {
                        iRead = fs.Read(tWriteBuffer, 0, DataSize * 1024);
                    }
                    catch
                    {
                        if (bStart)
                        {
                            iStatus = -4;
                            OnMRWFinish(iNumber, iStatus, "Read file Error");
                        }
                        return;
                    }

                    timeEnd = DateTime.Now;
                   if ((timeEnd.Ticks - timeStart.Ticks) > 100000)
                    {
                       fRSpeed = (float)DataSize * iNowLog / ((timeEnd.Ticks - timeStart.Ticks) / 10000000f);
                        bStartTimeLog = false;
                        iNowLog = 0;
                        iReadAvgCount++;
                        fRASpeed = (fRASpeed * (iReadAvgCount - 1) + fRSpeed) / iReadAvgCount;

                    }
                    else
                    {
                        iNowLog++;
                    }
                    iStatus = 5;
                    for (int j = 0; j < (DataSize * 1024); j++)
                    {
                        // A short read fails the compare just as a wrong byte does, since any
                        // position at or past iRead counts as missing.
                        if (j >= iRead || tWriteBuffer[j] != (DataSize & 0xFF))
                        {
                            iStatus = -5;
                            OnMRWFinish(iNumber, iStatus, "Compare file Error");
                            return;
                        }
                    }
                    try
                    {
                        fs.Close();
                    }
                    catch
                    {
                    }
                    Thread.Sleep(1);
                }
                // A clean pass deletes its files before the next pass begins, so every pass
                // creates the files anew.
                iStatus = 0;
                if (fs != null) fs.Dispose();
                for (int j = 0; j < DataCount; j++)
                {
                    try
                    {
                        File.Delete(sLogicalDrive + ":" + Path.DirectorySeparatorChar + sFileName + j.ToString());
                    }
                    catch
                    {
                    }
                }

            }
        }
    }
}
