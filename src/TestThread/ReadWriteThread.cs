/*
 * Runs a disk read/write test on one background thread and reports to the caller through events.
 * The caller fills the public fields, sets RWModel and attaches the handlers, then calls Start,
 * which launches Proc_Thread_PowerCycle when PowerCycleOnOff is set and Proc_Thread otherwise.
 * Both procedures reduce the sector range to a chunk count and a split factor and size the timing
 * arrays to match. They then repeat the step sequence picked by SelectMod for a number of passes
 * or hours, handing every I/O call to RWModel. A failed step usually raises OnFinish and ends the
 * thread, and a normal end raises OnFinish with the accumulated failCnt and errCnt.
 */
using System;
using System.Threading;

namespace TestThread
{
	/// <summary>
	/// Class to handle a Read/Write test thread
	/// </summary>
	internal class ReadWriteThread
	{
		/// <summary>
		/// Set by Start and cleared only by Stop. The test procedures never clear it, so after a
		/// run ends on its own, Stop must be called before Start will accept another run.
		/// </summary>
		public	bool			
					bStart;									// is thread started or not
		/// <summary>
		/// Static, so every instance shares it. Stop, Suspend, Resume and State on any instance act
		/// on whichever thread was started last.
		/// </summary>
		private static Thread	
					threadTest;								// thread handle for test

		/// <summary>
		/// Must be assigned before Start, because both procedures call it for every I/O step.
		/// </summary>
		public	ReadWriteModel	
					RWModel;								// read/write model handle
		/// <summary>
		/// Picks the case in the running procedure's switch, and the numbers mean different steps
		/// in the two procedures: Proc_Thread uses 0 to 11, Proc_Thread_PowerCycle uses 0 to 4, and
		/// 4 differs between them. An unmatched value, such as the default -1, runs passes that do
		/// no I/O.
		/// </summary>
		public	int				
					SelectMod;								// select reaid/write mode
		public	int				
					Drive;									// drive number on test
		/// <summary>
		/// Loop and TestTime together decide when the pass loop ends. A positive Loop with TestTime
		/// at or below 0 runs Loop passes. A positive TestTime with Loop at or below 0 runs for
		/// TestTime hours. Any other pairing checks no limit, so the loop then ends only on a
		/// failed step that returns, or on Stop.
		/// </summary>
		public	int				
					Loop;									// how many times set to read/write
		public	int				
					TestTime;								// how long set to run r/w test
		/// <summary>
		/// The range from StartSector to EndSector is cut into chunks of SectorAmount. SectorAmount
		/// must be nonzero, since both procedures divide by it before any I/O.
		/// </summary>
		public	long			
					StartSector;							// start sector number to read/write
		public	long			
					EndSector;								// end sector number to read/write
		public	long			
					SectorAmount;							// how many sector number to read/write per once time
		public	bool			
					Physical;								// physical sector or logical sector
		public	bool			
					LowLevelFormat;							// do low level formatting or not at finishing test
		public	bool			
					PowerCycleOnOff;						// run the power cycling test or not
		public	bool			
					RandomSize;								// size different or not in random mode
		/// <summary>
		/// Polled by the post-failure waits in Proc_Thread_PowerCycle. While it is nonzero, those
		/// waits keep going past their 15 seconds.
		/// </summary>
		public int
					idle;
		/// <summary>
		/// Both arrays are reallocated at the start of each run with one slot more than the reduced
		/// chunk count. They are passed by ref into every RWModel call.
		/// </summary>
		public double[]	wtesttime;							// time for each sector on writing process
		public double[] rtesttime;							// time for each sector on reading process
		/// <summary>
		/// Fill byte handed to both LowLevelFormat and LowLevelFormatCheck.
		/// </summary>
		public byte
					FormatData;								// data pattern used for low level formatting
		/// <summary>
		/// 1-based number of the pass now running, written at the top of each pass.
		/// </summary>
		public	string	
					Info_Loop;								// current loop

		/// <summary>
		/// Each event is raised with a leading code: progress text uses 1, picture saves use 3 with
		/// a short step tag, and power-cycle requests use 4. OnFinish instead receives failCnt and
		/// errCnt.
		/// </summary>
		public	event WeltaNex.TestEvent_Finish OnFinish;				//========= evnet handle when process one thread one time finish
		public	event WeltaNex.TestEvent_StartPowerCycle OnStartPowCyc ;	//========= event handle when power off
		public	event WeltaNex.TestEvent_SavePic OnSavePic ;			//========= event handle when one image created
		public	event WeltaNex.TestEvent_Progress OnProgress ;			//========= progress event handle to show current process info to user
		
		/// <summary>
		/// create an instance of the ReadWriteThread class
		/// </summary>
		public ReadWriteThread()
		{
			SelectMod = -1;
			Drive = 1;
			Loop = 1;
			TestTime = 0;
			// With these defaults, totalSectorNum works out to (0x3000 - 0x1000 - 0x2000) / 0x2000
			// = 0, so each run uses one-slot timing arrays.
			StartSector = 0x1000;
			EndSector = 0x3000;
			SectorAmount = 0x2000;
			Physical = true;
			LowLevelFormat = false;
			PowerCycleOnOff = false;
			RandomSize = false;
			idle = 0;
			FormatData = 0xFF;
		}

		/// <summary>
		/// start thread process
		/// </summary>
		/// <returns>return true if start success otherwise return false</returns>
		public	bool
		Start()
		{
			// Refuses a second start while bStart is set, whether or not the earlier thread is
			// still alive.
			if(bStart)
				return false;
			
			bStart = true;

			try
			{
				bStart = true;
				// The procedure is chosen once, here. Changing PowerCycleOnOff later does not
				// switch a running thread, although the procedures still read the field in their
				// calls.
				if ( PowerCycleOnOff )
					threadTest = new Thread(new ThreadStart(Proc_Thread_PowerCycle));
				else
					threadTest = new Thread(new ThreadStart(Proc_Thread));
				
				threadTest.Start();
			}
			catch(Exception)
			{
				// bStart stays true on this path, so later Start calls keep returning false until
				// Stop clears it.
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
			// Clearing the flag first lets Start accept a new run once Stop returns.
			bStart = false;

			if(threadTest!=null)
			{
				// Abort raises ThreadAbortException in the test thread, so the procedure ends
				// without raising OnFinish. The loop below then polls up to 100 times at 10 ms
				// intervals, about one second, for the thread to exit.
				if(threadTest.IsAlive)
					threadTest.Abort();

				for(int ii=0;ii<100;ii++)
				{
					if(threadTest.IsAlive==false)
						break;
					Thread.Sleep(10);
				}
			}

			// The reference is dropped even if the thread was still alive after the wait, so State
			// reports Unstarted from here on.
			threadTest = null;
		}
		
		/// <summary>
		/// suspend thread
		/// </summary>
		public	void
		Suspend()
		{
			// Does nothing before the first Start or after Stop, since the reference is null then.
			if(threadTest!=null)
				threadTest.Suspend();
		}

		/// <summary>
		/// resume thread when  in suspend status
		/// </summary>
		public	void
		Resume()
		{
			if(threadTest!=null)
				threadTest.Resume();
		}

		/// <summary>
		/// get thread state
		/// </summary>
		public	ThreadState
		State()
		{
			// Unstarted covers both a thread that was never started and one that was stopped,
			// because Stop nulls the reference.
			if(threadTest!=null)
				return threadTest.ThreadState;
			else
				return System.Threading.ThreadState.Unstarted;
		}
		
		/// <summary>
		/// starting thread process
		/// </summary>
		private void 
		Proc_Thread()
		{
			bool r;
			// Counts the SectorAmount chunks in the range, less one. For example, StartSector 0,
			// EndSector 0x100000 and SectorAmount 0x800 give (1048576 - 2048) / 2048 = 511.
			long totalSectorNum = (EndSector-StartSector - SectorAmount) / SectorAmount;
			long split = 0;
			int failCnt = 1;
			int errCnt = 0;
			// Brings the count under 275 by dividing it by the smallest ii that gets there, and
			// keeps that ii as split. For 511 the code tries ii = 1 (511), then ii = 2 (255), so
			// split = 2 and totalSectorNum = 255. A count of 275 or less leaves split at 0.
			while(totalSectorNum > 275)
			{
				for(int ii=1;;ii++)
				{
					if(totalSectorNum/ii < 275)
					{
						split = ii;
						totalSectorNum = totalSectorNum / ii;
						break;
					}
				}
			}

			// One slot more than the reduced count: 256 in the example above.
			wtesttime = new double[totalSectorNum+1];
			rtesttime = new double[totalSectorNum+1];

			DateTime testStart = System.DateTime.Now;

			for (int loopcnt=0; ; loopcnt++)
			{
				// Seeded with the pass index, so the seeds drawn for a given pass are the same on
				// every run.
				Random rnd = new Random(loopcnt);

				// The limit is checked only here, at the top of a pass, so a pass already under
				// way always completes first.
				if (Loop<=0 && TestTime > 0)
				{
					DateTime currentlocaltime = System.DateTime.Now;
					// Ticks are 100 ns, so dividing by 10,000,000 gives seconds. For example,
					// TestTime 2 stops at the first pass check at or after 7200 s.
					if ( ((float)(currentlocaltime.Ticks - testStart.Ticks) / 10000000.0) >= (float)(TestTime*3600))
						break;
				}
				else 
				{
					if (TestTime<=0 && Loop > 0)
					{
						if ( loopcnt >= Loop )
							break;
					}
				}

				Info_Loop = (loopcnt+1).ToString();
				// Every branch follows one pattern: raise OnProgress, call RWModel, and raise
				// OnSavePic whatever the result. On failure it then raises OnFinish and returns,
				// which skips the remaining passes and the final format below.
				switch(SelectMod)
				{
					case 0:	//-------------------- Sequential Write -> Sequential Read
						RWModel.ErrorLBA = -1;
						RWModel.ErrorCount= -1;
						OnProgress(1,"Sequential Write");
					
						// failCnt and errCnt travel by ref through every call in the run, so each
						// call starts from the counts the previous one left.
						r = RWModel.SequentialWrite(loopcnt,Drive,PowerCycleOnOff,split, totalSectorNum,StartSector,EndSector,SectorAmount,Physical, ref wtesttime, ref failCnt, ref errCnt);

						OnSavePic(3,"SW");

						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}

						OnProgress(1,"Sequential Read");

						r = RWModel.SequentialRead(loopcnt,Drive,PowerCycleOnOff,split, totalSectorNum,StartSector,EndSector,SectorAmount,Physical, ref rtesttime, ref failCnt, ref errCnt);
						
						OnSavePic(3,"SR");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}
						break;

					// One call fills both timing arrays.
					case 1:	//-------------------- Sequential Write/Read
						RWModel.ErrorLBA = -1;
						RWModel.ErrorCount= -1;
						OnProgress(1,"Sequential Write/Read");

						r = RWModel.SequentialWriteRead(Drive,PowerCycleOnOff,split, totalSectorNum,StartSector,EndSector,SectorAmount,Physical, ref wtesttime, ref rtesttime, ref failCnt, ref errCnt);
						
						OnSavePic(3,"SW");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}
						break;

					case 2:	//-------------------- Random Write -> Random Read
						RWModel.ErrorLBA = -1;
						RWModel.ErrorCount= -1;
						// One seed per pass is given to both the write call and the read call
						// below.
						int seed = rnd.Next(10000);

						// The size-unfixed variants take no pass index, unlike RandomWrite and
						// RandomRead.
						if ( RandomSize )
						{
							OnProgress(1,"Random Write(size unfixed)");

							r = RWModel.RandomWriteRandomSize(Drive, PowerCycleOnOff,split, totalSectorNum, seed,StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref failCnt, ref errCnt);
						}
						else
						{
							OnProgress(1,"Random Write");

							r = RWModel.RandomWrite(loopcnt, Drive, PowerCycleOnOff,split, totalSectorNum, seed,StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref failCnt, ref errCnt);
						}

						OnSavePic(3,"RW");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}


						if ( RandomSize)
						{
							OnProgress(1,"Random Read(size unfixed)");
							
							r = RWModel.RandomReadRandomSize(Drive, PowerCycleOnOff,split, totalSectorNum, seed,StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);
						}
						else
						{
							OnProgress(1,"Random Read");
									
							r = RWModel.RandomRead(loopcnt, Drive, PowerCycleOnOff,split, totalSectorNum, seed,StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);
						}
				
						OnSavePic(3,"RR");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}
						break;

					case 3:	//------------------------Random Write/Read
						RWModel.ErrorLBA = -1;
						RWModel.ErrorCount= -1;
						int seed3 = rnd.Next(10000);
						
						if ( RandomSize )
						{
							OnProgress(1,"Random Write/Read(size unfixed)");
							
							r = RWModel.RandomWriteReadRandomSize(Drive, PowerCycleOnOff,split, totalSectorNum, seed3,StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref rtesttime, ref failCnt, ref errCnt);
						}
						else
						{
							OnProgress(1,"Random Write/Read");
							
							r = RWModel.RandomWriteRead(Drive, PowerCycleOnOff,split, totalSectorNum, seed3,StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref rtesttime, ref failCnt, ref errCnt);
						}
					
						OnSavePic(3,"RWR");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}
						break;

					// Runs the _PowCyc variants with false in place of PowerCycleOnOff. Start
					// launches this procedure only when that field is false.
					case 4:	//------------------Random Mode : Full
						RWModel.ErrorLBA = -1;
						RWModel.ErrorCount= -1;
						OnProgress(1,"Random mode Full --- Sequential Write" );
						r = RWModel.SequentialWrite_PowCyc(loopcnt, Drive, false, split, totalSectorNum, StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref failCnt, ref errCnt);
						
						OnSavePic(3,"RWpc");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}

						// Drawn after the sequential write, from the same per-pass generator.
						int seed4 = rnd.Next(10000);

						OnProgress(1,"Random mode Full --- Random Write" );
						r = RWModel.RandomWrite_PowCyc(loopcnt, Drive, false, split, totalSectorNum, seed4, StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref failCnt, ref errCnt);
						
						OnSavePic(3,"RWpc");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}

						OnProgress(1,"Random mode Full --- Sequential Read" );
						r = RWModel.SequentialRead_PowCyc(loopcnt, Drive, false, split, totalSectorNum, StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);
						
						OnSavePic(3,"SRpc");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}
						break;

					// Formats with FormatData, checks the result, then reads the range back with
					// SequentialReadOnly.
					case 5:	//------------------Data Erase and Check(SMCrypto-level2)
						OnProgress(1,"Low Level Format");
						r = RWModel.LowLevelFormat(Drive, PowerCycleOnOff, split, totalSectorNum, FormatData, StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref failCnt, ref errCnt);
						OnSavePic(3,"WF");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}

						OnProgress(1,"Low Level Format Check");
						r = RWModel.LowLevelFormatCheck(Drive, PowerCycleOnOff, split, totalSectorNum, FormatData, StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);
						OnSavePic(3,"RWpc");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}

						// Puts failCnt back to its starting value of 1 before the read-only pass,
						// discarding what the format calls left in it. errCnt carries over.
						failCnt = 1;
						OnProgress(1,"Sequential Read(power cycle)" );
						r = RWModel.SequentialReadOnly(Drive, PowerCycleOnOff, split, totalSectorNum, StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);
						OnSavePic(3,"SR");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}
						break;
					// Writes the range, then reads it back, using the _Sp data variants.
					case 6:	//------------------Data Write -> Data Read
						
						OnProgress(1,"Data Write");
						r = RWModel.DataWrite_Sp(Drive, PowerCycleOnOff, split, totalSectorNum, StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref failCnt, ref errCnt);
						OnSavePic(3,"DW");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}

						OnProgress(1,"Data Read");
						r = RWModel.DataRead_Sp(Drive, PowerCycleOnOff, split, totalSectorNum, StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);
						OnSavePic(3,"DR");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}
						break;

					// Modes 7 to 10 each run one half of mode 0 or mode 2 on its own.
					case 7:	//-------------------- Sequential Read Only
						RWModel.ErrorLBA = -1;
						RWModel.ErrorCount= -1;
						OnProgress(1,"Sequential Read Only");
						
						r = RWModel.SequentialReadOnly(Drive,PowerCycleOnOff,split, totalSectorNum,StartSector,EndSector,SectorAmount,Physical, ref rtesttime, ref failCnt, ref errCnt);
						OnSavePic(3,"SR_Only");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}

						break;

					case 8:	//-------------------- Sequential Write Only
						RWModel.ErrorLBA = -1;
						RWModel.ErrorCount= -1;
						OnProgress(1,"Sequential Write Only");
					
						r = RWModel.SequentialWrite(loopcnt,Drive,PowerCycleOnOff,split, totalSectorNum,StartSector,EndSector,SectorAmount,Physical, ref wtesttime, ref failCnt, ref errCnt);
				
						OnSavePic(3,"SW_Only");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}

						break;

					// Same seed and RandomSize handling as mode 2, but only the read runs.
					case 9:	//-------------------- Random Read Only
						RWModel.ErrorLBA = -1;
						RWModel.ErrorCount= -1;
						int seed_r = rnd.Next(10000);

						if ( RandomSize )
						{
							OnProgress(1,"Random Read(size unfixed) Only");

							r = RWModel.RandomReadRandomSizeOnly(Drive, PowerCycleOnOff,split, totalSectorNum, seed_r,StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);
						}
						else
						{
							OnProgress(1,"Random Read Only");

							r = RWModel.RandomReadOnly(Drive, PowerCycleOnOff,split, totalSectorNum, seed_r,StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);
						}

						OnSavePic(3,"RR_Only");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}
						break;

					case 10:	//-------------------- Random Write Only
						RWModel.ErrorLBA = -1;
						RWModel.ErrorCount= -1;
						int seed_w = rnd.Next(10000);

						if ( RandomSize )
						{
							OnProgress(1,"Random Write(size unfixed) Only");

							r = RWModel.RandomWriteRandomSize(Drive, PowerCycleOnOff,split, totalSectorNum, seed_w,StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref failCnt, ref errCnt);
						}
						else
						{
							OnProgress(1,"Random Write Only");

							r = RWModel.RandomWrite(loopcnt, Drive, PowerCycleOnOff,split, totalSectorNum, seed_w,StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref failCnt, ref errCnt);
						}

						OnSavePic(3,"RW_Only");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}
						break;

					// Runs the steps of mode 0, then mode 2 with one shared seed, then the three
					// _PowCyc steps of mode 4, all within one pass.
					case 11:	//-------------------- Add latest rule
						RWModel.ErrorLBA = -1;
						RWModel.ErrorCount= -1;
						OnProgress(1,"Sequential Write");
					
						r = RWModel.SequentialWrite(loopcnt,Drive,PowerCycleOnOff,split, totalSectorNum,StartSector,EndSector,SectorAmount,Physical, ref wtesttime, ref failCnt, ref errCnt);
						
						OnSavePic(3,"SW");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}

						OnProgress(1,"Sequential Read");

						r = RWModel.SequentialRead(loopcnt,Drive,PowerCycleOnOff,split, totalSectorNum,StartSector,EndSector,SectorAmount,Physical, ref rtesttime, ref failCnt, ref errCnt);
						
						OnSavePic(3,"SR");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}

						int seed11 = rnd.Next(10000);

						if ( RandomSize )
						{
							OnProgress(1,"Random Write(size unfixed)");

							r = RWModel.RandomWriteRandomSize(Drive, PowerCycleOnOff,split, totalSectorNum, seed11,StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref failCnt, ref errCnt);
						}
						else
						{
							OnProgress(1,"Random Write");

							r = RWModel.RandomWrite(loopcnt, Drive, PowerCycleOnOff,split, totalSectorNum, seed11,StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref failCnt, ref errCnt);
						}

						OnSavePic(3,"RW");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}


						if ( RandomSize)
						{
							OnProgress(1,"Random Read(size unfixed)");
							
							r = RWModel.RandomReadRandomSize(Drive, PowerCycleOnOff,split, totalSectorNum, seed11,StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);
						}
						else
						{
							OnProgress(1,"Random Read");
									
							r = RWModel.RandomRead(loopcnt, Drive, PowerCycleOnOff,split, totalSectorNum, seed11,StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);
						}
				
						OnSavePic(3,"RR");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}

						OnProgress(1,"Sequential Write");
					
						r = RWModel.SequentialWrite_PowCyc(loopcnt,Drive,false, split, totalSectorNum, StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref failCnt, ref errCnt);
						
						OnSavePic(3,"RWpc");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}
						// Drawn from 0 to 19999, a wider range than the other seeds, from the same
						// per-pass generator.
						int seed22 = rnd.Next(20000);

						OnProgress(1,"Random Write");
						r = RWModel.RandomWrite_PowCyc(loopcnt, Drive, false, split, totalSectorNum, seed22, StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref failCnt, ref errCnt);
						
						OnSavePic(3,"RWpc");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}

						OnProgress(1,"Sequential Read");
						r = RWModel.SequentialRead_PowCyc(loopcnt, Drive, false, split, totalSectorNum, StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);
						
						OnSavePic(3,"SRpc");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}
						break;
				}
			}

			// Reached only when the loop ends by count or time. Mode 5 is left out here because it
			// already formats on every pass.
			if ( LowLevelFormat && SelectMod != 5 )
			{
				OnProgress(1,"Low Level Format");
				r = RWModel.LowLevelFormat(Drive, PowerCycleOnOff, split, totalSectorNum, FormatData, StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref failCnt, ref errCnt);

				if ( ! r )
				{
					OnFinish(failCnt, errCnt, "");
					return;
				}

				OnProgress(1,"Low Level Format Check");
				r = RWModel.LowLevelFormatCheck(Drive, PowerCycleOnOff, split, totalSectorNum, FormatData, StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);

				if ( ! r )
				{
					OnFinish(failCnt, errCnt, "");
					return;
				}
			}

			// Normal end: reports the counts exactly as the last RWModel call left them.
			OnFinish(failCnt, errCnt, "");
		}
		
	//-------------------------- power cycling read/write
		/// <summary>
		/// processing power cycling mode
		/// </summary>
		private void 
		Proc_Thread_PowerCycle()
		{
			bool r;
			// Same reduction to totalSectorNum and split as in Proc_Thread.
			long totalSectorNum = (EndSector-StartSector - SectorAmount) / SectorAmount;
			long split = 0;
			int failCnt = 1;
			int errCnt = 0;
			// Unseeded, unlike the per-pass generator in Proc_Thread, so the random seeds differ
			// between runs.
			Random rnd = new Random();

			while(totalSectorNum > 275)
			{
				for(int ii=1;;ii++)
				{
					if(totalSectorNum/ii < 275)
					{
						split = ii;
						totalSectorNum = totalSectorNum / ii;
						break;
					}
				}
			}

			wtesttime = new double[totalSectorNum+1];
			rtesttime = new double[totalSectorNum+1];

			DateTime testStart = System.DateTime.Now;

			for (int loopcnt=0; ; loopcnt++)
			{
				if (Loop<=0 && TestTime > 0)
				{
					DateTime currentlocaltime = System.DateTime.Now;
					// Whole seconds, truncated, compared with TestTime converted to seconds.
					long elapsedTime = (currentlocaltime.Ticks - testStart.Ticks)/10000000;
					if ( elapsedTime >= TestTime*3600)
						break;
				}
				else 
				{
					if (TestTime<=0 && Loop > 0)
					{
						if ( loopcnt >= Loop )
							break;
					}
				}

				Info_Loop = (loopcnt+1).ToString();
				switch(SelectMod)
				{
					// Modes 0 to 3 each raise OnStartPowCyc with code 4 before their write step. A
					// failed write does not end the test; the read after it still runs.
					case 0:	//-------- Sequential Write -> power OFF/ON -> Sequential Read
						OnStartPowCyc(4,"Start Power cycle");
						RWModel.ErrorLBA = -1;
						RWModel.ErrorCount= -1;
						OnProgress(1,"Sequential Write(power cycle)");
									
						// Start launches this procedure only when PowerCycleOnOff is set, so that
						// value reaches every RWModel call here.
						r = RWModel.SequentialWrite(loopcnt,Drive,PowerCycleOnOff,split, totalSectorNum,StartSector,EndSector,SectorAmount,Physical, ref wtesttime, ref failCnt, ref errCnt);
						OnSavePic(3,"SW");
						if ( ! r )
						{
							// After a failed write, this spins until at least 15 seconds have
							// passed and idle is 0, then goes on to the read. Elapsed time is
							// measured in seconds as a double.
							DateTime start = System.DateTime.Now;
							double elapsedTime;
							do
							{
								elapsedTime = (DateTime.Now.Ticks - start.Ticks)/10000000.0;
							} while(idle!=0 || elapsedTime < 15.0);	// wait 15 sec
						}

						// Resetting failCnt to 1 makes the read start from the initial failCnt. A
						// failed read ends the test with the read's counts.
						failCnt = 1;
						OnProgress(1,"Sequential Read(power cycle)" );
						r = RWModel.SequentialRead(loopcnt, Drive, PowerCycleOnOff, split, totalSectorNum, StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);
						OnSavePic(3,"SR");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}

						break;

					case 1:	//-------- Sequential Write/Read -> power OFF/ON -> Sequential Read
						OnStartPowCyc(4,"Start Power cycle");
						RWModel.ErrorLBA = -1;
						RWModel.ErrorCount= -1;
						OnProgress(1,"Sequential Write/Read(power cycle)");
									
						// Writes and reads in one call; the sequential read after it checks the
						// range again across the power cycle.
						r = RWModel.SequentialWriteRead(Drive,PowerCycleOnOff,split, totalSectorNum,StartSector,EndSector,SectorAmount,Physical, ref wtesttime, ref rtesttime, ref failCnt, ref errCnt);
						OnSavePic(3,"SWR");
						if ( ! r )
						{
							DateTime start = System.DateTime.Now;
							double elapsedTime;
							do
							{
								elapsedTime = (DateTime.Now.Ticks - start.Ticks)/10000000.0;
							} while(idle!=0 || elapsedTime < 15.0);	// wait 15 sec
						}

						failCnt = 1;
						OnProgress(1,"Sequential Read(power cycle)");
						r = RWModel.SequentialRead(loopcnt, Drive, PowerCycleOnOff, split, totalSectorNum, StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);
						OnSavePic(3,"SR");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}

						break;

					case 2:	//-------- Random Write -> power OFF/ON -> Random Read
						OnStartPowCyc(4,"Start Power cycle");
						RWModel.ErrorLBA = -1;
						RWModel.ErrorCount= -1;

						// One draw per pass, passed to the write and then to the read.
						int seed = rnd.Next(10000);

						if ( RandomSize )
						{
							OnProgress(1,"Random Write(size unfixed)(power cycle)");
									
							r = RWModel.RandomWriteRandomSize(Drive, PowerCycleOnOff, split, totalSectorNum, seed,StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref failCnt, ref errCnt);
						}
						else
						{
							OnProgress(1,"Random Write(power cycle)");
									
							r = RWModel.RandomWrite(loopcnt, Drive, PowerCycleOnOff, split, totalSectorNum, seed,StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref failCnt, ref errCnt);
						}

						OnSavePic(3,"RW");
						if ( ! r )
						{
							DateTime start = System.DateTime.Now;
							double elapsedTime;
							do
							{
								elapsedTime = (DateTime.Now.Ticks - start.Ticks)/10000000.0;
							} while(idle!=0 || elapsedTime < 15.0);	// wait 15 sec
						}

						// failCnt is reset as in mode 0, while errCnt keeps accumulating.
						failCnt = 1;
						if ( RandomSize)
						{
							OnProgress(1,"Random Read(size unfixed)(power cycle)");
							
							r = RWModel.RandomReadRandomSize(Drive, PowerCycleOnOff, split, totalSectorNum, seed,StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);
						}
						else
						{
							OnProgress(1,"Random Read(power cycle)");
									
							r = RWModel.RandomRead(loopcnt, Drive, PowerCycleOnOff, split, totalSectorNum, seed,StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);
						}
				
						OnSavePic(3,"RR");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}

						break;

					case 3:	//-------- Random Write/Read -> power OFF/ON -> Random Read
						OnStartPowCyc(4,"Start Power cycle");

						RWModel.ErrorLBA = -1;
						RWModel.ErrorCount= -1;
						int seed3 = rnd.Next(10000);

						if ( RandomSize )
						{
							OnProgress(1,"Random Write/Read(size unfixed)(power cycle)");
									
							r = RWModel.RandomWriteReadRandomSize(Drive, PowerCycleOnOff, split, totalSectorNum, seed3,StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref rtesttime, ref failCnt, ref errCnt);
						}
						else
						{
							OnProgress(1,"Random Write/Read(power cycle)");
									
							r = RWModel.RandomWriteRead(Drive, PowerCycleOnOff, split, totalSectorNum, seed3,StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref rtesttime, ref failCnt, ref errCnt);
						}
				
						OnSavePic(3,"RWR");
						if ( ! r )
						{
							DateTime start = System.DateTime.Now;
							double elapsedTime;
							do
							{
								elapsedTime = (DateTime.Now.Ticks - start.Ticks)/10000000.0;
							} while(idle!=0 || elapsedTime < 15.0);	// wait 15 sec
						}

						failCnt = 1;
						if ( RandomSize)
						{
							OnProgress(1,"Random Read(size unfixed)(power cycle)");
								
							r = RWModel.RandomReadRandomSize(Drive, PowerCycleOnOff, split, totalSectorNum, seed3,StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);
						}
						else
						{
							OnProgress(1,"Random Read(power cycle)");
									
							r = RWModel.RandomRead(loopcnt, Drive, PowerCycleOnOff, split, totalSectorNum, seed3,StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);
						}
				
						OnSavePic(3,"RR");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}

						break;

					// This mode requests a power cycle twice: once before the format, and again
					// before the random write. A failed format ends the test at once, without
					// waiting.
					case 4:	//-------- Data Erase and Check
						OnStartPowCyc(4,"Start Power cycle");
						RWModel.ErrorLBA = -1;
						RWModel.ErrorCount= -1;
						OnProgress(1,"Low Level Format");

						r = RWModel.LowLevelFormat(Drive, PowerCycleOnOff, split, totalSectorNum, FormatData, StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref failCnt, ref errCnt);
						OnSavePic(3,"WF");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}

						// Second power-cycle request of the pass, raised only after a successful
						// format.
						OnStartPowCyc(4,"Start Power cycle");

						int seed_r = rnd.Next(10000);
						OnProgress(1,"Random Write(power cycle)");
						// Unlike mode 4 of Proc_Thread, the actual PowerCycleOnOff value is passed
						// to the _PowCyc calls here.
						r = RWModel.RandomWrite_PowCyc(loopcnt, Drive, PowerCycleOnOff, split, totalSectorNum, seed_r, StartSector, EndSector, SectorAmount, Physical, ref wtesttime, ref failCnt, ref errCnt);
						OnSavePic(3,"RWpc");
						if ( ! r )
						{
							DateTime start = System.DateTime.Now;
							double elapsedTime;
							do
							{
								elapsedTime = (DateTime.Now.Ticks - start.Ticks)/10000000.0;
							} while(idle!=0 || elapsedTime < 15.0);	// wait 15 second 
						}

						// Reset so the final sequential read starts from the initial failCnt, as
						// in the other modes.
						failCnt = 1;
						OnProgress(1,"Sequential Read(power cycle)" );
						// Besides a failed format, a failure in this read is the only one in the
						// mode that ends the test.
						r = RWModel.SequentialRead_PowCyc(loopcnt, Drive, PowerCycleOnOff, split, totalSectorNum, StartSector, EndSector, SectorAmount, Physical, ref rtesttime, ref failCnt, ref errCnt);
						OnSavePic(3,"SR");
						if ( ! r )
						{
							OnFinish(failCnt, errCnt, "");
							return;
						}

						break;
				}
			}

			//--------------------- notify test finished
			OnFinish(failCnt, errCnt, "");
		}
	}
}
