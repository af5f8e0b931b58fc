/*
 * Moves a range of sectors between a device opened through SystemIoFunction and either the
 * in-memory data array or a file, on a background thread. Start launches Proc_Thread. Proc_Thread
 * opens the device and walks every LBA from slba to elba inclusive, one sector at a time. It
 * reports progress, errors and completion through OnLBAFinish. The fields must be set before
 * Start, because the thread reads them directly. bStart is cleared only by Stop, so Stop has to
 * run before the object can be started again.
 */
using System;
using System.Threading;
using System.IO;
using System.Security.Cryptography;
using WeltaNex;


namespace TestThread
{
    class LBAReadWriteThread
    {
        public bool bStart;
        /// <summary>
        /// Static, so one thread reference is shared by every instance of the class.
        /// </summary>
        static Thread threadTest;

        /// <summary>
        /// Even modes read and odd modes write; 0 and 1 use data, and 2 and 3 use the file at
        /// filepath. The default of -1 leaves a remainder of -1 in Proc_Thread and matches no case.
        /// </summary>
        public int mode;
        public int drive;
        public bool physical;
        public long slba;
        public long elba;
        public long size;
        /// <summary>
        /// Sector t lives at offset (t - slba) * SECTOR_SIZE, so for modes 0 and 1 the array must
        /// hold at least (elba - slba + 1) sectors.
        /// </summary>
        public byte[] data;
        public string filepath;

        public LBAReadWriteThread()
        {
            mode = -1;
            drive = 0;
            physical = false;
            slba = 0;
            elba = 0;
            size = 0;
            filepath = "";
        }

        public event TestEvent_LBARW OnLBAFinish;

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

        /// <summary>
        /// Aborts the worker and polls up to 100 times at 10 ms, about 1 s in all, for it to end
        /// before dropping the reference.
        /// </summary>
        public void Stop()
        {
            bStart = false;
            if (threadTest != null)
            {
                if (threadTest.IsAlive) threadTest.Abort();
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
            if (!SystemIoFunction.InitReadWrite(drive,physical,false))
            {
                OnLBAFinish(-1, "Not find device",null);
                return ;
            }

            switch (mode % 2)
            {
                case 0: //READ
                    Stream fs=null;
                    if(mode ==2)
                        fs = File.Open(filepath,FileMode.Create);
                    byte[] buffer = new byte[SystemIoFunction.SECTOR_SIZE];
                    for (long t = slba; t <= elba; t++)
                    {
                        if (!SystemIoFunction.ReadLBA(t, SystemIoFunction.SECTOR_SIZE, ref buffer, false))
                        {
                            // On a failed read the file and the device are both closed and code -2
                            // is raised, ending the thread early.
                            if (fs != null) fs.Close();
                            OnLBAFinish(-2, "Read Lba Error", data);
                            SystemIoFunction.CloseReadWrite();
                            return;
                        }
                        if (mode == 2 && fs!=null)
                        {
                            fs.Write(buffer, 0, SystemIoFunction.SECTOR_SIZE);
                            // In file mode, progress is raised as code 5 with the current LBA text
                            // whenever the LBA number itself is a multiple of 100, not every 100
                            // sectors from slba.
                            if(t% 100 ==0)  OnLBAFinish(5, t.ToString(), null);
                        }
                        else
                        {
                            for (int i = 0; i < SystemIoFunction.SECTOR_SIZE; i++) data[(t - slba) * SystemIoFunction.SECTOR_SIZE + i] = buffer[i];
                        }
                    }
                    if (mode == 2)
                    {
                        fs.Close();
                        OnLBAFinish(5, elba.ToString(), null);
                    }
                    OnLBAFinish(mode, "Read Lba OK", data);
                        break;
                case 1: //WRITE
                         Stream fs1 = null;
                        if (mode == 3)
                        {
                            fs1 = File.Open(filepath, FileMode.Open);
                            // The file length sets the range and overwrites elba. A 3.5-sector
                            // file at slba 10 gives 10 + 3 - 1 = 12, so sectors 10 to 12 are
                            // written and the trailing half sector is dropped. A file under one
                            // sector leaves elba below slba, and the loop does not run.
                            elba = slba + fs1.Length/ SystemIoFunction.SECTOR_SIZE - 1;
                        }
                        byte[] buffer1 = new byte[SystemIoFunction.SECTOR_SIZE]; 
                        for (long t = slba; t <= elba; t++)
                        {
                            if (mode == 3 && fs1 != null)
                            {
                                fs1.Read(buffer1, 0, SystemIoFunction.SECTOR_SIZE);
                                if (t % 100 == 0) OnLBAFinish(5, t.ToString(), null);
                            }
                            else
                            {
                                for (int i = 0; i < SystemIoFunction.SECTOR_SIZE; i++) buffer1[i] = data[(t - slba) * SystemIoFunction.SECTOR_SIZE + i];
                            }
                            if (!SystemIoFunction.WriteLBA(t, SystemIoFunction.SECTOR_SIZE, buffer1, false))
                            {
                                if (fs1 != null) fs1.Close();
                                OnLBAFinish(-3, "Write Lba Error", null);
                                SystemIoFunction.CloseReadWrite();
                                return;
                            }
                        }
                        if (mode == 3)
                        {
                            fs1.Close();
                            OnLBAFinish(5, elba.ToString(), null);
                        }
                        OnLBAFinish(mode, "Write Lba OK", null);
                        break;
            }

            SystemIoFunction.CloseReadWrite();
        }
    }
}
