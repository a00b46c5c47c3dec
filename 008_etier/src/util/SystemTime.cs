/*
 * Sets the Windows local clock through kernel32's SetLocalTime by copying a DateTime into the
 * native SYSTEMTIME struct. If the hour, minute and second are all zero, the value is treated as a
 * date only, and the current time of day is kept.
 */
using System;
using System.Runtime.InteropServices;

namespace etier.util
{
	public class SystemTime
	{
		/// <summary>
		/// Sequential layout and this field order must match the native SYSTEMTIME (eight 16-bit
		/// fields), or SetLocalTime would read the wrong values.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct SYSTEMTIME
		{
			public short year;
			public short month;
			public short dayOfWeek;
			public short day;
			public short hour;
			public short minute;
			public short second;
			public short milliseconds;
		}

		[DllImport("kernel32.dll")]
		static extern bool SetLocalTime(
			ref SYSTEMTIME time // new local time
			);

		public SystemTime(){}

		/// <summary>
		/// Set the system date
		/// </summary>
		/// <param name="dt">The date and time to set</param>
		public static void SetDateTime(System.DateTime dt)
		{
			SYSTEMTIME st;

			st.year=(Int16)dt.Year;
			st.month=(Int16)dt.Month;
			st.dayOfWeek=(Int16)dt.DayOfWeek;
			st.day=(Int16)dt.Day;
			if(dt.Hour==0 && dt.Minute==0  && dt.Second==0)
			{
				st.hour=(Int16)System.DateTime.Now.Hour;
				st.minute=(Int16)System.DateTime.Now.Minute;
				st.second=(Int16)System.DateTime.Now.Second;
				st.milliseconds=(Int16)System.DateTime.Now.Millisecond;
			}
			else
			{
				st.hour=(Int16)dt.Hour;
				st.minute=(Int16)dt.Minute;
				st.second=(Int16)dt.Second;
				st.milliseconds=(Int16)dt.Millisecond;
			}
			SetLocalTime(ref st);
		}
	}
}
