/*
 * Declares the abstract set of application settings: database type and connection, document and
 * temp directories, attendance-device type and its database link, reminder lead times and refresh
 * interval, and a few system-wide values. SaveParams and InitParams persist and load the
 * connection details. The static BusinessParams property lazily creates the BusinessParams
 * implementation and has no setter, so that class is the one every caller gets. Two static helpers
 * mark a user online or offline and test that state through the etier UserBI, turning any failure
 * into false.
 */
using System;
using etier.util.system;
using etier.db;
using humanresource.business;
using humanresource.business.bi;
using etier.business.bi;
namespace humanresource.business
{
	/// <summary>
	/// 业务参数
	/// </summary>
	public abstract class ABusinessParams
	{
        /// <summary>
        /// Backing field for the single instance; it stays null until BusinessParams is first read.
        /// </summary>
        private static ABusinessParams businessparams;

		/// <summary>
		/// 考勤机类型
		/// </summary>
		public abstract string AttType{get;set;}

		/// <summary>
		/// 东河数据库连接
		/// </summary>
		public abstract etier.db.IDBAccess BeldeViaDBAccess{get;set;}

		/// <summary>
		/// 当前数据库链接使用的路径
		/// </summary>
        public abstract String DocumentDirectory {get;set;}

        /// <summary>
        /// 当前连接使用的临时目录
        /// </summary>
        public abstract String TempDirectory {get;set;}

        /// <summary>
        /// 背景图路径
        /// </summary>
        public abstract String BackImagePath{ get;set;} 

		/// <summary>
		/// 数据库类型
		/// </summary>
		public abstract int DBType{get;set;}

		

		/// <summary>
		/// 数据库链接字符串
		/// </summary>
		public abstract String ConnectionString{get;set;}

        /// <summary>
        /// 默认的生日提醒天数
        /// </summary>
        public abstract int DefaultBirthdayAlertDay{get;set;}

        /// <summary>
        /// 提醒合同到期的提前的天数
        /// </summary>
        public abstract int DefaultContractAlertDay{get;set;}

        /// <summary>
        /// 默认居留证到期提前提醒的天数
        /// </summary>
        public abstract int DefaultStayAlertDay { get;set;}
        /// <summary>
        /// 提醒结婚的提前天数
        /// </summary>
        public abstract int DefaultMarryAlertDay { get;set;}
        /// <summary>
        /// 保存连接参数
        /// </summary>
        /// <returns></returns>
        public abstract bool SaveParams();
        
        /// <summary>
        /// 初始化参数
        /// </summary>
        /// <returns></returns>
        public abstract bool InitParams();

        /// <summary>
        /// 是否提醒
        /// </summary>
        public abstract bool IsAlert { get;set;}

        /// <summary>
        /// 一般事务提醒
        /// </summary>
        public abstract int DefaultCommonAlertDay {get;set; }

        /// <summary>
        /// 提醒的刷新时间
        /// </summary>
        public abstract int DefaultTimeCount { get;set;}

        /// <summary>
        /// 保存音乐文件的路径
        /// </summary>
        public abstract String MusicPath{ get;set;}

        /// <summary>
        /// Whether the reminder time may be changed; the implementation keeps it in the alert
        /// configuration rather than the database.
        /// </summary>
        public abstract bool IsAlterTime { get;set;}

        /// <summary>
        /// 当前登录的公司名称
        /// </summary>
        public abstract String CurrentCompany{ get;}

        public abstract String RecruitURL { get;set;}

        /// <summary>
        /// 记件员工工时系数
        /// </summary>
        public abstract int PiecepayFactor{get;set;}

        /// <summary>
        /// Whether privilege checks are in force; the implementation keeps this only in memory, and
        /// it starts false.
        /// </summary>
        public abstract bool IsUserPrivilege {get;set;}

        /// <summary>
        /// 返回当前的参数实现类
        /// </summary>
        public static ABusinessParams BusinessParams
        { 
            get
            {
                // The first read constructs BusinessParams, whose field initializers fetch objects
                // from both business factories, so those factories are built at this point if they
                // do not exist yet.
                if (businessparams == null)
                    businessparams = new BusinessParams();
                return businessparams;
            }
        }

        /// <summary>
        /// 修改当前登录的用户
        /// </summary>
        /// <param name="islogin"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public static bool UpdateUserStatus(bool islogin,String userid)
        {
            bool isdone = false;
            try
            {
                // The user object comes from the etier.business factory, which shares its class
                // name with the humanresource one; the full namespace selects it.
                etier.business.bi.UserBI userbi = etier.business.ABusinessFactory.BusinessFactory.CreateUserBI();
                userbi.USERID = userid;
                // Status is stored as the literal text "在线" or "离线". IsUserLogin compares against
                // the same "在线" text, so the two must stay identical.
                if (islogin)
                    userbi.USERSTATUS = "在线";
                else
                    userbi.USERSTATUS = "离线";
                // The result is Update's own return value. An exception from creating or updating
                // skips this line, and the empty catch leaves false.
                isdone = userbi.Update();
            }
            catch { }
            return isdone;
        }
        
        /// <summary>
        /// 判断当前的用户是否在线
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public static bool IsUserLogin(String userid)
        {
            bool islogin = false;
            try
            {
                etier.business.bi.UserBI userbi = etier.business.ABusinessFactory.BusinessFactory.CreateUserBI();
                userbi.USERID = userid;
                // Retrieve returning false for an unmatched ID falls through to false, so an
                // unknown user reads as offline, as does any exception.
                if (userbi.Retrieve())
                {
                    if (userbi.USERSTATUS == "在线")
                        return true;
                    else
                        return false;
                }
            }
            catch { }
            return islogin;
        }

	}
}
