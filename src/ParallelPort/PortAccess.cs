using System.Runtime.InteropServices;

namespace ParallelPort
{
    /// <summary>
    /// Only an empty constructor is declared, so an instance carries no state.
    /// </summary>
    class PortAccess
    {
        public PortAccess()
        {
        }

        // The WinIo port library: initialise it once, write a port value of bSize bytes, shut it down.
        [DllImport("WinIo.dll")]
        public static extern bool InitializeWinIo();

        [DllImport("WinIo.dll")]
        public static extern bool SetPortVal(ushort wPortAddr, uint dwPortVal, byte bSize);

        [DllImport("WinIo.dll")]
        public static extern void ShutdownWinIo();
    }
}
