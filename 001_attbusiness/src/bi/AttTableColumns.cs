/*
 * Holds the column names of the attendance tables and matching display labels, all as compile-time
 * string constants grouped into structs. Each ...EnColumn struct names a table's fields with
 * lowercase ASCII strings. The ...CnColumn struct with the same prefix gives a Chinese label for
 * each of those fields, under the same constant names. Every struct also has a static Columns
 * array that repeats its constants' values in declaration order, so the same index in an En array
 * and in its Cn partner refers to the same field. None of the structs holds instance data or has
 * methods; the only work done at run time is building each array once, when its type is first
 * used.
 */
namespace  att.business.bi
{
	/// <summary>
	/// Stored names for the AddCheckBill rows, 17 in all: a key, the employee, a date, ten numbered
	/// time slots, then description, status, auditor and type. The struct only groups the names,
	/// because every member is const or static; a value such as default(AddCheckBillEnColumn)
	/// carries no data.
	/// </summary>
	public struct AddCheckBillEnColumn
	{
				/// <summary>
				/// Const strings are copied into each assembly that reads them when that assembly
				/// is compiled. Renaming a column here therefore reaches callers in other
				/// assemblies only after they are rebuilt, while the Columns array below is read at
				/// run time.
				/// </summary>
				public const string ADDCHECKBILLID = "addcheckbillid";
		public const string EMPLOYEEID = "employeeid";
		public const string CHECKDATE = "checkdate";
		/// <summary>
		/// CHECKTIME1 to CHECKTIME10 are ten separate columns rather than one list. Code that walks
		/// them has to build the names from the number or take positions 3 to 12 of Columns; for
		/// example, CHECKTIME5 is at index 7.
		/// </summary>
		public const string CHECKTIME1 = "checktime1";
		public const string CHECKTIME2 = "checktime2";
		public const string CHECKTIME3 = "checktime3";
		public const string CHECKTIME4 = "checktime4";
		public const string CHECKTIME5 = "checktime5";
		public const string CHECKTIME6 = "checktime6";
		public const string CHECKTIME7 = "checktime7";
		public const string CHECKTIME8 = "checktime8";
		public const string CHECKTIME9 = "checktime9";
		public const string CHECKTIME10 = "checktime10";
		public const string DESCRIPTION = "description";
		public const string STATUS = "status";
		public const string AUDITOR = "auditor";
		public const string ADDCHECKTYPE = "addchecktype";

		/// <summary>
		/// Written out as literals rather than built from the constants above, so a change to a
		/// constant has to be repeated here by hand, or the array and the const will name different
		/// columns. readonly fixes only the array reference: any caller can still overwrite an
		/// element, and that change is seen by every other reader.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"addcheckbillid",
			"employeeid",
			"checkdate",
			"checktime1",
			"checktime2",
			"checktime3",
			"checktime4",
			"checktime5",
			"checktime6",
			"checktime7",
			"checktime8",
			"checktime9",
			"checktime10",
			"description",
			"status",
			"auditor",
			"addchecktype",
		};
	}

	/// <summary>
	/// Labels for the AddCheckBill fields, under the same constant names as AddCheckBillEnColumn. A
	/// caller can switch between the stored name and the label by changing only the struct name,
	/// for example AddCheckBillEnColumn.STATUS versus AddCheckBillCnColumn.STATUS.
	/// </summary>
	public struct AddCheckBillCnColumn
	{
				/// <summary>
				/// The same constant name holds different strings in the En struct and in this
				/// struct. To match a field across the pair, use the constant name or the array
				/// index, not the string values.
				/// </summary>
				public const string ADDCHECKBILLID = "补签编号";
		public const string EMPLOYEEID = "员工编号";
		public const string CHECKDATE = "补签日期";
		public const string CHECKTIME1 = "补签时间1";
		public const string CHECKTIME2 = "补签时间2";
		public const string CHECKTIME3 = "补签时间3";
		public const string CHECKTIME4 = "补签时间4";
		public const string CHECKTIME5 = "补签时间5";
		public const string CHECKTIME6 = "补签时间6";
		public const string CHECKTIME7 = "补签时间7";
		public const string CHECKTIME8 = "补签时间8";
		public const string CHECKTIME9 = "补签时间9";
		public const string CHECKTIME10 = "补签时间10";
		public const string DESCRIPTION = "备注";
		public const string STATUS = "状态";
		public const string AUDITOR = "审核人";
		public const string ADDCHECKTYPE = "补签类型";

		/// <summary>
		/// Same 17-entry order as AddCheckBillEnColumn.Columns. For example, index 2 gives
		/// "checkdate" in that array and the CHECKDATE label in this one, and index 16 gives the
		/// ADDCHECKTYPE entry in both.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"补签编号",
			"员工编号",
			"补签日期",
			"补签时间1",
			"补签时间2",
			"补签时间3",
			"补签时间4",
			"补签时间5",
			"补签时间6",
			"补签时间7",
			"补签时间8",
			"补签时间9",
			"补签时间10",
			"备注",
			"状态",
			"审核人",
			"补签类型",
		};
	}

	/// <summary>
	/// Six stored column names for AttChangeBill. The string "attchangebillid" is also a column of
	/// AttChangeEmployeeEnColumn, where it sits beside an employeeid. Within this code, that shared
	/// string is the only link between the two structs.
	/// </summary>
	public struct AttChangeBillEnColumn
	{
				public const string ATTCHANGEBILLID = "attchangebillid";
		public const string CHANGEBILLNO = "changebillno";
		public const string CHANGETYPE = "changetype";
		public const string REASON = "reason";
		public const string STATUS = "status";
		public const string AUDITOR = "auditor";

		/// <summary>
		/// Six entries, one for each constant and in the same order. Index 0 is the ATTCHANGEBILLID
		/// value and index 5 is AUDITOR.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"attchangebillid",
			"changebillno",
			"changetype",
			"reason",
			"status",
			"auditor",
		};
	}

	/// <summary>
	/// The label for ATTCHANGEBILLID here is the same string as ATTCHANGEBILLID in
	/// AttChangeEmployeeCnColumn. Labels can repeat across tables, so a label on its own does not
	/// tell which struct it came from.
	/// </summary>
	public struct AttChangeBillCnColumn
	{
				public const string ATTCHANGEBILLID = "调班登记编号";
		public const string CHANGEBILLNO = "调班单号";
		public const string CHANGETYPE = "调班类型";
		public const string REASON = "调班原因";
		public const string STATUS = "状态";
		public const string AUDITOR = "审核人";

		/// <summary>
		/// Parallel to AttChangeBillEnColumn.Columns, index for index, from 0 to 5.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"调班登记编号",
			"调班单号",
			"调班类型",
			"调班原因",
			"状态",
			"审核人",
		};
	}

	/// <summary>
	/// Three stored names: this table's own key, the change bill's key, and the employee. The
	/// second and third strings also appear as column names in other structs in this file.
	/// </summary>
	public struct AttChangeEmployeeEnColumn
	{
				public const string ATTCHANGEEMPLOYEEID = "attchangeemployeeid";
		public const string ATTCHANGEBILLID = "attchangebillid";
		public const string EMPLOYEEID = "employeeid";

		/// <summary>
		/// Three entries in constant order. Index 1 holds "attchangebillid", the same string as
		/// index 0 of AttChangeBillEnColumn.Columns.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"attchangeemployeeid",
			"attchangebillid",
			"employeeid",
		};
	}

	/// <summary>
	/// Labels for the three AttChangeEmployee fields. EMPLOYEEID uses the same label as EMPLOYEEID
	/// in the other Cn structs of this file that define it.
	/// </summary>
	public struct AttChangeEmployeeCnColumn
	{
				public const string ATTCHANGEEMPLOYEEID = "调班登记员工编号";
		public const string ATTCHANGEBILLID = "调班登记编号";
		public const string EMPLOYEEID = "员工编号";

		/// <summary>
		/// Index i here corresponds to index i of AttChangeEmployeeEnColumn.Columns, for i from 0
		/// to 2.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"调班登记员工编号",
			"调班登记编号",
			"员工编号",
		};
	}

	/// <summary>
	/// Sixteen stored names for AttClass. They cover check-in and check-out times, a start and an
	/// end bound for each, a display colour, two ignore settings, two need flags, two count
	/// settings and a description. Only the names are fixed here; this code sets no type or unit
	/// for the stored values.
	/// </summary>
	public struct AttClassEnColumn
	{
				public const string ATTCLASSID = "attclassid";
		public const string ATTCLASSNAME = "attclassname";
		public const string CHECKINTIME = "checkintime";
		public const string CHECKOUTTIME = "checkouttime";
		/// <summary>
		/// STARTCHECKIN, ENDCHECKIN, STARTCHECKOUT and ENDCHECKOUT take indexes 4 to 7 of Columns,
		/// right after CHECKINTIME at 2 and CHECKOUTTIME at 3.
		/// </summary>
		public const string STARTCHECKIN = "startcheckin";
		public const string ENDCHECKIN = "endcheckin";
		public const string STARTCHECKOUT = "startcheckout";
		public const string ENDCHECKOUT = "endcheckout";
		public const string DISPLAYCOLOR = "displaycolor";
		public const string LATEIGNORE = "lateignore";
		public const string LEAVEIGNORE = "leaveignore";
		public const string NEEDCHECKIN = "needcheckin";
		public const string NEEDCHECKOUT = "needcheckout";
		public const string COUNTDAY = "countday";
		public const string COUNTMINUTE = "countminute";
		public const string DESCRIPTION = "description";

		/// <summary>
		/// Index 0 is attclassid and index 15 is description. Callers that map columns by position
		/// depend on this order staying the same as the constants.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"attclassid",
			"attclassname",
			"checkintime",
			"checkouttime",
			"startcheckin",
			"endcheckin",
			"startcheckout",
			"endcheckout",
			"displaycolor",
			"lateignore",
			"leaveignore",
			"needcheckin",
			"needcheckout",
			"countday",
			"countminute",
			"description",
		};
	}

	/// <summary>
	/// Labels for the sixteen AttClass fields, under the same constant names as AttClassEnColumn.
	/// Here every constant has a label different from its stored name.
	/// </summary>
	public struct AttClassCnColumn
	{
				public const string ATTCLASSID = "时段编号";
		public const string ATTCLASSNAME = "时段名称";
		public const string CHECKINTIME = "上班时间";
		public const string CHECKOUTTIME = "下班时间";
		public const string STARTCHECKIN = "开始签到时间";
		public const string ENDCHECKIN = "结束签到时间";
		public const string STARTCHECKOUT = "开始签退时间";
		public const string ENDCHECKOUT = "结束签退时间";
		public const string DISPLAYCOLOR = "显示颜色";
		public const string LATEIGNORE = "迟到忽略分数";
		public const string LEAVEIGNORE = "早退忽略分数";
		public const string NEEDCHECKIN = "是否必须签到";
		public const string NEEDCHECKOUT = "是否必须签退";
		public const string COUNTDAY = "计工作日";
		public const string COUNTMINUTE = "计工作分数";
		public const string DESCRIPTION = "备注";

		/// <summary>
		/// Sixteen entries, in the same order as AttClassEnColumn.Columns. For example, index 9 is
		/// LATEIGNORE in both arrays.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"时段编号",
			"时段名称",
			"上班时间",
			"下班时间",
			"开始签到时间",
			"结束签到时间",
			"开始签退时间",
			"结束签退时间",
			"显示颜色",
			"迟到忽略分数",
			"早退忽略分数",
			"是否必须签到",
			"是否必须签退",
			"计工作日",
			"计工作分数",
			"备注",
		};
	}

	/// <summary>
	/// 87 stored names for the daily report. They are made up of four identity fields, five in/out
	/// pairs, att00 to att49, attstring00 to attstring09, status, description, five attclass slots,
	/// five countovertime slots and dayofweek. The position arithmetic in the comments below
	/// depends on this order.
	/// </summary>
	public struct AttDailyReportEnColumn
	{
				public const string ATTDAILYREPORTID = "attdailyreportid";
		public const string EMPLOYEEID = "employeeid";
		public const string REPORTDATE = "reportdate";
		public const string SHIFTNAME = "shiftname";
		/// <summary>
		/// In Columns the in/out fields alternate (in1, out1, in2, out2 and so on). Pair k
		/// therefore sits at indexes 2+2k and 3+2k; for example, pair 3 is at indexes 8 and 9.
		/// </summary>
		public const string IN1 = "in1";
		public const string OUT1 = "out1";
		public const string IN2 = "in2";
		public const string OUT2 = "out2";
		public const string IN3 = "in3";
		public const string OUT3 = "out3";
		public const string IN4 = "in4";
		public const string OUT4 = "out4";
		public const string IN5 = "in5";
		public const string OUT5 = "out5";
		/// <summary>
		/// att00 to att49 are numbered slots with no field-specific name. att00 is at index 14 of
		/// Columns, so attNN is at index 14+NN; for example, att49 is at 63.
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
		/// <summary>
		/// attstring00 to attstring09 come straight after att49, at indexes 64 to 73, so
		/// attstringNN is at index 64+NN.
		/// </summary>
		public const string ATTSTRING00 = "attstring00";
		public const string ATTSTRING01 = "attstring01";
		public const string ATTSTRING02 = "attstring02";
		public const string ATTSTRING03 = "attstring03";
		public const string ATTSTRING04 = "attstring04";
		public const string ATTSTRING05 = "attstring05";
		public const string ATTSTRING06 = "attstring06";
		public const string ATTSTRING07 = "attstring07";
		public const string ATTSTRING08 = "attstring08";
		public const string ATTSTRING09 = "attstring09";
		/// <summary>
		/// status and description sit between the string slots and the attclass slots, at indexes
		/// 74 and 75, not at the end of the list.
		/// </summary>
		public const string STATUS = "status";
		public const string DESCRIPTION = "description";
		/// <summary>
		/// ATTCLASS1 to ATTCLASS5 take indexes 76 to 80, and COUNTOVERTIME1 to COUNTOVERTIME5 take
		/// 81 to 85. Both are numbered from 1, like the in/out pairs, while the att and attstring
		/// slots are numbered from 00.
		/// </summary>
		public const string ATTCLASS1 = "attclass1";
		public const string ATTCLASS2 = "attclass2";
		public const string ATTCLASS3 = "attclass3";
		public const string ATTCLASS4 = "attclass4";
		public const string ATTCLASS5 = "attclass5";
		public const string COUNTOVERTIME1 = "countovertime1";
		public const string COUNTOVERTIME2 = "countovertime2";
		public const string COUNTOVERTIME3 = "countovertime3";
		public const string COUNTOVERTIME4 = "countovertime4";
		public const string COUNTOVERTIME5 = "countovertime5";
		/// <summary>
		/// dayofweek is the last entry, at index 86.
		/// </summary>
		public const string DAYOFWEEK = "dayofweek";

		/// <summary>
		/// 87 entries. The index formulas above hold only while this literal keeps the same order
		/// as the constants.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"attdailyreportid",
			"employeeid",
			"reportdate",
			"shiftname",
			"in1",
			"out1",
			"in2",
			"out2",
			"in3",
			"out3",
			"in4",
			"out4",
			"in5",
			"out5",
			"att00",
			"att01",
			"att02",
			"att03",
			"att04",
			"att05",
			"att06",
			"att07",
			"att08",
			"att09",
			"att10",
			"att11",
			"att12",
			"att13",
			"att14",
			"att15",
			"att16",
			"att17",
			"att18",
			"att19",
			"att20",
			"att21",
			"att22",
			"att23",
			"att24",
			"att25",
			"att26",
			"att27",
			"att28",
			"att29",
			"att30",
			"att31",
			"att32",
			"att33",
			"att34",
			"att35",
			"att36",
			"att37",
			"att38",
			"att39",
			"att40",
			"att41",
			"att42",
			"att43",
			"att44",
			"att45",
			"att46",
			"att47",
			"att48",
			"att49",
			"attstring00",
			"attstring01",
			"attstring02",
			"attstring03",
			"attstring04",
			"attstring05",
			"attstring06",
			"attstring07",
			"attstring08",
			"attstring09",
			"status",
			"description",
			"attclass1",
			"attclass2",
			"attclass3",
			"attclass4",
			"attclass5",
			"countovertime1",
			"countovertime2",
			"countovertime3",
			"countovertime4",
			"countovertime5",
			"dayofweek",
		};
	}

	/// <summary>
	/// Labels for the daily report. ATT00 to ATT49 and ATTSTRING00 to ATTSTRING09 keep the same
	/// lowercase strings as the En struct, so at indexes 14 to 73 the En and Cn arrays hold equal
	/// values. The other fields get separate labels.
	/// </summary>
	public struct AttDailyReportCnColumn
	{
				public const string ATTDAILYREPORTID = "考勤日报编号";
		public const string EMPLOYEEID = "员工编号";
		public const string REPORTDATE = "考勤日期";
		public const string SHIFTNAME = "班次";
		/// <summary>
		/// IN1 to OUT5 alternate here just as in the En struct, so the index formula for pair k
		/// holds for this array too.
		/// </summary>
		public const string IN1 = "上班1";
		public const string OUT1 = "下班1";
		public const string IN2 = "上班2";
		public const string OUT2 = "下班2";
		public const string IN3 = "上班3";
		public const string OUT3 = "下班3";
		public const string IN4 = "上班4";
		public const string OUT4 = "下班4";
		public const string IN5 = "上班5";
		public const string OUT5 = "下班5";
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
		public const string ATTSTRING00 = "attstring00";
		public const string ATTSTRING01 = "attstring01";
		public const string ATTSTRING02 = "attstring02";
		public const string ATTSTRING03 = "attstring03";
		public const string ATTSTRING04 = "attstring04";
		public const string ATTSTRING05 = "attstring05";
		public const string ATTSTRING06 = "attstring06";
		public const string ATTSTRING07 = "attstring07";
		public const string ATTSTRING08 = "attstring08";
		public const string ATTSTRING09 = "attstring09";
		/// <summary>
		/// STATUS and DESCRIPTION use the same labels as STATUS and DESCRIPTION in most of the
		/// other Cn structs in this file.
		/// </summary>
		public const string STATUS = "状态";
		public const string DESCRIPTION = "备注";
		public const string ATTCLASS1 = "时段1";
		public const string ATTCLASS2 = "时段2";
		public const string ATTCLASS3 = "时段3";
		public const string ATTCLASS4 = "时段4";
		public const string ATTCLASS5 = "时段5";
		public const string COUNTOVERTIME1 = "计加班1";
		public const string COUNTOVERTIME2 = "计加班2";
		public const string COUNTOVERTIME3 = "计加班3";
		public const string COUNTOVERTIME4 = "计加班4";
		public const string COUNTOVERTIME5 = "计加班5";
		public const string DAYOFWEEK = "星期";

		/// <summary>
		/// Also 87 entries in the same order. AttDailyReportEnColumn.Columns[i] and this array's
		/// element i describe the same field for every i from 0 to 86.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"考勤日报编号",
			"员工编号",
			"考勤日期",
			"班次",
			"上班1",
			"下班1",
			"上班2",
			"下班2",
			"上班3",
			"下班3",
			"上班4",
			"下班4",
			"上班5",
			"下班5",
			"att00",
			"att01",
			"att02",
			"att03",
			"att04",
			"att05",
			"att06",
			"att07",
			"att08",
			"att09",
			"att10",
			"att11",
			"att12",
			"att13",
			"att14",
			"att15",
			"att16",
			"att17",
			"att18",
			"att19",
			"att20",
			"att21",
			"att22",
			"att23",
			"att24",
			"att25",
			"att26",
			"att27",
			"att28",
			"att29",
			"att30",
			"att31",
			"att32",
			"att33",
			"att34",
			"att35",
			"att36",
			"att37",
			"att38",
			"att39",
			"att40",
			"att41",
			"att42",
			"att43",
			"att44",
			"att45",
			"att46",
			"att47",
			"att48",
			"att49",
			"attstring00",
			"attstring01",
			"attstring02",
			"attstring03",
			"attstring04",
			"attstring05",
			"attstring06",
			"attstring07",
			"attstring08",
			"attstring09",
			"状态",
			"备注",
			"时段1",
			"时段2",
			"时段3",
			"时段4",
			"时段5",
			"计加班1",
			"计加班2",
			"计加班3",
			"计加班4",
			"计加班5",
			"星期",
		};
	}

	/// <summary>
	/// Seven stored names for AttFingerPrint, keyed by attfingerprintid and linked to an employee
	/// through employeeid. FINGERINDEX, TEXTPRINT and IMAGEPRINT are separate columns.
	/// </summary>
	public struct AttFingerPrintEnColumn
	{
				public const string ATTFINGERPRINTID = "attfingerprintid";
		public const string EMPLOYEEID = "employeeid";
		public const string FINGERINDEX = "fingerindex";
		public const string TEXTPRINT = "textprint";
		public const string IMAGEPRINT = "imageprint";
		public const string DESCRIPTION = "description";
		public const string DOWNLOADTIME = "downloadtime";

		/// <summary>
		/// Seven entries in constant order. downloadtime is last, at index 6.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"attfingerprintid",
			"employeeid",
			"fingerindex",
			"textprint",
			"imageprint",
			"description",
			"downloadtime",
		};
	}

	/// <summary>
	/// Labels for the seven AttFingerPrint fields, using the same constant names as
	/// AttFingerPrintEnColumn.
	/// </summary>
	public struct AttFingerPrintCnColumn
	{
				public const string ATTFINGERPRINTID = "指纹信息编号";
		public const string EMPLOYEEID = "员工编号";
		public const string FINGERINDEX = "指纹索引";
		public const string TEXTPRINT = "文本指纹";
		public const string IMAGEPRINT = "图片指纹";
		public const string DESCRIPTION = "备注";
		public const string DOWNLOADTIME = "下载时间";

		/// <summary>
		/// Index i matches AttFingerPrintEnColumn.Columns[i], for i from 0 to 6.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"指纹信息编号",
			"员工编号",
			"指纹索引",
			"文本指纹",
			"图片指纹",
			"备注",
			"下载时间",
		};
	}

	/// <summary>
	/// Thirteen stored names for AttLeaveBill. LEAVEBILLNO, TIMERADIO and COUNTMINUTES come after
	/// DESCRIPTION, so they are at the end of Columns rather than next to related fields.
	/// </summary>
	public struct AttLeaveBillEnColumn
	{
				public const string ATTLEAVEBILLID = "attleavebillid";
		public const string EMPLOYEEID = "employeeid";
		public const string LEAVETYPE = "leavetype";
		public const string STARTTIME = "starttime";
		public const string ENDTIME = "endtime";
		public const string COUNTDAYS = "countdays";
		public const string REASON = "reason";
		public const string STATUS = "status";
		public const string AUDITOR = "auditor";
		public const string DESCRIPTION = "description";
		public const string LEAVEBILLNO = "leavebillno";
		/// <summary>
		/// This table's ratio column is stored as "timeradio", while AttLeaveTypeEnColumn stores
		/// its ratio column as "timeratio". Because the two strings differ, match each through its
		/// own struct's constant.
		/// </summary>
		public const string TIMERADIO = "timeradio";
		public const string COUNTMINUTES = "countminutes";

		/// <summary>
		/// Thirteen entries. Index 10 is leavebillno, 11 is timeradio and 12 is countminutes.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"attleavebillid",
			"employeeid",
			"leavetype",
			"starttime",
			"endtime",
			"countdays",
			"reason",
			"status",
			"auditor",
			"description",
			"leavebillno",
			"timeradio",
			"countminutes",
		};
	}

	/// <summary>
	/// Labels for the AttLeaveBill fields. TIMERADIO here has the same label as TIMERATIO in
	/// AttLeaveTypeCnColumn, even though the stored names differ.
	/// </summary>
	public struct AttLeaveBillCnColumn
	{
				public const string ATTLEAVEBILLID = "请假登记编号";
		public const string EMPLOYEEID = "员工编号";
		public const string LEAVETYPE = "请假类型";
		public const string STARTTIME = "开始时间";
		public const string ENDTIME = "结束时间";
		public const string COUNTDAYS = "请假天数";
		public const string REASON = "请假原因";
		public const string STATUS = "状态";
		public const string AUDITOR = "审核人";
		public const string DESCRIPTION = "备注";
		public const string LEAVEBILLNO = "请假单号";
		public const string TIMERADIO = "工时比率";
		public const string COUNTMINUTES = "请假分数";

		/// <summary>
		/// Index i matches AttLeaveBillEnColumn.Columns[i], for i from 0 to 12.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"请假登记编号",
			"员工编号",
			"请假类型",
			"开始时间",
			"结束时间",
			"请假天数",
			"请假原因",
			"状态",
			"审核人",
			"备注",
			"请假单号",
			"工时比率",
			"请假分数",
		};
	}

	/// <summary>
	/// Four stored names for AttLeaveType: a key, the type, a ratio and a description. The string
	/// "attleavetype" here is this table's type column; AttLeaveBillEnColumn uses "leavetype" for
	/// its own type column.
	/// </summary>
	public struct AttLeaveTypeEnColumn
	{
				public const string ATTLEAVETYPEID = "attleavetypeid";
		public const string ATTLEAVETYPE = "attleavetype";
		public const string TIMERATIO = "timeratio";
		public const string DESCRIPTION = "description";

		/// <summary>
		/// Four entries in constant order.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"attleavetypeid",
			"attleavetype",
			"timeratio",
			"description",
		};
	}

	/// <summary>
	/// Labels for the four AttLeaveType fields. ATTLEAVETYPE has the same label as LEAVETYPE in
	/// AttLeaveBillCnColumn.
	/// </summary>
	public struct AttLeaveTypeCnColumn
	{
				public const string ATTLEAVETYPEID = "请假类型编号";
		public const string ATTLEAVETYPE = "请假类型";
		public const string TIMERATIO = "工时比率";
		public const string DESCRIPTION = "备注";

		public static readonly string[] Columns = new string[] {
			"请假类型编号",
			"请假类型",
			"工时比率",
			"备注",
		};
	}

	/// <summary>
	/// Twelve stored names for AttMachine. Network fields (ipaddress, ipport) and serial fields
	/// (serialport, baudrate) sit alongside connecttype and sdktype. This struct sets no rule on
	/// which of these fields a row uses.
	/// </summary>
	public struct AttMachineEnColumn
	{
				public const string ATTMACHINEID = "attmachineid";
		public const string ATTMACHINENO = "attmachineno";
		public const string MACHINENAME = "machinename";
		public const string SPEC = "spec";
		public const string CONNECTTYPE = "connecttype";
		public const string IPADDRESS = "ipaddress";
		public const string SERIALPORT = "serialport";
		public const string DESCRIPTION = "description";
		/// <summary>
		/// SDKTYPE, COMMPWD, BAUDRATE and IPPORT come after DESCRIPTION, at indexes 8 to 11, so
		/// Columns does not keep the connection fields together; ipaddress is at 5 and ipport at
		/// 11.
		/// </summary>
		public const string SDKTYPE = "sdktype";
		public const string COMMPWD = "commpwd";
		public const string BAUDRATE = "baudrate";
		public const string IPPORT = "ipport";

		/// <summary>
		/// Twelve entries in constant order, from attmachineid at 0 to ipport at 11.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"attmachineid",
			"attmachineno",
			"machinename",
			"spec",
			"connecttype",
			"ipaddress",
			"serialport",
			"description",
			"sdktype",
			"commpwd",
			"baudrate",
			"ipport",
		};
	}

	/// <summary>
	/// Labels for the AttMachine fields. The label given here to DESCRIPTION is not the one used by
	/// DESCRIPTION in the other Cn structs, so code cannot assume one label per constant name
	/// across tables.
	/// </summary>
	public struct AttMachineCnColumn
	{
				public const string ATTMACHINEID = "编号";
		public const string ATTMACHINENO = "设备代码";
		public const string MACHINENAME = "设备名称";
		public const string SPEC = "型号";
		public const string CONNECTTYPE = "通讯方式";
		public const string IPADDRESS = "IP地址";
		public const string SERIALPORT = "序列号";
		public const string DESCRIPTION = "注册码";
		public const string SDKTYPE = "接口类型";
		public const string COMMPWD = "通讯密码";
		public const string BAUDRATE = "波特率";
		public const string IPPORT = "IP端口";

		/// <summary>
		/// Index i matches AttMachineEnColumn.Columns[i], for i from 0 to 11.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"编号",
			"设备代码",
			"设备名称",
			"型号",
			"通讯方式",
			"IP地址",
			"序列号",
			"注册码",
			"接口类型",
			"通讯密码",
			"波特率",
			"IP端口",
		};
	}

	/// <summary>
	/// 107 stored names for the monthly report. There are five identity fields, where the daily
	/// report has fourteen, so the same slot name sits at a different index: att00 is at index 5
	/// here and at 14 in the daily report. Positions cannot be shared between the two structs.
	/// </summary>
	public struct AttMonthReportEnColumn
	{
				public const string ATTMONTHREPORTID = "attmonthreportid";
		public const string EMPLOYEEID = "employeeid";
		public const string WORKMONTH = "workmonth";
		public const string STARTDATE = "startdate";
		public const string ENDDATE = "enddate";
		/// <summary>
		/// att00 to att49 take indexes 5 to 54, so attNN is at index 5+NN.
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
		/// <summary>
		/// attstring00 to attstring09 follow at indexes 55 to 64. status and description come next,
		/// at 65 and 66.
		/// </summary>
		public const string ATTSTRING00 = "attstring00";
		public const string ATTSTRING01 = "attstring01";
		public const string ATTSTRING02 = "attstring02";
		public const string ATTSTRING03 = "attstring03";
		public const string ATTSTRING04 = "attstring04";
		public const string ATTSTRING05 = "attstring05";
		public const string ATTSTRING06 = "attstring06";
		public const string ATTSTRING07 = "attstring07";
		public const string ATTSTRING08 = "attstring08";
		public const string ATTSTRING09 = "attstring09";
		public const string STATUS = "status";
		public const string DESCRIPTION = "description";
		/// <summary>
		/// att50 to att59 come after description rather than straight after att49. Indexes do not
		/// follow the slot numbers: att49 is at 54 but att50 is at 67, and attNN for NN from 50 to
		/// 59 is at index 17+NN.
		/// </summary>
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
		/// attstring10 to attstring39 take indexes 77 to 106, so in this range attstringNN is at
		/// index 67+NN; for example, attstring20 is at 87.
		/// </summary>
		public const string ATTSTRING10 = "attstring10";
		public const string ATTSTRING11 = "attstring11";
		public const string ATTSTRING12 = "attstring12";
		public const string ATTSTRING13 = "attstring13";
		public const string ATTSTRING14 = "attstring14";
		public const string ATTSTRING15 = "attstring15";
		public const string ATTSTRING16 = "attstring16";
		public const string ATTSTRING17 = "attstring17";
		public const string ATTSTRING18 = "attstring18";
		public const string ATTSTRING19 = "attstring19";
		public const string ATTSTRING20 = "attstring20";
		public const string ATTSTRING21 = "attstring21";
		public const string ATTSTRING22 = "attstring22";
		public const string ATTSTRING23 = "attstring23";
		public const string ATTSTRING24 = "attstring24";
		public const string ATTSTRING25 = "attstring25";
		public const string ATTSTRING26 = "attstring26";
		public const string ATTSTRING27 = "attstring27";
		public const string ATTSTRING28 = "attstring28";
		public const string ATTSTRING29 = "attstring29";
		public const string ATTSTRING30 = "attstring30";
		public const string ATTSTRING31 = "attstring31";
		public const string ATTSTRING32 = "attstring32";
		public const string ATTSTRING33 = "attstring33";
		public const string ATTSTRING34 = "attstring34";
		public const string ATTSTRING35 = "attstring35";
		public const string ATTSTRING36 = "attstring36";
		public const string ATTSTRING37 = "attstring37";
		public const string ATTSTRING38 = "attstring38";
		public const string ATTSTRING39 = "attstring39";

		/// <summary>
		/// 107 entries, in constant order. The last index, 106, is attstring39, and the index
		/// formulas above hold only while this order is kept.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"attmonthreportid",
			"employeeid",
			"workmonth",
			"startdate",
			"enddate",
			"att00",
			"att01",
			"att02",
			"att03",
			"att04",
			"att05",
			"att06",
			"att07",
			"att08",
			"att09",
			"att10",
			"att11",
			"att12",
			"att13",
			"att14",
			"att15",
			"att16",
			"att17",
			"att18",
			"att19",
			"att20",
			"att21",
			"att22",
			"att23",
			"att24",
			"att25",
			"att26",
			"att27",
			"att28",
			"att29",
			"att30",
			"att31",
			"att32",
			"att33",
			"att34",
			"att35",
			"att36",
			"att37",
			"att38",
			"att39",
			"att40",
			"att41",
			"att42",
			"att43",
			"att44",
			"att45",
			"att46",
			"att47",
			"att48",
			"att49",
			"attstring00",
			"attstring01",
			"attstring02",
			"attstring03",
			"attstring04",
			"attstring05",
			"attstring06",
			"attstring07",
			"attstring08",
			"attstring09",
			"status",
			"description",
			"att50",
			"att51",
			"att52",
			"att53",
			"att54",
			"att55",
			"att56",
			"att57",
			"att58",
			"att59",
			"attstring10",
			"attstring11",
			"attstring12",
			"attstring13",
			"attstring14",
			"attstring15",
			"attstring16",
			"attstring17",
			"attstring18",
			"attstring19",
			"attstring20",
			"attstring21",
			"attstring22",
			"attstring23",
			"attstring24",
			"attstring25",
			"attstring26",
			"attstring27",
			"attstring28",
			"attstring29",
			"attstring30",
			"attstring31",
			"attstring32",
			"attstring33",
			"attstring34",
			"attstring35",
			"attstring36",
			"attstring37",
			"attstring38",
			"attstring39",
		};
	}
}
