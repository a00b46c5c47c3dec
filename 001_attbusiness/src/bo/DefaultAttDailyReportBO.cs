/*
 * Maps one row of table t_attdailyreport onto string properties and moves it to and from the
 * database through the etier data layer, building each SQL statement as concatenated text. The
 * single-record methods (Retrieve, Insert, Update, Delete) work from the key held in the object.
 * The condition methods take a caller-supplied WHERE fragment. UpdateRows and InsertRows replay a
 * DataView's pending changes inside one transaction. Every value is kept as a string: on write,
 * nulls are left out, and for the att, attclass and countovertime groups blank strings are left
 * out too. Failures are not thrown to the caller; each method catches, raises FireBusinessError
 * (which by default logs the message) and returns false, null or -1.
 */
using att.business.bi;
using System;
using System.Collections;
using System.Data;

namespace att.business.bo
{
	/// <summary>
	/// Holds one daily report record as 87 string properties. Their order matches the SELECT lists
	/// in QueryByCondition and Retrieve, and that order matters because Retrieve reads the result
	/// row by position, from index 0 for the key to index 86 for dayofweek.
	/// </summary>
	public class DefaultAttDailyReportBO : DefaultAttDailyReportBI
	{
		/// <summary>
		/// Primary key of the row, also exposed through IDValue. Update and Delete use it in their
		/// WHERE clause, Retrieve uses it to find the row, and Insert replaces it with the value
		/// read from NewID.
		/// </summary>
		private string attdailyreportid;

		private string employeeid;

		private string reportdate;

		private string shiftname;

		/// <summary>
		/// in1 to out5 form five in/out pairs. Insert and Update write them whenever they are
		/// non-null, so an empty string is stored as '' rather than skipped.
		/// </summary>
		private string in1;

		private string out1;

		private string in2;

		private string out2;

		private string in3;

		private string out3;

		private string in4;

		private string out4;

		private string in5;

		private string out5;

		/// <summary>
		/// att00 to att49 are treated differently from the in/out fields: Insert and Update leave
		/// them out when they are null or blank after trimming. A blank value therefore leaves the
		/// column untouched on Update and omits it from the column list on Insert.
		/// </summary>
		private string att00;

		private string att01;

		private string att02;

		private string att03;

		private string att04;

		private string att05;

		private string att06;

		private string att07;

		private string att08;

		private string att09;

		private string att10;

		private string att11;

		private string att12;

		private string att13;

		private string att14;

		private string att15;

		private string att16;

		private string att17;

		private string att18;

		private string att19;

		private string att20;

		private string att21;

		private string att22;

		private string att23;

		private string att24;

		private string att25;

		private string att26;

		private string att27;

		private string att28;

		private string att29;

		private string att30;

		private string att31;

		private string att32;

		private string att33;

		private string att34;

		private string att35;

		private string att36;

		private string att37;

		private string att38;

		private string att39;

		private string att40;

		private string att41;

		private string att42;

		private string att43;

		private string att44;

		private string att45;

		private string att46;

		private string att47;

		private string att48;

		private string att49;

		/// <summary>
		/// attstring00 to attstring09 follow the null-only rule: an empty string is written as ''
		/// rather than skipped.
		/// </summary>
		private string attstring00;

		private string attstring01;

		private string attstring02;

		private string attstring03;

		private string attstring04;

		private string attstring05;

		private string attstring06;

		private string attstring07;

		private string attstring08;

		private string attstring09;

		private string status;

		private string description;

		/// <summary>
		/// attclass1 to attclass5 follow the same blank-skipping rule as the att fields on both
		/// Insert and Update.
		/// </summary>
		private string attclass1;

		private string attclass2;

		private string attclass3;

		private string attclass4;

		private string attclass5;

		/// <summary>
		/// countovertime1 to countovertime5 are also skipped on write when null or blank after
		/// trimming.
		/// </summary>
		private string countovertime1;

		private string countovertime2;

		private string countovertime3;

		private string countovertime4;

		private string countovertime5;

		private string dayofweek;

		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless the caller turns them
		/// off through IsShowChineseColumnName.
		/// </summary>
		private bool bChinese = true;

		/// <summary>
		/// One-shot id set through the NewID setter. The getter hands it out once, then clears it,
		/// so it is never reused for a second insert.
		/// </summary>
		private string newid;

		/// <summary>
		/// Raised by ProcessException for every caught failure. Handlers receive the exception
		/// message and a short description of the operation that failed.
		/// </summary>
		public event etier.business.BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// Subscribes the logging handler so the event always has at least one listener. Without
		/// it, ProcessException would invoke a null delegate and throw from inside the catch blocks
		/// that call it.
		/// </summary>
		public DefaultAttDailyReportBO()
		{
			FireBusinessError += OnFireBusinessError;
		}

		/// <summary>
		/// Turns a caught failure into a FireBusinessError event. The event args take the message
		/// first and the operation description second, the reverse of this method's parameter
		/// order.
		/// </summary>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			this.FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		/// <summary>
		/// Default handler. It logs only ErrMsg, so the operation description passed to
		/// ProcessException reaches only handlers that callers add themselves.
		/// </summary>
		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}

		public string ATTDAILYREPORTID
		{
			get
			{
				return attdailyreportid;
			}
			set
			{
				attdailyreportid = value;
			}
		}

		public string EMPLOYEEID
		{
			get
			{
				return employeeid;
			}
			set
			{
				employeeid = value;
			}
		}

		public string REPORTDATE
		{
			get
			{
				return reportdate;
			}
			set
			{
				reportdate = value;
			}
		}

		public string SHIFTNAME
		{
			get
			{
				return shiftname;
			}
			set
			{
				shiftname = value;
			}
		}

		public string IN1
		{
			get
			{
				return in1;
			}
			set
			{
				in1 = value;
			}
		}

		public string OUT1
		{
			get
			{
				return out1;
			}
			set
			{
				out1 = value;
			}
		}

		public string IN2
		{
			get
			{
				return in2;
			}
			set
			{
				in2 = value;
			}
		}

		public string OUT2
		{
			get
			{
				return out2;
			}
			set
			{
				out2 = value;
			}
		}

		public string IN3
		{
			get
			{
				return in3;
			}
			set
			{
				in3 = value;
			}
		}

		public string OUT3
		{
			get
			{
				return out3;
			}
			set
			{
				out3 = value;
			}
		}

		public string IN4
		{
			get
			{
				return in4;
			}
			set
			{
				in4 = value;
			}
		}

		public string OUT4
		{
			get
			{
				return out4;
			}
			set
			{
				out4 = value;
			}
		}

		public string IN5
		{
			get
			{
				return in5;
			}
			set
			{
				in5 = value;
			}
		}

		public string OUT5
		{
			get
			{
				return out5;
			}
			set
			{
				out5 = value;
			}
		}

		public string ATT00
		{
			get
			{
				return att00;
			}
			set
			{
				att00 = value;
			}
		}

		public string ATT01
		{
			get
			{
				return att01;
			}
			set
			{
				att01 = value;
			}
		}

		public string ATT02
		{
			get
			{
				return att02;
			}
			set
			{
				att02 = value;
			}
		}

		public string ATT03
		{
			get
			{
				return att03;
			}
			set
			{
				att03 = value;
			}
		}

		public string ATT04
		{
			get
			{
				return att04;
			}
			set
			{
				att04 = value;
			}
		}

		public string ATT05
		{
			get
			{
				return att05;
			}
			set
			{
				att05 = value;
			}
		}

		public string ATT06
		{
			get
			{
				return att06;
			}
			set
			{
				att06 = value;
			}
		}

		public string ATT07
		{
			get
			{
				return att07;
			}
			set
			{
				att07 = value;
			}
		}

		public string ATT08
		{
			get
			{
				return att08;
			}
			set
			{
				att08 = value;
			}
		}

		public string ATT09
		{
			get
			{
				return att09;
			}
			set
			{
				att09 = value;
			}
		}

		public string ATT10
		{
			get
			{
				return att10;
			}
			set
			{
				att10 = value;
			}
		}

		public string ATT11
		{
			get
			{
				return att11;
			}
			set
			{
				att11 = value;
			}
		}

		public string ATT12
		{
			get
			{
				return att12;
			}
			set
			{
				att12 = value;
			}
		}

		public string ATT13
		{
			get
			{
				return att13;
			}
			set
			{
				att13 = value;
			}
		}

		public string ATT14
		{
			get
			{
				return att14;
			}
			set
			{
				att14 = value;
			}
		}

		public string ATT15
		{
			get
			{
				return att15;
			}
			set
			{
				att15 = value;
			}
		}

		public string ATT16
		{
			get
			{
				return att16;
			}
			set
			{
				att16 = value;
			}
		}

		public string ATT17
		{
			get
			{
				return att17;
			}
			set
			{
				att17 = value;
			}
		}

		public string ATT18
		{
			get
			{
				return att18;
			}
			set
			{
				att18 = value;
			}
		}

		public string ATT19
		{
			get
			{
				return att19;
			}
			set
			{
				att19 = value;
			}
		}

		public string ATT20
		{
			get
			{
				return att20;
			}
			set
			{
				att20 = value;
			}
		}

		public string ATT21
		{
			get
			{
				return att21;
			}
			set
			{
				att21 = value;
			}
		}

		public string ATT22
		{
			get
			{
				return att22;
			}
			set
			{
				att22 = value;
			}
		}

		public string ATT23
		{
			get
			{
				return att23;
			}
			set
			{
				att23 = value;
			}
		}

		public string ATT24
		{
			get
			{
				return att24;
			}
			set
			{
				att24 = value;
			}
		}

		public string ATT25
		{
			get
			{
				return att25;
			}
			set
			{
				att25 = value;
			}
		}

		public string ATT26
		{
			get
			{
				return att26;
			}
			set
			{
				att26 = value;
			}
		}

		public string ATT27
		{
			get
			{
				return att27;
			}
			set
			{
				att27 = value;
			}
		}

		public string ATT28
		{
			get
			{
				return att28;
			}
			set
			{
				att28 = value;
			}
		}

		public string ATT29
		{
			get
			{
				return att29;
			}
			set
			{
				att29 = value;
			}
		}

		public string ATT30
		{
			get
			{
				return att30;
			}
			set
			{
				att30 = value;
			}
		}

		public string ATT31
		{
			get
			{
				return att31;
			}
			set
			{
				att31 = value;
			}
		}

		public string ATT32
		{
			get
			{
				return att32;
			}
			set
			{
				att32 = value;
			}
		}

		public string ATT33
		{
			get
			{
				return att33;
			}
			set
			{
				att33 = value;
			}
		}

		public string ATT34
		{
			get
			{
				return att34;
			}
			set
			{
				att34 = value;
			}
		}

		public string ATT35
		{
			get
			{
				return att35;
			}
			set
			{
				att35 = value;
			}
		}

		public string ATT36
		{
			get
			{
				return att36;
			}
			set
			{
				att36 = value;
			}
		}

		public string ATT37
		{
			get
			{
				return att37;
			}
			set
			{
				att37 = value;
			}
		}

		public string ATT38
		{
			get
			{
				return att38;
			}
			set
			{
				att38 = value;
			}
		}

		public string ATT39
		{
			get
			{
				return att39;
			}
			set
			{
				att39 = value;
			}
		}

		public string ATT40
		{
			get
			{
				return att40;
			}
			set
			{
				att40 = value;
			}
		}

		public string ATT41
		{
			get
			{
				return att41;
			}
			set
			{
				att41 = value;
			}
		}

		public string ATT42
		{
			get
			{
				return att42;
			}
			set
			{
				att42 = value;
			}
		}

		public string ATT43
		{
			get
			{
				return att43;
			}
			set
			{
				att43 = value;
			}
		}

		public string ATT44
		{
			get
			{
				return att44;
			}
			set
			{
				att44 = value;
			}
		}

		public string ATT45
		{
			get
			{
				return att45;
			}
			set
			{
				att45 = value;
			}
		}

		public string ATT46
		{
			get
			{
				return att46;
			}
			set
			{
				att46 = value;
			}
		}

		public string ATT47
		{
			get
			{
				return att47;
			}
			set
			{
				att47 = value;
			}
		}

		public string ATT48
		{
			get
			{
				return att48;
			}
			set
			{
				att48 = value;
			}
		}

		public string ATT49
		{
			get
			{
				return att49;
			}
			set
			{
				att49 = value;
			}
		}

		public string ATTSTRING00
		{
			get
			{
				return attstring00;
			}
			set
			{
				attstring00 = value;
			}
		}

		public string ATTSTRING01
		{
			get
			{
				return attstring01;
			}
			set
			{
				attstring01 = value;
			}
		}

		public string ATTSTRING02
		{
			get
			{
				return attstring02;
			}
			set
			{
				attstring02 = value;
			}
		}

		public string ATTSTRING03
		{
			get
			{
				return attstring03;
			}
			set
			{
				attstring03 = value;
			}
		}

		public string ATTSTRING04
		{
			get
			{
				return attstring04;
			}
			set
			{
				attstring04 = value;
			}
		}

		public string ATTSTRING05
		{
			get
			{
				return attstring05;
			}
			set
			{
				attstring05 = value;
			}
		}

		public string ATTSTRING06
		{
			get
			{
				return attstring06;
			}
			set
			{
				attstring06 = value;
			}
		}

		public string ATTSTRING07
		{
			get
			{
				return attstring07;
			}
			set
			{
				attstring07 = value;
			}
		}

		public string ATTSTRING08
		{
			get
			{
				return attstring08;
			}
			set
			{
				attstring08 = value;
			}
		}

		public string ATTSTRING09
		{
			get
			{
				return attstring09;
			}
			set
			{
				attstring09 = value;
			}
		}

		public string STATUS
		{
			get
			{
				return status;
			}
			set
			{
				status = value;
			}
		}

		public string DESCRIPTION
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		public string ATTCLASS1
		{
			get
			{
				return attclass1;
			}
			set
			{
				attclass1 = value;
			}
		}

		public string ATTCLASS2
		{
			get
			{
				return attclass2;
			}
			set
			{
				attclass2 = value;
			}
		}

		public string ATTCLASS3
		{
			get
			{
				return attclass3;
			}
			set
			{
				attclass3 = value;
			}
		}

		public string ATTCLASS4
		{
			get
			{
				return attclass4;
			}
			set
			{
				attclass4 = value;
			}
		}

		public string ATTCLASS5
		{
			get
			{
				return attclass5;
			}
			set
			{
				attclass5 = value;
			}
		}

		public string COUNTOVERTIME1
		{
			get
			{
				return countovertime1;
			}
			set
			{
				countovertime1 = value;
			}
		}

		public string COUNTOVERTIME2
		{
			get
			{
				return countovertime2;
			}
			set
			{
				countovertime2 = value;
			}
		}

		public string COUNTOVERTIME3
		{
			get
			{
				return countovertime3;
			}
			set
			{
				countovertime3 = value;
			}
		}

		public string COUNTOVERTIME4
		{
			get
			{
				return countovertime4;
			}
			set
			{
				countovertime4 = value;
			}
		}

		public string COUNTOVERTIME5
		{
			get
			{
				return countovertime5;
			}
			set
			{
				countovertime5 = value;
			}
		}

		public string DAYOFWEEK
		{
			get
			{
				return dayofweek;
			}
			set
			{
				dayofweek = value;
			}
		}

		/// <summary>
		/// Affects only the Caption of each column returned by QueryByCondition. ColumnName keeps
		/// the database name, so code that indexes the returned view by column name behaves the
		/// same either way.
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get
			{
				return bChinese;
			}
			set
			{
				bChinese = value;
			}
		}

		/// <summary>
		/// Second name for the same key field as ATTDAILYREPORTID. UpdateRows sets it before each
		/// call to Delete, so after UpdateRows deletes rows this object holds the key of the last
		/// deleted row.
		/// </summary>
		public string IDValue
		{
			get
			{
				return attdailyreportid;
			}
			set
			{
				attdailyreportid = value;
			}
		}

		/// <summary>
		/// Supplies the key for Insert. A value set beforehand is returned once; otherwise each
		/// read asks the data layer for a new id for t_attdailyreport.
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// With no preset value, each read makes its own call, so reading the property
				// twice produces two calls to GetNewId and possibly two different ids.
				if (newid == null)
				{
					return etier.db.DBAccessFactory.GetDBAccess().GetNewId("t_attdailyreport");
				}
				// Hands out a preset id once, then clears it. For example, after NewID = "A" the
				// first read returns "A" and the second read goes to GetNewId, so a second Insert
				// on the same object does not reuse "A".
				string result = newid;
				newid = null;
				return result;
			}
			set
			{
				newid = value;
			}
		}

		/// <summary>
		/// Returns every column of t_attdailyreport as a DataView, optionally filtered by strWhere.
		/// The filter is appended verbatim after WHERE, so it must be a complete SQL condition that
		/// the target database accepts. Returns null if the query itself throws.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dvSet = null;
			try
			{
				string sqlCommand = "SELECT attdailyreportid,employeeid,reportdate,shiftname,in1,out1,in2,out2,in3,out3,in4,out4,in5,out5,att00,att01,att02,att03,att04,att05,att06,att07,att08,att09,att10,att11,att12,att13,att14,att15,att16,att17,att18,att19,att20,att21,att22,att23,att24,att25,att26,att27,att28,att29,att30,att31,att32,att33,att34,att35,att36,att37,att38,att39,att40,att41,att42,att43,att44,att45,att46,att47,att48,att49,attstring00,attstring01,attstring02,attstring03,attstring04,attstring05,attstring06,attstring07,attstring08,attstring09,status,description,attclass1,attclass2,attclass3,attclass4,attclass5,countovertime1,countovertime2,countovertime3,countovertime4,countovertime5,dayofweek FROM t_attdailyreport";
				// A null or empty filter selects the whole table with no WHERE clause.
				if (strWhere != null && strWhere.Length > 0)
				{
					sqlCommand = sqlCommand + " WHERE " + strWhere;
				}
				// The table name passed here becomes the name of the DataTable behind the returned
				// view.
				dvSet = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(sqlCommand, "t_attdailyreport");
				// The att and attstring columns get their own names as captions; the others get
				// Chinese labels. If a named column were missing, the indexer would return null
				// and the assignment would throw. The error would then be reported while the
				// already loaded view is still returned, with captions set only up to that column.
				if (IsShowChineseColumnName)
				{
					dvSet.Table.Columns["attdailyreportid"].Caption = "考勤日报编号";
					dvSet.Table.Columns["employeeid"].Caption = "员工编号";
					dvSet.Table.Columns["reportdate"].Caption = "考勤日期";
					dvSet.Table.Columns["shiftname"].Caption = "班次";
					dvSet.Table.Columns["in1"].Caption = "上班1";
					dvSet.Table.Columns["out1"].Caption = "下班1";
					dvSet.Table.Columns["in2"].Caption = "上班2";
					dvSet.Table.Columns["out2"].Caption = "下班2";
					dvSet.Table.Columns["in3"].Caption = "上班3";
					dvSet.Table.Columns["out3"].Caption = "下班3";
					dvSet.Table.Columns["in4"].Caption = "上班4";
					dvSet.Table.Columns["out4"].Caption = "下班4";
					dvSet.Table.Columns["in5"].Caption = "上班5";
					dvSet.Table.Columns["out5"].Caption = "下班5";
					dvSet.Table.Columns["att00"].Caption = "att00";
					dvSet.Table.Columns["att01"].Caption = "att01";
					dvSet.Table.Columns["att02"].Caption = "att02";
					dvSet.Table.Columns["att03"].Caption = "att03";
					dvSet.Table.Columns["att04"].Caption = "att04";
					dvSet.Table.Columns["att05"].Caption = "att05";
					dvSet.Table.Columns["att06"].Caption = "att06";
					dvSet.Table.Columns["att07"].Caption = "att07";
					dvSet.Table.Columns["att08"].Caption = "att08";
					dvSet.Table.Columns["att09"].Caption = "att09";
					dvSet.Table.Columns["att10"].Caption = "att10";
					dvSet.Table.Columns["att11"].Caption = "att11";
					dvSet.Table.Columns["att12"].Caption = "att12";
					dvSet.Table.Columns["att13"].Caption = "att13";
					dvSet.Table.Columns["att14"].Caption = "att14";
					dvSet.Table.Columns["att15"].Caption = "att15";
					dvSet.Table.Columns["att16"].Caption = "att16";
					dvSet.Table.Columns["att17"].Caption = "att17";
					dvSet.Table.Columns["att18"].Caption = "att18";
					dvSet.Table.Columns["att19"].Caption = "att19";
					dvSet.Table.Columns["att20"].Caption = "att20";
					dvSet.Table.Columns["att21"].Caption = "att21";
					dvSet.Table.Columns["att22"].Caption = "att22";
					dvSet.Table.Columns["att23"].Caption = "att23";
					dvSet.Table.Columns["att24"].Caption = "att24";
					dvSet.Table.Columns["att25"].Caption = "att25";
					dvSet.Table.Columns["att26"].Caption = "att26";
					dvSet.Table.Columns["att27"].Caption = "att27";
					dvSet.Table.Columns["att28"].Caption = "att28";
					dvSet.Table.Columns["att29"].Caption = "att29";
					dvSet.Table.Columns["att30"].Caption = "att30";
					dvSet.Table.Columns["att31"].Caption = "att31";
					dvSet.Table.Columns["att32"].Caption = "att32";
					dvSet.Table.Columns["att33"].Caption = "att33";
					dvSet.Table.Columns["att34"].Caption = "att34";
					dvSet.Table.Columns["att35"].Caption = "att35";
					dvSet.Table.Columns["att36"].Caption = "att36";
					dvSet.Table.Columns["att37"].Caption = "att37";
					dvSet.Table.Columns["att38"].Caption = "att38";
					dvSet.Table.Columns["att39"].Caption = "att39";
					dvSet.Table.Columns["att40"].Caption = "att40";
					dvSet.Table.Columns["att41"].Caption = "att41";
					dvSet.Table.Columns["att42"].Caption = "att42";
					dvSet.Table.Columns["att43"].Caption = "att43";
					dvSet.Table.Columns["att44"].Caption = "att44";
					dvSet.Table.Columns["att45"].Caption = "att45";
					dvSet.Table.Columns["att46"].Caption = "att46";
					dvSet.Table.Columns["att47"].Caption = "att47";
					dvSet.Table.Columns["att48"].Caption = "att48";
					dvSet.Table.Columns["att49"].Caption = "att49";
					dvSet.Table.Columns["attstring00"].Caption = "attstring00";
					dvSet.Table.Columns["attstring01"].Caption = "attstring01";
					dvSet.Table.Columns["attstring02"].Caption = "attstring02";
					dvSet.Table.Columns["attstring03"].Caption = "attstring03";
					dvSet.Table.Columns["attstring04"].Caption = "attstring04";
					dvSet.Table.Columns["attstring05"].Caption = "attstring05";
					dvSet.Table.Columns["attstring06"].Caption = "attstring06";
					dvSet.Table.Columns["attstring07"].Caption = "attstring07";
					dvSet.Table.Columns["attstring08"].Caption = "attstring08";
					dvSet.Table.Columns["attstring09"].Caption = "attstring09";
					dvSet.Table.Columns["status"].Caption = "状态";
					dvSet.Table.Columns["description"].Caption = "备注";
					dvSet.Table.Columns["attclass1"].Caption = "时段1";
					dvSet.Table.Columns["attclass2"].Caption = "时段2";
					dvSet.Table.Columns["attclass3"].Caption = "时段3";
					dvSet.Table.Columns["attclass4"].Caption = "时段4";
					dvSet.Table.Columns["attclass5"].Caption = "时段5";
					dvSet.Table.Columns["countovertime1"].Caption = "计加班1";
					dvSet.Table.Columns["countovertime2"].Caption = "计加班2";
					dvSet.Table.Columns["countovertime3"].Caption = "计加班3";
					dvSet.Table.Columns["countovertime4"].Caption = "计加班4";
					dvSet.Table.Columns["countovertime5"].Caption = "计加班5";
					dvSet.Table.Columns["dayofweek"].Caption = "星期";
				}
			}
			catch (Exception ex)
			{
				// Reports the failure; dvSet stays null only when the query itself failed.
				ProcessException("检索数据集失败", ex.Message);
			}
			return dvSet;
		}

		/// <summary>
		/// Loads the row whose key equals ATTDAILYREPORTID into this object's properties. Returns
		/// true only when a row is found. When none is found or the query fails, the properties
		/// keep their previous values and the result is false.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool result = false;
			try
			{
				string sqlCommand = "SELECT attdailyreportid,employeeid,reportdate,shiftname,in1,out1,in2,out2,in3,out3,in4,out4,in5,out5,att00,att01,att02,att03,att04,att05,att06,att07,att08,att09,att10,att11,att12,att13,att14,att15,att16,att17,att18,att19,att20,att21,att22,att23,att24,att25,att26,att27,att28,att29,att30,att31,att32,att33,att34,att35,att36,att37,att38,att39,att40,att41,att42,att43,att44,att45,att46,att47,att48,att49,attstring00,attstring01,attstring02,attstring03,attstring04,attstring05,attstring06,attstring07,attstring08,attstring09,status,description,attclass1,attclass2,attclass3,attclass4,attclass5,countovertime1,countovertime2,countovertime3,countovertime4,countovertime5,dayofweek FROM t_attdailyreport WHERE attdailyreportid='" + etier.util.StringConvert.ToSqlString(ATTDAILYREPORTID) + "'";
				// The array follows the SELECT order: index 0 is the key, 4 to 13 are in1 to out5,
				// 14 to 63 are att00 to att49, 64 to 73 are attstring00 to attstring09, and 86 is
				// dayofweek. A database NULL arrives as DBNull, whose ToString is an empty string,
				// so a retrieved object never holds null. A later Update therefore writes '' back
				// to null-checked columns such as status for a row that held NULL.
				object[] row = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(sqlCommand);
				if (row != null)
				{
					// The key is reassigned from the row, so the object carries the database's
					// form of the key after a successful load.
					ATTDAILYREPORTID = row[0].ToString();
					EMPLOYEEID = row[1].ToString();
					REPORTDATE = row[2].ToString();
					SHIFTNAME = row[3].ToString();
					IN1 = row[4].ToString();
					OUT1 = row[5].ToString();
					IN2 = row[6].ToString();
					OUT2 = row[7].ToString();
					IN3 = row[8].ToString();
					OUT3 = row[9].ToString();
					IN4 = row[10].ToString();
					OUT4 = row[11].ToString();
					IN5 = row[12].ToString();
					OUT5 = row[13].ToString();
					ATT00 = row[14].ToString();
					ATT01 = row[15].ToString();
					ATT02 = row[16].ToString();
					ATT03 = row[17].ToString();
					ATT04 = row[18].ToString();
					ATT05 = row[19].ToString();
					ATT06 = row[20].ToString();
					ATT07 = row[21].ToString();
					ATT08 = row[22].ToString();
					ATT09 = row[23].ToString();
					ATT10 = row[24].ToString();
					ATT11 = row[25].ToString();
					ATT12 = row[26].ToString();
					ATT13 = row[27].ToString();
					ATT14 = row[28].ToString();
					ATT15 = row[29].ToString();
					ATT16 = row[30].ToString();
					ATT17 = row[31].ToString();
					ATT18 = row[32].ToString();
					ATT19 = row[33].ToString();
					ATT20 = row[34].ToString();
					ATT21 = row[35].ToString();
					ATT22 = row[36].ToString();
					ATT23 = row[37].ToString();
					ATT24 = row[38].ToString();
					ATT25 = row[39].ToString();
					ATT26 = row[40].ToString();
					ATT27 = row[41].ToString();
					ATT28 = row[42].ToString();
					ATT29 = row[43].ToString();
					ATT30 = row[44].ToString();
					ATT31 = row[45].ToString();
					ATT32 = row[46].ToString();
					ATT33 = row[47].ToString();
					ATT34 = row[48].ToString();
					ATT35 = row[49].ToString();
					ATT36 = row[50].ToString();
					ATT37 = row[51].ToString();
					ATT38 = row[52].ToString();
					ATT39 = row[53].ToString();
					ATT40 = row[54].ToString();
					ATT41 = row[55].ToString();
					ATT42 = row[56].ToString();
					ATT43 = row[57].ToString();
					ATT44 = row[58].ToString();
					ATT45 = row[59].ToString();
					ATT46 = row[60].ToString();
					ATT47 = row[61].ToString();
					ATT48 = row[62].ToString();
					ATT49 = row[63].ToString();
					ATTSTRING00 = row[64].ToString();
					ATTSTRING01 = row[65].ToString();
					ATTSTRING02 = row[66].ToString();
					ATTSTRING03 = row[67].ToString();
					ATTSTRING04 = row[68].ToString();
					ATTSTRING05 = row[69].ToString();
					ATTSTRING06 = row[70].ToString();
					ATTSTRING07 = row[71].ToString();
					ATTSTRING08 = row[72].ToString();
					ATTSTRING09 = row[73].ToString();
					STATUS = row[74].ToString();
					DESCRIPTION = row[75].ToString();
					ATTCLASS1 = row[76].ToString();
					ATTCLASS2 = row[77].ToString();
					ATTCLASS3 = row[78].ToString();
					ATTCLASS4 = row[79].ToString();
					ATTCLASS5 = row[80].ToString();
					COUNTOVERTIME1 = row[81].ToString();
					COUNTOVERTIME2 = row[82].ToString();
					COUNTOVERTIME3 = row[83].ToString();
					COUNTOVERTIME4 = row[84].ToString();
					COUNTOVERTIME5 = row[85].ToString();
					DAYOFWEEK = row[86].ToString();
					result = true;
				}
			}
			catch (Exception ex)
			{
				ProcessException("检索单条记录失败", ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Returns COUNT(*) of t_attdailyreport under an optional WHERE fragment, which is appended
		/// verbatim. A result of -1 means the query failed or returned no row, so callers must
		/// treat -1 apart from 0, which is a real empty count.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string sql = "SELECT COUNT(*) FROM t_attdailyreport";
				if (strWhere != null && strWhere.Length > 0)
				{
					sql = sql + " WHERE " + strWhere;
				}
				object[] row = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if (row != null)
				{
					// The count is converted through its string form, so any numeric type the
					// provider returns for COUNT(*) is accepted as long as it fits in an int.
					return Convert.ToInt32(row[0].ToString());
				}
			}
			catch (Exception ex)
			{
				ProcessException("根据条件查询记录数失败", ex.Message);
			}
			// Reached after a caught failure or when no row came back.
			return -1;
		}

		/// <summary>
		/// Deletes the single row whose key is ATTDAILYREPORTID. Only a null or empty key is
		/// rejected up front and returns false without touching the database; the key is not
		/// trimmed here, unlike in Update.
		/// </summary>
		public virtual bool Delete()
		{
			bool result = false;
			if (ATTDAILYREPORTID != null && ATTDAILYREPORTID.Length > 0)
			{
				try
				{
					string sqlCommand = "DELETE FROM t_attdailyreport WHERE attdailyreportid='" + etier.util.StringConvert.ToSqlString(ATTDAILYREPORTID) + "'";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sqlCommand);
					// True means the statement executed, not that a row existed. Deleting a key
					// that is not in the table still returns true.
					result = true;
				}
				catch (Exception ex)
				{
					ProcessException("删除记录失败", ex.Message);
				}
			}
			return result;
		}

		/// <summary>
		/// Deletes every row matching the WHERE fragment. With a null or empty strWhere the
		/// statement has no WHERE clause and removes every row in t_attdailyreport. Returns true
		/// when the statement executed, regardless of how many rows it removed.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool result = false;
			try
			{
				string sql = "DELETE FROM t_attdailyreport";
				if (strWhere != null && strWhere.Length > 0)
				{
					sql = sql + " WHERE " + strWhere;
				}
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				result = true;
			}
			catch (Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Acts as a save. With a non-blank key it issues an UPDATE on that key; with a null or
		/// blank key it falls back to Insert, which assigns a new key. Only the execution step is
		/// guarded by try, so a failure there returns false after reporting.
		/// </summary>
		public virtual bool Update()
		{
			bool result = false;
			if (ATTDAILYREPORTID != null && ATTDAILYREPORTID.Trim().Length > 0)
			{
				string sql = "UPDATE t_attdailyreport SET ";
				// Always true because of the outer check. It puts the key first in the SET list so
				// that every later field can begin with a comma.
				if (ATTDAILYREPORTID != null && ATTDAILYREPORTID.Trim().Length > 0)
				{
					sql = sql + "attdailyreportid='" + etier.util.StringConvert.ToSqlString(ATTDAILYREPORTID) + "'";
				}
				// Null means leave unchanged, so an object that only had some properties set
				// updates only those. For example, with only EMPLOYEEID "E1" and STATUS "S" set,
				// the SET list is attdailyreportid='k',employeeid='E1',status='S'.
				if (EMPLOYEEID != null)
				{
					sql += ",";
					sql = sql + "employeeid='" + etier.util.StringConvert.ToSqlString(EMPLOYEEID) + "'";
				}
				if (REPORTDATE != null)
				{
					sql += ",";
					sql = sql + "reportdate='" + etier.util.StringConvert.ToSqlString(REPORTDATE) + "'";
				}
				if (SHIFTNAME != null)
				{
					sql += ",";
					sql = sql + "shiftname='" + etier.util.StringConvert.ToSqlString(SHIFTNAME) + "'";
				}
				if (IN1 != null)
				{
					sql += ",";
					sql = sql + "in1='" + etier.util.StringConvert.ToSqlString(IN1) + "'";
				}
				if (OUT1 != null)
				{
					sql += ",";
					sql = sql + "out1='" + etier.util.StringConvert.ToSqlString(OUT1) + "'";
				}
				if (IN2 != null)
				{
					sql += ",";
					sql = sql + "in2='" + etier.util.StringConvert.ToSqlString(IN2) + "'";
				}
				if (OUT2 != null)
				{
					sql += ",";
					sql = sql + "out2='" + etier.util.StringConvert.ToSqlString(OUT2) + "'";
				}
				if (IN3 != null)
				{
					sql += ",";
					sql = sql + "in3='" + etier.util.StringConvert.ToSqlString(IN3) + "'";
				}
				if (OUT3 != null)
				{
					sql += ",";
					sql = sql + "out3='" + etier.util.StringConvert.ToSqlString(OUT3) + "'";
				}
				if (IN4 != null)
				{
					sql += ",";
					sql = sql + "in4='" + etier.util.StringConvert.ToSqlString(IN4) + "'";
				}
				if (OUT4 != null)
				{
					sql += ",";
					sql = sql + "out4='" + etier.util.StringConvert.ToSqlString(OUT4) + "'";
				}
				if (IN5 != null)
				{
					sql += ",";
					sql = sql + "in5='" + etier.util.StringConvert.ToSqlString(IN5) + "'";
				}
				if (OUT5 != null)
				{
					sql += ",";
					sql = sql + "out5='" + etier.util.StringConvert.ToSqlString(OUT5) + "'";
				}
				// The att fields need a non-blank value. Setting "" or spaces leaves the stored
				// column as it was, so Update cannot clear these columns to an empty value.
				if (ATT00 != null && ATT00.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att00='" + etier.util.StringConvert.ToSqlString(ATT00) + "'";
				}
				if (ATT01 != null && ATT01.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att01='" + etier.util.StringConvert.ToSqlString(ATT01) + "'";
				}
				if (ATT02 != null && ATT02.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att02='" + etier.util.StringConvert.ToSqlString(ATT02) + "'";
				}
				if (ATT03 != null && ATT03.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att03='" + etier.util.StringConvert.ToSqlString(ATT03) + "'";
				}
				if (ATT04 != null && ATT04.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att04='" + etier.util.StringConvert.ToSqlString(ATT04) + "'";
				}
				if (ATT05 != null && ATT05.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att05='" + etier.util.StringConvert.ToSqlString(ATT05) + "'";
				}
				if (ATT06 != null && ATT06.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att06='" + etier.util.StringConvert.ToSqlString(ATT06) + "'";
				}
				if (ATT07 != null && ATT07.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att07='" + etier.util.StringConvert.ToSqlString(ATT07) + "'";
				}
				if (ATT08 != null && ATT08.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att08='" + etier.util.StringConvert.ToSqlString(ATT08) + "'";
				}
				if (ATT09 != null && ATT09.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att09='" + etier.util.StringConvert.ToSqlString(ATT09) + "'";
				}
				if (ATT10 != null && ATT10.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att10='" + etier.util.StringConvert.ToSqlString(ATT10) + "'";
				}
				if (ATT11 != null && ATT11.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att11='" + etier.util.StringConvert.ToSqlString(ATT11) + "'";
				}
				if (ATT12 != null && ATT12.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att12='" + etier.util.StringConvert.ToSqlString(ATT12) + "'";
				}
				if (ATT13 != null && ATT13.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att13='" + etier.util.StringConvert.ToSqlString(ATT13) + "'";
				}
				if (ATT14 != null && ATT14.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att14='" + etier.util.StringConvert.ToSqlString(ATT14) + "'";
				}
				if (ATT15 != null && ATT15.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att15='" + etier.util.StringConvert.ToSqlString(ATT15) + "'";
				}
				if (ATT16 != null && ATT16.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att16='" + etier.util.StringConvert.ToSqlString(ATT16) + "'";
				}
				if (ATT17 != null && ATT17.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att17='" + etier.util.StringConvert.ToSqlString(ATT17) + "'";
				}
				if (ATT18 != null && ATT18.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att18='" + etier.util.StringConvert.ToSqlString(ATT18) + "'";
				}
				if (ATT19 != null && ATT19.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att19='" + etier.util.StringConvert.ToSqlString(ATT19) + "'";
				}
				if (ATT20 != null && ATT20.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att20='" + etier.util.StringConvert.ToSqlString(ATT20) + "'";
				}
				if (ATT21 != null && ATT21.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att21='" + etier.util.StringConvert.ToSqlString(ATT21) + "'";
				}
				if (ATT22 != null && ATT22.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att22='" + etier.util.StringConvert.ToSqlString(ATT22) + "'";
				}
				if (ATT23 != null && ATT23.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att23='" + etier.util.StringConvert.ToSqlString(ATT23) + "'";
				}
				if (ATT24 != null && ATT24.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att24='" + etier.util.StringConvert.ToSqlString(ATT24) + "'";
				}
				if (ATT25 != null && ATT25.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att25='" + etier.util.StringConvert.ToSqlString(ATT25) + "'";
				}
				if (ATT26 != null && ATT26.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att26='" + etier.util.StringConvert.ToSqlString(ATT26) + "'";
				}
				if (ATT27 != null && ATT27.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att27='" + etier.util.StringConvert.ToSqlString(ATT27) + "'";
				}
				if (ATT28 != null && ATT28.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att28='" + etier.util.StringConvert.ToSqlString(ATT28) + "'";
				}
				if (ATT29 != null && ATT29.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att29='" + etier.util.StringConvert.ToSqlString(ATT29) + "'";
				}
				if (ATT30 != null && ATT30.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att30='" + etier.util.StringConvert.ToSqlString(ATT30) + "'";
				}
				if (ATT31 != null && ATT31.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att31='" + etier.util.StringConvert.ToSqlString(ATT31) + "'";
				}
				if (ATT32 != null && ATT32.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att32='" + etier.util.StringConvert.ToSqlString(ATT32) + "'";
				}
				if (ATT33 != null && ATT33.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att33='" + etier.util.StringConvert.ToSqlString(ATT33) + "'";
				}
				if (ATT34 != null && ATT34.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att34='" + etier.util.StringConvert.ToSqlString(ATT34) + "'";
				}
				if (ATT35 != null && ATT35.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att35='" + etier.util.StringConvert.ToSqlString(ATT35) + "'";
				}
				if (ATT36 != null && ATT36.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att36='" + etier.util.StringConvert.ToSqlString(ATT36) + "'";
				}
				if (ATT37 != null && ATT37.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att37='" + etier.util.StringConvert.ToSqlString(ATT37) + "'";
				}
				if (ATT38 != null && ATT38.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att38='" + etier.util.StringConvert.ToSqlString(ATT38) + "'";
				}
				if (ATT39 != null && ATT39.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att39='" + etier.util.StringConvert.ToSqlString(ATT39) + "'";
				}
				if (ATT40 != null && ATT40.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att40='" + etier.util.StringConvert.ToSqlString(ATT40) + "'";
				}
				if (ATT41 != null && ATT41.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att41='" + etier.util.StringConvert.ToSqlString(ATT41) + "'";
				}
				if (ATT42 != null && ATT42.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att42='" + etier.util.StringConvert.ToSqlString(ATT42) + "'";
				}
				if (ATT43 != null && ATT43.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att43='" + etier.util.StringConvert.ToSqlString(ATT43) + "'";
				}
				if (ATT44 != null && ATT44.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att44='" + etier.util.StringConvert.ToSqlString(ATT44) + "'";
				}
				if (ATT45 != null && ATT45.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att45='" + etier.util.StringConvert.ToSqlString(ATT45) + "'";
				}
				if (ATT46 != null && ATT46.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att46='" + etier.util.StringConvert.ToSqlString(ATT46) + "'";
				}
				if (ATT47 != null && ATT47.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att47='" + etier.util.StringConvert.ToSqlString(ATT47) + "'";
				}
				if (ATT48 != null && ATT48.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att48='" + etier.util.StringConvert.ToSqlString(ATT48) + "'";
				}
				if (ATT49 != null && ATT49.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "att49='" + etier.util.StringConvert.ToSqlString(ATT49) + "'";
				}
				// The attstring fields, status and description are checked for null only, so an
				// empty string overwrites the stored value with ''.
				if (ATTSTRING00 != null)
				{
					sql += ",";
					sql = sql + "attstring00='" + etier.util.StringConvert.ToSqlString(ATTSTRING00) + "'";
				}
				if (ATTSTRING01 != null)
				{
					sql += ",";
					sql = sql + "attstring01='" + etier.util.StringConvert.ToSqlString(ATTSTRING01) + "'";
				}
				if (ATTSTRING02 != null)
				{
					sql += ",";
					sql = sql + "attstring02='" + etier.util.StringConvert.ToSqlString(ATTSTRING02) + "'";
				}
				if (ATTSTRING03 != null)
				{
					sql += ",";
					sql = sql + "attstring03='" + etier.util.StringConvert.ToSqlString(ATTSTRING03) + "'";
				}
				if (ATTSTRING04 != null)
				{
					sql += ",";
					sql = sql + "attstring04='" + etier.util.StringConvert.ToSqlString(ATTSTRING04) + "'";
				}
				if (ATTSTRING05 != null)
				{
					sql += ",";
					sql = sql + "attstring05='" + etier.util.StringConvert.ToSqlString(ATTSTRING05) + "'";
				}
				if (ATTSTRING06 != null)
				{
					sql += ",";
					sql = sql + "attstring06='" + etier.util.StringConvert.ToSqlString(ATTSTRING06) + "'";
				}
				if (ATTSTRING07 != null)
				{
					sql += ",";
					sql = sql + "attstring07='" + etier.util.StringConvert.ToSqlString(ATTSTRING07) + "'";
				}
				if (ATTSTRING08 != null)
				{
					sql += ",";
					sql = sql + "attstring08='" + etier.util.StringConvert.ToSqlString(ATTSTRING08) + "'";
				}
				if (ATTSTRING09 != null)
				{
					sql += ",";
					sql = sql + "attstring09='" + etier.util.StringConvert.ToSqlString(ATTSTRING09) + "'";
				}
				if (STATUS != null)
				{
					sql += ",";
					sql = sql + "status='" + etier.util.StringConvert.ToSqlString(STATUS) + "'";
				}
				if (DESCRIPTION != null)
				{
					sql += ",";
					sql = sql + "description='" + etier.util.StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				// The attclass and countovertime fields use the same blank-skipping rule as the
				// att fields.
				if (ATTCLASS1 != null && ATTCLASS1.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "attclass1='" + etier.util.StringConvert.ToSqlString(ATTCLASS1) + "'";
				}
				if (ATTCLASS2 != null && ATTCLASS2.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "attclass2='" + etier.util.StringConvert.ToSqlString(ATTCLASS2) + "'";
				}
				if (ATTCLASS3 != null && ATTCLASS3.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "attclass3='" + etier.util.StringConvert.ToSqlString(ATTCLASS3) + "'";
				}
				if (ATTCLASS4 != null && ATTCLASS4.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "attclass4='" + etier.util.StringConvert.ToSqlString(ATTCLASS4) + "'";
				}
				if (ATTCLASS5 != null && ATTCLASS5.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "attclass5='" + etier.util.StringConvert.ToSqlString(ATTCLASS5) + "'";
				}
				if (COUNTOVERTIME1 != null && COUNTOVERTIME1.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "countovertime1='" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME1) + "'";
				}
				if (COUNTOVERTIME2 != null && COUNTOVERTIME2.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "countovertime2='" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME2) + "'";
				}
				if (COUNTOVERTIME3 != null && COUNTOVERTIME3.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "countovertime3='" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME3) + "'";
				}
				if (COUNTOVERTIME4 != null && COUNTOVERTIME4.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "countovertime4='" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME4) + "'";
				}
				if (COUNTOVERTIME5 != null && COUNTOVERTIME5.Trim().Length > 0)
				{
					sql += ",";
					sql = sql + "countovertime5='" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME5) + "'";
				}
				if (DAYOFWEEK != null)
				{
					sql += ",";
					sql = sql + "dayofweek='" + etier.util.StringConvert.ToSqlString(DAYOFWEEK) + "'";
				}
				// The WHERE clause uses the same key that opens the SET list, so assigning the key
				// column never changes it.
				sql = sql + " WHERE attdailyreportid='" + etier.util.StringConvert.ToSqlString(ATTDAILYREPORTID) + "'";
				try
				{
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					result = true;
				}
				catch (Exception ex)
				{
					ProcessException("更新记录失败", ex.Message);
				}
			}
			else
			{
				// Insert overwrites ATTDAILYREPORTID with NewID, so after this fallback the object
				// carries the newly assigned key.
				result = Insert();
			}
			return result;
		}

		/// <summary>
		/// Writes a DataView's pending changes back in one transaction: modified rows become
		/// UPDATEs, added rows become INSERTs, and deleted rows go through Delete. Each phase reads
		/// the same view through a different RowStateFilter. The filter is reset to CurrentRows at
		/// the end whether or not the save succeeded. AcceptChanges runs only after
		/// EndTransaction(true), so after a failure the DataTable keeps its row states and the same
		/// view can be passed again.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool result = false;
			try
			{
				ArrayList fields = new ArrayList();
				// The writable fields are the names in AttDailyReportEnColumn.Columns that also
				// exist in the view's table, minus the key, which is placed separately in both the
				// UPDATE and INSERT forms. Columns the view lacks are neither updated nor
				// inserted.
				for (int i = 0; i < AttDailyReportEnColumn.Columns.Length; i++)
				{
					if (AttDailyReportEnColumn.Columns[i] != "attdailyreportid" && dv.Table.Columns[AttDailyReportEnColumn.Columns[i]] != null)
					{
						fields.Add(AttDailyReportEnColumn.Columns[i]);
					}
				}
				// The transaction opens only after the field list is built, and all three phases
				// run inside it.
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				// ModifiedCurrent shows rows edited since the last AcceptChanges, reading their
				// current values.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for (int j = 0; j < dv.Count; j++)
				{
					// A modified row whose key is blank is skipped without error.
					if (dv[j]["attdailyreportid"].ToString().Trim().Length > 0)
					{
						string sql = "UPDATE t_attdailyreport SET ";
						for (int k = 0; k < fields.Count; k++)
						{
							if (k > 0)
							{
								sql += ",";
							}
							// Every listed field is written, not only the changed ones. A value
							// that is blank after trimming becomes SQL null; otherwise the trimmed
							// value is quoted. For example, with fields employeeid and status and
							// status "", the result is SET employeeid='E1',status=null.
							sql = ((dv[j][fields[k].ToString()].ToString().Trim().Length != 0) ? (sql + fields[k] + "='" + etier.util.StringConvert.ToSqlString(dv[j][fields[k].ToString()].ToString().Trim()) + "'") : (sql + fields[k] + "=null"));
						}
						sql = sql + " WHERE attdailyreportid='" + etier.util.StringConvert.ToSqlString(dv[j]["attdailyreportid"].ToString()) + "'";
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					}
				}
				// Added shows rows created since the last AcceptChanges.
				dv.RowStateFilter = DataViewRowState.Added;
				if (dv.Count > 0)
				{
					// One id is fetched per added row before the loop. newIds[j] is used only for
					// a row whose key is empty, so rows that already carry a key leave their
					// reserved id unused.
					string[] newIds = etier.db.DBAccessFactory.GetDBAccess().GetNewIds("t_attdailyreport", dv.Count);
					for (int j = 0; j < dv.Count; j++)
					{
						// Unlike the UPDATE form, the key column always comes first and each
						// following field is preceded by a comma.
						string sql = "INSERT INTO t_attdailyreport (attdailyreportid";
						for (int l = 0; l < fields.Count; l++)
						{
							sql += ",";
							sql += fields[l];
						}
						if (dv[j]["attdailyreportid"].ToString().Length == 0)
						{
							// The generated key is written back into the DataRow, so the caller
							// can read it after the save. The row stays in the Added state.
							dv[j]["attdailyreportid"] = newIds[j];
						}
						sql = sql + ") VALUES ('" + etier.util.StringConvert.ToSqlString(dv[j]["attdailyreportid"].ToString()) + "'";
						for (int m = 0; m < fields.Count; m++)
						{
							sql += ",";
							// Insert values are tested for blank after trimming but written
							// untrimmed, whereas the UPDATE branch writes the trimmed value.
							sql = ((dv[j][fields[m].ToString()].ToString().Trim().Length != 0) ? (sql + "'" + etier.util.StringConvert.ToSqlString(dv[j][fields[m].ToString()].ToString()) + "'") : (sql + "null"));
						}
						sql += ")";
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					}
				}
				// The Deleted filter exposes removed rows. Reading a column through the view
				// returns the row's original value, which is how the key of a deleted row is still
				// available.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for (int n = 0; n < dv.Count; n++)
				{
					// Each delete goes through the single-record Delete, which works from this
					// object's key, so setting IDValue here changes the object's state.
					IDValue = dv[n]["attdailyreportid"].ToString();
					// Delete reports its own error and returns false instead of throwing. Throwing
					// here sends control to the outer catch, so the transaction is ended without
					// commit rather than committing a partial save.
					if (!Delete())
					{
						throw new Exception("删除记录失败");
					}
				}
				// The transaction is committed before AcceptChanges, so the DataTable clears its
				// pending changes only after the database has taken them.
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				result = true;
			}
			catch (Exception ex)
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", ex.Message);
			}
			// Restores the default filter so the caller's view shows the current rows again,
			// including after a failure.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return result;
		}

		/// <summary>
		/// Builds an INSERT from this object's properties, always under a fresh key read from
		/// NewID, so any key already set through ATTDAILYREPORTID is replaced. Fields are included
		/// by the same rules as in Update: nulls are omitted, and for the att, attclass and
		/// countovertime fields blanks are omitted too. Returns true when the statement executed.
		/// </summary>
		public virtual bool Insert()
		{
			bool result = false;
			// Reading NewID consumes any preset id; otherwise it calls GetNewId.
			ATTDAILYREPORTID = NewID;
			string sql = "INSERT INTO t_attdailyreport(";
			// The column list and the value list grow in step, so the nth column name always lines
			// up with the nth value.
			string sqlValue = ") VALUES (";
			// The key goes first with no leading comma; every later field adds a comma to both
			// lists.
			if (ATTDAILYREPORTID != null && ATTDAILYREPORTID.Trim().Length > 0)
			{
				sql += "attdailyreportid";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATTDAILYREPORTID) + "'";
			}
			// For example, key "K1", EMPLOYEEID "E1" and all other properties null give INSERT
			// INTO t_attdailyreport(attdailyreportid,employeeid) VALUES ('K1','E1').
			if (EMPLOYEEID != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "employeeid";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			if (REPORTDATE != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "reportdate";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(REPORTDATE) + "'";
			}
			if (SHIFTNAME != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "shiftname";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(SHIFTNAME) + "'";
			}
			if (IN1 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "in1";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(IN1) + "'";
			}
			if (OUT1 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "out1";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(OUT1) + "'";
			}
			if (IN2 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "in2";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(IN2) + "'";
			}
			if (OUT2 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "out2";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(OUT2) + "'";
			}
			if (IN3 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "in3";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(IN3) + "'";
			}
			if (OUT3 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "out3";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(OUT3) + "'";
			}
			if (IN4 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "in4";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(IN4) + "'";
			}
			if (OUT4 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "out4";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(OUT4) + "'";
			}
			if (IN5 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "in5";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(IN5) + "'";
			}
			if (OUT5 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "out5";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(OUT5) + "'";
			}
			// A blank att value is left out of both lists, so that column is absent from the
			// statement.
			if (ATT00 != null && ATT00.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att00";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT00) + "'";
			}
			if (ATT01 != null && ATT01.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att01";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT01) + "'";
			}
			if (ATT02 != null && ATT02.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att02";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT02) + "'";
			}
			if (ATT03 != null && ATT03.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att03";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT03) + "'";
			}
			if (ATT04 != null && ATT04.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att04";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT04) + "'";
			}
			if (ATT05 != null && ATT05.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att05";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT05) + "'";
			}
			if (ATT06 != null && ATT06.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att06";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT06) + "'";
			}
			if (ATT07 != null && ATT07.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att07";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT07) + "'";
			}
			if (ATT08 != null && ATT08.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att08";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT08) + "'";
			}
			if (ATT09 != null && ATT09.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att09";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT09) + "'";
			}
			if (ATT10 != null && ATT10.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att10";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT10) + "'";
			}
			if (ATT11 != null && ATT11.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att11";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT11) + "'";
			}
			if (ATT12 != null && ATT12.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att12";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT12) + "'";
			}
			if (ATT13 != null && ATT13.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att13";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT13) + "'";
			}
			if (ATT14 != null && ATT14.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att14";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT14) + "'";
			}
			if (ATT15 != null && ATT15.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att15";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT15) + "'";
			}
			if (ATT16 != null && ATT16.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att16";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT16) + "'";
			}
			if (ATT17 != null && ATT17.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att17";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT17) + "'";
			}
			if (ATT18 != null && ATT18.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att18";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT18) + "'";
			}
			if (ATT19 != null && ATT19.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att19";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT19) + "'";
			}
			if (ATT20 != null && ATT20.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att20";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT20) + "'";
			}
			if (ATT21 != null && ATT21.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att21";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT21) + "'";
			}
			if (ATT22 != null && ATT22.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att22";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT22) + "'";
			}
			if (ATT23 != null && ATT23.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att23";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT23) + "'";
			}
			if (ATT24 != null && ATT24.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att24";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT24) + "'";
			}
			if (ATT25 != null && ATT25.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att25";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT25) + "'";
			}
			if (ATT26 != null && ATT26.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att26";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT26) + "'";
			}
			if (ATT27 != null && ATT27.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att27";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT27) + "'";
			}
			if (ATT28 != null && ATT28.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att28";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT28) + "'";
			}
			if (ATT29 != null && ATT29.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att29";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT29) + "'";
			}
			if (ATT30 != null && ATT30.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att30";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT30) + "'";
			}
			if (ATT31 != null && ATT31.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att31";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT31) + "'";
			}
			if (ATT32 != null && ATT32.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att32";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT32) + "'";
			}
			if (ATT33 != null && ATT33.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att33";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT33) + "'";
			}
			if (ATT34 != null && ATT34.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att34";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT34) + "'";
			}
			if (ATT35 != null && ATT35.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att35";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT35) + "'";
			}
			if (ATT36 != null && ATT36.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att36";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT36) + "'";
			}
			if (ATT37 != null && ATT37.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att37";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT37) + "'";
			}
			if (ATT38 != null && ATT38.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att38";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT38) + "'";
			}
			if (ATT39 != null && ATT39.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att39";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT39) + "'";
			}
			if (ATT40 != null && ATT40.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att40";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT40) + "'";
			}
			if (ATT41 != null && ATT41.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att41";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT41) + "'";
			}
			if (ATT42 != null && ATT42.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att42";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT42) + "'";
			}
			if (ATT43 != null && ATT43.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att43";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT43) + "'";
			}
			if (ATT44 != null && ATT44.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att44";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT44) + "'";
			}
			if (ATT45 != null && ATT45.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att45";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT45) + "'";
			}
			if (ATT46 != null && ATT46.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att46";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT46) + "'";
			}
			if (ATT47 != null && ATT47.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att47";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT47) + "'";
			}
			if (ATT48 != null && ATT48.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att48";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT48) + "'";
			}
			if (ATT49 != null && ATT49.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "att49";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATT49) + "'";
			}
			// The attstring fields are included whenever they are non-null, even when empty.
			if (ATTSTRING00 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "attstring00";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING00) + "'";
			}
			if (ATTSTRING01 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "attstring01";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING01) + "'";
			}
			if (ATTSTRING02 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "attstring02";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING02) + "'";
			}
			if (ATTSTRING03 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "attstring03";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING03) + "'";
			}
			if (ATTSTRING04 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "attstring04";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING04) + "'";
			}
			if (ATTSTRING05 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "attstring05";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING05) + "'";
			}
			if (ATTSTRING06 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "attstring06";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING06) + "'";
			}
			if (ATTSTRING07 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "attstring07";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING07) + "'";
			}
			if (ATTSTRING08 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "attstring08";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING08) + "'";
			}
			if (ATTSTRING09 != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "attstring09";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATTSTRING09) + "'";
			}
			if (STATUS != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "status";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(STATUS) + "'";
			}
			if (DESCRIPTION != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "description";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			// The attclass and countovertime fields are left out when blank, like the att fields.
			if (ATTCLASS1 != null && ATTCLASS1.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "attclass1";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATTCLASS1) + "'";
			}
			if (ATTCLASS2 != null && ATTCLASS2.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "attclass2";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATTCLASS2) + "'";
			}
			if (ATTCLASS3 != null && ATTCLASS3.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "attclass3";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATTCLASS3) + "'";
			}
			if (ATTCLASS4 != null && ATTCLASS4.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "attclass4";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATTCLASS4) + "'";
			}
			if (ATTCLASS5 != null && ATTCLASS5.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "attclass5";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(ATTCLASS5) + "'";
			}
			if (COUNTOVERTIME1 != null && COUNTOVERTIME1.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "countovertime1";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME1) + "'";
			}
			if (COUNTOVERTIME2 != null && COUNTOVERTIME2.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "countovertime2";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME2) + "'";
			}
			if (COUNTOVERTIME3 != null && COUNTOVERTIME3.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "countovertime3";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME3) + "'";
			}
			if (COUNTOVERTIME4 != null && COUNTOVERTIME4.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "countovertime4";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME4) + "'";
			}
			if (COUNTOVERTIME5 != null && COUNTOVERTIME5.Trim().Length > 0)
			{
				sql += ",";
				sqlValue += ",";
				sql += "countovertime5";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(COUNTOVERTIME5) + "'";
			}
			if (DAYOFWEEK != null)
			{
				sql += ",";
				sqlValue += ",";
				sql += "dayofweek";
				sqlValue = sqlValue + "'" + etier.util.StringConvert.ToSqlString(DAYOFWEEK) + "'";
			}
			// The value list already starts with ") VALUES (", so joining the two lists and
			// closing the parenthesis completes the statement.
			sql = sql + sqlValue + ")";
			// If execution fails, the key already assigned to ATTDAILYREPORTID stays on the object
			// even though no row was written.
			try
			{
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				result = true;
			}
			catch (Exception ex)
			{
				ProcessException("插入记录失败", ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Inserts every row visible through the view's current RowStateFilter as a new record, in
		/// one transaction. Returns false for a null or empty view without contacting the database.
		/// On success, AcceptChanges marks all rows of the underlying table unchanged.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool result = false;
			if (dv == null || dv.Count == 0)
			{
				return false;
			}
			try
			{
				ArrayList fields = new ArrayList();
				// Ids are reserved before the transaction, one per visible row, whether or not
				// each row already has a key.
				string[] newIds = etier.db.DBAccessFactory.GetDBAccess().GetNewIds("t_attdailyreport", dv.Count);
				// Unlike UpdateRows, the key column is part of the field list here if the table
				// has it. Columns therefore appear in the order of AttDailyReportEnColumn.Columns,
				// with the key wherever it falls in that list.
				for (int i = 0; i < AttDailyReportEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[AttDailyReportEnColumn.Columns[i]] != null)
					{
						fields.Add(AttDailyReportEnColumn.Columns[i]);
					}
				}
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				for (int j = 0; j < dv.Count; j++)
				{
					string sql = "INSERT INTO t_attdailyreport (";
					for (int k = 0; k < fields.Count; k++)
					{
						if (k > 0)
						{
							sql += ",";
						}
						sql += fields[k];
					}
					sql += ") VALUES (";
					// A null or empty key is filled with the id reserved for that row index and
					// stored back into the DataRow, so the caller can read it after the save.
					if (dv[j]["attdailyreportid"] == null || dv[j]["attdailyreportid"].ToString().Length == 0)
					{
						dv[j]["attdailyreportid"] = newIds[j];
					}
					for (int l = 0; l < fields.Count; l++)
					{
						if (l > 0)
						{
							sql += ",";
						}
						// A value that is blank after trimming is written as SQL null; otherwise
						// the untrimmed value is quoted.
						sql = ((dv[j][fields[l].ToString()].ToString().Trim().Length != 0) ? (sql + "'" + etier.util.StringConvert.ToSqlString(dv[j][fields[l].ToString()].ToString()) + "'") : (sql + "null"));
					}
					sql += ")";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				// The transaction is committed before AcceptChanges, so row states are cleared
				// only after the database has taken all rows.
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				result = true;
			}
			catch (Exception ex)
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", ex.Message);
			}
			return result;
		}
	}
}
