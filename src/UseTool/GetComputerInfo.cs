/*
 * Collects hardware details as strings: the CPU description and a driver description are read from
 * registry values, and physical memory sizes come from a memory status call, all through the
 * Win32Lib wrappers. Each registry method reads into fixed-size StringBuilder buffers and closes
 * the key only if it opened. If the open fails, the method returns an empty string.
 */
using System;
using System.Text ;

namespace UseTool
{
	/// <summary>
	/// 创建一个包含CPU信息、内存信息的类。
	/// </summary>
	public class GetComputerInfo
	{
		#region  获取cpu信息

		/// <summary>
		/// 获取CPU信息
		/// </summary>
		public string  GetCpuInfo()
		{
			string cpu = "";
			// pHKEY receives the opened key handle. Only the open's errno decides whether the
			// reads and the close run.
			int pHKEY=0,errno=0;
			errno=Win32Lib.AdvApi.RegOpenKeyEx((IntPtr)unchecked(((int)0x80000002)),"HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0" ,0, 131097,ref pHKEY);
			if (errno ==0)
			{ 
				StringBuilder strCpuType = new StringBuilder(100);
				uint typeCpuType = 1;
				uint bufSizeCpuType = 100;

				errno = Win32Lib.AdvApi.RegQueryValueEx(pHKEY,"Identifier",0,out typeCpuType,strCpuType,ref bufSizeCpuType);

				StringBuilder strCpuVendor = new StringBuilder(100);
				uint typeCpuVendor = 1;
				uint bufSizeCpuVendor = 100;

				errno = Win32Lib.AdvApi.RegQueryValueEx(pHKEY,"VendorIdentifier",0,out typeCpuVendor ,strCpuVendor,ref bufSizeCpuVendor);

				StringBuilder  strNameString = new StringBuilder(100);
				uint typeNameString = 1;
				uint bufSizeNameString = 100;

				errno = Win32Lib.AdvApi.RegQueryValueEx(pHKEY,"ProcessorNameString",0, out typeNameString,strNameString,ref bufSizeNameString);
					
				StringBuilder  strFrequency = new StringBuilder(100);
				uint typeFrequency = 1;
				uint bufSizeFrequency = 100;

				errno = Win32Lib.AdvApi.RegQueryValueEx(pHKEY,"~MHz",0,out typeFrequency ,strFrequency,ref bufSizeFrequency);

				// The result takes the form "identifier/vendor/name". Each query overwrites errno
				// without it being tested.
				cpu =strCpuType +"/"+ strCpuVendor +"/" +strNameString;	
				Win32Lib.AdvApi.RegCloseKey(pHKEY);
            }
			return cpu;
		}
		#endregion  

		#region 获取芯片组信息

		/// <summary>
		/// 获取芯片组信息
		/// </summary>
		public string GetChipset()
		{
			string chipset = "" ;
			int pHKEY = 0,errno=0;
			uint typeChipsetName =1;

			// Only subkey 0000 of this class key is read, so only that one instance's DriverDesc
			// is reported.
			errno = Win32Lib.AdvApi.RegOpenKeyEx((IntPtr)unchecked(((int)0x80000002)),"SYSTEM\\CurrentControlSet\\Control\\Class\\{4D36E96A-E325-11CE-BFC1-08002BE10318}\\0000" ,0, 131097,ref pHKEY);
			if (errno ==0)
			{ 
				StringBuilder strChipsetName = new StringBuilder(512);
				uint bufSizeChipsetName = 512;

				errno = Win32Lib.AdvApi.RegQueryValueEx(pHKEY,"DriverDesc",0,out typeChipsetName ,strChipsetName,ref bufSizeChipsetName);
				chipset = strChipsetName.ToString();
				Win32Lib.AdvApi.RegCloseKey(pHKEY);
			}
			return chipset;
		}
		#endregion

		#region  获取内存信息

		/// <summary>
		/// 获取内存信息
		/// </summary>
		public void GetMemoryInfo(ref string dwTotalPhys,ref string dwAvailPhys)
		{	
			ulong dwUse=0;

			Win32Lib.MEMORYSTATUSEX memStatus = new Win32Lib.MEMORYSTATUSEX();
			// GlobalMemoryStatusEx expects dwLength to hold the structure's size before the call.
			memStatus.dwLength = (uint)System.Runtime.InteropServices.Marshal.SizeOf(memStatus);
			Win32Lib.Kernel.GlobalMemoryStatusEx(ref memStatus);

			// Two integer divisions by 1024 give whole megabytes, truncated: 8589934592 bytes
			// gives "8192MB".
			dwUse = memStatus.ullAvailPhys/1024/1024;
			dwAvailPhys  = System.Convert.ToString(dwUse) + "MB";

			dwUse = memStatus.ullTotalPhys/1024/1024;
			dwTotalPhys = System.Convert.ToString(dwUse) + "MB";			
		}
		#endregion
	}
}
