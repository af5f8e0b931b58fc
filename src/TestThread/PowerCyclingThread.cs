using System;
using System.Threading;

namespace TestThread
{
	/// <summary>
	/// Class to handle a power cycling thread
	/// </summary>
	internal class PowerCyclingThread
	{
		public	bool
					bStart;			// is thread started or not
		private Thread
					threadTest;		// thread handle for test

		public	int
					PowerPin;		// the pin number to ON/OFF power
		public	bool
					bRandom;		// ramdom sleep
		public 	int
					offTime;		// off time delay
        
		public	event WeltaNex.TestEvent_Finish		  OnFinish;
		public	event WeltaNex.TestEvent_Progress     OnProgress;
        
		/// <summary>
		/// create an instance of the PowerCyclingThread class
		/// </summary>
		public PowerCyclingThread()
		{
			PowerPin = 0;
			bRandom = false;
			offTime = 0;
		}

		/// <summary>
		/// start thread process
		/// </summary>
		/// <returns>return true if start success otherwise return false</returns>
		public	bool
		Start()
		{
			if(bStart)
				return false;
			
			bStart = true;
			
			try
			{
				bStart = true;
				threadTest = new Thread(new ThreadStart(Proc_Thread));
				threadTest.Start();
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// stop thread
		/// </summary>
		public	void
		Stop()
		{
			bStart = false;
			
			if(threadTest!=null)
			{
				if(threadTest.IsAlive)
					threadTest.Abort();
				
				for(int ii=0;ii<100;ii++)
				{
					if(threadTest.IsAlive==false)
						break;
					Thread.Sleep(10);
				}
			}
			
			threadTest = null;
		}
		
		/// <summary>
		/// starting thread process
		/// </summary>
		private void   
		Proc_Thread()
		{
			// Draws until the value exceeds 20, giving a whole delay of 21..59 s.
			if(bRandom == true)
			{
				Random rnd = new Random();
				for(;;)
				{
					offTime = rnd.Next(60);
					if(offTime > 20)
						break;
				}
			}
			// Delay in seconds before the power-off write; it must not be negative, or Sleep
			// throws.
			Thread.Sleep(offTime*1000);

			WeltaNex.SystemIoFunction.SetParallelPort((uint)PowerPin);

			// The pin stays at PowerPin for 10 s before 0xFF is written.
			for(int ii=10;ii>0;ii--)
			{
                OnProgress(1,"Power OFF (wait " + ii.ToString() + " sec.)");
				Thread.Sleep(1000);
			}

			WeltaNex.SystemIoFunction.SetParallelPort(0xFF);

			for(int ii=15;ii>0;ii--)
			{
                OnProgress(2,"Power On (wait " + ii.ToString() + " sec.)");
				Thread.Sleep(1000);
			}

			// One cycle takes offTime + 10 + 15 s, e.g. 46..84 s in random mode, before this
			// fires.
			OnFinish(0,0, "Continue Test...");
			
			Thread.Sleep(100);
		}
	}
}
