/*
 * Declares SkyMediW native calls. Initial fills a device number by reference, and the others take
 * it to read or write a hidden area or read a serial number.
 */
using System;
using System.Runtime.InteropServices;

namespace USBKey
{
    class KeyClass
    {
        [DllImport("SkyMediW.dll")]
        public static extern Int32 Initial(ref byte Dev);

        [DllImport("SkyMediW.dll")]
        public static extern Int32 ReadHiddenArea(byte Dev, [Out] byte[] rData);

        [DllImport("SkyMediW.dll")]
        public static extern Int32 WriteHiddenArea(byte Dev, byte[] wData);

        [DllImport("SkyMediW.dll")]
        public static extern Int32 ReadSerialNumber(byte Dev, [Out] byte[] SerialNumber);
    }
}
