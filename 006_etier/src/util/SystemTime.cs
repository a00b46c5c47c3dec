/*
 * Sets the machine's local clock through the Win32 SetLocalTime call, copying a DateTime into the
 * SYSTEMTIME layout that call expects.
 */
using System;
using System.Runtime.InteropServices;

namespace etier.util
{
	/// <summary>
	/// 时间操作类
	/// </summary>
	public class SystemTime
	{
		// 定义系统时间结构
		private struct SYSTEMTIME 
		{ 
			/// <summary>
			/// Eight 16-bit fields in the order of the Win32 SYSTEMTIME structure; the order must
			/// stay fixed because the struct is passed to SetLocalTime by reference.
			/// </summary>
			public short year; 
			public short month; 
			public short dayOfWeek; 
			public short day; 
			public short hour; 
			public short minute; 
			public short second; 
			public short milliseconds; 
		} 

		// 从系统Kernel32.dll中引入设置系统时间的API函数声明
		[DllImport("Kernel32.dll")]
		private static extern bool SetLocalTime(ref SYSTEMTIME time); 

		public SystemTime()
		{
		}

		/// <summary>
		/// 设置系统时间
		/// </summary>
		/// <param name="dt"></param>
		public static void SetDateTime(DateTime dt)
		{
			// 定义日期时间变量
			SYSTEMTIME st;
			st.year = (short)dt.Year; 
			st.month = (short)dt.Month; 
			st.dayOfWeek = (short)dt.DayOfWeek;
			st.day = (short)dt.Day;

			//如果时、分、秒均为0，那么则使用当前时间
			if(dt.Hour==0 && dt.Minute==0 && dt.Second==0)
			{
				st.hour = (short)DateTime.Now.Hour;
				st.minute = (short)DateTime.Now.Minute;    
				st.second = (short)DateTime.Now.Second; 
				st.milliseconds = (short)DateTime.Now.Millisecond; 
			}
			else
			{
				st.hour = (short)dt.Hour;
				st.minute = (short)dt.Minute;    
				st.second = (short)dt.Second; 
				st.milliseconds = (short)dt.Millisecond; 
			}

			// 调用设置系统时间的API函数声明设置系统时间
			SetLocalTime(ref st);	
		}
	}
}
