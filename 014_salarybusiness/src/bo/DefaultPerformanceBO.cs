/*
 * Maps one row of the t_performance table onto string properties and builds plain SQL text from
 * them. A row holds a key, an employee id, a rule id, a date string, one hundred item values and a
 * description. Single-record methods work on the object's own fields: Update falls back to Insert
 * when the key is blank, and Insert takes its key from NewID. The batch methods instead walk a
 * DataView inside one database transaction and push its modified, added and deleted rows. Database
 * failures caught in the methods' try blocks raise FireBusinessError, which the constructor wires
 * to the log, and reach the caller as false, null or -1.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Data;

using etier;
using etier.business;
using etier.business.common;
using etier.util;
using salary.business.bi;
using etier.db;

namespace salary.business.bo
{
	/// <summary>
	/// DefaultPerformanceBO业务处理类
	/// </summary>
	public class DefaultPerformanceBO : DefaultPerformanceBI
	{
		#region 成员变量定义
		/// <summary>
		/// Primary key of the record. Retrieve, Delete and Update put it in their WHERE clause
		/// through ToSqlNumber, so numeric text goes in bare and any other text is quoted. IDValue
		/// reads and writes this same field.
		/// </summary>
		private string performanceid;
		/// <summary>
		/// Update and Insert write this as a quoted string literal whenever it is not null, so an
		/// empty string is still written rather than skipped.
		/// </summary>
		private string employeeid;
		/// <summary>
		/// Handled like the item values: Update and Insert include it only when it is non-blank
		/// after trimming, and pass it through ToSqlNumber.
		/// </summary>
		private string peruleid;
		/// <summary>
		/// Treated as text rather than as a date. Update and Insert quote it whenever it is not
		/// null, and Retrieve fills it from whatever ToString gives for the column value.
		/// </summary>
		private string performancedate;
		/// <summary>
		/// peitem00 to peitem99 are one hundred item values kept as strings. In SQL each one is
		/// written by ToSqlNumber, and only when it is non-blank. A blank item therefore never
		/// appears in Insert's column list or Update's SET list, and the database keeps its
		/// previous or default value.
		/// </summary>
		private string peitem00;
		private string peitem01;
		private string peitem02;
		private string peitem03;
		private string peitem04;
		private string peitem05;
		private string peitem06;
		private string peitem07;
		private string peitem08;
		private string peitem09;
		private string peitem10;
		private string peitem11;
		private string peitem12;
		private string peitem13;
		private string peitem14;
		private string peitem15;
		private string peitem16;
		private string peitem17;
		private string peitem18;
		private string peitem19;
		private string peitem20;
		private string peitem21;
		private string peitem22;
		private string peitem23;
		private string peitem24;
		private string peitem25;
		private string peitem26;
		private string peitem27;
		private string peitem28;
		private string peitem29;
		private string peitem30;
		private string peitem31;
		private string peitem32;
		private string peitem33;
		private string peitem34;
		private string peitem35;
		private string peitem36;
		private string peitem37;
		private string peitem38;
		private string peitem39;
		private string peitem40;
		private string peitem41;
		private string peitem42;
		private string peitem43;
		private string peitem44;
		private string peitem45;
		private string peitem46;
		private string peitem47;
		private string peitem48;
		private string peitem49;
		private string peitem50;
		private string peitem51;
		private string peitem52;
		private string peitem53;
		private string peitem54;
		private string peitem55;
		private string peitem56;
		private string peitem57;
		private string peitem58;
		private string peitem59;
		private string peitem60;
		private string peitem61;
		private string peitem62;
		private string peitem63;
		private string peitem64;
		private string peitem65;
		private string peitem66;
		private string peitem67;
		private string peitem68;
		private string peitem69;
		private string peitem70;
		private string peitem71;
		private string peitem72;
		private string peitem73;
		private string peitem74;
		private string peitem75;
		private string peitem76;
		private string peitem77;
		private string peitem78;
		private string peitem79;
		private string peitem80;
		private string peitem81;
		private string peitem82;
		private string peitem83;
		private string peitem84;
		private string peitem85;
		private string peitem86;
		private string peitem87;
		private string peitem88;
		private string peitem89;
		private string peitem90;
		private string peitem91;
		private string peitem92;
		private string peitem93;
		private string peitem94;
		private string peitem95;
		private string peitem96;
		private string peitem97;
		private string peitem98;
		private string peitem99;
		/// <summary>
		/// Free text. Like employeeid and performancedate, it is quoted and written whenever it is
		/// not null.
		/// </summary>
		private string description;

		/// <summary>
		/// One-shot override for NewID. When set, the next read of NewID returns it and resets this
		/// field to null, so later reads go back to asking the database for a new id.
		/// </summary>
		private string newid = null;	// NewID属性的值
		#endregion

		#region 构造函数和析构函数
		public DefaultPerformanceBO()
		{
			// Subscribes the object's own logging handler to its error event at construction.
			// Every error raised through ProcessException is then written to the log, even when no
			// caller has subscribed, unless the handler is later removed.
			this.FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion

		#region 成员函数定义
		/// <summary>
		/// 错误处理函数
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The catch blocks call this with a fixed operation text and the exception message.
			// The message is passed as the first argument of BusinessErrorEventArgs and the
			// operation text as the second. Handlers run in subscription order, so the log handler
			// added in the constructor runs before any handler a caller adds.
			this.FireBusinessError(this, new BusinessErrorEventArgs (strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// 错误处理函数
		/// </summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Only the error message reaches the log. The operation text carried in the event
			// arguments is not written.
			Log.AddLog(e.ErrMsg);
		}

		/// <summary>
		/// 业务处理错误事件
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// 将数值转换为SQL文本，非数值按字符串转义
		/// </summary>
		private static string ToSqlNumber(string value)
		{
			// A null value yields an empty string, so the caller's SQL gets nothing at that
			// position. Update and Insert call this only for non-blank values, while Retrieve
			// passes the key without checking it.
			if (value == null)
			{
				return string.Empty;
			}
			decimal number;
			// NumberStyles.Float with the invariant culture accepts surrounding spaces, a leading
			// sign, a dot as decimal point and an exponent, but no thousands separator. For
			// example " 12.5 ", "-3" and "1e3" parse. "1,000" and "12,5" do not, and fall through
			// to the quoted branch.
			if (decimal.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			{
				// The trimmed original text is emitted, not the parsed decimal, so " 12.50 "
				// becomes 12.50 and "1e3" stays 1e3 in the SQL.
				return value.Trim();
			}
			// Any text that does not parse, including text that is blank after trimming, goes
			// through StringConvert.ToSqlString and is wrapped in single quotes to form a string
			// literal.
			return "'" + StringConvert.ToSqlString(value) + "'";
		}
		#endregion

		#region 成员属性定义
		/// <summary>
		/// Plain accessors over the fields above. Setting them has no side effects, and the SQL
		/// methods read them at the moment they run.
		/// </summary>
		public string PERFORMANCEID {get { return performanceid; } set { performanceid = value; }}
		public string EMPLOYEEID {get { return employeeid; } set { employeeid = value; }}
		public string PERULEID {get { return peruleid; } set { peruleid = value; }}
		public string PERFORMANCEDATE {get { return performancedate; } set { performancedate = value; }}
		/// <summary>
		/// PEITEM00 to PEITEM99 map one-to-one onto peitem00 to peitem99. Retrieve fills them from
		/// result positions 4 to 103, in this same order.
		/// </summary>
		public string PEITEM00 {get { return peitem00; } set { peitem00 = value; }}
		public string PEITEM01 {get { return peitem01; } set { peitem01 = value; }}
		public string PEITEM02 {get { return peitem02; } set { peitem02 = value; }}
		public string PEITEM03 {get { return peitem03; } set { peitem03 = value; }}
		public string PEITEM04 {get { return peitem04; } set { peitem04 = value; }}
		public string PEITEM05 {get { return peitem05; } set { peitem05 = value; }}
		public string PEITEM06 {get { return peitem06; } set { peitem06 = value; }}
		public string PEITEM07 {get { return peitem07; } set { peitem07 = value; }}
		public string PEITEM08 {get { return peitem08; } set { peitem08 = value; }}
		public string PEITEM09 {get { return peitem09; } set { peitem09 = value; }}
		public string PEITEM10 {get { return peitem10; } set { peitem10 = value; }}
		public string PEITEM11 {get { return peitem11; } set { peitem11 = value; }}
		public string PEITEM12 {get { return peitem12; } set { peitem12 = value; }}
		public string PEITEM13 {get { return peitem13; } set { peitem13 = value; }}
		public string PEITEM14 {get { return peitem14; } set { peitem14 = value; }}
		public string PEITEM15 {get { return peitem15; } set { peitem15 = value; }}
		public string PEITEM16 {get { return peitem16; } set { peitem16 = value; }}
		public string PEITEM17 {get { return peitem17; } set { peitem17 = value; }}
		public string PEITEM18 {get { return peitem18; } set { peitem18 = value; }}
		public string PEITEM19 {get { return peitem19; } set { peitem19 = value; }}
		public string PEITEM20 {get { return peitem20; } set { peitem20 = value; }}
		public string PEITEM21 {get { return peitem21; } set { peitem21 = value; }}
		public string PEITEM22 {get { return peitem22; } set { peitem22 = value; }}
		public string PEITEM23 {get { return peitem23; } set { peitem23 = value; }}
		public string PEITEM24 {get { return peitem24; } set { peitem24 = value; }}
		public string PEITEM25 {get { return peitem25; } set { peitem25 = value; }}
		public string PEITEM26 {get { return peitem26; } set { peitem26 = value; }}
		public string PEITEM27 {get { return peitem27; } set { peitem27 = value; }}
		public string PEITEM28 {get { return peitem28; } set { peitem28 = value; }}
		public string PEITEM29 {get { return peitem29; } set { peitem29 = value; }}
		public string PEITEM30 {get { return peitem30; } set { peitem30 = value; }}
		public string PEITEM31 {get { return peitem31; } set { peitem31 = value; }}
		public string PEITEM32 {get { return peitem32; } set { peitem32 = value; }}
		public string PEITEM33 {get { return peitem33; } set { peitem33 = value; }}
		public string PEITEM34 {get { return peitem34; } set { peitem34 = value; }}
		public string PEITEM35 {get { return peitem35; } set { peitem35 = value; }}
		public string PEITEM36 {get { return peitem36; } set { peitem36 = value; }}
		public string PEITEM37 {get { return peitem37; } set { peitem37 = value; }}
		public string PEITEM38 {get { return peitem38; } set { peitem38 = value; }}
		public string PEITEM39 {get { return peitem39; } set { peitem39 = value; }}
		public string PEITEM40 {get { return peitem40; } set { peitem40 = value; }}
		public string PEITEM41 {get { return peitem41; } set { peitem41 = value; }}
		public string PEITEM42 {get { return peitem42; } set { peitem42 = value; }}
		public string PEITEM43 {get { return peitem43; } set { peitem43 = value; }}
		public string PEITEM44 {get { return peitem44; } set { peitem44 = value; }}
		public string PEITEM45 {get { return peitem45; } set { peitem45 = value; }}
		public string PEITEM46 {get { return peitem46; } set { peitem46 = value; }}
		public string PEITEM47 {get { return peitem47; } set { peitem47 = value; }}
		public string PEITEM48 {get { return peitem48; } set { peitem48 = value; }}
		public string PEITEM49 {get { return peitem49; } set { peitem49 = value; }}
		public string PEITEM50 {get { return peitem50; } set { peitem50 = value; }}
		public string PEITEM51 {get { return peitem51; } set { peitem51 = value; }}
		public string PEITEM52 {get { return peitem52; } set { peitem52 = value; }}
		public string PEITEM53 {get { return peitem53; } set { peitem53 = value; }}
		public string PEITEM54 {get { return peitem54; } set { peitem54 = value; }}
		public string PEITEM55 {get { return peitem55; } set { peitem55 = value; }}
		public string PEITEM56 {get { return peitem56; } set { peitem56 = value; }}
		public string PEITEM57 {get { return peitem57; } set { peitem57 = value; }}
		public string PEITEM58 {get { return peitem58; } set { peitem58 = value; }}
		public string PEITEM59 {get { return peitem59; } set { peitem59 = value; }}
		public string PEITEM60 {get { return peitem60; } set { peitem60 = value; }}
		public string PEITEM61 {get { return peitem61; } set { peitem61 = value; }}
		public string PEITEM62 {get { return peitem62; } set { peitem62 = value; }}
		public string PEITEM63 {get { return peitem63; } set { peitem63 = value; }}
		public string PEITEM64 {get { return peitem64; } set { peitem64 = value; }}
		public string PEITEM65 {get { return peitem65; } set { peitem65 = value; }}
		public string PEITEM66 {get { return peitem66; } set { peitem66 = value; }}
		public string PEITEM67 {get { return peitem67; } set { peitem67 = value; }}
		public string PEITEM68 {get { return peitem68; } set { peitem68 = value; }}
		public string PEITEM69 {get { return peitem69; } set { peitem69 = value; }}
		public string PEITEM70 {get { return peitem70; } set { peitem70 = value; }}
		public string PEITEM71 {get { return peitem71; } set { peitem71 = value; }}
		public string PEITEM72 {get { return peitem72; } set { peitem72 = value; }}
		public string PEITEM73 {get { return peitem73; } set { peitem73 = value; }}
		public string PEITEM74 {get { return peitem74; } set { peitem74 = value; }}
		public string PEITEM75 {get { return peitem75; } set { peitem75 = value; }}
		public string PEITEM76 {get { return peitem76; } set { peitem76 = value; }}
		public string PEITEM77 {get { return peitem77; } set { peitem77 = value; }}
		public string PEITEM78 {get { return peitem78; } set { peitem78 = value; }}
		public string PEITEM79 {get { return peitem79; } set { peitem79 = value; }}
		public string PEITEM80 {get { return peitem80; } set { peitem80 = value; }}
		public string PEITEM81 {get { return peitem81; } set { peitem81 = value; }}
		public string PEITEM82 {get { return peitem82; } set { peitem82 = value; }}
		public string PEITEM83 {get { return peitem83; } set { peitem83 = value; }}
		public string PEITEM84 {get { return peitem84; } set { peitem84 = value; }}
		public string PEITEM85 {get { return peitem85; } set { peitem85 = value; }}
		public string PEITEM86 {get { return peitem86; } set { peitem86 = value; }}
		public string PEITEM87 {get { return peitem87; } set { peitem87 = value; }}
		public string PEITEM88 {get { return peitem88; } set { peitem88 = value; }}
		public string PEITEM89 {get { return peitem89; } set { peitem89 = value; }}
		public string PEITEM90 {get { return peitem90; } set { peitem90 = value; }}
		public string PEITEM91 {get { return peitem91; } set { peitem91 = value; }}
		public string PEITEM92 {get { return peitem92; } set { peitem92 = value; }}
		public string PEITEM93 {get { return peitem93; } set { peitem93 = value; }}
		public string PEITEM94 {get { return peitem94; } set { peitem94 = value; }}
		public string PEITEM95 {get { return peitem95; } set { peitem95 = value; }}
		public string PEITEM96 {get { return peitem96; } set { peitem96 = value; }}
		public string PEITEM97 {get { return peitem97; } set { peitem97 = value; }}
		public string PEITEM98 {get { return peitem98; } set { peitem98 = value; }}
		public string PEITEM99 {get { return peitem99; } set { peitem99 = value; }}
		/// <summary>
		/// Last column of the row. Retrieve fills it from result position 104.
		/// </summary>
		public string DESCRIPTION  {get { return description; } set { description = value; }}
		/// <summary>
		/// Defaults to true, so QueryByCondition sets column captions unless a caller turns this
		/// off.
		/// </summary>
		private bool bChinese = true;// 是否显示中文列首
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
		/// A second name for the same performanceid field as PERFORMANCEID. UpdateRows sets it
		/// before each call to Delete, so after a batch that deletes rows the object holds the key
		/// of the last deleted row.
		/// </summary>
		public string IDValue 
		{
			get
			{
				return this.performanceid;
			}		
			set
			{
				this.performanceid = value;
			}
		}
		/// <summary>
		/// 获取得到的最新NEW_ID (t_performance)
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// Without an override, each read asks the database access layer for a new id for
				// t_performance. Two reads therefore give whatever two separate GetNewId calls
				// return, while the override branch below serves exactly one read.
				if (newid == null)
				{
					return (etier.db.DBAccessFactory.GetDBAccess().GetNewId("t_performance"));
				}
				// Copies the value before clearing the field, so the override is returned once and
				// then forgotten.
				string rtn = newid;
				newid = null;
				return rtn;
			}
			set 
			{
				newid = value;
			}
		}
		#endregion

		#region 数据库操作方法定义
		/// <summary>
		/// 根据条件返回记录
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			// Stays null if anything in the try block throws, which is what the caller receives on
			// failure.
			DataView rtnDV = null;
			try
			{
				// The column order here matches the fixed positions that Retrieve reads, although
				// this method accesses columns by name.
				string sql = "SELECT performanceid,employeeid,peruleid,performancedate,peitem00,peitem01,peitem02,peitem03,peitem04,peitem05,peitem06,peitem07,peitem08,peitem09,peitem10,peitem11,peitem12,peitem13,peitem14,peitem15,peitem16,peitem17,peitem18,peitem19,peitem20,peitem21,peitem22,peitem23,peitem24,peitem25,peitem26,peitem27,peitem28,peitem29,peitem30,peitem31,peitem32,peitem33,peitem34,peitem35,peitem36,peitem37,peitem38,peitem39,peitem40,peitem41,peitem42,peitem43,peitem44,peitem45,peitem46,peitem47,peitem48,peitem49,peitem50,peitem51,peitem52,peitem53,peitem54,peitem55,peitem56,peitem57,peitem58,peitem59,peitem60,peitem61,peitem62,peitem63,peitem64,peitem65,peitem66,peitem67,peitem68,peitem69,peitem70,peitem71,peitem72,peitem73,peitem74,peitem75,peitem76,peitem77,peitem78,peitem79,peitem80,peitem81,peitem82,peitem83,peitem84,peitem85,peitem86,peitem87,peitem88,peitem89,peitem90,peitem91,peitem92,peitem93,peitem94,peitem95,peitem96,peitem97,peitem98,peitem99,description FROM t_performance";
				
				// strWhere is a SQL condition without the WHERE keyword and is appended exactly as
				// given. A null or empty value returns every row of t_performance.
				if (strWhere!=null && strWhere.Length!=0)  
				{
					sql = sql + " WHERE " + strWhere;
				}

				// If QueryDataView returns null and captions are on, reading its Table below
				// throws, and the catch block turns that into a null result.
				rtnDV = DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_performance");
				// Captions only change how a bound control labels a column, not the column names
				// used in code. The first four columns and description get fixed captions, while
				// each peitem column uses its own name as caption.
				if (this.IsShowChineseColumnName)
				{
					rtnDV.Table.Columns["performanceid"].Caption = "考核编号";
					rtnDV.Table.Columns["employeeid"].Caption = "员工编号";
					rtnDV.Table.Columns["peruleid"].Caption = "考核规则编号";
					rtnDV.Table.Columns["performancedate"].Caption = "考核月份";
					rtnDV.Table.Columns["peitem00"].Caption = "peitem00";
					rtnDV.Table.Columns["peitem01"].Caption = "peitem01";
					rtnDV.Table.Columns["peitem02"].Caption = "peitem02";
					rtnDV.Table.Columns["peitem03"].Caption = "peitem03";
					rtnDV.Table.Columns["peitem04"].Caption = "peitem04";
					rtnDV.Table.Columns["peitem05"].Caption = "peitem05";
					rtnDV.Table.Columns["peitem06"].Caption = "peitem06";
					rtnDV.Table.Columns["peitem07"].Caption = "peitem07";
					rtnDV.Table.Columns["peitem08"].Caption = "peitem08";
					rtnDV.Table.Columns["peitem09"].Caption = "peitem09";
					rtnDV.Table.Columns["peitem10"].Caption = "peitem10";
					rtnDV.Table.Columns["peitem11"].Caption = "peitem11";
					rtnDV.Table.Columns["peitem12"].Caption = "peitem12";
					rtnDV.Table.Columns["peitem13"].Caption = "peitem13";
					rtnDV.Table.Columns["peitem14"].Caption = "peitem14";
					rtnDV.Table.Columns["peitem15"].Caption = "peitem15";
					rtnDV.Table.Columns["peitem16"].Caption = "peitem16";
					rtnDV.Table.Columns["peitem17"].Caption = "peitem17";
					rtnDV.Table.Columns["peitem18"].Caption = "peitem18";
					rtnDV.Table.Columns["peitem19"].Caption = "peitem19";
					rtnDV.Table.Columns["peitem20"].Caption = "peitem20";
					rtnDV.Table.Columns["peitem21"].Caption = "peitem21";
					rtnDV.Table.Columns["peitem22"].Caption = "peitem22";
					rtnDV.Table.Columns["peitem23"].Caption = "peitem23";
					rtnDV.Table.Columns["peitem24"].Caption = "peitem24";
					rtnDV.Table.Columns["peitem25"].Caption = "peitem25";
					rtnDV.Table.Columns["peitem26"].Caption = "peitem26";
					rtnDV.Table.Columns["peitem27"].Caption = "peitem27";
					rtnDV.Table.Columns["peitem28"].Caption = "peitem28";
					rtnDV.Table.Columns["peitem29"].Caption = "peitem29";
					rtnDV.Table.Columns["peitem30"].Caption = "peitem30";
					rtnDV.Table.Columns["peitem31"].Caption = "peitem31";
					rtnDV.Table.Columns["peitem32"].Caption = "peitem32";
					rtnDV.Table.Columns["peitem33"].Caption = "peitem33";
					rtnDV.Table.Columns["peitem34"].Caption = "peitem34";
					rtnDV.Table.Columns["peitem35"].Caption = "peitem35";
					rtnDV.Table.Columns["peitem36"].Caption = "peitem36";
					rtnDV.Table.Columns["peitem37"].Caption = "peitem37";
					rtnDV.Table.Columns["peitem38"].Caption = "peitem38";
					rtnDV.Table.Columns["peitem39"].Caption = "peitem39";
					rtnDV.Table.Columns["peitem40"].Caption = "peitem40";
					rtnDV.Table.Columns["peitem41"].Caption = "peitem41";
					rtnDV.Table.Columns["peitem42"].Caption = "peitem42";
					rtnDV.Table.Columns["peitem43"].Caption = "peitem43";
					rtnDV.Table.Columns["peitem44"].Caption = "peitem44";
					rtnDV.Table.Columns["peitem45"].Caption = "peitem45";
					rtnDV.Table.Columns["peitem46"].Caption = "peitem46";
					rtnDV.Table.Columns["peitem47"].Caption = "peitem47";
					rtnDV.Table.Columns["peitem48"].Caption = "peitem48";
					rtnDV.Table.Columns["peitem49"].Caption = "peitem49";
					rtnDV.Table.Columns["peitem50"].Caption = "peitem50";
					rtnDV.Table.Columns["peitem51"].Caption = "peitem51";
					rtnDV.Table.Columns["peitem52"].Caption = "peitem52";
					rtnDV.Table.Columns["peitem53"].Caption = "peitem53";
					rtnDV.Table.Columns["peitem54"].Caption = "peitem54";
					rtnDV.Table.Columns["peitem55"].Caption = "peitem55";
					rtnDV.Table.Columns["peitem56"].Caption = "peitem56";
					rtnDV.Table.Columns["peitem57"].Caption = "peitem57";
					rtnDV.Table.Columns["peitem58"].Caption = "peitem58";
					rtnDV.Table.Columns["peitem59"].Caption = "peitem59";
					rtnDV.Table.Columns["peitem60"].Caption = "peitem60";
					rtnDV.Table.Columns["peitem61"].Caption = "peitem61";
					rtnDV.Table.Columns["peitem62"].Caption = "peitem62";
					rtnDV.Table.Columns["peitem63"].Caption = "peitem63";
					rtnDV.Table.Columns["peitem64"].Caption = "peitem64";
					rtnDV.Table.Columns["peitem65"].Caption = "peitem65";
					rtnDV.Table.Columns["peitem66"].Caption = "peitem66";
					rtnDV.Table.Columns["peitem67"].Caption = "peitem67";
					rtnDV.Table.Columns["peitem68"].Caption = "peitem68";
					rtnDV.Table.Columns["peitem69"].Caption = "peitem69";
					rtnDV.Table.Columns["peitem70"].Caption = "peitem70";
					rtnDV.Table.Columns["peitem71"].Caption = "peitem71";
					rtnDV.Table.Columns["peitem72"].Caption = "peitem72";
					rtnDV.Table.Columns["peitem73"].Caption = "peitem73";
					rtnDV.Table.Columns["peitem74"].Caption = "peitem74";
					rtnDV.Table.Columns["peitem75"].Caption = "peitem75";
					rtnDV.Table.Columns["peitem76"].Caption = "peitem76";
					rtnDV.Table.Columns["peitem77"].Caption = "peitem77";
					rtnDV.Table.Columns["peitem78"].Caption = "peitem78";
					rtnDV.Table.Columns["peitem79"].Caption = "peitem79";
					rtnDV.Table.Columns["peitem80"].Caption = "peitem80";
					rtnDV.Table.Columns["peitem81"].Caption = "peitem81";
					rtnDV.Table.Columns["peitem82"].Caption = "peitem82";
					rtnDV.Table.Columns["peitem83"].Caption = "peitem83";
					rtnDV.Table.Columns["peitem84"].Caption = "peitem84";
					rtnDV.Table.Columns["peitem85"].Caption = "peitem85";
					rtnDV.Table.Columns["peitem86"].Caption = "peitem86";
					rtnDV.Table.Columns["peitem87"].Caption = "peitem87";
					rtnDV.Table.Columns["peitem88"].Caption = "peitem88";
					rtnDV.Table.Columns["peitem89"].Caption = "peitem89";
					rtnDV.Table.Columns["peitem90"].Caption = "peitem90";
					rtnDV.Table.Columns["peitem91"].Caption = "peitem91";
					rtnDV.Table.Columns["peitem92"].Caption = "peitem92";
					rtnDV.Table.Columns["peitem93"].Caption = "peitem93";
					rtnDV.Table.Columns["peitem94"].Caption = "peitem94";
					rtnDV.Table.Columns["peitem95"].Caption = "peitem95";
					rtnDV.Table.Columns["peitem96"].Caption = "peitem96";
					rtnDV.Table.Columns["peitem97"].Caption = "peitem97";
					rtnDV.Table.Columns["peitem98"].Caption = "peitem98";
					rtnDV.Table.Columns["peitem99"].Caption = "peitem99";
					rtnDV.Table.Columns["description"].Caption = "备注";
				}
			}
			catch(Exception ex)
			{
				// 业务类处理失败
				this.ProcessException("检索数据集失败",ex.Message);
			}	
			return rtnDV;
		}

		/// <summary>
		/// 根据主键返回记录
		/// </summary>
		public virtual bool Retrieve()
		{
			// Remains false unless a row comes back, and the fields are overwritten only when one
			// does.
			bool rtn=false;
			try
			{
				// PERFORMANCEID must be set before calling. A null key makes ToSqlNumber return an
				// empty string, which leaves nothing after the equals sign.
				string sql = "SELECT performanceid,employeeid,peruleid,performancedate,peitem00,peitem01,peitem02,peitem03,peitem04,peitem05,peitem06,peitem07,peitem08,peitem09,peitem10,peitem11,peitem12,peitem13,peitem14,peitem15,peitem16,peitem17,peitem18,peitem19,peitem20,peitem21,peitem22,peitem23,peitem24,peitem25,peitem26,peitem27,peitem28,peitem29,peitem30,peitem31,peitem32,peitem33,peitem34,peitem35,peitem36,peitem37,peitem38,peitem39,peitem40,peitem41,peitem42,peitem43,peitem44,peitem45,peitem46,peitem47,peitem48,peitem49,peitem50,peitem51,peitem52,peitem53,peitem54,peitem55,peitem56,peitem57,peitem58,peitem59,peitem60,peitem61,peitem62,peitem63,peitem64,peitem65,peitem66,peitem67,peitem68,peitem69,peitem70,peitem71,peitem72,peitem73,peitem74,peitem75,peitem76,peitem77,peitem78,peitem79,peitem80,peitem81,peitem82,peitem83,peitem84,peitem85,peitem86,peitem87,peitem88,peitem89,peitem90,peitem91,peitem92,peitem93,peitem94,peitem95,peitem96,peitem97,peitem98,peitem99,description FROM t_performance WHERE performanceid=" + ToSqlNumber(PERFORMANCEID);				
				// objs holds the selected values by position. A null result leaves every field as
				// it was and the method returning false.
				object[] objs = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if(objs!=null)
				{
					// Indices follow the SELECT list: 0 to 3 for key, employee, rule and date; 4
					// to 103 for the items, with peitemNN at NN+4 (peitem37 at 41); 104 for
					// description. A database NULL arrives as DBNull, whose ToString is empty, so
					// missing values become empty strings rather than null.
					this.PERFORMANCEID = objs[0].ToString();
					this.EMPLOYEEID = objs[1].ToString();
					this.PERULEID = objs[2].ToString();
					this.PERFORMANCEDATE = objs[3].ToString();
					this.PEITEM00 = objs[4].ToString();
					this.PEITEM01 = objs[5].ToString();
					this.PEITEM02 = objs[6].ToString();
					this.PEITEM03 = objs[7].ToString();
					this.PEITEM04 = objs[8].ToString();
					this.PEITEM05 = objs[9].ToString();
					this.PEITEM06 = objs[10].ToString();
					this.PEITEM07 = objs[11].ToString();
					this.PEITEM08 = objs[12].ToString();
					this.PEITEM09 = objs[13].ToString();
					this.PEITEM10 = objs[14].ToString();
					this.PEITEM11 = objs[15].ToString();
					this.PEITEM12 = objs[16].ToString();
					this.PEITEM13 = objs[17].ToString();
					this.PEITEM14 = objs[18].ToString();
					this.PEITEM15 = objs[19].ToString();
					this.PEITEM16 = objs[20].ToString();
					this.PEITEM17 = objs[21].ToString();
					this.PEITEM18 = objs[22].ToString();
					this.PEITEM19 = objs[23].ToString();
					this.PEITEM20 = objs[24].ToString();
					this.PEITEM21 = objs[25].ToString();
					this.PEITEM22 = objs[26].ToString();
					this.PEITEM23 = objs[27].ToString();
					this.PEITEM24 = objs[28].ToString();
					this.PEITEM25 = objs[29].ToString();
					this.PEITEM26 = objs[30].ToString();
					this.PEITEM27 = objs[31].ToString();
					this.PEITEM28 = objs[32].ToString();
					this.PEITEM29 = objs[33].ToString();
					this.PEITEM30 = objs[34].ToString();
					this.PEITEM31 = objs[35].ToString();
					this.PEITEM32 = objs[36].ToString();
					this.PEITEM33 = objs[37].ToString();
					this.PEITEM34 = objs[38].ToString();
					this.PEITEM35 = objs[39].ToString();
					this.PEITEM36 = objs[40].ToString();
					this.PEITEM37 = objs[41].ToString();
					this.PEITEM38 = objs[42].ToString();
					this.PEITEM39 = objs[43].ToString();
					this.PEITEM40 = objs[44].ToString();
					this.PEITEM41 = objs[45].ToString();
					this.PEITEM42 = objs[46].ToString();
					this.PEITEM43 = objs[47].ToString();
					this.PEITEM44 = objs[48].ToString();
					this.PEITEM45 = objs[49].ToString();
					this.PEITEM46 = objs[50].ToString();
					this.PEITEM47 = objs[51].ToString();
					this.PEITEM48 = objs[52].ToString();
					this.PEITEM49 = objs[53].ToString();
					this.PEITEM50 = objs[54].ToString();
					this.PEITEM51 = objs[55].ToString();
					this.PEITEM52 = objs[56].ToString();
					this.PEITEM53 = objs[57].ToString();
					this.PEITEM54 = objs[58].ToString();
					this.PEITEM55 = objs[59].ToString();
					this.PEITEM56 = objs[60].ToString();
					this.PEITEM57 = objs[61].ToString();
					this.PEITEM58 = objs[62].ToString();
					this.PEITEM59 = objs[63].ToString();
					this.PEITEM60 = objs[64].ToString();
					this.PEITEM61 = objs[65].ToString();
					this.PEITEM62 = objs[66].ToString();
					this.PEITEM63 = objs[67].ToString();
					this.PEITEM64 = objs[68].ToString();
					this.PEITEM65 = objs[69].ToString();
					this.PEITEM66 = objs[70].ToString();
					this.PEITEM67 = objs[71].ToString();
					this.PEITEM68 = objs[72].ToString();
					this.PEITEM69 = objs[73].ToString();
					this.PEITEM70 = objs[74].ToString();
					this.PEITEM71 = objs[75].ToString();
					this.PEITEM72 = objs[76].ToString();
					this.PEITEM73 = objs[77].ToString();
					this.PEITEM74 = objs[78].ToString();
					this.PEITEM75 = objs[79].ToString();
					this.PEITEM76 = objs[80].ToString();
					this.PEITEM77 = objs[81].ToString();
					this.PEITEM78 = objs[82].ToString();
					this.PEITEM79 = objs[83].ToString();
					this.PEITEM80 = objs[84].ToString();
					this.PEITEM81 = objs[85].ToString();
					this.PEITEM82 = objs[86].ToString();
					this.PEITEM83 = objs[87].ToString();
					this.PEITEM84 = objs[88].ToString();
					this.PEITEM85 = objs[89].ToString();
					this.PEITEM86 = objs[90].ToString();
					this.PEITEM87 = objs[91].ToString();
					this.PEITEM88 = objs[92].ToString();
					this.PEITEM89 = objs[93].ToString();
					this.PEITEM90 = objs[94].ToString();
					this.PEITEM91 = objs[95].ToString();
					this.PEITEM92 = objs[96].ToString();
					this.PEITEM93 = objs[97].ToString();
					this.PEITEM94 = objs[98].ToString();
					this.PEITEM95 = objs[99].ToString();
					this.PEITEM96 = objs[100].ToString();
					this.PEITEM97 = objs[101].ToString();
					this.PEITEM98 = objs[102].ToString();
					this.PEITEM99 = objs[103].ToString();
					this.DESCRIPTION = objs[104].ToString();
					// Set only after all 105 assignments. An exception partway through leaves the
					// earlier fields overwritten and the method returning false.
					rtn = true;
				}
			}			
			catch(Exception ex)
			{
				// 业务类处理失败
				this.ProcessException("检索单条记录失败",ex.Message);
			}	
			return rtn;
		}
		
		/// <summary>
		/// 返回指定条件对应的记录数
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				// Follows the same condition rule as QueryByCondition: strWhere is appended after
				// WHERE unchanged, and a null or empty value counts every row.
				string sql = "SELECT COUNT(*) FROM t_performance";
				
				if (strWhere!=null && strWhere.Length!=0)  
				{
					sql = sql + " WHERE " + strWhere;
				}

				object[] objs = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if(objs!=null)
				{
					// The count is converted from its text form, so the provider's numeric type
					// for COUNT(*) does not matter as long as its text is a plain integer.
					return Convert.ToInt32(objs[0].ToString());
				}							
			}
			catch(Exception ex)
			{
				// 业务类处理失败
				this.ProcessException("根据条件删除记录失败",ex.Message);
			}			
			// -1 signals an exception or a null result, while 0 is a real count. Callers must
			// compare with -1 to tell a failure from a condition that matched nothing.
			return -1;
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		public virtual bool Delete()
		{
			bool rtn=false;
			// Only the null and empty checks guard the call. Unlike Update, the key is not trimmed
			// here, so a whitespace-only key gets through and ToSqlNumber turns it into a quoted
			// blank literal.
			if(PERFORMANCEID!=null && PERFORMANCEID.Length !=0)
			{
				try
				{
					string sql = "DELETE FROM t_performance WHERE performanceid=" + ToSqlNumber(PERFORMANCEID);				
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					// True means the statement ran without an exception. It does not confirm that
					// a row with that key existed.
					rtn = true;
				}
				catch(Exception ex)
				{
					// 业务类处理失败
					this.ProcessException("删除记录失败",ex.Message);
				}
			}
			// False in two cases: when the key is empty (the database is not touched and no error
			// event is raised), and when execution throws.
			return rtn;
		}
		/// <summary>
		/// 根据条件删除记录
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool rtn=false;				
			try
			{
				// With a null or empty strWhere the statement has no WHERE clause and removes
				// every row of t_performance.
				string sql = "DELETE FROM t_performance";					
				if (strWhere!=null && strWhere.Length!=0)  
				{
					sql = sql + " WHERE " + strWhere;
				}			
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				// As with Delete, success only means no exception was thrown. The number of
				// removed rows is not checked.
				rtn = true;
			}
			catch(Exception ex)
			{
				// 业务类处理失败
				this.ProcessException("根据条件删除记录失败",ex.Message);
			}											
			return rtn;
		}

		/// <summary>
		/// 更新记录，根据其主键是否为空判定为INSERT或者UPDATE；
		/// 返回的真假值不能判定为插入或者更新是否成功
		/// </summary>
		public virtual bool Update()
		{
			bool rtn = false;
			// A key that is non-blank after trimming selects UPDATE. A null, empty or
			// whitespace-only key goes to Insert, which replaces it with a fresh id from NewID.
			if (PERFORMANCEID != null && PERFORMANCEID.Trim().Length != 0)
			{
				string sql = "UPDATE t_performance SET ";
				
				if (PERFORMANCEID!=null && PERFORMANCEID.Trim().Length !=0) 
				{ 					
					// performanceid is always the first SET entry, setting the key to its own
					// value, so every later entry can start with a comma. For example, with key
					// "7", PEITEM00 "3" and every other property null, the result is UPDATE
					// t_performance SET performanceid=7,peitem00=3 WHERE performanceid=7.
					sql = sql + "performanceid=" + ToSqlNumber(PERFORMANCEID) ; 
				}
				// String columns use only a null check. An empty EMPLOYEEID is still written as a
				// quoted literal and replaces the stored value, while a null leaves the column
				// untouched.
				if (EMPLOYEEID!=null) 
				{ 
					sql = sql + ","; 
					sql = sql + "employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) + "'" ; 
				}
				// Number-style columns are skipped when null or blank. Update can therefore set
				// such a column but never clear it to NULL, and the stored value stays as it was.
				if (PERULEID!=null && PERULEID.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peruleid=" + ToSqlNumber(PERULEID) ; 
				}
				// performancedate follows the string rule: any non-null text, even empty text, is
				// quoted and written.
				if (PERFORMANCEDATE!=null) 
				{ 
					sql = sql + ","; 
					sql = sql + "performancedate='" + StringConvert.ToSqlString(PERFORMANCEDATE) + "'" ; 
				}
				// Each of the hundred item clauses from here to peitem99 has the same shape: skip
				// the item if it is null or blank, otherwise append a comma and
				// name=ToSqlNumber(value). A value "85" is written bare as peitem00=85, while "A+"
				// does not parse as a decimal and is written quoted.
				if (PEITEM00!=null && PEITEM00.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem00=" + ToSqlNumber(PEITEM00) ; 
				}
				if (PEITEM01!=null && PEITEM01.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem01=" + ToSqlNumber(PEITEM01) ; 
				}
				if (PEITEM02!=null && PEITEM02.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem02=" + ToSqlNumber(PEITEM02) ; 
				}
				if (PEITEM03!=null && PEITEM03.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem03=" + ToSqlNumber(PEITEM03) ; 
				}
				if (PEITEM04!=null && PEITEM04.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem04=" + ToSqlNumber(PEITEM04) ; 
				}
				if (PEITEM05!=null && PEITEM05.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem05=" + ToSqlNumber(PEITEM05) ; 
				}
				if (PEITEM06!=null && PEITEM06.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem06=" + ToSqlNumber(PEITEM06) ; 
				}
				if (PEITEM07!=null && PEITEM07.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem07=" + ToSqlNumber(PEITEM07) ; 
				}
				if (PEITEM08!=null && PEITEM08.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem08=" + ToSqlNumber(PEITEM08) ; 
				}
				if (PEITEM09!=null && PEITEM09.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem09=" + ToSqlNumber(PEITEM09) ; 
				}
				if (PEITEM10!=null && PEITEM10.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem10=" + ToSqlNumber(PEITEM10) ; 
				}
				if (PEITEM11!=null && PEITEM11.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem11=" + ToSqlNumber(PEITEM11) ; 
				}
				if (PEITEM12!=null && PEITEM12.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem12=" + ToSqlNumber(PEITEM12) ; 
				}
				if (PEITEM13!=null && PEITEM13.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem13=" + ToSqlNumber(PEITEM13) ; 
				}
				if (PEITEM14!=null && PEITEM14.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem14=" + ToSqlNumber(PEITEM14) ; 
				}
				if (PEITEM15!=null && PEITEM15.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem15=" + ToSqlNumber(PEITEM15) ; 
				}
				if (PEITEM16!=null && PEITEM16.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem16=" + ToSqlNumber(PEITEM16) ; 
				}
				if (PEITEM17!=null && PEITEM17.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem17=" + ToSqlNumber(PEITEM17) ; 
				}
				if (PEITEM18!=null && PEITEM18.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem18=" + ToSqlNumber(PEITEM18) ; 
				}
				if (PEITEM19!=null && PEITEM19.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem19=" + ToSqlNumber(PEITEM19) ; 
				}
				if (PEITEM20!=null && PEITEM20.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem20=" + ToSqlNumber(PEITEM20) ; 
				}
				if (PEITEM21!=null && PEITEM21.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem21=" + ToSqlNumber(PEITEM21) ; 
				}
				if (PEITEM22!=null && PEITEM22.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem22=" + ToSqlNumber(PEITEM22) ; 
				}
				if (PEITEM23!=null && PEITEM23.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem23=" + ToSqlNumber(PEITEM23) ; 
				}
				if (PEITEM24!=null && PEITEM24.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem24=" + ToSqlNumber(PEITEM24) ; 
				}
				if (PEITEM25!=null && PEITEM25.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem25=" + ToSqlNumber(PEITEM25) ; 
				}
				if (PEITEM26!=null && PEITEM26.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem26=" + ToSqlNumber(PEITEM26) ; 
				}
				if (PEITEM27!=null && PEITEM27.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem27=" + ToSqlNumber(PEITEM27) ; 
				}
				if (PEITEM28!=null && PEITEM28.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem28=" + ToSqlNumber(PEITEM28) ; 
				}
				if (PEITEM29!=null && PEITEM29.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem29=" + ToSqlNumber(PEITEM29) ; 
				}
				if (PEITEM30!=null && PEITEM30.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem30=" + ToSqlNumber(PEITEM30) ; 
				}
				if (PEITEM31!=null && PEITEM31.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem31=" + ToSqlNumber(PEITEM31) ; 
				}
				if (PEITEM32!=null && PEITEM32.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem32=" + ToSqlNumber(PEITEM32) ; 
				}
				if (PEITEM33!=null && PEITEM33.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem33=" + ToSqlNumber(PEITEM33) ; 
				}
				if (PEITEM34!=null && PEITEM34.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem34=" + ToSqlNumber(PEITEM34) ; 
				}
				if (PEITEM35!=null && PEITEM35.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem35=" + ToSqlNumber(PEITEM35) ; 
				}
				if (PEITEM36!=null && PEITEM36.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem36=" + ToSqlNumber(PEITEM36) ; 
				}
				if (PEITEM37!=null && PEITEM37.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem37=" + ToSqlNumber(PEITEM37) ; 
				}
				if (PEITEM38!=null && PEITEM38.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem38=" + ToSqlNumber(PEITEM38) ; 
				}
				if (PEITEM39!=null && PEITEM39.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem39=" + ToSqlNumber(PEITEM39) ; 
				}
				if (PEITEM40!=null && PEITEM40.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem40=" + ToSqlNumber(PEITEM40) ; 
				}
				if (PEITEM41!=null && PEITEM41.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem41=" + ToSqlNumber(PEITEM41) ; 
				}
				if (PEITEM42!=null && PEITEM42.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem42=" + ToSqlNumber(PEITEM42) ; 
				}
				if (PEITEM43!=null && PEITEM43.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem43=" + ToSqlNumber(PEITEM43) ; 
				}
				if (PEITEM44!=null && PEITEM44.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem44=" + ToSqlNumber(PEITEM44) ; 
				}
				if (PEITEM45!=null && PEITEM45.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem45=" + ToSqlNumber(PEITEM45) ; 
				}
				if (PEITEM46!=null && PEITEM46.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem46=" + ToSqlNumber(PEITEM46) ; 
				}
				if (PEITEM47!=null && PEITEM47.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem47=" + ToSqlNumber(PEITEM47) ; 
				}
				if (PEITEM48!=null && PEITEM48.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem48=" + ToSqlNumber(PEITEM48) ; 
				}
				if (PEITEM49!=null && PEITEM49.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem49=" + ToSqlNumber(PEITEM49) ; 
				}
				if (PEITEM50!=null && PEITEM50.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem50=" + ToSqlNumber(PEITEM50) ; 
				}
				if (PEITEM51!=null && PEITEM51.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem51=" + ToSqlNumber(PEITEM51) ; 
				}
				if (PEITEM52!=null && PEITEM52.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem52=" + ToSqlNumber(PEITEM52) ; 
				}
				if (PEITEM53!=null && PEITEM53.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem53=" + ToSqlNumber(PEITEM53) ; 
				}
				if (PEITEM54!=null && PEITEM54.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem54=" + ToSqlNumber(PEITEM54) ; 
				}
				if (PEITEM55!=null && PEITEM55.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem55=" + ToSqlNumber(PEITEM55) ; 
				}
				if (PEITEM56!=null && PEITEM56.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem56=" + ToSqlNumber(PEITEM56) ; 
				}
				if (PEITEM57!=null && PEITEM57.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem57=" + ToSqlNumber(PEITEM57) ; 
				}
				if (PEITEM58!=null && PEITEM58.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem58=" + ToSqlNumber(PEITEM58) ; 
				}
				if (PEITEM59!=null && PEITEM59.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem59=" + ToSqlNumber(PEITEM59) ; 
				}
				if (PEITEM60!=null && PEITEM60.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem60=" + ToSqlNumber(PEITEM60) ; 
				}
				if (PEITEM61!=null && PEITEM61.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem61=" + ToSqlNumber(PEITEM61) ; 
				}
				if (PEITEM62!=null && PEITEM62.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem62=" + ToSqlNumber(PEITEM62) ; 
				}
				if (PEITEM63!=null && PEITEM63.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem63=" + ToSqlNumber(PEITEM63) ; 
				}
				if (PEITEM64!=null && PEITEM64.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem64=" + ToSqlNumber(PEITEM64) ; 
				}
				if (PEITEM65!=null && PEITEM65.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem65=" + ToSqlNumber(PEITEM65) ; 
				}
				if (PEITEM66!=null && PEITEM66.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem66=" + ToSqlNumber(PEITEM66) ; 
				}
				if (PEITEM67!=null && PEITEM67.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem67=" + ToSqlNumber(PEITEM67) ; 
				}
				if (PEITEM68!=null && PEITEM68.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem68=" + ToSqlNumber(PEITEM68) ; 
				}
				if (PEITEM69!=null && PEITEM69.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem69=" + ToSqlNumber(PEITEM69) ; 
				}
				if (PEITEM70!=null && PEITEM70.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem70=" + ToSqlNumber(PEITEM70) ; 
				}
				if (PEITEM71!=null && PEITEM71.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem71=" + ToSqlNumber(PEITEM71) ; 
				}
				if (PEITEM72!=null && PEITEM72.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem72=" + ToSqlNumber(PEITEM72) ; 
				}
				if (PEITEM73!=null && PEITEM73.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem73=" + ToSqlNumber(PEITEM73) ; 
				}
				if (PEITEM74!=null && PEITEM74.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem74=" + ToSqlNumber(PEITEM74) ; 
				}
				if (PEITEM75!=null && PEITEM75.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem75=" + ToSqlNumber(PEITEM75) ; 
				}
				if (PEITEM76!=null && PEITEM76.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem76=" + ToSqlNumber(PEITEM76) ; 
				}
				if (PEITEM77!=null && PEITEM77.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem77=" + ToSqlNumber(PEITEM77) ; 
				}
				if (PEITEM78!=null && PEITEM78.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem78=" + ToSqlNumber(PEITEM78) ; 
				}
				if (PEITEM79!=null && PEITEM79.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem79=" + ToSqlNumber(PEITEM79) ; 
				}
				if (PEITEM80!=null && PEITEM80.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem80=" + ToSqlNumber(PEITEM80) ; 
				}
				if (PEITEM81!=null && PEITEM81.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem81=" + ToSqlNumber(PEITEM81) ; 
				}
				if (PEITEM82!=null && PEITEM82.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem82=" + ToSqlNumber(PEITEM82) ; 
				}
				if (PEITEM83!=null && PEITEM83.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem83=" + ToSqlNumber(PEITEM83) ; 
				}
				if (PEITEM84!=null && PEITEM84.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem84=" + ToSqlNumber(PEITEM84) ; 
				}
				if (PEITEM85!=null && PEITEM85.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem85=" + ToSqlNumber(PEITEM85) ; 
				}
				if (PEITEM86!=null && PEITEM86.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem86=" + ToSqlNumber(PEITEM86) ; 
				}
				if (PEITEM87!=null && PEITEM87.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem87=" + ToSqlNumber(PEITEM87) ; 
				}
				if (PEITEM88!=null && PEITEM88.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem88=" + ToSqlNumber(PEITEM88) ; 
				}
				if (PEITEM89!=null && PEITEM89.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem89=" + ToSqlNumber(PEITEM89) ; 
				}
				if (PEITEM90!=null && PEITEM90.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem90=" + ToSqlNumber(PEITEM90) ; 
				}
				if (PEITEM91!=null && PEITEM91.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem91=" + ToSqlNumber(PEITEM91) ; 
				}
				if (PEITEM92!=null && PEITEM92.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem92=" + ToSqlNumber(PEITEM92) ; 
				}
				if (PEITEM93!=null && PEITEM93.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem93=" + ToSqlNumber(PEITEM93) ; 
				}
				if (PEITEM94!=null && PEITEM94.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem94=" + ToSqlNumber(PEITEM94) ; 
				}
				if (PEITEM95!=null && PEITEM95.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem95=" + ToSqlNumber(PEITEM95) ; 
				}
				if (PEITEM96!=null && PEITEM96.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem96=" + ToSqlNumber(PEITEM96) ; 
				}
				if (PEITEM97!=null && PEITEM97.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem97=" + ToSqlNumber(PEITEM97) ; 
				}
				if (PEITEM98!=null && PEITEM98.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem98=" + ToSqlNumber(PEITEM98) ; 
				}
				if (PEITEM99!=null && PEITEM99.Trim().Length !=0) 
				{ 
					sql = sql + ","; 
					sql = sql + "peitem99=" + ToSqlNumber(PEITEM99) ; 
				}
				// Like the other string columns, description is written whenever it is not null,
				// so an empty string replaces the stored text with a quoted empty literal instead
				// of keeping it.
				if (DESCRIPTION!=null) 
				{ 
					sql = sql + ","; 
					sql = sql + "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'" ; 
				}

				// The key appears twice, in SET and in WHERE, both times through ToSqlNumber. A
				// numeric key therefore matches as a number and a non-numeric key as a string
				// literal.
				sql = sql + " WHERE performanceid=" + ToSqlNumber(PERFORMANCEID);

				// Only execution is guarded here; the statement is built outside this try block.
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					rtn = true;
				}						
				catch(Exception ex)
				{
					// 业务类处理失败
					this.ProcessException("更新记录失败",ex.Message);
				}
			}			
			else
			{
				// Insert's result is returned as it is. Because Insert overwrites PERFORMANCEID
				// with the id it used, the caller can read the new key from the object afterwards.
				rtn = Insert();
			}
			return rtn;
		}
		
		/// <summary>
		/// 批量更新
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			// Becomes true only after both the commit and AcceptChanges succeed.
			bool rtn = false;	
			try
			{	
				#region 获取存在于对象中的数据库字段
				// Collects, in PerformanceEnColumn.Columns order, only the names that also exist
				// in the view's table. A DataColumnCollection lookup by an unknown name returns
				// null, so missing columns are skipped instead of throwing. The resulting list
				// drives the UPDATE SET list as well as the INSERT column and value lists below.
				ArrayList alColumns = new ArrayList();
				for(int i=0;i<PerformanceEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PerformanceEnColumn.Columns[i]] != null)
					{
						alColumns.Add(PerformanceEnColumn.Columns[i]);
					}
				}
				#endregion
				
				#region 开启数据库连接并开始事务
				// The updates, inserts and deletes below share this transaction. The catch block
				// ends it with false, and only the success path ends it with true.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				#endregion
				
				#region 执行更新	
				string sql = "";
				// ModifiedCurrent shows only rows edited since the last AcceptChanges, with their
				// current values. Added and deleted rows are handled by the later passes.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					// Rows whose key is blank after trimming get no UPDATE statement in this pass.
					if(dv[i]["performanceid"].ToString().Trim().Length != 0)
					{
						sql = "UPDATE t_performance SET ";
						// Every listed column, the key included, goes into SET. Blank values
						// become SQL NULL, and all others are trimmed and sent as quoted strings
						// whatever the column type. For example, a row with key 7, peitem00 "85"
						// and a blank peitem01, with only those three columns listed and plain
						// digits passed through unchanged, gives SET
						// performanceid='7',peitem00='85',peitem01=null.
						for(int j=0;j<alColumns.Count;j++)
						{
							if(j>0) sql=sql+",";
							if(dv[i][alColumns[j].ToString()].ToString().Trim().Length == 0)
								sql = sql + alColumns[j] + "=null";
							else
								sql = sql + alColumns[j] + "='" + StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString().Trim()) + "'";
						}
						// The WHERE clause here quotes the key as text, whereas the single-record
						// methods send a numeric key bare through ToSqlNumber.
						sql=sql+ " WHERE performanceid='" + StringConvert.ToSqlString(dv[i]["performanceid"].ToString()) + "'";
						// Each statement runs as soon as it is built. An exception from any row
						// jumps straight to the catch block, skipping the remaining rows and
						// passes.
						DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					}						
				}
				#endregion

				#region 执行插入
				// Added shows rows created since the last AcceptChanges. Writing a new id into
				// such a row keeps it Added, so it stays in the filtered view while the loop runs.
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					// The column list is rebuilt for every row although it is the same each time.
					// The values follow in the same order.
					sql="INSERT INTO t_performance (";
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j>0) sql=sql+",";
						sql=sql+alColumns[j];							
					}
					sql=sql+") VALUES (";
					// Only an empty key gets a fresh id here, with no trim, unlike the
					// modified-row check; a DBNull key reads as empty text and gets one too. The
					// id is written into the row before the values are read, so the INSERT carries
					// it. If the NewID override was set, the first such row takes that value and
					// later rows get ids from the database.
					if(dv[i]["performanceid"].ToString().Length == 0)
					{
						dv[i]["performanceid"] = this.NewID;
					}
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j>0) sql=sql+",";
						// A value that is blank after trimming becomes NULL. Any other value is
						// sent untrimmed and quoted, unlike the update pass, which trims.
						if(dv[i][alColumns[j].ToString()].ToString().Trim().Length == 0)
							sql = sql + "null";
						else
							sql=sql+"'"+StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString())+"'";
					}
					sql=sql+")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				#endregion

				#region 执行删除
				// Deleted rows expose their original values through the view. That is how the key
				// of a row already removed from the current data can still be read.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Each deletion reuses the single-record Delete through IDValue. A false
					// result, which Delete also reports through the error event, is turned into an
					// exception so the whole batch takes the rollback path.
					this.IDValue = dv[i]["performanceid"].ToString();
					if (!this.Delete()) throw new Exception("删除记录失败");
				}	
				#endregion

				#region 提交数据库事务连接
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// After the commit, AcceptChanges marks updated and inserted rows Unchanged and
				// drops deleted rows from the table, so calling again with the same view sends
				// nothing. On the failure path it is not called, and rows keep their pending
				// states, including any ids just written into added rows.
				dv.Table.AcceptChanges();// 将缓存数据表中数据状态设为 未修改 状态				
				rtn = true;

				#endregion
			}
			catch(Exception ex)
			{
				// Ends the transaction with false on any exception, including the one thrown for a
				// failed delete, then reports the error. The method returns false.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				// 业务类处理失败
				this.ProcessException("更新多条记录失败",ex.Message);
			}
			// Runs on both paths and resets the view to CurrentRows after the filter switches
			// above. The caller's view then shows all current rows, whatever filter it had before
			// the call.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return rtn;
		}
		/// <summary>
		/// 插入记录
		/// </summary>
		public virtual bool Insert()
		{
			bool rtn=false;
			// The key is always replaced: whatever PERFORMANCEID held is overwritten with NewID,
			// either the one-shot override or a fresh id from the database. The object keeps that
			// id after the call.
			PERFORMANCEID=this.NewID;
			// Column names and values are built in two parallel strings that are joined at the
			// end. Each clause adds to both in the same step, so their positions stay aligned.
			string sql = "INSERT INTO t_performance(";
			string values = ") VALUES (";
							
			// performanceid is the only entry appended without a leading comma, so the column list
			// relies on NewID yielding a non-blank id. Every later entry begins with a comma.
			if (PERFORMANCEID!=null && PERFORMANCEID.Trim().Length != 0) 
			{ 
				sql = sql + "performanceid";
				values +=ToSqlNumber(PERFORMANCEID);
			}
			// String columns are included whenever they are not null, even when empty. The
			// number-style columns below are left out when blank, so the database default applies
			// to them.
			if (EMPLOYEEID!=null) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "employeeid" ; 
				values = values + "'" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			if (PERULEID!=null && PERULEID.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peruleid" ; 
				values +=ToSqlNumber(PERULEID);
			}
			if (PERFORMANCEDATE!=null) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "performancedate" ; 
				values = values + "'" + StringConvert.ToSqlString(PERFORMANCEDATE) + "'";
			}
			// The hundred item clauses from here to peitem99 add a column only when its value is
			// non-blank. For example, new id 12 with only PEITEM00 "85" and PEITEM05 "90" set
			// gives INSERT INTO t_performance(performanceid,peitem00,peitem05) VALUES (12,85,90).
			if (PEITEM00!=null && PEITEM00.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem00" ; 
				values +=ToSqlNumber(PEITEM00);
			}
			if (PEITEM01!=null && PEITEM01.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem01" ; 
				values +=ToSqlNumber(PEITEM01);
			}
			if (PEITEM02!=null && PEITEM02.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem02" ; 
				values +=ToSqlNumber(PEITEM02);
			}
			if (PEITEM03!=null && PEITEM03.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem03" ; 
				values +=ToSqlNumber(PEITEM03);
			}
			if (PEITEM04!=null && PEITEM04.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem04" ; 
				values +=ToSqlNumber(PEITEM04);
			}
			if (PEITEM05!=null && PEITEM05.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem05" ; 
				values +=ToSqlNumber(PEITEM05);
			}
			if (PEITEM06!=null && PEITEM06.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem06" ; 
				values +=ToSqlNumber(PEITEM06);
			}
			if (PEITEM07!=null && PEITEM07.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem07" ; 
				values +=ToSqlNumber(PEITEM07);
			}
			if (PEITEM08!=null && PEITEM08.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem08" ; 
				values +=ToSqlNumber(PEITEM08);
			}
			if (PEITEM09!=null && PEITEM09.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem09" ; 
				values +=ToSqlNumber(PEITEM09);
			}
			if (PEITEM10!=null && PEITEM10.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem10" ; 
				values +=ToSqlNumber(PEITEM10);
			}
			if (PEITEM11!=null && PEITEM11.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem11" ; 
				values +=ToSqlNumber(PEITEM11);
			}
			if (PEITEM12!=null && PEITEM12.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem12" ; 
				values +=ToSqlNumber(PEITEM12);
			}
			if (PEITEM13!=null && PEITEM13.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem13" ; 
				values +=ToSqlNumber(PEITEM13);
			}
			if (PEITEM14!=null && PEITEM14.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem14" ; 
				values +=ToSqlNumber(PEITEM14);
			}
			if (PEITEM15!=null && PEITEM15.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem15" ; 
				values +=ToSqlNumber(PEITEM15);
			}
			if (PEITEM16!=null && PEITEM16.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem16" ; 
				values +=ToSqlNumber(PEITEM16);
			}
			if (PEITEM17!=null && PEITEM17.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem17" ; 
				values +=ToSqlNumber(PEITEM17);
			}
			if (PEITEM18!=null && PEITEM18.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem18" ; 
				values +=ToSqlNumber(PEITEM18);
			}
			if (PEITEM19!=null && PEITEM19.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem19" ; 
				values +=ToSqlNumber(PEITEM19);
			}
			if (PEITEM20!=null && PEITEM20.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem20" ; 
				values +=ToSqlNumber(PEITEM20);
			}
			if (PEITEM21!=null && PEITEM21.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem21" ; 
				values +=ToSqlNumber(PEITEM21);
			}
			if (PEITEM22!=null && PEITEM22.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem22" ; 
				values +=ToSqlNumber(PEITEM22);
			}
			if (PEITEM23!=null && PEITEM23.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem23" ; 
				values +=ToSqlNumber(PEITEM23);
			}
			if (PEITEM24!=null && PEITEM24.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem24" ; 
				values +=ToSqlNumber(PEITEM24);
			}
			if (PEITEM25!=null && PEITEM25.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem25" ; 
				values +=ToSqlNumber(PEITEM25);
			}
			if (PEITEM26!=null && PEITEM26.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem26" ; 
				values +=ToSqlNumber(PEITEM26);
			}
			if (PEITEM27!=null && PEITEM27.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem27" ; 
				values +=ToSqlNumber(PEITEM27);
			}
			if (PEITEM28!=null && PEITEM28.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem28" ; 
				values +=ToSqlNumber(PEITEM28);
			}
			if (PEITEM29!=null && PEITEM29.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem29" ; 
				values +=ToSqlNumber(PEITEM29);
			}
			if (PEITEM30!=null && PEITEM30.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem30" ; 
				values +=ToSqlNumber(PEITEM30);
			}
			if (PEITEM31!=null && PEITEM31.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem31" ; 
				values +=ToSqlNumber(PEITEM31);
			}
			if (PEITEM32!=null && PEITEM32.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem32" ; 
				values +=ToSqlNumber(PEITEM32);
			}
			if (PEITEM33!=null && PEITEM33.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem33" ; 
				values +=ToSqlNumber(PEITEM33);
			}
			if (PEITEM34!=null && PEITEM34.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem34" ; 
				values +=ToSqlNumber(PEITEM34);
			}
			if (PEITEM35!=null && PEITEM35.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem35" ; 
				values +=ToSqlNumber(PEITEM35);
			}
			if (PEITEM36!=null && PEITEM36.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem36" ; 
				values +=ToSqlNumber(PEITEM36);
			}
			if (PEITEM37!=null && PEITEM37.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem37" ; 
				values +=ToSqlNumber(PEITEM37);
			}
			if (PEITEM38!=null && PEITEM38.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem38" ; 
				values +=ToSqlNumber(PEITEM38);
			}
			if (PEITEM39!=null && PEITEM39.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem39" ; 
				values +=ToSqlNumber(PEITEM39);
			}
			if (PEITEM40!=null && PEITEM40.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem40" ; 
				values +=ToSqlNumber(PEITEM40);
			}
			if (PEITEM41!=null && PEITEM41.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem41" ; 
				values +=ToSqlNumber(PEITEM41);
			}
			if (PEITEM42!=null && PEITEM42.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem42" ; 
				values +=ToSqlNumber(PEITEM42);
			}
			if (PEITEM43!=null && PEITEM43.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem43" ; 
				values +=ToSqlNumber(PEITEM43);
			}
			if (PEITEM44!=null && PEITEM44.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem44" ; 
				values +=ToSqlNumber(PEITEM44);
			}
			if (PEITEM45!=null && PEITEM45.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem45" ; 
				values +=ToSqlNumber(PEITEM45);
			}
			if (PEITEM46!=null && PEITEM46.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem46" ; 
				values +=ToSqlNumber(PEITEM46);
			}
			if (PEITEM47!=null && PEITEM47.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem47" ; 
				values +=ToSqlNumber(PEITEM47);
			}
			if (PEITEM48!=null && PEITEM48.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem48" ; 
				values +=ToSqlNumber(PEITEM48);
			}
			if (PEITEM49!=null && PEITEM49.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem49" ; 
				values +=ToSqlNumber(PEITEM49);
			}
			if (PEITEM50!=null && PEITEM50.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem50" ; 
				values +=ToSqlNumber(PEITEM50);
			}
			if (PEITEM51!=null && PEITEM51.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem51" ; 
				values +=ToSqlNumber(PEITEM51);
			}
			if (PEITEM52!=null && PEITEM52.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem52" ; 
				values +=ToSqlNumber(PEITEM52);
			}
			if (PEITEM53!=null && PEITEM53.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem53" ; 
				values +=ToSqlNumber(PEITEM53);
			}
			if (PEITEM54!=null && PEITEM54.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem54" ; 
				values +=ToSqlNumber(PEITEM54);
			}
			if (PEITEM55!=null && PEITEM55.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem55" ; 
				values +=ToSqlNumber(PEITEM55);
			}
			if (PEITEM56!=null && PEITEM56.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem56" ; 
				values +=ToSqlNumber(PEITEM56);
			}
			if (PEITEM57!=null && PEITEM57.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem57" ; 
				values +=ToSqlNumber(PEITEM57);
			}
			if (PEITEM58!=null && PEITEM58.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem58" ; 
				values +=ToSqlNumber(PEITEM58);
			}
			if (PEITEM59!=null && PEITEM59.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem59" ; 
				values +=ToSqlNumber(PEITEM59);
			}
			if (PEITEM60!=null && PEITEM60.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem60" ; 
				values +=ToSqlNumber(PEITEM60);
			}
			if (PEITEM61!=null && PEITEM61.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem61" ; 
				values +=ToSqlNumber(PEITEM61);
			}
			if (PEITEM62!=null && PEITEM62.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem62" ; 
				values +=ToSqlNumber(PEITEM62);
			}
			if (PEITEM63!=null && PEITEM63.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem63" ; 
				values +=ToSqlNumber(PEITEM63);
			}
			if (PEITEM64!=null && PEITEM64.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem64" ; 
				values +=ToSqlNumber(PEITEM64);
			}
			if (PEITEM65!=null && PEITEM65.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem65" ; 
				values +=ToSqlNumber(PEITEM65);
			}
			if (PEITEM66!=null && PEITEM66.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem66" ; 
				values +=ToSqlNumber(PEITEM66);
			}
			if (PEITEM67!=null && PEITEM67.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem67" ; 
				values +=ToSqlNumber(PEITEM67);
			}
			if (PEITEM68!=null && PEITEM68.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem68" ; 
				values +=ToSqlNumber(PEITEM68);
			}
			if (PEITEM69!=null && PEITEM69.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem69" ; 
				values +=ToSqlNumber(PEITEM69);
			}
			if (PEITEM70!=null && PEITEM70.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem70" ; 
				values +=ToSqlNumber(PEITEM70);
			}
			if (PEITEM71!=null && PEITEM71.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem71" ; 
				values +=ToSqlNumber(PEITEM71);
			}
			if (PEITEM72!=null && PEITEM72.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem72" ; 
				values +=ToSqlNumber(PEITEM72);
			}
			if (PEITEM73!=null && PEITEM73.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem73" ; 
				values +=ToSqlNumber(PEITEM73);
			}
			if (PEITEM74!=null && PEITEM74.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem74" ; 
				values +=ToSqlNumber(PEITEM74);
			}
			if (PEITEM75!=null && PEITEM75.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem75" ; 
				values +=ToSqlNumber(PEITEM75);
			}
			if (PEITEM76!=null && PEITEM76.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem76" ; 
				values +=ToSqlNumber(PEITEM76);
			}
			if (PEITEM77!=null && PEITEM77.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem77" ; 
				values +=ToSqlNumber(PEITEM77);
			}
			if (PEITEM78!=null && PEITEM78.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem78" ; 
				values +=ToSqlNumber(PEITEM78);
			}
			if (PEITEM79!=null && PEITEM79.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem79" ; 
				values +=ToSqlNumber(PEITEM79);
			}
			if (PEITEM80!=null && PEITEM80.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem80" ; 
				values +=ToSqlNumber(PEITEM80);
			}
			if (PEITEM81!=null && PEITEM81.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem81" ; 
				values +=ToSqlNumber(PEITEM81);
			}
			if (PEITEM82!=null && PEITEM82.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem82" ; 
				values +=ToSqlNumber(PEITEM82);
			}
			if (PEITEM83!=null && PEITEM83.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem83" ; 
				values +=ToSqlNumber(PEITEM83);
			}
			if (PEITEM84!=null && PEITEM84.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem84" ; 
				values +=ToSqlNumber(PEITEM84);
			}
			if (PEITEM85!=null && PEITEM85.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem85" ; 
				values +=ToSqlNumber(PEITEM85);
			}
			if (PEITEM86!=null && PEITEM86.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem86" ; 
				values +=ToSqlNumber(PEITEM86);
			}
			if (PEITEM87!=null && PEITEM87.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem87" ; 
				values +=ToSqlNumber(PEITEM87);
			}
			if (PEITEM88!=null && PEITEM88.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem88" ; 
				values +=ToSqlNumber(PEITEM88);
			}
			if (PEITEM89!=null && PEITEM89.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem89" ; 
				values +=ToSqlNumber(PEITEM89);
			}
			if (PEITEM90!=null && PEITEM90.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem90" ; 
				values +=ToSqlNumber(PEITEM90);
			}
			if (PEITEM91!=null && PEITEM91.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem91" ; 
				values +=ToSqlNumber(PEITEM91);
			}
			if (PEITEM92!=null && PEITEM92.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem92" ; 
				values +=ToSqlNumber(PEITEM92);
			}
			if (PEITEM93!=null && PEITEM93.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem93" ; 
				values +=ToSqlNumber(PEITEM93);
			}
			if (PEITEM94!=null && PEITEM94.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem94" ; 
				values +=ToSqlNumber(PEITEM94);
			}
			if (PEITEM95!=null && PEITEM95.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem95" ; 
				values +=ToSqlNumber(PEITEM95);
			}
			if (PEITEM96!=null && PEITEM96.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem96" ; 
				values +=ToSqlNumber(PEITEM96);
			}
			if (PEITEM97!=null && PEITEM97.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem97" ; 
				values +=ToSqlNumber(PEITEM97);
			}
			if (PEITEM98!=null && PEITEM98.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem98" ; 
				values +=ToSqlNumber(PEITEM98);
			}
			if (PEITEM99!=null && PEITEM99.Trim().Length != 0) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "peitem99" ; 
				values +=ToSqlNumber(PEITEM99);
			}
			// description closes both lists. Like the other string columns, it is included for any
			// non-null value.
			if (DESCRIPTION!=null) 
			{ 
				sql = sql + ","; 
				values +=","; 
				sql = sql + "description" ; 
				values = values + "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}


			// Joins the parts. values already begins with ") VALUES (", so the result reads INSERT
			// INTO t_performance(columns) VALUES (values).
			sql = sql + values + ")";
			
			// Only execution is guarded. A failure leaves PERFORMANCEID set to the new id even
			// though no row was stored.
			try
			{		
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				rtn =true;
			}			
			catch(Exception ex)
			{
				// 业务类处理失败
				this.ProcessException("插入记录失败",ex.Message);
			}
			return rtn;
		}
		/// <summary>
		/// 批量插入
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool rtn = false;	
			try
			{	
				#region 获取存在于对象中的数据库字段
				// Discovers columns the same way as UpdateRows: names from
				// PerformanceEnColumn.Columns that the view's table also has, kept in that order.
				ArrayList alColumns = new ArrayList();
				for(int i=0;i<PerformanceEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PerformanceEnColumn.Columns[i]] != null)
					{
						alColumns.Add(PerformanceEnColumn.Columns[i]);
					}
				}
				#endregion
				
				#region 开启数据库连接并开始事务
				DBAccessFactory.GetDBAccess().BeginTransaction();
				#endregion
				
				#region 执行插入	
				string sql = "";
				// Unlike UpdateRows, this method leaves the row state filter as the caller set it,
				// so every row visible in the view is inserted whatever its state.
				for(int i=0;i<dv.Count;i++)
				{
					sql="INSERT INTO t_performance (";
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j>0) sql=sql+",";
						sql=sql+alColumns[j];							
					}
					sql=sql+") VALUES (";
					// A DBNull key reads as empty text and so also receives a fresh id from NewID.
					// The view must have a performanceid column; otherwise this lookup throws and
					// the batch ends with false.
					if(dv[i]["performanceid"] == null || dv[i]["performanceid"].ToString().Length == 0)
					{
						dv[i]["performanceid"] = this.NewID;
					}
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j>0) sql=sql+",";
						// Values follow the column order. A value blank after trimming becomes
						// NULL, and others are quoted untrimmed. For example, columns
						// performanceid, peitem00 and description with values 12, 85 and blank
						// give INSERT INTO t_performance (performanceid,peitem00,description)
						// VALUES ('12','85',null).
						if(dv[i][alColumns[j].ToString()].ToString().Trim().Length == 0)
							sql = sql + "null";
						else
							sql=sql+"'"+StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString())+"'";
					}
					sql=sql+")";
					// Rows are inserted one statement at a time in view order, and the first
					// failing row stops the loop.
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				#endregion

				#region 提交数据库事务连接
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// After the commit the rows are marked Unchanged, so a later UpdateRows on the
				// same view will not insert them again.
				dv.Table.AcceptChanges();// 将缓存数据表中数据状态设为 未修改 状态				
				rtn = true;
				#endregion
			}
			catch(Exception ex)
			{
				// On any exception the transaction ends with false, the error is reported and
				// false is returned. Ids already written into rows stay there.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				// 业务类处理失败
				this.ProcessException("新增多条记录失败",ex.Message);
			}
			return rtn;
		}

		#endregion
	}
}
