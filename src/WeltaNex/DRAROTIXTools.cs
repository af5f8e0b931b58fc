using System;
using System.Windows.Forms;

namespace WeltaNex
{
    public delegate void TestEvent_Finish(int nCode, int nErrCount, string sInfo);
    public delegate void TestEvent_Progress(int nCode, string sInfo);
    public delegate void TestEvent_SavePic(int nCode, string sPhase);
    public delegate void TestEvent_StartPowerCycle(int nCode, string sInfo);
    public delegate void TestEvent_MRWFinish(int nNumber, int nStatus, string sInfo);
    public delegate void TestEvent_LBARW(int nCode, string sInfo, byte[] data);

    public partial class DRAROTIXTools : Form
    {
        public static uint[] Smart_InitialInvalidBlock = new uint[26];
        public static uint[] Smart_SpareBlock = new uint[26];
        public static uint[] Smart_AverageEraseCount = new uint[26];
    }
}
