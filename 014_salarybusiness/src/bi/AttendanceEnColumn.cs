/*
 * Database column names of the monthly attendance table, one row per employee and month. There are
 * four key columns, sixty generic numeric-named slots att00 to att59 and a description column.
 * Columns lists all sixty-five names in table order and pairs them by index with
 * AttendanceCnColumn.Columns. Any code that walks Columns, such as building a column list, sees
 * the slots in ascending order.
 */
#pragma warning disable 1591
namespace salary.business.bi
{
	/// <summary>
	/// 月人员考勤表的英文字段名列表.
	/// </summary>
	public struct AttendanceEnColumn
	{
		public const string ATTENDANCEID = "attendanceid";
		public const string WORKMONTH = "workmonth";
		public const string EMPLOYEEID = "employeeid";
		public const string EMPLOYEENO = "employeeno";
		/// <summary>
		/// The slot names follow the pattern att plus a two-digit index from 00 to 59; the Chinese
		/// side reuses the same strings.
		/// </summary>
		public const string ATT00 = "att00";
		public const string ATT01 = "att01";
		public const string ATT02 = "att02";
		public const string ATT03 = "att03";
		public const string ATT04 = "att04";
		public const string ATT05 = "att05";
		public const string ATT06 = "att06";
		public const string ATT07 = "att07";
		public const string ATT08 = "att08";
		public const string ATT09 = "att09";
		public const string ATT10 = "att10";
		public const string ATT11 = "att11";
		public const string ATT12 = "att12";
		public const string ATT13 = "att13";
		public const string ATT14 = "att14";
		public const string ATT15 = "att15";
		public const string ATT16 = "att16";
		public const string ATT17 = "att17";
		public const string ATT18 = "att18";
		public const string ATT19 = "att19";
		public const string ATT20 = "att20";
		public const string ATT21 = "att21";
		public const string ATT22 = "att22";
		public const string ATT23 = "att23";
		public const string ATT24 = "att24";
		public const string ATT25 = "att25";
		public const string ATT26 = "att26";
		public const string ATT27 = "att27";
		public const string ATT28 = "att28";
		public const string ATT29 = "att29";
		public const string ATT30 = "att30";
		public const string ATT31 = "att31";
		public const string ATT32 = "att32";
		public const string ATT33 = "att33";
		public const string ATT34 = "att34";
		public const string ATT35 = "att35";
		public const string ATT36 = "att36";
		public const string ATT37 = "att37";
		public const string ATT38 = "att38";
		public const string ATT39 = "att39";
		public const string ATT40 = "att40";
		public const string ATT41 = "att41";
		public const string ATT42 = "att42";
		public const string ATT43 = "att43";
		public const string ATT44 = "att44";
		public const string ATT45 = "att45";
		public const string ATT46 = "att46";
		public const string ATT47 = "att47";
		public const string ATT48 = "att48";
		public const string ATT49 = "att49";
		public const string ATT50 = "att50";
		public const string ATT51 = "att51";
		public const string ATT52 = "att52";
		public const string ATT53 = "att53";
		public const string ATT54 = "att54";
		public const string ATT55 = "att55";
		public const string ATT56 = "att56";
		public const string ATT57 = "att57";
		public const string ATT58 = "att58";
		public const string ATT59 = "att59";
		/// <summary>
		/// Last column of the table; the Chinese side labels it with a remark heading.
		/// </summary>
		public const string DESCRIPTION = "description";
		/// <summary>
		/// 4 key names, then 60 slots, then DESCRIPTION, for 65 entries. A slot added to one array
		/// but not the other breaks the index pairing with AttendanceCnColumn.Columns.
		/// </summary>
		public static readonly string[] Columns = new string[] 
		{
		 ATTENDANCEID
		,WORKMONTH
		,EMPLOYEEID
		,EMPLOYEENO
		,ATT00
		,ATT01
		,ATT02
		,ATT03
		,ATT04
		,ATT05
		,ATT06
		,ATT07
		,ATT08
		,ATT09
		,ATT10
		,ATT11
		,ATT12
		,ATT13
		,ATT14
		,ATT15
		,ATT16
		,ATT17
		,ATT18
		,ATT19
		,ATT20
		,ATT21
		,ATT22
		,ATT23
		,ATT24
		,ATT25
		,ATT26
		,ATT27
		,ATT28
		,ATT29
		,ATT30
		,ATT31
		,ATT32
		,ATT33
		,ATT34
		,ATT35
		,ATT36
		,ATT37
		,ATT38
		,ATT39
		,ATT40
		,ATT41
		,ATT42
		,ATT43
		,ATT44
		,ATT45
		,ATT46
		,ATT47
		,ATT48
		,ATT49
		,ATT50
		,ATT51
		,ATT52
		,ATT53
		,ATT54
		,ATT55
		,ATT56
		,ATT57
		,ATT58
		,ATT59
		,DESCRIPTION};
	

	}
}
