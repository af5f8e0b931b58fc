/*
 * Wraps the Win32 private profile calls, so one INI file, fixed at construction, is written and
 * read by section and key.
 */
using System.Text;

namespace UseTool
{
	/// <summary>
	/// 创建一个INI文件读写类。
	/// </summary>
	public class IniFile
	{
		private string sPath;

		//类的构造函数，传递INI文件的路径和文件名
		public IniFile(string IniPath)
		{
			sPath=IniPath;
		}

		//写INI文件
		public void WriteValue(string Section,string Key,string Value)
		{
			Win32Lib.Kernel.WritePrivateProfileString(Section,Key,Value,this.sPath);
		}

		//读取INI文件
		public string ReadValue(string Section,string Key)
		{ 
			StringBuilder temp=new StringBuilder(255);
			// A missing key yields the "" default. Values are capped by the 255-character buffer.
			Win32Lib.Kernel.GetPrivateProfileString(Section,Key,"",temp, 255, this.sPath);
			return temp.ToString();
		}
	}
}
