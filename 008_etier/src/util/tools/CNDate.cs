using System;
using System.Globalization;

namespace etier.util.tools
{
	/// <summary>
	/// 农历日期：the Chinese lunar date of a (solar) Date, its holidays, year name and the sign of
	/// the zodiac, through the framework's ChineseLunisolarCalendar.
	/// </summary>
	public class CNDate
	{
		private static readonly ChineseLunisolarCalendar s_calendar = new ChineseLunisolarCalendar();
		private static readonly string[] STEMS = { "甲", "乙", "丙", "丁", "戊", "己", "庚", "辛", "壬", "癸" };
		private static readonly string[] BRANCHES = { "子", "丑", "寅", "卯", "辰", "巳", "午", "未", "申", "酉", "戌", "亥" };
		private static readonly string[] ANIMALS = { "鼠", "牛", "虎", "兔", "龙", "蛇", "马", "羊", "猴", "鸡", "狗", "猪" };
		private static readonly string[] CONSTELLATIONS = { "摩羯座", "水瓶座", "双鱼座", "白羊座", "金牛座", "双子座", "巨蟹座", "狮子座", "处女座", "天秤座", "天蝎座", "射手座", "摩羯座" };
		// The day of each month on which the next sign begins (January 20: 水瓶座, ...).
		private static readonly int[] CONSTELLATIONDAYS = { 20, 19, 21, 20, 21, 22, 23, 23, 23, 24, 23, 22 };

		private DateTime _date;

		public CNDate(DateTime date)
		{
			_date = date;
		}

		public DateTime Date
		{
			get { return _date; }
			set { _date = value; }
		}

		/// <summary>
		/// The lunar year of Date.
		/// </summary>
		public int LunarYear
		{
			get { return s_calendar.GetYear(_date); }
		}

		/// <summary>
		/// The lunar month of Date (1 to 12; a leap month has the number of the month it follows).
		/// </summary>
		public int LunarMonth
		{
			get { return ToMonthNumber(s_calendar.GetYear(_date), s_calendar.GetMonth(_date)); }
		}

		/// <summary>
		/// Whether Date falls in a leap month.
		/// </summary>
		public bool IsLeapMonth
		{
			get
			{
				int year = s_calendar.GetYear(_date);
				return s_calendar.IsLeapMonth(year, s_calendar.GetMonth(_date));
			}
		}

		public int LunarDay
		{
			get { return s_calendar.GetDayOfMonth(_date); }
		}

		/// <summary>
		/// The leap month of the lunar year (the number of the month it repeats); 0 for none.
		/// </summary>
		public int GetLeapMonth(ushort year)
		{
			int index = s_calendar.GetLeapMonth(year);
			return index == 0 ? 0 : index - 1;
		}

		/// <summary>
		/// The days of the (not leap) lunar month of the year.
		/// </summary>
		public int LunarMonthDays(ushort year, ushort month)
		{
			int leap = s_calendar.GetLeapMonth(year);
			int index = (leap > 0 && month >= leap) ? month + 1 : month;
			return s_calendar.GetDaysInMonth(year, index);
		}

		/// <summary>
		/// The days of the lunar year.
		/// </summary>
		public int LunarYearDays(ushort year)
		{
			return s_calendar.GetDaysInYear(year);
		}

		/// <summary>
		/// The year of Date by stem and branch, with its animal: 甲子年(鼠).
		/// </summary>
		public string FormatLunarYear()
		{
			int year = s_calendar.GetYear(_date);
			int n = s_calendar.GetSexagenaryYear(_date);
			int stem = s_calendar.GetCelestialStem(n) - 1;
			int branch = s_calendar.GetTerrestrialBranch(n) - 1;
			return STEMS[stem] + BRANCHES[branch] + "年(" + ANIMALS[branch] + ")";
		}

		/// <summary>
		/// The sign of the zodiac of Date.
		/// </summary>
		public string GetConstellationName()
		{
			int m = _date.Month - 1;
			return _date.Day < CONSTELLATIONDAYS[m] ? CONSTELLATIONS[m] : CONSTELLATIONS[m + 1];
		}

		/// <summary>
		/// The holiday of the solar calendar on Date; empty for none.
		/// </summary>
		public string GetLunarHolDay()
		{
			switch (_date.Month * 100 + _date.Day)
			{
				case 101: return "元旦";
				case 214: return "情人节";
				case 308: return "妇女节";
				case 312: return "植树节";
				case 501: return "劳动节";
				case 504: return "青年节";
				case 601: return "儿童节";
				case 701: return "建党节";
				case 801: return "建军节";
				case 910: return "教师节";
				case 1001: return "国庆节";
				case 1225: return "圣诞节";
			}
			return "";
		}

		/// <summary>
		/// The holiday of the lunar calendar on Date; empty for none.
		/// </summary>
		public string l_GetLunarHolDay()
		{
			if (IsLeapMonth)
				return "";
			int month = LunarMonth;
			int day = LunarDay;
			if (month == 12 && day == LunarMonthDays((ushort)LunarYear, 12))
				return "除夕";
			switch (month * 100 + day)
			{
				case 101: return "春节";
				case 115: return "元宵节";
				case 505: return "端午节";
				case 707: return "七夕";
				case 715: return "中元节";
				case 815: return "中秋节";
				case 909: return "重阳节";
				case 1208: return "腊八节";
				case 1223: return "小年";
			}
			return "";
		}

		/// <summary>
		/// The lunar date of a solar date, as yyyy-MM-dd.
		/// </summary>
		public static string GetLunarDate(DateTime date)
		{
			CNDate cn = new CNDate(date);
			return cn.LunarYear.ToString("0000") + "-" + cn.LunarMonth.ToString("00") + "-" + cn.LunarDay.ToString("00");
		}

		/// <summary>
		/// The lunar date of a solar date given as text, as yyyy-MM-dd.
		/// </summary>
		public static string GetLunarDate(string date)
		{
			return GetLunarDate(Convert.ToDateTime(date));
		}

		private static int ToMonthNumber(int year, int index)
		{
			int leap = s_calendar.GetLeapMonth(year);
			return (leap > 0 && index >= leap) ? index - 1 : index;
		}
	}
}
