/*
 * Holds the column header names for a grid of shift details. Each constant's value is the same as
 * its identifier, so code can name a column with a compile-time constant that matches the header
 * text exactly.
 */
using System.Data.SqlClient;


namespace att.business.dataset
{
	/// <summary>
	/// 班次详细显示列名。
	/// </summary>
    public struct DSShiftDetailColumn
	{
        /// <summary>
        /// 天号 (day number) and 名称 (name) identify a row. The numbered constants that follow give
        /// ten slots. Each slot has a 时段 (period), a 上班 (clock-in) and a 下班 (clock-out) column, for
        /// example 时段3, 上班3 and 下班3.
        /// </summary>
        public const string 天号 = "天号";
        public const string 名称 = "名称";
        public const string 时段1 = "时段1";
        public const string 时段2 = "时段2";
        public const string 时段3 = "时段3";
        public const string 时段4 = "时段4";
        public const string 时段5 = "时段5";
        public const string 上班1 = "上班1";
        public const string 下班1 = "下班1";
        public const string 上班2 = "上班2";
        public const string 下班2 = "下班2";
        public const string 上班3 = "上班3";
        public const string 下班3 = "下班3";
        public const string 上班4 = "上班4";
        public const string 下班4 = "下班4";
        public const string 上班5 = "上班5";
        public const string 下班5 = "下班5";
        /// <summary>
        /// For slots 6 to 10, 时段 is declared after its 上班/下班 pair. Slots 1 to 5 declare all their
        /// 时段 constants first. The order has no effect on the values.
        /// </summary>
        public const string 上班6 = "上班6";
        public const string 下班6 = "下班6";
        public const string 时段6 = "时段6";
        public const string 上班7 = "上班7";
        public const string 下班7 = "下班7";
        public const string 时段7 = "时段7";
        public const string 上班8 = "上班8";
        public const string 下班8 = "下班8";
        public const string 时段8 = "时段8";
        public const string 上班9 = "上班9";
        public const string 下班9 = "下班9";
        public const string 时段9 = "时段9";
        public const string 上班10 = "上班10";
        public const string 下班10 = "下班10";
        public const string 时段10 = "时段10";
	}
}
