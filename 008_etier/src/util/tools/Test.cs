/*
 * A console check that prints today's and tomorrow's values from CNDate, plus lunar leap-month and
 * day counts for command-line arguments.
 */
using System;

namespace etier.util.tools
{
	
	public class Test
	{
		private static void test(string[] args)
		{

			CNDate cn = new CNDate(System.DateTime.Today);
			Console.WriteLine("今天是：" + cn.Date.ToString() + cn.GetConstellationName());
			Console.WriteLine(cn.l_GetLunarHolDay());
			Console.WriteLine(cn.GetLunarHolDay());
			// args must hold at least two entries that parse as ushort, or parsing or indexing
			// throws.
			Console.WriteLine("闰月" + cn.GetLeapMonth(ushort.Parse(args[0])));
			Console.WriteLine("2月的天数" + cn.LunarMonthDays(ushort.Parse(args[0]),ushort.Parse(args[1])));
			Console.WriteLine("天数" + cn.LunarYearDays(ushort.Parse(args[0])));
			Console.WriteLine("" + cn.FormatLunarYear());
			cn.Date = System.DateTime.Today.AddDays(1);
			Console.WriteLine("明天是：" + cn.Date.ToString() + cn.GetConstellationName());
		}

		public Test()
		{
		}
	}

}
