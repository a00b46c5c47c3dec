/*
 * Collects the names of configuration parameters as const strings in ParamName. They cover company
 * details, proxy branding, display and backup options, salary-slip layout, custom-table
 * identifiers, mail and SMS settings, a report formula, lock dates, and report-database connection
 * fields. Most values are Chinese labels, while PROXYCONFOLDER, DBVERSION and the six custom-table
 * entries are ASCII. As const members, the values are inlined into referencing assemblies, so a
 * changed value needs those callers rebuilt. A struct with the same name exists in renrelio.util,
 * so code that imports both namespaces must qualify ParamName.
 */
using System.Data.SqlClient;
using HumanResource.Util;

namespace HumanResource.Util
{
	/// <summary>
	/// 参数名
	/// </summary>
	public struct ParamName
	{
		public const string SHORTNAME = "企业简称";		
		public const string COMPANYNAME = "企业名称";		
		public const string COMPANYCODE = "企业代码";		
		public const string COMPANYADD = "联系地址";		
		public const string CORPORATION = "法人代表";		
		public const string COMPANYINTRODUCE = "企业简介";		
		public const string COMPANYEMAIL = "电子邮件";		
		public const string COMPANYWEBADD = "企业网址";		
		public const string CONTACTTEL = "联系电话";		
		public const string FOUNDDATE = "创建日期";		
		public const string PIECEPAYFACTOR = "计件工时系数";		
		public const string PROXYCOMPANYICO = "代理公司图标";
		public const string PROXYCOMPANYNAME = "代理公司名称";		
		public const string PROXYCOMPANYEMAIL = "代理电子邮件";		
		public const string PROXYCOMPANYURL = "代理公司网址";		
		public const string PROXYCONTACTTEL = "代理联系电话";
		public const string PROXYCONTSERVER = "代理服务";
		/// <summary>
		/// Plain ASCII value, unlike the Chinese labels around it.
		/// </summary>
		public const string PROXYCONFOLDER = "PROXYCON";
		public const string AlterINFO = "提示信息";		
		public const string TITLEINFO = "标题信息";		
		public const string SERVICEACCOUNT = "工龄计算日期";		
		public const string ISYEAR = "是否工龄年";		
		public const string WATERPRICE = "水费";		
		public const string ELECPRICE = "电费";		
		public const string FREEWATER = "补贴水";		
		public const string FREEELEC = "补贴电";		
		public const string ISCLEAREMPLOYEENO = "是否清除工号";		
		public const string SALARYDIGIT = "是否显示工资序号";		
		public const string ATTENDANCETABLENAME = "导入考勤表名";		
		public const string ATTENDANCEEMPLOYEENOFIELD = "工号字段";		
		/// <summary>
		/// Going by their values, ATTENDANCETABLENAME, ATTENDANCEEMPLOYEENOFIELD and this entry
		/// name an attendance import table and its employee-number and month columns.
		/// </summary>
		public const string ATTENDANCEMONTHFIELD = "月份字段";		
		public const string CURRENTMONTH = "当前月份";		
		public const string CURRENTTIME = "当前时间";		
		public const string STYLEFILENAME = "风格文件";		
		public const string SALARYTITLE = "工资打印标题";		
		public const string SALARYFOOTER = "工资打印页脚";		
		public const string SALARYSTATTITLE = "工资统计打印标题";		
		public const string TRANSFERREPORTTITLE = "调令打印标题";		
		public const string ATTENDANCEACCOUNT = "考勤帐套";		
		public const string USERNAME = "用户姓名";		
		public const string CAMERAWIDTH = "摄像头宽";		
		public const string CAMERAHEIGHT = "摄像头高";		
		public const string HORIZONTAL = "是否横排";
		public const string PICTURESIZE = "照片大小";		
		public const string ISAUTOREMIND = "是否自动人事提醒";		
		public const string ISSHOWPICTURE = "是否显示照片";
		public const string CALENDARVIEW = "日历视图";	
		public const string DEFAULTTRYOUTMONTH = "默认试用期";		
		public const string BACKUPDATE = "备份日期";		
		public const string BACKUPPATH = "备份路径";
		public const string WEEKBACKUPPATH = "周备份路径";
		public const string DAYBACKUPPATH = "日备份路径";
		public const string DBVERSION = "dbversion";

		/*******
		 * 工资相关参数开始
		 */ 
		public const string SALARYCALCULATEITEMALLOWCHANGE = "工资计算项允许修改";	
		public const string SALARYTIPHASMARGIN = "工资条页边距";		
		public const string SALARYTIPHASEMPTYROW = "工资条空行";		
		public const string SALARYTIPCOLUMNCOUNT = "工资条列数";

		/*******
		 * 自定义员工页内容相关开始
		 */
		public const string CUSTOMTABPAGE = "自定义员工页";
		/// <summary>
		/// These identifiers also appear in ModuleNames, where they hold Chinese labels; here they
		/// hold t_-prefixed ASCII strings. The EMPLOYEECUSTOMTABLE entries below differ from their
		/// ModuleNames counterparts in the same way.
		/// </summary>
		public const string CUSTOMTABLE1 = "t_custometable1";
		public const string CUSTOMTABLE2 = "t_custometable2";
		public const string CUSTOMTABLE3 = "t_custometable3";
		public const string EMPLOYEECUSTOMTABLE1 = "t_employeetable1";
		public const string EMPLOYEECUSTOMTABLE2 = "t_employeetable2";
		public const string EMPLOYEECUSTOMTABLE3 = "t_employeetable3";
		
		/*******
		 * 邮件、短信相关参数开始
		 */
		public const string SMTPSERVER = "SMTP服务器";	
		/// <summary>
		/// Together with SMTPSERVER above, the entries through ISUSESSL name the mail-sending
		/// settings: server, port, sender address and name, account, password and an SSL flag.
		/// </summary>
		public const string SMTPPORT = "SMTP端口";		
		public const string SENDERADDRESS = "发件人地址";	
		public const string SENDER = "发件人";		
		public const string SMTPACCOUNTNAME = "发件用户名";		
		public const string SMTPPASSWORD = "发件密码";
		public const string ISUSESSL = "是否使用SSL";		
		public const string SALARYMAILTITLE = "工资条邮件标题";		
		public const string SALARYMAILCONTENT = "工资条邮件内容";		
		public const string SALARYMAILBODYFORMAT = "工资条邮件格式";		
		public const string SALARYMAILCHARSET = "工资条邮件编码";		
		/// <summary>
		/// The SMS entries name a send type, a modem port, a gateway account and password, and
		/// three message templates, for salary slips, employees and resumes.
		/// </summary>
		public const string SMSSENDTYPE = "短信发送类型";		
		public const string SMSMODELPORT = "短信猫端口";		
		public const string SMSACCOUNT = "网关账号";		
		public const string SMSPWD = "网关密码";		
		public const string SMSSALARYTIPCONTENT = "工资条短信内容";		
		public const string SMSEMPLOYEECONTENT = "员工短信内容";		
		public const string SMSRESUMECONTENT = "简历短信内容";

		/*******
		 * 报表相关参数开始
		 */
		public const string LEAVERATEFOMULAR = "离职率公式";		// 报表参数
		
		// 月结
		public const string REWARDLOCKDATE		    = "奖罚锁定日期";		// 报表锁定日期
		public const string INSURANCELOCKDATE		= "保险锁定日期";		// 报表锁定日期
		public const string ATTMONTHREPORTLOCKDATE	= "考勤月报锁定日期";	// 报表锁定日期
		public const string PIECEPAYLOCKDATE		= "计件锁定日期";		// 报表锁定日期
		public const string EMPLOYEELOCKDATE		= "人事锁定日期";		// 报表锁定日期
		
		// 考勤日报月结
		public const string ATTDAILYREPORTLOCKDATE	= "考勤日报锁定日期";	// 报表锁定日期
		public const string ATTLEAVEBILLLOCKDATE	= "请假锁定日期";	   // 考勤请假锁定日期
		public const string ATTCHECKBILLLOCKDATE	= "补签锁定日期";	   // 考勤补签锁定日期

		/*
		 * 报表服务器链接数据库
		 */
		public const string REPORTUSERNAME = "报表用户名";
		public const string REPORTPASSWORD = "报表密码";
		public const string REPORTIP = "报表服务器IP";
		public const string REPORTDB = "报表数据库名称";
		public const string BACCOUNT = "是否B帐套";
		public const string DBNAME = "数据库名称";
	}
}
