/*
 * Maps one row of the t_attmonthreport table onto one string field per column and moves it to and
 * from the database by building SQL text. Retrieve, Update, Insert and Delete work on the single
 * row keyed by the id held in the object. QueryByCondition, GetCountByCondition and
 * DeleteByCondition take a caller-written WHERE condition, and UpdateRows and InsertRows write a
 * whole DataView between BeginTransaction and EndTransaction. Update falls back to Insert when no
 * id is set, and Insert takes its id from NewID. Caught database exceptions go through
 * ProcessException to the FireBusinessError event and come back only as false, null or -1.
 */
using System;

namespace att.business.bo
{
    /// <summary>
    /// Each instance holds one report row in plain string fields. No value is parsed or checked
    /// here, so dates, months and numbers reach the SQL text exactly as they were set. An instance
    /// can be reused: Retrieve overwrites every field, and Update and Insert read whatever the
    /// fields hold at the time of the call.
    /// </summary>
    public class DefaultAttMonthReportBO :att.business.bi.DefaultAttMonthReportBI, etier.business.BusinessInterface, etier.business.common.BaseBI
    {

		#region attribute define

		/// <summary>
		/// Key of the row, used in the WHERE clause of Retrieve, Delete and Update. Update treats a
		/// null or whitespace-only value as "no row yet" and calls Insert, and Insert replaces it
		/// with the value read from NewID.
		/// </summary>
		private string attmonthreportid;
		/// <summary>
		/// employeeid, workmonth, startdate and enddate follow the null-only rule: Update and
		/// Insert leave the column out only when the field is null, so an empty string is written
		/// as '' rather than skipped.
		/// </summary>
		private string employeeid;
		private string workmonth;
		private string startdate;
		private string enddate;
		/// <summary>
		/// att00 to att49 follow a stricter rule than the other columns: Update and Insert leave a
		/// column out when its field is null, empty or whitespace only. A value of " " therefore
		/// never reaches the database through those two methods, and they cannot clear a stored
		/// value; UpdateRows is the path that writes null for blank values.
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
		/// attstring00 to attstring09 are written by Update and Insert whenever they are not null,
		/// so an empty string clears the column to ''. In the SELECT used by Retrieve they sit at
		/// positions 55 to 64, straight after att49.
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
		/// <summary>
		/// status and description follow the null-only rule and sit at positions 65 and 66 of the
		/// SELECT list, between attstring09 and att50.
		/// </summary>
		private string status;
		private string description;
		/// <summary>
		/// att50 to att59 use the same blank-skipping rule as att00 to att49 but come after
		/// description in every column list, at SELECT positions 67 to 76, so att5k reads index
		/// 67+k (att50 → 67, att59 → 76).
		/// </summary>
		private string att50;
		private string att51;
		private string att52;
		private string att53;
		private string att54;
		private string att55;
		private string att56;
		private string att57;
		private string att58;
		private string att59;
		/// <summary>
		/// attstring10 to attstring39 use the null-only rule and close every column list;
		/// attstringK for K from 10 reads SELECT index K+67, so attstring10 is 77 and attstring39
		/// is 106, the last of the 107 selected columns.
		/// </summary>
		private string attstring10;
		private string attstring11;
		private string attstring12;
		private string attstring13;
		private string attstring14;
		private string attstring15;
		private string attstring16;
		private string attstring17;
		private string attstring18;
		private string attstring19;
		private string attstring20;
		private string attstring21;
		private string attstring22;
		private string attstring23;
		private string attstring24;
		private string attstring25;
		private string attstring26;
		private string attstring27;
		private string attstring28;
		private string attstring29;
		private string attstring30;
		private string attstring31;
		private string attstring32;
		private string attstring33;
		private string attstring34;
		private string attstring35;
		private string attstring36;
		private string attstring37;
		private string attstring38;
		private string attstring39;
		/// <summary>
		/// One-shot preset id for the next NewID read; while it is null, each read asks the
		/// database access layer instead.
		/// </summary>
		private string newid;
		#endregion

		#region event handlers to process business errors within database access

		/// <summary>
		/// Backing delegate for FireBusinessError; ProcessException invokes it directly, so it
		/// holds the constructor's log handler plus any handlers callers add.
		/// </summary>
		private etier.business.BusinessErrorEventHandler r;
		/// <summary>
		/// Custom add/remove accessors route subscriptions into r, which is what ProcessException
		/// calls; handlers run in the order they were added, with the logging handler from the
		/// constructor first.
		/// </summary>
		public event etier.business.BusinessErrorEventHandler FireBusinessError 
		{ 
			add 
			{
				r += value; 
			}
			remove
			{
				r -= value; 
			}
		}
 
		#endregion

		/// <summary>
		/// 是否把列名称转换成中文名称
		/// </summary>
		private bool bChinese=true;

		/// <summary>
		/// Subscribing OnFireBusinessError here means every caught failure is written to the log
		/// even when no caller subscribes to FireBusinessError.
		/// </summary>
		public DefaultAttMonthReportBO()
		{
			r += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
		}

		#region exception handler
		
		/// <summary>
		/// Called from every catch block with a short operation text and the exception message. It
		/// raises the event with both and returns, so the calling method goes on to its own failure
		/// value (false, null or -1) instead of rethrowing.
		/// </summary>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			//首先进行错误收集，如果业务层外面捕获到异常还需要继续抛出
			r(this,new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// Default handler: only the message part of the event arguments is written to the log; the
		/// operation text passed to ProcessException is not included.
		/// </summary>
		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			//接收到事件后把消息输出到日志里！
			etier.business.Log.AddLog(e.ErrMsg);
		}

		#endregion

		#region property interface
		
		/// <summary>
		/// 月报表编号
		/// </summary>
		public string ATTMONTHREPORTID
		{
			// This getter and IDValue read the same field, so setting either one sets the key used
			// by Retrieve, Update and Delete.
			get
			{
				return this.attmonthreportid;
			}
			// A value set here is replaced by Insert, which always assigns the key from NewID; to
			// insert with a chosen id, set NewID instead.
			set
			{
				this.attmonthreportid =value;
			}
		}

		/// <summary>
		/// 员工编号
		/// </summary>
		public string EMPLOYEEID
		{
			get
			{
				return this.employeeid;
			}
			set
			{
				this.employeeid =value;
			}
		}

		/// <summary>
		/// 报表月份
		/// </summary>
		public string WORKMONTH
		{
			get
			{
				return this.workmonth;
			}
			// The month text is stored as given; Update and Insert quote it into SQL, so any
			// format check happens only in the database.
			set
			{
				this.workmonth =value;
			}
		}

		/// <summary>
		/// 开始日期
		/// </summary>
		public string STARTDATE
		{
			// Dates are strings too; Retrieve fills this from the database value's ToString(), so
			// its text format follows that value's ToString output.
			get
			{
				return this.startdate;
			}
			set
			{
				this.startdate =value;
			}
		}

		/// <summary>
		/// 结束日期
		/// </summary>
		public string ENDDATE
		{
			get
			{
				return this.enddate;
			}
			set
			{
				this.enddate =value;
			}
		}

		/// <summary>
		/// Each attNN property is a plain pass-through to its field. ATT00 maps to SELECT index 5,
		/// and attNN for NN up to 49 reads index NN+5, so ATT49 is index 54.
		/// </summary>
		public string ATT00
		{
			get
			{
				return this.att00;
			}
			set
			{
				this.att00 =value;
			}
		}

		public string ATT01
		{
			get
			{
				return this.att01;
			}
			set
			{
				this.att01 =value;
			}
		}

		public string ATT02
		{
			get
			{
				return this.att02;
			}
			set
			{
				this.att02 =value;
			}
		}

		public string ATT03
		{
			get
			{
				return this.att03;
			}
			set
			{
				this.att03 =value;
			}
		}

		public string ATT04
		{
			get
			{
				return this.att04;
			}
			set
			{
				this.att04 =value;
			}
		}

		public string ATT05
		{
			get
			{
				return this.att05;
			}
			set
			{
				this.att05 =value;
			}
		}

		public string ATT06
		{
			get
			{
				return this.att06;
			}
			set
			{
				this.att06 =value;
			}
		}

		public string ATT07
		{
			get
			{
				return this.att07;
			}
			set
			{
				this.att07 =value;
			}
		}

		public string ATT08
		{
			get
			{
				return this.att08;
			}
			set
			{
				this.att08 =value;
			}
		}

		public string ATT09
		{
			get
			{
				return this.att09;
			}
			set
			{
				this.att09 =value;
			}
		}

		public string ATT10
		{
			get
			{
				return this.att10;
			}
			set
			{
				this.att10 =value;
			}
		}

		public string ATT11
		{
			get
			{
				return this.att11;
			}
			set
			{
				this.att11 =value;
			}
		}

		public string ATT12
		{
			get
			{
				return this.att12;
			}
			set
			{
				this.att12 =value;
			}
		}

		public string ATT13
		{
			get
			{
				return this.att13;
			}
			set
			{
				this.att13 =value;
			}
		}

		public string ATT14
		{
			get
			{
				return this.att14;
			}
			set
			{
				this.att14 =value;
			}
		}

		public string ATT15
		{
			get
			{
				return this.att15;
			}
			set
			{
				this.att15 =value;
			}
		}

		public string ATT16
		{
			get
			{
				return this.att16;
			}
			set
			{
				this.att16 =value;
			}
		}

		public string ATT17
		{
			get
			{
				return this.att17;
			}
			set
			{
				this.att17 =value;
			}
		}

		public string ATT18
		{
			get
			{
				return this.att18;
			}
			set
			{
				this.att18 =value;
			}
		}

		public string ATT19
		{
			get
			{
				return this.att19;
			}
			set
			{
				this.att19 =value;
			}
		}

		public string ATT20
		{
			get
			{
				return this.att20;
			}
			set
			{
				this.att20 =value;
			}
		}

		public string ATT21
		{
			get
			{
				return this.att21;
			}
			set
			{
				this.att21 =value;
			}
		}

		public string ATT22
		{
			get
			{
				return this.att22;
			}
			set
			{
				this.att22 =value;
			}
		}

		public string ATT23
		{
			get
			{
				return this.att23;
			}
			set
			{
				this.att23 =value;
			}
		}

		public string ATT24
		{
			get
			{
				return this.att24;
			}
			set
			{
				this.att24 =value;
			}
		}

		public string ATT25
		{
			get
			{
				return this.att25;
			}
			set
			{
				this.att25 =value;
			}
		}

		public string ATT26
		{
			get
			{
				return this.att26;
			}
			set
			{
				this.att26 =value;
			}
		}

		public string ATT27
		{
			get
			{
				return this.att27;
			}
			set
			{
				this.att27 =value;
			}
		}

		public string ATT28
		{
			get
			{
				return this.att28;
			}
			set
			{
				this.att28 =value;
			}
		}

		public string ATT29
		{
			get
			{
				return this.att29;
			}
			set
			{
				this.att29 =value;
			}
		}

		public string ATT30
		{
			get
			{
				return this.att30;
			}
			set
			{
				this.att30 =value;
			}
		}

		public string ATT31
		{
			get
			{
				return this.att31;
			}
			set
			{
				this.att31 =value;
			}
		}

		public string ATT32
		{
			get
			{
				return this.att32;
			}
			set
			{
				this.att32 =value;
			}
		}

		public string ATT33
		{
			get
			{
				return this.att33;
			}
			set
			{
				this.att33 =value;
			}
		}

		public string ATT34
		{
			get
			{
				return this.att34;
			}
			set
			{
				this.att34 =value;
			}
		}

		public string ATT35
		{
			get
			{
				return this.att35;
			}
			set
			{
				this.att35 =value;
			}
		}

		public string ATT36
		{
			get
			{
				return this.att36;
			}
			set
			{
				this.att36 =value;
			}
		}

		public string ATT37
		{
			get
			{
				return this.att37;
			}
			set
			{
				this.att37 =value;
			}
		}

		public string ATT38
		{
			get
			{
				return this.att38;
			}
			set
			{
				this.att38 =value;
			}
		}

		public string ATT39
		{
			get
			{
				return this.att39;
			}
			set
			{
				this.att39 =value;
			}
		}

		public string ATT40
		{
			get
			{
				return this.att40;
			}
			set
			{
				this.att40 =value;
			}
		}

		public string ATT41
		{
			get
			{
				return this.att41;
			}
			set
			{
				this.att41 =value;
			}
		}

		public string ATT42
		{
			get
			{
				return this.att42;
			}
			set
			{
				this.att42 =value;
			}
		}

		public string ATT43
		{
			get
			{
				return this.att43;
			}
			set
			{
				this.att43 =value;
			}
		}

		public string ATT44
		{
			get
			{
				return this.att44;
			}
			set
			{
				this.att44 =value;
			}
		}

		public string ATT45
		{
			get
			{
				return this.att45;
			}
			set
			{
				this.att45 =value;
			}
		}

		public string ATT46
		{
			get
			{
				return this.att46;
			}
			set
			{
				this.att46 =value;
			}
		}

		public string ATT47
		{
			get
			{
				return this.att47;
			}
			set
			{
				this.att47 =value;
			}
		}

		public string ATT48
		{
			get
			{
				return this.att48;
			}
			set
			{
				this.att48 =value;
			}
		}

		public string ATT49
		{
			get
			{
				return this.att49;
			}
			set
			{
				this.att49 =value;
			}
		}

		/// <summary>
		/// attstringNN for NN up to 09 reads SELECT index NN+55, so ATTSTRING00 is 55 and
		/// ATTSTRING09 is 64.
		/// </summary>
		public string ATTSTRING00
		{
			get
			{
				return this.attstring00;
			}
			set
			{
				this.attstring00 =value;
			}
		}

		public string ATTSTRING01
		{
			get
			{
				return this.attstring01;
			}
			set
			{
				this.attstring01 =value;
			}
		}

		public string ATTSTRING02
		{
			get
			{
				return this.attstring02;
			}
			set
			{
				this.attstring02 =value;
			}
		}

		public string ATTSTRING03
		{
			get
			{
				return this.attstring03;
			}
			set
			{
				this.attstring03 =value;
			}
		}

		public string ATTSTRING04
		{
			get
			{
				return this.attstring04;
			}
			set
			{
				this.attstring04 =value;
			}
		}

		public string ATTSTRING05
		{
			get
			{
				return this.attstring05;
			}
			set
			{
				this.attstring05 =value;
			}
		}

		public string ATTSTRING06
		{
			get
			{
				return this.attstring06;
			}
			set
			{
				this.attstring06 =value;
			}
		}

		public string ATTSTRING07
		{
			get
			{
				return this.attstring07;
			}
			set
			{
				this.attstring07 =value;
			}
		}

		public string ATTSTRING08
		{
			get
			{
				return this.attstring08;
			}
			set
			{
				this.attstring08 =value;
			}
		}

		public string ATTSTRING09
		{
			get
			{
				return this.attstring09;
			}
			set
			{
				this.attstring09 =value;
			}
		}

		/// <summary>
		/// 状态
		/// </summary>
		public string STATUS
		{
			// Status is written whenever it is not null, so an empty string overwrites a stored
			// status with ''.
			get
			{
				return this.status;
			}
			set
			{
				this.status =value;
			}
		}

		/// <summary>
		/// 备注
		/// </summary>
		public string DESCRIPTION
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description =value;
			}
		}

		/// <summary>
		/// ATT50 starts the second numeric block and is read from SELECT index 67, because
		/// attstring00 to attstring09, status and description occupy indexes 55 to 66 in between.
		/// </summary>
		public string ATT50
		{
			get
			{
				return this.att50;
			}
			set
			{
				this.att50 =value;
			}
		}

		public string ATT51
		{
			get
			{
				return this.att51;
			}
			set
			{
				this.att51 =value;
			}
		}

		public string ATT52
		{
			get
			{
				return this.att52;
			}
			set
			{
				this.att52 =value;
			}
		}

		public string ATT53
		{
			get
			{
				return this.att53;
			}
			set
			{
				this.att53 =value;
			}
		}

		public string ATT54
		{
			get
			{
				return this.att54;
			}
			set
			{
				this.att54 =value;
			}
		}

		public string ATT55
		{
			get
			{
				return this.att55;
			}
			set
			{
				this.att55 =value;
			}
		}

		public string ATT56
		{
			get
			{
				return this.att56;
			}
			set
			{
				this.att56 =value;
			}
		}

		public string ATT57
		{
			get
			{
				return this.att57;
			}
			set
			{
				this.att57 =value;
			}
		}

		public string ATT58
		{
			get
			{
				return this.att58;
			}
			set
			{
				this.att58 =value;
			}
		}

		public string ATT59
		{
			get
			{
				return this.att59;
			}
			set
			{
				this.att59 =value;
			}
		}

		/// <summary>
		/// ATTSTRING10 starts the last block and reads SELECT index 77; the UPDATE and INSERT
		/// fragments follow this same column order.
		/// </summary>
		public string ATTSTRING10
		{
			get
			{
				return this.attstring10;
			}
			set
			{
				this.attstring10 =value;
			}
		}

		public string ATTSTRING11
		{
			get
			{
				return this.attstring11;
			}
			set
			{
				this.attstring11 =value;
			}
		}

		public string ATTSTRING12
		{
			get
			{
				return this.attstring12;
			}
			set
			{
				this.attstring12 =value;
			}
		}

		public string ATTSTRING13
		{
			get
			{
				return this.attstring13;
			}
			set
			{
				this.attstring13 =value;
			}
		}

		public string ATTSTRING14
		{
			get
			{
				return this.attstring14;
			}
			set
			{
				this.attstring14 =value;
			}
		}

		public string ATTSTRING15
		{
			get
			{
				return this.attstring15;
			}
			set
			{
				this.attstring15 =value;
			}
		}

		public string ATTSTRING16
		{
			get
			{
				return this.attstring16;
			}
			set
			{
				this.attstring16 =value;
			}
		}

		public string ATTSTRING17
		{
			get
			{
				return this.attstring17;
			}
			set
			{
				this.attstring17 =value;
			}
		}

		public string ATTSTRING18
		{
			get
			{
				return this.attstring18;
			}
			set
			{
				this.attstring18 =value;
			}
		}

		public string ATTSTRING19
		{
			get
			{
				return this.attstring19;
			}
			set
			{
				this.attstring19 =value;
			}
		}

		public string ATTSTRING20
		{
			get
			{
				return this.attstring20;
			}
			set
			{
				this.attstring20 =value;
			}
		}

		public string ATTSTRING21
		{
			get
			{
				return this.attstring21;
			}
			set
			{
				this.attstring21 =value;
			}
		}

		public string ATTSTRING22
		{
			get
			{
				return this.attstring22;
			}
			set
			{
				this.attstring22 =value;
			}
		}

		public string ATTSTRING23
		{
			get
			{
				return this.attstring23;
			}
			set
			{
				this.attstring23 =value;
			}
		}

		public string ATTSTRING24
		{
			get
			{
				return this.attstring24;
			}
			set
			{
				this.attstring24 =value;
			}
		}

		public string ATTSTRING25
		{
			get
			{
				return this.attstring25;
			}
			set
			{
				this.attstring25 =value;
			}
		}

		public string ATTSTRING26
		{
			get
			{
				return this.attstring26;
			}
			set
			{
				this.attstring26 =value;
			}
		}

		public string ATTSTRING27
		{
			get
			{
				return this.attstring27;
			}
			set
			{
				this.attstring27 =value;
			}
		}

		public string ATTSTRING28
		{
			get
			{
				return this.attstring28;
			}
			set
			{
				this.attstring28 =value;
			}
		}

		public string ATTSTRING29
		{
			get
			{
				return this.attstring29;
			}
			set
			{
				this.attstring29 =value;
			}
		}

		public string ATTSTRING30
		{
			get
			{
				return this.attstring30;
			}
			set
			{
				this.attstring30 =value;
			}
		}

		public string ATTSTRING31
		{
			get
			{
				return this.attstring31;
			}
			set
			{
				this.attstring31 =value;
			}
		}

		public string ATTSTRING32
		{
			get
			{
				return this.attstring32;
			}
			set
			{
				this.attstring32 =value;
			}
		}

		public string ATTSTRING33
		{
			get
			{
				return this.attstring33;
			}
			set
			{
				this.attstring33 =value;
			}
		}

		public string ATTSTRING34
		{
			get
			{
				return this.attstring34;
			}
			set
			{
				this.attstring34 =value;
			}
		}

		public string ATTSTRING35
		{
			get
			{
				return this.attstring35;
			}
			set
			{
				this.attstring35 =value;
			}
		}

		public string ATTSTRING36
		{
			get
			{
				return this.attstring36;
			}
			set
			{
				this.attstring36 =value;
			}
		}

		public string ATTSTRING37
		{
			get
			{
				return this.attstring37;
			}
			set
			{
				this.attstring37 =value;
			}
		}

		public string ATTSTRING38
		{
			get
			{
				return this.attstring38;
			}
			set
			{
				this.attstring38 =value;
			}
		}

		public string ATTSTRING39
		{
			get
			{
				return this.attstring39;
			}
			set
			{
				this.attstring39 =value;
			}
		}

		#endregion

		#region function interface

		#region IP080314line
	/// <summary>
	/// Defaults to true through bChinese. When false, QueryByCondition skips the whole caption
	/// block and every column keeps its database name as caption.
	/// </summary>
	public bool IsShowChineseColumnName
		{
			get 
			{
				return this.bChinese;
			}
			set 
			{
				this.bChinese=value;
			}
		}
		#endregion

		
		/// <summary>
		/// 对attmonthreportid进行赋值／取值
		/// </summary>
		public string IDValue
		{
			// Same storage as ATTMONTHREPORTID. UpdateRows sets it before each Delete call, so
			// after a batch with deleted rows the object holds the last deleted row's id.
			get
			{
                return attmonthreportid;
			}
			set
			{
                attmonthreportid = value;
			}
		}

		/// <summary>
		/// Virtual, so a derived class can change how ids are obtained; Insert, UpdateRows and
		/// InsertRows all read this property.
		/// </summary>
		public virtual string NewID
		{
			get
			{
                // Without a preset, each read makes its own GetNewId call for table
                // t_attmonthreport; reading the property just to look at it also makes that call.
                if ((this.newid == null)) {
				return etier.db.DBAccessFactory.GetDBAccess().GetNewId("t_attmonthreport");
				} else {
					// A preset id is returned exactly once: it is copied out and the field
					// cleared, so the read after it goes back to GetNewId. Example: after NewID =
					// "R9", the first read gives "R9" and the second calls GetNewId.
					string strId=this.newid;
					this.newid=null;
					return strId;
				}
			}
			// Setting null cancels a pending preset; setting a value makes the next read, and only
			// that one, return it.
			set
			{
				this.newid = value;
			}
		}

		/// <summary>
		/// 根据条件检索
		/// </summary>
		public virtual System.Data.DataView QueryByCondition(string strWhere)
		{ 
			// Stays null if the query throws, so callers must check for null before using the
			// result.
			System.Data.DataView dv=null;
			try 
			{
				// Retrieve's SELECT lists the same 107 columns in this same order, and its
				// index-based reads depend on that order.
				string strSql = "SELECT attmonthreportid,employeeid,workmonth,startdate,enddate,att00,att01,att02,att03,att04,att05,att06,att07,att08,att09,att10,att11,att12,att13,att14,att15,att16,att17,att18,att19,att20,att21,att22,att23,att24,att25,att26,att27,att28,att29,att30,att31,att32,att33,att34,att35,att36,att37,att38,att39,att40,att41,att42,att43,att44,att45,att46,att47,att48,att49,attstring00,attstring01,attstring02,attstring03,attstring04,attstring05,attstring06,attstring07,attstring08,attstring09,status,description,att50,att51,att52,att53,att54,att55,att56,att57,att58,att59,attstring10,attstring11,attstring12,attstring13,attstring14,attstring15,attstring16,attstring17,attstring18,attstring19,attstring20,attstring21,attstring22,attstring23,attstring24,attstring25,attstring26,attstring27,attstring28,attstring29,attstring30,attstring31,attstring32,attstring33,attstring34,attstring35,attstring36,attstring37,attstring38,attstring39 FROM t_attmonthreport";
				// A null or empty condition selects the whole table; otherwise the text is
				// appended verbatim, e.g. strWhere "employeeid='E1'" gives "... FROM
				// t_attmonthreport WHERE employeeid='E1'". The caller writes it in database column
				// names.
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql += " WHERE " + strWhere;
				}
				// The table name is passed along with the SQL to QueryDataView; the captions below
				// are set on dv.Table, the table behind the returned view.
				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_attmonthreport");
                // Only Caption changes, not ColumnName, so code that indexes rows by column name
                // is unaffected by this block. Each lookup expects the column to be present; a
                // missing one raises inside the try, and the catch still returns the view with the
                // captions set up to that point.
                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns["attmonthreportid"].Caption="月报表编号";
	                dv.Table.Columns["employeeid"].Caption="员工编号";
	                dv.Table.Columns["workmonth"].Caption="报表月份";
	                dv.Table.Columns["startdate"].Caption="开始日期";
	                dv.Table.Columns["enddate"].Caption="结束日期";
	                // The att and attstring captions are set to their own column names, which is
	                // also DataColumn's default caption, so in effect only the first five columns,
	                // status and description receive Chinese captions.
	                dv.Table.Columns["att00"].Caption="att00";
	                dv.Table.Columns["att01"].Caption="att01";
	                dv.Table.Columns["att02"].Caption="att02";
	                dv.Table.Columns["att03"].Caption="att03";
	                dv.Table.Columns["att04"].Caption="att04";
	                dv.Table.Columns["att05"].Caption="att05";
	                dv.Table.Columns["att06"].Caption="att06";
	                dv.Table.Columns["att07"].Caption="att07";
	                dv.Table.Columns["att08"].Caption="att08";
	                dv.Table.Columns["att09"].Caption="att09";
	                dv.Table.Columns["att10"].Caption="att10";
	                dv.Table.Columns["att11"].Caption="att11";
	                dv.Table.Columns["att12"].Caption="att12";
	                dv.Table.Columns["att13"].Caption="att13";
	                dv.Table.Columns["att14"].Caption="att14";
	                dv.Table.Columns["att15"].Caption="att15";
	                dv.Table.Columns["att16"].Caption="att16";
	                dv.Table.Columns["att17"].Caption="att17";
	                dv.Table.Columns["att18"].Caption="att18";
	                dv.Table.Columns["att19"].Caption="att19";
	                dv.Table.Columns["att20"].Caption="att20";
	                dv.Table.Columns["att21"].Caption="att21";
	                dv.Table.Columns["att22"].Caption="att22";
	                dv.Table.Columns["att23"].Caption="att23";
	                dv.Table.Columns["att24"].Caption="att24";
	                dv.Table.Columns["att25"].Caption="att25";
	                dv.Table.Columns["att26"].Caption="att26";
	                dv.Table.Columns["att27"].Caption="att27";
	                dv.Table.Columns["att28"].Caption="att28";
	                dv.Table.Columns["att29"].Caption="att29";
	                dv.Table.Columns["att30"].Caption="att30";
	                dv.Table.Columns["att31"].Caption="att31";
	                dv.Table.Columns["att32"].Caption="att32";
	                dv.Table.Columns["att33"].Caption="att33";
	                dv.Table.Columns["att34"].Caption="att34";
	                dv.Table.Columns["att35"].Caption="att35";
	                dv.Table.Columns["att36"].Caption="att36";
	                dv.Table.Columns["att37"].Caption="att37";
	                dv.Table.Columns["att38"].Caption="att38";
	                dv.Table.Columns["att39"].Caption="att39";
	                dv.Table.Columns["att40"].Caption="att40";
	                dv.Table.Columns["att41"].Caption="att41";
	                dv.Table.Columns["att42"].Caption="att42";
	                dv.Table.Columns["att43"].Caption="att43";
	                dv.Table.Columns["att44"].Caption="att44";
	                dv.Table.Columns["att45"].Caption="att45";
	                dv.Table.Columns["att46"].Caption="att46";
	                dv.Table.Columns["att47"].Caption="att47";
	                dv.Table.Columns["att48"].Caption="att48";
	                dv.Table.Columns["att49"].Caption="att49";
	                dv.Table.Columns["attstring00"].Caption="attstring00";
	                dv.Table.Columns["attstring01"].Caption="attstring01";
	                dv.Table.Columns["attstring02"].Caption="attstring02";
	                dv.Table.Columns["attstring03"].Caption="attstring03";
	                dv.Table.Columns["attstring04"].Caption="attstring04";
	                dv.Table.Columns["attstring05"].Caption="attstring05";
	                dv.Table.Columns["attstring06"].Caption="attstring06";
	                dv.Table.Columns["attstring07"].Caption="attstring07";
	                dv.Table.Columns["attstring08"].Caption="attstring08";
	                dv.Table.Columns["attstring09"].Caption="attstring09";
	                dv.Table.Columns["status"].Caption="状态";
	                dv.Table.Columns["description"].Caption="备注";
	                dv.Table.Columns["att50"].Caption="att50";
	                dv.Table.Columns["att51"].Caption="att51";
	                dv.Table.Columns["att52"].Caption="att52";
	                dv.Table.Columns["att53"].Caption="att53";
	                dv.Table.Columns["att54"].Caption="att54";
	                dv.Table.Columns["att55"].Caption="att55";
	                dv.Table.Columns["att56"].Caption="att56";
	                dv.Table.Columns["att57"].Caption="att57";
	                dv.Table.Columns["att58"].Caption="att58";
	                dv.Table.Columns["att59"].Caption="att59";
	                dv.Table.Columns["attstring10"].Caption="attstring10";
	                dv.Table.Columns["attstring11"].Caption="attstring11";
	                dv.Table.Columns["attstring12"].Caption="attstring12";
	                dv.Table.Columns["attstring13"].Caption="attstring13";
	                dv.Table.Columns["attstring14"].Caption="attstring14";
	                dv.Table.Columns["attstring15"].Caption="attstring15";
	                dv.Table.Columns["attstring16"].Caption="attstring16";
	                dv.Table.Columns["attstring17"].Caption="attstring17";
	                dv.Table.Columns["attstring18"].Caption="attstring18";
	                dv.Table.Columns["attstring19"].Caption="attstring19";
	                dv.Table.Columns["attstring20"].Caption="attstring20";
	                dv.Table.Columns["attstring21"].Caption="attstring21";
	                dv.Table.Columns["attstring22"].Caption="attstring22";
	                dv.Table.Columns["attstring23"].Caption="attstring23";
	                dv.Table.Columns["attstring24"].Caption="attstring24";
	                dv.Table.Columns["attstring25"].Caption="attstring25";
	                dv.Table.Columns["attstring26"].Caption="attstring26";
	                dv.Table.Columns["attstring27"].Caption="attstring27";
	                dv.Table.Columns["attstring28"].Caption="attstring28";
	                dv.Table.Columns["attstring29"].Caption="attstring29";
	                dv.Table.Columns["attstring30"].Caption="attstring30";
	                dv.Table.Columns["attstring31"].Caption="attstring31";
	                dv.Table.Columns["attstring32"].Caption="attstring32";
	                dv.Table.Columns["attstring33"].Caption="attstring33";
	                dv.Table.Columns["attstring34"].Caption="attstring34";
	                dv.Table.Columns["attstring35"].Caption="attstring35";
	                dv.Table.Columns["attstring36"].Caption="attstring36";
	                dv.Table.Columns["attstring37"].Caption="attstring37";
	                dv.Table.Columns["attstring38"].Caption="attstring38";
	                dv.Table.Columns["attstring39"].Caption="attstring39";
                }
			}
			catch (System.Exception ex) 
			{
				// The view fetched before a failure is still returned, so a non-null result does
				// not by itself prove that every caption was applied.
				ProcessException("检索数据集失败",ex.Message);
			}
			return dv;
		}

		/// <summary>
		/// Loads the row whose key equals ATTMONTHREPORTID, which must be set first, directly or
		/// via IDValue; true means a row was found and copied into the fields.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bRet=false;
			try 
			{
				// The key goes through ToSqlString and is wrapped in single quotes; the column
				// order of this SELECT fixes the objs indexes used below.
				string strSql = "SELECT attmonthreportid,employeeid,workmonth,startdate,enddate,att00,att01,att02,att03,att04,att05,att06,att07,att08,att09,att10,att11,att12,att13,att14,att15,att16,att17,att18,att19,att20,att21,att22,att23,att24,att25,att26,att27,att28,att29,att30,att31,att32,att33,att34,att35,att36,att37,att38,att39,att40,att41,att42,att43,att44,att45,att46,att47,att48,att49,attstring00,attstring01,attstring02,attstring03,attstring04,attstring05,attstring06,attstring07,attstring08,attstring09,status,description,att50,att51,att52,att53,att54,att55,att56,att57,att58,att59,attstring10,attstring11,attstring12,attstring13,attstring14,attstring15,attstring16,attstring17,attstring18,attstring19,attstring20,attstring21,attstring22,attstring23,attstring24,attstring25,attstring26,attstring27,attstring28,attstring29,attstring30,attstring31,attstring32,attstring33,attstring34,attstring35,attstring36,attstring37,attstring38,attstring39 FROM t_attmonthreport WHERE attmonthreportid='"+etier.util.StringConvert.ToSqlString(this.ATTMONTHREPORTID)+"'";
				object[] objs;
				objs=etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// With a null result nothing is assigned, so the fields keep their earlier values
				// and the method returns false.
				if (objs!=null)
				{
					// Every value goes through ToString(). If the layer returns DBNull for a
					// database NULL, its ToString() is the empty string, so the field becomes "".
					// A later Update then writes '' back for the null-only columns but skips the
					// att columns.
					this.ATTMONTHREPORTID=objs[0].ToString();
					this.EMPLOYEEID=objs[1].ToString();
					this.WORKMONTH=objs[2].ToString();
					this.STARTDATE=objs[3].ToString();
					this.ENDDATE=objs[4].ToString();
					// Indexes 5 to 54 are att00 to att49 in order: index = number + 5.
					this.ATT00=objs[5].ToString();
					this.ATT01=objs[6].ToString();
					this.ATT02=objs[7].ToString();
					this.ATT03=objs[8].ToString();
					this.ATT04=objs[9].ToString();
					this.ATT05=objs[10].ToString();
					this.ATT06=objs[11].ToString();
					this.ATT07=objs[12].ToString();
					this.ATT08=objs[13].ToString();
					this.ATT09=objs[14].ToString();
					this.ATT10=objs[15].ToString();
					this.ATT11=objs[16].ToString();
					this.ATT12=objs[17].ToString();
					this.ATT13=objs[18].ToString();
					this.ATT14=objs[19].ToString();
					this.ATT15=objs[20].ToString();
					this.ATT16=objs[21].ToString();
					this.ATT17=objs[22].ToString();
					this.ATT18=objs[23].ToString();
					this.ATT19=objs[24].ToString();
					this.ATT20=objs[25].ToString();
					this.ATT21=objs[26].ToString();
					this.ATT22=objs[27].ToString();
					this.ATT23=objs[28].ToString();
					this.ATT24=objs[29].ToString();
					this.ATT25=objs[30].ToString();
					this.ATT26=objs[31].ToString();
					this.ATT27=objs[32].ToString();
					this.ATT28=objs[33].ToString();
					this.ATT29=objs[34].ToString();
					this.ATT30=objs[35].ToString();
					this.ATT31=objs[36].ToString();
					this.ATT32=objs[37].ToString();
					this.ATT33=objs[38].ToString();
					this.ATT34=objs[39].ToString();
					this.ATT35=objs[40].ToString();
					this.ATT36=objs[41].ToString();
					this.ATT37=objs[42].ToString();
					this.ATT38=objs[43].ToString();
					this.ATT39=objs[44].ToString();
					this.ATT40=objs[45].ToString();
					this.ATT41=objs[46].ToString();
					this.ATT42=objs[47].ToString();
					this.ATT43=objs[48].ToString();
					this.ATT44=objs[49].ToString();
					this.ATT45=objs[50].ToString();
					this.ATT46=objs[51].ToString();
					this.ATT47=objs[52].ToString();
					this.ATT48=objs[53].ToString();
					this.ATT49=objs[54].ToString();
					// Indexes 55 to 64 are attstring00 to attstring09, followed by 65 for status
					// and 66 for description.
					this.ATTSTRING00=objs[55].ToString();
					this.ATTSTRING01=objs[56].ToString();
					this.ATTSTRING02=objs[57].ToString();
					this.ATTSTRING03=objs[58].ToString();
					this.ATTSTRING04=objs[59].ToString();
					this.ATTSTRING05=objs[60].ToString();
					this.ATTSTRING06=objs[61].ToString();
					this.ATTSTRING07=objs[62].ToString();
					this.ATTSTRING08=objs[63].ToString();
					this.ATTSTRING09=objs[64].ToString();
					this.STATUS=objs[65].ToString();
					this.DESCRIPTION=objs[66].ToString();
					// Indexes 67 to 76 are att50 to att59: index = number + 17.
					this.ATT50=objs[67].ToString();
					this.ATT51=objs[68].ToString();
					this.ATT52=objs[69].ToString();
					this.ATT53=objs[70].ToString();
					this.ATT54=objs[71].ToString();
					this.ATT55=objs[72].ToString();
					this.ATT56=objs[73].ToString();
					this.ATT57=objs[74].ToString();
					this.ATT58=objs[75].ToString();
					this.ATT59=objs[76].ToString();
					// Indexes 77 to 106 are attstring10 to attstring39: index = number + 67.
					this.ATTSTRING10=objs[77].ToString();
					this.ATTSTRING11=objs[78].ToString();
					this.ATTSTRING12=objs[79].ToString();
					this.ATTSTRING13=objs[80].ToString();
					this.ATTSTRING14=objs[81].ToString();
					this.ATTSTRING15=objs[82].ToString();
					this.ATTSTRING16=objs[83].ToString();
					this.ATTSTRING17=objs[84].ToString();
					this.ATTSTRING18=objs[85].ToString();
					this.ATTSTRING19=objs[86].ToString();
					this.ATTSTRING20=objs[87].ToString();
					this.ATTSTRING21=objs[88].ToString();
					this.ATTSTRING22=objs[89].ToString();
					this.ATTSTRING23=objs[90].ToString();
					this.ATTSTRING24=objs[91].ToString();
					this.ATTSTRING25=objs[92].ToString();
					this.ATTSTRING26=objs[93].ToString();
					this.ATTSTRING27=objs[94].ToString();
					this.ATTSTRING28=objs[95].ToString();
					this.ATTSTRING29=objs[96].ToString();
					this.ATTSTRING30=objs[97].ToString();
					this.ATTSTRING31=objs[98].ToString();
					this.ATTSTRING32=objs[99].ToString();
					this.ATTSTRING33=objs[100].ToString();
					this.ATTSTRING34=objs[101].ToString();
					this.ATTSTRING35=objs[102].ToString();
					this.ATTSTRING36=objs[103].ToString();
					this.ATTSTRING37=objs[104].ToString();
					this.ATTSTRING38=objs[105].ToString();
					this.ATTSTRING39=objs[106].ToString();
					// Reached only after all 107 assignments; an exception part-way through leaves
					// the earlier fields overwritten and the later ones unchanged, and false is
					// returned.
					bRet = true;
				}
			}
			catch (System.Exception ex) 
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			return bRet;
		}

		/// <summary>
		/// Returns -1 both when the query throws and when no row comes back, so -1 is the failure
		/// value and 0 is a successful count of no rows.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			int iRet=-1;
			try 
			{
				// The condition follows the same rule as QueryByCondition: null or empty counts
				// the whole table.
				string strSql = "SELECT COUNT(*) FROM t_attmonthreport";
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql += " WHERE " + strWhere;
				}
				object[] objs;
				objs=etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (objs!=null)
				{
					// The first value is converted through its string form, e.g. a count returned
					// as 12 becomes "12" and then 12.
					iRet=System.Convert.ToInt32(objs[0].ToString());
				}
			}
			catch(System.Exception ex)
			{
				ProcessException("根据条件查询记录数失败",ex.Message);
			}
			return iRet;
		}

		/// <summary>
		/// Deletes the single row keyed by ATTMONTHREPORTID and returns true once the statement
		/// runs without an exception, whether or not a row matched.
		/// </summary>
		public virtual bool Delete()
		{
			bool bRet=false;
			// Only a null or zero-length key is refused, returning false without touching the
			// database; unlike Update this does not trim, so a key of " " still produces a DELETE
			// for that exact key.
			if ((ATTMONTHREPORTID != null && ATTMONTHREPORTID.Length != 0))
			{
				try 
				{
					string strSql = "DELETE FROM t_attmonthreport WHERE attmonthreportid='"+etier.util.StringConvert.ToSqlString(this.ATTMONTHREPORTID)+"'";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bRet = true;
				}
				catch (System.Exception ex) 
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bRet;
		}

		/// <summary>
		/// Returns true when the statement executes; the number of rows removed is not reported.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bRet=false;
			try 
			{
				string strSql = "DELETE FROM t_attmonthreport";
				// A null or empty condition leaves the DELETE without a WHERE clause, so it
				// removes every row of t_attmonthreport.
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql += " WHERE " + strWhere;
				}
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bRet = true;
			}
			catch (System.Exception ex) 
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bRet;
		}

		/// <summary>
		/// Writes the fields back to the row keyed by ATTMONTHREPORTID, or inserts a new row when
		/// no key is set. Only fields that pass their rule go into the SET list, so columns whose
		/// fields are skipped keep their stored values.
		/// </summary>
		public virtual bool Update()
		{
			bool bRet=false;
			// A null or whitespace-only key sends control to Insert at the end instead of building
			// an UPDATE.
			if ((this.ATTMONTHREPORTID != null && this.ATTMONTHREPORTID.Trim().Length != 0))
			{
				string strSql = "UPDATE t_attmonthreport SET ";
				// This repeats the outer test, so it always holds here; the key therefore always
				// opens the SET list, which is what gives every later fragment a valid leading
				// comma.
				if (this.ATTMONTHREPORTID != null && this.ATTMONTHREPORTID.Trim().Length != 0)
				{
					strSql +=	"attmonthreportid='" + etier.util.StringConvert.ToSqlString(this.ATTMONTHREPORTID)+"'";				}
				// Example with key "A1", EMPLOYEEID "E1", ATT00 " ", ATTSTRING00 "" and all other
				// fields null: UPDATE t_attmonthreport SET
				// attmonthreportid='A1',employeeid='E1',attstring00='' WHERE attmonthreportid='A1'
				// (values shown before ToSqlString). ATT00 is dropped because it is blank after
				// Trim.
				if (this.EMPLOYEEID != null)
				{
					strSql +=	","	;
					strSql +=	"employeeid='" + etier.util.StringConvert.ToSqlString(this.EMPLOYEEID)+"'";				}
				if (this.WORKMONTH != null)
				{
					strSql +=	","	;
					strSql +=	"workmonth='" + etier.util.StringConvert.ToSqlString(this.WORKMONTH)+"'";				}
				if (this.STARTDATE != null)
				{
					strSql +=	","	;
					strSql +=	"startdate='" + etier.util.StringConvert.ToSqlString(this.STARTDATE)+"'";				}
				if (this.ENDDATE != null)
				{
					strSql +=	","	;
					strSql +=	"enddate='" + etier.util.StringConvert.ToSqlString(this.ENDDATE)+"'";				}
				// From here to att49 each column is added only when its field has non-whitespace
				// content; the untrimmed value is what gets written.
				if (this.ATT00 !=null && this.ATT00.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att00='" + etier.util.StringConvert.ToSqlString(this.ATT00)+"'";				}
				if (this.ATT01 !=null && this.ATT01.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att01='" + etier.util.StringConvert.ToSqlString(this.ATT01)+"'";				}
				if (this.ATT02 !=null && this.ATT02.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att02='" + etier.util.StringConvert.ToSqlString(this.ATT02)+"'";				}
				if (this.ATT03 !=null && this.ATT03.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att03='" + etier.util.StringConvert.ToSqlString(this.ATT03)+"'";				}
				if (this.ATT04 !=null && this.ATT04.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att04='" + etier.util.StringConvert.ToSqlString(this.ATT04)+"'";				}
				if (this.ATT05 !=null && this.ATT05.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att05='" + etier.util.StringConvert.ToSqlString(this.ATT05)+"'";				}
				if (this.ATT06 !=null && this.ATT06.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att06='" + etier.util.StringConvert.ToSqlString(this.ATT06)+"'";				}
				if (this.ATT07 !=null && this.ATT07.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att07='" + etier.util.StringConvert.ToSqlString(this.ATT07)+"'";				}
				if (this.ATT08 !=null && this.ATT08.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att08='" + etier.util.StringConvert.ToSqlString(this.ATT08)+"'";				}
				if (this.ATT09 !=null && this.ATT09.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att09='" + etier.util.StringConvert.ToSqlString(this.ATT09)+"'";				}
				if (this.ATT10 !=null && this.ATT10.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att10='" + etier.util.StringConvert.ToSqlString(this.ATT10)+"'";				}
				if (this.ATT11 !=null && this.ATT11.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att11='" + etier.util.StringConvert.ToSqlString(this.ATT11)+"'";				}
				if (this.ATT12 !=null && this.ATT12.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att12='" + etier.util.StringConvert.ToSqlString(this.ATT12)+"'";				}
				if (this.ATT13 !=null && this.ATT13.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att13='" + etier.util.StringConvert.ToSqlString(this.ATT13)+"'";				}
				if (this.ATT14 !=null && this.ATT14.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att14='" + etier.util.StringConvert.ToSqlString(this.ATT14)+"'";				}
				if (this.ATT15 !=null && this.ATT15.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att15='" + etier.util.StringConvert.ToSqlString(this.ATT15)+"'";				}
				if (this.ATT16 !=null && this.ATT16.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att16='" + etier.util.StringConvert.ToSqlString(this.ATT16)+"'";				}
				if (this.ATT17 !=null && this.ATT17.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att17='" + etier.util.StringConvert.ToSqlString(this.ATT17)+"'";				}
				if (this.ATT18 !=null && this.ATT18.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att18='" + etier.util.StringConvert.ToSqlString(this.ATT18)+"'";				}
				if (this.ATT19 !=null && this.ATT19.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att19='" + etier.util.StringConvert.ToSqlString(this.ATT19)+"'";				}
				if (this.ATT20 !=null && this.ATT20.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att20='" + etier.util.StringConvert.ToSqlString(this.ATT20)+"'";				}
				if (this.ATT21 !=null && this.ATT21.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att21='" + etier.util.StringConvert.ToSqlString(this.ATT21)+"'";				}
				if (this.ATT22 !=null && this.ATT22.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att22='" + etier.util.StringConvert.ToSqlString(this.ATT22)+"'";				}
				if (this.ATT23 !=null && this.ATT23.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att23='" + etier.util.StringConvert.ToSqlString(this.ATT23)+"'";				}
				if (this.ATT24 !=null && this.ATT24.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att24='" + etier.util.StringConvert.ToSqlString(this.ATT24)+"'";				}
				if (this.ATT25 !=null && this.ATT25.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att25='" + etier.util.StringConvert.ToSqlString(this.ATT25)+"'";				}
				if (this.ATT26 !=null && this.ATT26.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att26='" + etier.util.StringConvert.ToSqlString(this.ATT26)+"'";				}
				if (this.ATT27 !=null && this.ATT27.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att27='" + etier.util.StringConvert.ToSqlString(this.ATT27)+"'";				}
				if (this.ATT28 !=null && this.ATT28.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att28='" + etier.util.StringConvert.ToSqlString(this.ATT28)+"'";				}
				if (this.ATT29 !=null && this.ATT29.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att29='" + etier.util.StringConvert.ToSqlString(this.ATT29)+"'";				}
				if (this.ATT30 !=null && this.ATT30.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att30='" + etier.util.StringConvert.ToSqlString(this.ATT30)+"'";				}
				if (this.ATT31 !=null && this.ATT31.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att31='" + etier.util.StringConvert.ToSqlString(this.ATT31)+"'";				}
				if (this.ATT32 !=null && this.ATT32.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att32='" + etier.util.StringConvert.ToSqlString(this.ATT32)+"'";				}
				if (this.ATT33 !=null && this.ATT33.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att33='" + etier.util.StringConvert.ToSqlString(this.ATT33)+"'";				}
				if (this.ATT34 !=null && this.ATT34.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att34='" + etier.util.StringConvert.ToSqlString(this.ATT34)+"'";				}
				if (this.ATT35 !=null && this.ATT35.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att35='" + etier.util.StringConvert.ToSqlString(this.ATT35)+"'";				}
				if (this.ATT36 !=null && this.ATT36.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att36='" + etier.util.StringConvert.ToSqlString(this.ATT36)+"'";				}
				if (this.ATT37 !=null && this.ATT37.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att37='" + etier.util.StringConvert.ToSqlString(this.ATT37)+"'";				}
				if (this.ATT38 !=null && this.ATT38.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att38='" + etier.util.StringConvert.ToSqlString(this.ATT38)+"'";				}
				if (this.ATT39 !=null && this.ATT39.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att39='" + etier.util.StringConvert.ToSqlString(this.ATT39)+"'";				}
				if (this.ATT40 !=null && this.ATT40.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att40='" + etier.util.StringConvert.ToSqlString(this.ATT40)+"'";				}
				if (this.ATT41 !=null && this.ATT41.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att41='" + etier.util.StringConvert.ToSqlString(this.ATT41)+"'";				}
				if (this.ATT42 !=null && this.ATT42.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att42='" + etier.util.StringConvert.ToSqlString(this.ATT42)+"'";				}
				if (this.ATT43 !=null && this.ATT43.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att43='" + etier.util.StringConvert.ToSqlString(this.ATT43)+"'";				}
				if (this.ATT44 !=null && this.ATT44.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att44='" + etier.util.StringConvert.ToSqlString(this.ATT44)+"'";				}
				if (this.ATT45 !=null && this.ATT45.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att45='" + etier.util.StringConvert.ToSqlString(this.ATT45)+"'";				}
				if (this.ATT46 !=null && this.ATT46.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att46='" + etier.util.StringConvert.ToSqlString(this.ATT46)+"'";				}
				if (this.ATT47 !=null && this.ATT47.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att47='" + etier.util.StringConvert.ToSqlString(this.ATT47)+"'";				}
				if (this.ATT48 !=null && this.ATT48.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att48='" + etier.util.StringConvert.ToSqlString(this.ATT48)+"'";				}
				if (this.ATT49 !=null && this.ATT49.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att49='" + etier.util.StringConvert.ToSqlString(this.ATT49)+"'";				}
				// attstring00 to attstring09 are added whenever non-null, empty strings included.
				if (this.ATTSTRING00 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring00='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING00)+"'";				}
				if (this.ATTSTRING01 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring01='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING01)+"'";				}
				if (this.ATTSTRING02 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring02='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING02)+"'";				}
				if (this.ATTSTRING03 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring03='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING03)+"'";				}
				if (this.ATTSTRING04 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring04='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING04)+"'";				}
				if (this.ATTSTRING05 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring05='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING05)+"'";				}
				if (this.ATTSTRING06 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring06='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING06)+"'";				}
				if (this.ATTSTRING07 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring07='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING07)+"'";				}
				if (this.ATTSTRING08 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring08='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING08)+"'";				}
				if (this.ATTSTRING09 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring09='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING09)+"'";				}
				// status and description use the same null-only test.
				if (this.STATUS != null)
				{
					strSql +=	","	;
					strSql +=	"status='" + etier.util.StringConvert.ToSqlString(this.STATUS)+"'";				}
				if (this.DESCRIPTION != null)
				{
					strSql +=	","	;
					strSql +=	"description='" + etier.util.StringConvert.ToSqlString(this.DESCRIPTION)+"'";				}
				// att50 to att59 return to the blank-skipping test used for att00 to att49.
				if (this.ATT50 !=null && this.ATT50.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att50='" + etier.util.StringConvert.ToSqlString(this.ATT50)+"'";				}
				if (this.ATT51 !=null && this.ATT51.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att51='" + etier.util.StringConvert.ToSqlString(this.ATT51)+"'";				}
				if (this.ATT52 !=null && this.ATT52.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att52='" + etier.util.StringConvert.ToSqlString(this.ATT52)+"'";				}
				if (this.ATT53 !=null && this.ATT53.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att53='" + etier.util.StringConvert.ToSqlString(this.ATT53)+"'";				}
				if (this.ATT54 !=null && this.ATT54.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att54='" + etier.util.StringConvert.ToSqlString(this.ATT54)+"'";				}
				if (this.ATT55 !=null && this.ATT55.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att55='" + etier.util.StringConvert.ToSqlString(this.ATT55)+"'";				}
				if (this.ATT56 !=null && this.ATT56.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att56='" + etier.util.StringConvert.ToSqlString(this.ATT56)+"'";				}
				if (this.ATT57 !=null && this.ATT57.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att57='" + etier.util.StringConvert.ToSqlString(this.ATT57)+"'";				}
				if (this.ATT58 !=null && this.ATT58.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att58='" + etier.util.StringConvert.ToSqlString(this.ATT58)+"'";				}
				if (this.ATT59 !=null && this.ATT59.Trim().Length != 0)
				{
					strSql +=	","	;
					strSql +=	"att59='" + etier.util.StringConvert.ToSqlString(this.ATT59)+"'";				}
				// The remaining attstring columns again only need to be non-null.
				if (this.ATTSTRING10 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring10='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING10)+"'";				}
				if (this.ATTSTRING11 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring11='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING11)+"'";				}
				if (this.ATTSTRING12 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring12='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING12)+"'";				}
				if (this.ATTSTRING13 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring13='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING13)+"'";				}
				if (this.ATTSTRING14 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring14='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING14)+"'";				}
				if (this.ATTSTRING15 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring15='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING15)+"'";				}
				if (this.ATTSTRING16 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring16='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING16)+"'";				}
				if (this.ATTSTRING17 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring17='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING17)+"'";				}
				if (this.ATTSTRING18 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring18='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING18)+"'";				}
				if (this.ATTSTRING19 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring19='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING19)+"'";				}
				if (this.ATTSTRING20 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring20='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING20)+"'";				}
				if (this.ATTSTRING21 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring21='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING21)+"'";				}
				if (this.ATTSTRING22 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring22='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING22)+"'";				}
				if (this.ATTSTRING23 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring23='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING23)+"'";				}
				if (this.ATTSTRING24 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring24='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING24)+"'";				}
				if (this.ATTSTRING25 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring25='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING25)+"'";				}
				if (this.ATTSTRING26 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring26='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING26)+"'";				}
				if (this.ATTSTRING27 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring27='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING27)+"'";				}
				if (this.ATTSTRING28 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring28='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING28)+"'";				}
				if (this.ATTSTRING29 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring29='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING29)+"'";				}
				if (this.ATTSTRING30 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring30='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING30)+"'";				}
				if (this.ATTSTRING31 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring31='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING31)+"'";				}
				if (this.ATTSTRING32 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring32='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING32)+"'";				}
				if (this.ATTSTRING33 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring33='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING33)+"'";				}
				if (this.ATTSTRING34 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring34='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING34)+"'";				}
				if (this.ATTSTRING35 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring35='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING35)+"'";				}
				if (this.ATTSTRING36 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring36='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING36)+"'";				}
				if (this.ATTSTRING37 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring37='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING37)+"'";				}
				if (this.ATTSTRING38 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring38='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING38)+"'";				}
				if (this.ATTSTRING39 != null)
				{
					strSql +=	","	;
					strSql +=	"attstring39='" + etier.util.StringConvert.ToSqlString(this.ATTSTRING39)+"'";				}
				// The WHERE key is the same value written at the head of the SET list, so the key
				// column is rewritten to its own value.
				strSql += " WHERE attmonthreportid='"+etier.util.StringConvert.ToSqlString(this.ATTMONTHREPORTID)+"'";
				try 
				{
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bRet = true;
				}
				catch (System.Exception ex) 
				{
					// A failed UPDATE is logged through ProcessException and reported as false;
					// this path does not fall back to Insert.
					ProcessException("更新记录失败",ex.Message);
				}
			} 
			else
			{
				// Insert assigns the key from NewID, and its result becomes Update's result.
				bRet=Insert();
			}
			return bRet;
		}

		/// <summary>
		/// Saves a DataView's pending changes: modified rows become UPDATEs, added rows INSERTs and
		/// deleted rows go through Delete, all between BeginTransaction and EndTransaction. Row
		/// states come from the DataTable, so AcceptChanges must not have run on it since the
		/// edits.
		/// </summary>
		public virtual bool UpdateRows(System.Data.DataView dv)
		{
			bool bRet=false;
			try 
			{
                System.Collections.ArrayList alColumns = new System.Collections.ArrayList();
				// The columns written are the names in AttMonthReportEnColumn.Columns that also
				// exist in the view's table, minus the key; the string indexer of
				// DataColumnCollection returns null for a missing name, which drops absent
				// columns. The key stays out because the UPDATE uses it only in WHERE and the
				// INSERT adds it at the head itself.
				for (int i=0; i<att.business.bi.AttMonthReportEnColumn.Columns.Length; i++)
				{
					if (att.business.bi.AttMonthReportEnColumn.Columns[i] != "attmonthreportid" && dv.Table.Columns[att.business.bi.AttMonthReportEnColumn.Columns[i]] != null)
					{ 
						alColumns.Add(att.business.bi.AttMonthReportEnColumn.Columns[i]);
					}
				}
				// From here on any exception reaches the catch, which calls EndTransaction(false);
				// only a run that reaches the end calls EndTransaction(true).
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				//先处理更新数据
				dv.RowStateFilter=System.Data.DataViewRowState.ModifiedCurrent;
				// The ModifiedCurrent filter limits the view to edited rows, read with their
				// current values.
				for (int i=0;i<dv.Count;i++) 
				{
					// Modified rows with an empty key are skipped rather than inserted.
					if (dv[i]["attmonthreportid"].ToString().Trim().Length != 0)
					{
						string strSql = "UPDATE t_attmonthreport SET ";
						for (int j=0;j<alColumns.Count;j++)
						{
							// A comma goes before every column but the first, so the SET list has
							// exactly alColumns.Count assignments.
							if (j>0)
							{
								strSql +=	",";
							}
							// A blank cell, DBNull included since its ToString() is empty, is
							// written as SQL null rather than ''; for example a cell of "  " gives
							// att05=null.
							if (dv[i][alColumns[j].ToString()].ToString().Trim().Length == 0)
							{
								strSql += alColumns[j]+"=null";
							}
							else
							{
                                // Non-blank values are trimmed before quoting, so " 8 " is stored
                                // as '8'.
                                strSql += alColumns[j] + "='" + etier.util.StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString().Trim()) + "'";

							}
				
						}
						// The row is located by its current key value.
						strSql += " WHERE attmonthreportid='" + etier.util.StringConvert.ToSqlString(dv[i]["attmonthreportid"].ToString()) + "'";
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				//再处理增加数据
				dv.RowStateFilter=System.Data.DataViewRowState.Added;
				// With the filter switched to Added, each new row becomes one INSERT whose column
				// list is the key followed by alColumns.
				for (int i=0;i<dv.Count;i++) 
				{
					string strSql="INSERT INTO t_attmonthreport (attmonthreportid";
					for (int j=0;j<alColumns.Count;j++)
					{
						strSql +=	",";
						strSql += alColumns[j];
					}
					// A row without a key gets one from NewID, written back into the row so the
					// caller's table shows the stored id. Each keyless row reads NewID once, so a
					// preset id goes to the first keyless row only.
					if (dv[i]["attmonthreportid"].ToString().Length == 0)
					{
						dv[i]["attmonthreportid"]=NewID;
					}
					strSql +=	") VALUES ('" + etier.util.StringConvert.ToSqlString(dv[i]["attmonthreportid"].ToString()) + "'";
					for (int j=0;j<alColumns.Count;j++)
					{
						strSql +=	",";
						// Blank cells become null as in the update branch, but non-blank values
						// here are quoted untrimmed, so " 8 " is inserted as ' 8 '.
						if (dv[i][alColumns[j].ToString()].ToString().Trim().Length == 0)
						{
							strSql += "null";
						}
						else
						{
							strSql +=	"'"+etier.util.StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString()) + "'";
						}
					}
					strSql += ")";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				//最后处理删除数据
				dv.RowStateFilter=System.Data.DataViewRowState.Deleted;
				// Under the Deleted filter the view exposes deleted rows through their original
				// values, which is why the key can still be read from rows marked deleted.
				for (int i=0;i<dv.Count;i++) 
				{
					// The key is passed through IDValue because Delete reads it from
					// ATTMONTHREPORTID; this leaves the object holding the last deleted key.
					this.IDValue=dv[i]["attmonthreportid"].ToString();
					if (!this.Delete())
					{
						// Delete reports failure by returning false rather than throwing, so this
						// throw is what turns a failed delete into the rollback path in the catch
						// below.
						throw new System.Exception("删除记录失败");
					}
				}

				// AcceptChanges runs only after the commit call: added and modified rows become
				// Unchanged and deleted rows leave the table, so a second UpdateRows call does not
				// repeat the same statements. On failure the row states are kept, so the same view
				// can be submitted again.
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				bRet = true;
			}
			catch (System.Exception ex) 
			{
				// The rollback is requested, the failure is logged, and false is returned.
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}

			// Runs on success and failure alike, restoring the CurrentRows filter so the caller's
			// view is not left showing only deleted rows.
			dv.RowStateFilter = System.Data.DataViewRowState.CurrentRows;
			return bRet;
		}

		/// <summary>
		/// Builds the column list and the VALUES list side by side and runs one INSERT. Each field
		/// follows the same skip rule as in Update, so a skipped column takes whatever default the
		/// table gives it.
		/// </summary>
		public virtual bool Insert()
		{
			bool bRet=false;
			//ID创建
			this.ATTMONTHREPORTID=this.NewID;
			// ATTMONTHREPORTID was just replaced by NewID, so any key set before the call is
			// discarded; the two strings are joined at the end as column list + strInsert + ")".
			string strSql="INSERT INTO t_attmonthreport(";
			string strInsert=") VALUES (";
			// With a key present it opens both lists, which gives the leading commas below a valid
			// place.
			if (this.ATTMONTHREPORTID != null  && this.ATTMONTHREPORTID.Trim().Length != 0)
			{
				strSql +=	"attmonthreportid";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTMONTHREPORTID)+"'";
			}
			// Example: NewID gives "N1", EMPLOYEEID is "E1", STATUS is "", all else null: INSERT
			// INTO t_attmonthreport(attmonthreportid,employeeid,status) VALUES ('N1','E1','')
			// before ToSqlString is applied.
			if (this.EMPLOYEEID != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"employeeid";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.EMPLOYEEID)+"'";
			}
			if (this.WORKMONTH != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"workmonth";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.WORKMONTH)+"'";
			}
			if (this.STARTDATE != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"startdate";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.STARTDATE)+"'";
			}
			if (this.ENDDATE != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"enddate";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ENDDATE)+"'";
			}
			// att00 to att49 are included only with non-whitespace content; a blank field leaves
			// the column out entirely rather than inserting null.
			if (this.ATT00  !=null && this.ATT00.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att00";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT00)+"'";
			}
			if (this.ATT01  !=null && this.ATT01.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att01";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT01)+"'";
			}
			if (this.ATT02  !=null && this.ATT02.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att02";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT02)+"'";
			}
			if (this.ATT03  !=null && this.ATT03.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att03";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT03)+"'";
			}
			if (this.ATT04  !=null && this.ATT04.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att04";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT04)+"'";
			}
			if (this.ATT05  !=null && this.ATT05.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att05";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT05)+"'";
			}
			if (this.ATT06  !=null && this.ATT06.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att06";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT06)+"'";
			}
			if (this.ATT07  !=null && this.ATT07.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att07";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT07)+"'";
			}
			if (this.ATT08  !=null && this.ATT08.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att08";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT08)+"'";
			}
			if (this.ATT09  !=null && this.ATT09.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att09";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT09)+"'";
			}
			if (this.ATT10  !=null && this.ATT10.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att10";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT10)+"'";
			}
			if (this.ATT11  !=null && this.ATT11.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att11";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT11)+"'";
			}
			if (this.ATT12  !=null && this.ATT12.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att12";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT12)+"'";
			}
			if (this.ATT13  !=null && this.ATT13.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att13";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT13)+"'";
			}
			if (this.ATT14  !=null && this.ATT14.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att14";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT14)+"'";
			}
			if (this.ATT15  !=null && this.ATT15.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att15";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT15)+"'";
			}
			if (this.ATT16  !=null && this.ATT16.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att16";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT16)+"'";
			}
			if (this.ATT17  !=null && this.ATT17.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att17";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT17)+"'";
			}
			if (this.ATT18  !=null && this.ATT18.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att18";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT18)+"'";
			}
			if (this.ATT19  !=null && this.ATT19.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att19";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT19)+"'";
			}
			if (this.ATT20  !=null && this.ATT20.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att20";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT20)+"'";
			}
			if (this.ATT21  !=null && this.ATT21.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att21";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT21)+"'";
			}
			if (this.ATT22  !=null && this.ATT22.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att22";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT22)+"'";
			}
			if (this.ATT23  !=null && this.ATT23.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att23";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT23)+"'";
			}
			if (this.ATT24  !=null && this.ATT24.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att24";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT24)+"'";
			}
			if (this.ATT25  !=null && this.ATT25.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att25";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT25)+"'";
			}
			if (this.ATT26  !=null && this.ATT26.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att26";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT26)+"'";
			}
			if (this.ATT27  !=null && this.ATT27.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att27";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT27)+"'";
			}
			if (this.ATT28  !=null && this.ATT28.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att28";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT28)+"'";
			}
			if (this.ATT29  !=null && this.ATT29.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att29";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT29)+"'";
			}
			if (this.ATT30  !=null && this.ATT30.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att30";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT30)+"'";
			}
			if (this.ATT31  !=null && this.ATT31.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att31";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT31)+"'";
			}
			if (this.ATT32  !=null && this.ATT32.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att32";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT32)+"'";
			}
			if (this.ATT33  !=null && this.ATT33.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att33";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT33)+"'";
			}
			if (this.ATT34  !=null && this.ATT34.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att34";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT34)+"'";
			}
			if (this.ATT35  !=null && this.ATT35.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att35";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT35)+"'";
			}
			if (this.ATT36  !=null && this.ATT36.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att36";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT36)+"'";
			}
			if (this.ATT37  !=null && this.ATT37.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att37";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT37)+"'";
			}
			if (this.ATT38  !=null && this.ATT38.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att38";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT38)+"'";
			}
			if (this.ATT39  !=null && this.ATT39.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att39";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT39)+"'";
			}
			if (this.ATT40  !=null && this.ATT40.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att40";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT40)+"'";
			}
			if (this.ATT41  !=null && this.ATT41.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att41";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT41)+"'";
			}
			if (this.ATT42  !=null && this.ATT42.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att42";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT42)+"'";
			}
			if (this.ATT43  !=null && this.ATT43.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att43";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT43)+"'";
			}
			if (this.ATT44  !=null && this.ATT44.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att44";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT44)+"'";
			}
			if (this.ATT45  !=null && this.ATT45.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att45";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT45)+"'";
			}
			if (this.ATT46  !=null && this.ATT46.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att46";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT46)+"'";
			}
			if (this.ATT47  !=null && this.ATT47.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att47";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT47)+"'";
			}
			if (this.ATT48  !=null && this.ATT48.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att48";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT48)+"'";
			}
			if (this.ATT49  !=null && this.ATT49.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att49";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT49)+"'";
			}
			// attstring columns, status and description are included whenever non-null, so "" is
			// inserted as ''.
			if (this.ATTSTRING00 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring00";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING00)+"'";
			}
			if (this.ATTSTRING01 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring01";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING01)+"'";
			}
			if (this.ATTSTRING02 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring02";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING02)+"'";
			}
			if (this.ATTSTRING03 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring03";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING03)+"'";
			}
			if (this.ATTSTRING04 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring04";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING04)+"'";
			}
			if (this.ATTSTRING05 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring05";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING05)+"'";
			}
			if (this.ATTSTRING06 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring06";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING06)+"'";
			}
			if (this.ATTSTRING07 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring07";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING07)+"'";
			}
			if (this.ATTSTRING08 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring08";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING08)+"'";
			}
			if (this.ATTSTRING09 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring09";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING09)+"'";
			}
			if (this.STATUS != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"status";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.STATUS)+"'";
			}
			if (this.DESCRIPTION != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"description";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.DESCRIPTION)+"'";
			}
			// att50 to att59 again require non-whitespace content.
			if (this.ATT50  !=null && this.ATT50.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att50";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT50)+"'";
			}
			if (this.ATT51  !=null && this.ATT51.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att51";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT51)+"'";
			}
			if (this.ATT52  !=null && this.ATT52.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att52";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT52)+"'";
			}
			if (this.ATT53  !=null && this.ATT53.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att53";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT53)+"'";
			}
			if (this.ATT54  !=null && this.ATT54.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att54";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT54)+"'";
			}
			if (this.ATT55  !=null && this.ATT55.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att55";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT55)+"'";
			}
			if (this.ATT56  !=null && this.ATT56.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att56";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT56)+"'";
			}
			if (this.ATT57  !=null && this.ATT57.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att57";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT57)+"'";
			}
			if (this.ATT58  !=null && this.ATT58.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att58";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT58)+"'";
			}
			if (this.ATT59  !=null && this.ATT59.Trim().Length != 0)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"att59";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATT59)+"'";
			}
			if (this.ATTSTRING10 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring10";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING10)+"'";
			}
			if (this.ATTSTRING11 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring11";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING11)+"'";
			}
			if (this.ATTSTRING12 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring12";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING12)+"'";
			}
			if (this.ATTSTRING13 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring13";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING13)+"'";
			}
			if (this.ATTSTRING14 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring14";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING14)+"'";
			}
			if (this.ATTSTRING15 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring15";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING15)+"'";
			}
			if (this.ATTSTRING16 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring16";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING16)+"'";
			}
			if (this.ATTSTRING17 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring17";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING17)+"'";
			}
			if (this.ATTSTRING18 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring18";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING18)+"'";
			}
			if (this.ATTSTRING19 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring19";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING19)+"'";
			}
			if (this.ATTSTRING20 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring20";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING20)+"'";
			}
			if (this.ATTSTRING21 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring21";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING21)+"'";
			}
			if (this.ATTSTRING22 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring22";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING22)+"'";
			}
			if (this.ATTSTRING23 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring23";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING23)+"'";
			}
			if (this.ATTSTRING24 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring24";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING24)+"'";
			}
			if (this.ATTSTRING25 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring25";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING25)+"'";
			}
			if (this.ATTSTRING26 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring26";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING26)+"'";
			}
			if (this.ATTSTRING27 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring27";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING27)+"'";
			}
			if (this.ATTSTRING28 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring28";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING28)+"'";
			}
			if (this.ATTSTRING29 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring29";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING29)+"'";
			}
			if (this.ATTSTRING30 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring30";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING30)+"'";
			}
			if (this.ATTSTRING31 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring31";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING31)+"'";
			}
			if (this.ATTSTRING32 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring32";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING32)+"'";
			}
			if (this.ATTSTRING33 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring33";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING33)+"'";
			}
			if (this.ATTSTRING34 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring34";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING34)+"'";
			}
			if (this.ATTSTRING35 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring35";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING35)+"'";
			}
			if (this.ATTSTRING36 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring36";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING36)+"'";
			}
			if (this.ATTSTRING37 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring37";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING37)+"'";
			}
			if (this.ATTSTRING38 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring38";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING38)+"'";
			}
			if (this.ATTSTRING39 != null)
			{
				strSql +=	",";
				strInsert +=	",";
				strSql +=	"attstring39";
				strInsert +=	"'" + etier.util.StringConvert.ToSqlString(this.ATTSTRING39)+"'";
			}
			// strInsert already starts with ") VALUES (", so this one step closes the column list
			// and appends the values.
			strSql +=	strInsert+")";
			try 
			{
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bRet = true;
			}
			catch (System.Exception ex) 
			{
				// On failure the object keeps the key taken from NewID even though no row was
				// inserted.
				ProcessException("插入记录失败",ex.Message);
			}
			return bRet;
		}
		/// <summary>
		/// Inserts every row visible in the view, whatever its row state, inside one transaction.
		/// Unlike UpdateRows the key column is part of alColumns, so its position follows
		/// AttMonthReportEnColumn.Columns.
		/// </summary>
		public virtual bool InsertRows(System.Data.DataView dv)
		{
			bool bRet=false;
			try 
			{
				System.Collections.ArrayList alColumns = new System.Collections.ArrayList();
				// Only names present in both AttMonthReportEnColumn.Columns and the view's table
				// are written, in the array's order, so one order serves both the column list and
				// the values list.
				for (int i=0; i<att.business.bi.AttMonthReportEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[att.business.bi.AttMonthReportEnColumn.Columns[i]] != null)
					{ 
						alColumns.Add(att.business.bi.AttMonthReportEnColumn.Columns[i]);
					}
				}
				// Any exception from here, whether a missing key column or a failed statement,
				// ends in EndTransaction(false) and a false result.
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				for (int i=0;i<dv.Count;i++) 
				{
					string strSql = "INSERT INTO t_attmonthreport (";
			
					// The first column carries no leading comma, so the list has exactly
					// alColumns.Count names.
					for (int j=0;j<alColumns.Count;j++)
					{
						if (j>0)
						{
							strSql +=	",";
						}
						strSql += alColumns[j];	
					}
					strSql += ") VALUES (";
					// The DataRowView indexer yields DBNull rather than null for an empty cell,
					// and DBNull's ToString() is "", so the length test is what catches it. The
					// row's table must have an attmonthreportid column, or the indexer throws and
					// the whole batch is rolled back.
					if (dv[i]["attmonthreportid"]==null || dv[i]["attmonthreportid"].ToString().Length == 0)
					{
						// The generated key is written into the row before the value loop, so when
						// the key is among alColumns the INSERT carries it.
						dv[i]["attmonthreportid"]=NewID;
					}

					for (int j=0;j<alColumns.Count;j++)
					{
						if (j>0)
						{
							strSql +=	",";
						}
						// Blank cells become SQL null; other values are quoted untrimmed. Example:
						// cells id "", employeeid "E1", att00 "" with NewID giving "N7" produce
						// VALUES ('N7','E1',null) when those are the three matched columns in that
						// order.
						if (dv[i][alColumns[j].ToString()].ToString().Trim().Length == 0)
						{
							strSql += "null";
						}
						else
						{
							strSql +=	"'"+etier.util.StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString()) + "'";
						}
					}
					strSql += ")";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				// After the commit call, AcceptChanges marks the inserted rows Unchanged; a failed
				// run leaves their states untouched.
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				bRet = true;
			}
			catch (System.Exception ex) 
			{
				// Rollback, then logging through ProcessException; keys from NewID already written
				// into rows stay there.
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			return bRet;
		}
		#endregion
	}
}
