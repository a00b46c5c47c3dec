namespace att.util
{
	/// <summary>
	/// ParamName 能用在用户自定义项目公式的常量
	/// </summary>
	public class ParamName
	{
		/// <summary>
		/// 补签需要审核
		/// </summary>
		public const string	ADDCHECKAUDIT = "补签需要审核";
		/// <summary>
		/// 请假需要审核
		/// </summary>
		public const string	LEAVEBILLAUDIT = "请假需要审核";
		/// <summary>
		/// 调班需要审核
		/// </summary>
		public const string	CHANGEBILLAUDIT = "调班需要审核";
		/// <summary>
		/// 加班需要审核
		/// </summary>
		public const string	OVERTIMEBILLAUDIT = "加班需要审核";
        /// <summary>
        /// 打卡间隔分钟
        /// </summary>
        public const string INTERVALMINUTE = "打卡间隔分钟";
        /// <summary>
        /// 产生考勤记录时是否跨天
        /// </summary>
		public const string	ISMULTIDAY = "是否跨天";
        /// <summary>
        /// 上班提前多少分钟计加班
        /// </summary>
		public const string	COUNTOVERTIMEEARLIER = "上班提前多少分钟计加班";
        /// <summary>
        /// 下班延后多少分钟计加班
        /// </summary>
		public const string	COUNTOVERTIMELATER = "下班延后多少分钟计加班";
		/// <summary>
		/// 迟到多少分钟算旷工
		/// </summary>
		public const string	COUNTLEAVELATER = "迟到多少分钟算旷工";
		/// <summary>
		/// 早退多少分钟算旷工
		/// </summary>
		public const string	COUNTLEAVEEARLIER = "早退多少分钟算旷工";
		/// <summary>
		/// 产生数据早几分钟
		/// </summary>
		public const string	EARILERMIN = "产生数据早几分钟";
		/// <summary>
		/// 产生数据晚几分钟
		/// </summary>
		public const string	LATERMIN = "产生数据晚几分钟";

        /// <summary>
        /// 产生迟到次数
        /// </summary>
        public const string LATECOUNT = "产生迟到次数";
        
        /// <summary>
        /// 产生迟到分数
        /// </summary>
        public const string	LATEMINUTE = "产生迟到分数";

        /// <summary>
        /// 产生早退次数
        /// </summary>
        public const string	LEAVECOUNT = "产生早退次数";

        /// <summary>
        /// 产生早退分数
        /// </summary>
        public const string	LEAVEMINUTE = "产生早退分数";

        /// <summary>
        /// 产生漏卡次数
        /// </summary>
        public const string	MISSCOUNT = "产生漏卡次数";

		/// <summary>
		/// 系统参数表中的考勤登记号设置
		/// </summary>
		public const string	ATTIDCONFIGTYPE = "考勤登记号设置";

		/// <summary>
		/// 系统参数表中的日报表是"是否显示颜色"
		/// </summary>
		public const string	ATTDAILYHASCOLOR = "日报表显示颜色";

		/// <summary>
		/// 系统参数表中的日报表是否"显示异常数据"
		/// </summary>
		public const string	ATTDAILYSHOWABNORMAL = "日报表异常报表";

		/// <summary>
		/// 系统参数表中的月报表是"是否显示颜色"
		/// </summary>
		public const string	ATTMONTHHASCOLOR = "月报表显示颜色";

		/// <summary>
		/// 系统参数表中的月报表是否"显示异常数据"
		/// </summary>
		public const string	ATTMONTHSHOWABNORMAL = "月报表异常报表";

		/// <summary>
		/// 注册号是否等于卡号
		/// </summary>
		public const string ISENROLLNOEQUALCARDNO = "注册号是否等于卡号";

		/// <summary>
		/// 当前考勤月份
		/// </summary>
		public const string CURRENTATTMONTH = "当前考勤月份";

		/// <summary>
		/// 导入表名
		/// </summary>
		public const string	IMPORTEDTABLENAME = "导入表名";

        /// <summary>
        /// 所有的自定义参数
        /// </summary>
        public static readonly string[] AllTypes = new string[]{ADDCHECKAUDIT,LEAVEBILLAUDIT,
								CHANGEBILLAUDIT,OVERTIMEBILLAUDIT,INTERVALMINUTE,
								ISMULTIDAY,COUNTOVERTIMEEARLIER,COUNTOVERTIMELATER,
								COUNTLEAVELATER, COUNTLEAVEEARLIER };
	}
}
