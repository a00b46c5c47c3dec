/*
 * Implements the settings contract over several stores. Database type and connection string live
 * in static GlobalParams fields, and company name, background image, recruitment URL and piece-pay
 * factor are named system values read through SystemParamBI. Reminder switches and day counts are
 * per-user values keyed by the logged-in user's ID through UserParamBI, music path and time-edit
 * flag sit in an AlertControl configuration, and the rest are plain fields. InitParams must run at
 * start-up to create the working folders and load the connection, and the per-user properties need
 * AppGlobalParams.loginBI set by a login first. SaveParams writes the connection settings back to
 * a text file.
 */
using System;
using etier.util.system;
using etier.db;
using humanresource.business;
using humanresource.business.bi;
using etier.business.bi;
using System.IO;
namespace humanresource.business
{
	/// <summary>
	/// 参数实现类
	/// </summary>
	public class BusinessParams:ABusinessParams
	{
        /// <summary>
        /// 文档保存路径目录
        /// </summary>
		private String documentdirectory;

        /// <summary>
        /// 临时目录
        /// </summary>
        private String tempdirectory;

        /// <summary>
        /// Field initializers run on construction, so creating BusinessParams also reads
        /// ABusinessFactory.BusinessFactory, building the default factory if none is set; this
        /// object serves the system-wide named values below.
        /// </summary>
        private SystemParamBI systembi = ABusinessFactory.BusinessFactory.SystemParamBI;

        /// <summary>
        /// Serves the per-user values, each stored under the logged-in user's ID and a key name.
        /// </summary>
        private etier.business.bi.UserParamBI _userparambi = etier.business.ABusinessFactory.BusinessFactory.CreateUserParamBI();

        /// <summary>
        /// Holds MusicPath and IsAlertTime; each setter below saves the configuration through it
        /// straight away.
        /// </summary>
        private AlertControl alertcontrol = new AlertControl();

        /// <summary>
        /// Stays null unless InitParams finds an attendance type other than "无".
        /// </summary>
        private IDBAccess beldeviadb = null;

        /// <summary>
        /// "无" is the value InitParams treats as having no attendance device.
        /// </summary>
        private string _atttype = "无";

        private bool _buserprivilege = false;

        public BusinessParams()
		{
		}

		/// <summary>
		/// 考勤机类型
		/// </summary>
		public override string AttType
		{
			get{return this._atttype;}
			set{this._atttype=value;}
		}

		/// <summary>
		/// 东河数据库连接
		/// </summary>
		public override IDBAccess BeldeViaDBAccess
		{
			get{return this.beldeviadb;}
			set{this.beldeviadb=value;}
		}
        /// <summary>
        /// 保存到文件的写权限路径
        /// </summary>
		public override String DocumentDirectory
		{
			get
			{
				// Null until InitParams or the setter assigns it; InitParams fills it with the
				// documents folder under the current directory.
				return documentdirectory;
			}
			set
			{
				documentdirectory = value;
			}
		}

        /// <summary>
        /// 当前连接正在使用的临时路径
        /// </summary>
        public override String TempDirectory
        {
            get
            {
                return tempdirectory;
            }
            set
            {
                tempdirectory = value;
            }
        }
  
        /// <summary>
        /// 背景图路径
        /// </summary>
        public override String BackImagePath
        {
            get
            {
                // Read from the store on every access with no caching; the result is whatever
                // QueryValueByName gives, including for a missing name.
                String value = this.systembi.QueryValueByName("backimagepath");
                return value;
            }
            set
            {
                systembi.UpdateValue("backimagepath", value);
            }
        }

		/// <summary>
		/// 数据库类型
		/// </summary>
		public override int DBType
		{
			get
			{
				// Backed by the static GlobalParams field, so every instance and all other code
				// reading GlobalParams see the same value.
				return GlobalParams.dbType;
			}
			set
			{
				GlobalParams.dbType = value;
			}
		}

		

		/// <summary>
		/// 数据库链接字符串
		/// </summary>
		public override String ConnectionString
		{
			get{return GlobalParams.dbConnectionString;}
			set
			{
				// The new string is placed in GlobalParams before the factory reset that follows.
				GlobalParams.dbConnectionString = value;
				//强制DBAccess编程新的数据库链接
				etier.db.DBAccessFactory.Reset();
			}
		}

		/// <summary>
		/// Writes two lines to connectionstring.txt in the current working directory, first the
		/// DBType number and then the connection string, replacing any earlier file. For DBType 1
		/// the file starts with the line "1". Any exception, such as being refused write access,
		/// returns false.
		/// </summary>
		public override bool SaveParams()
		{
			//密码文件保存在即将启动的主程序的目录里
            try
            {
                string alertfilename = System.IO.Directory.GetCurrentDirectory() + @"\connectionstring.txt";

                StreamWriter writer = File.CreateText(alertfilename);
                writer.WriteLine(DBType);
                writer.WriteLine(ConnectionString);
                writer.Close();
                return true;
            }
            catch
            {
                return false;
            }
		}

		public override bool InitParams()
		{	 
            // Both folders sit under the current working directory, so they move if the process
            // starts elsewhere. Creating them happens outside the try, so a failure here throws to
            // the caller instead of returning false.
            String workdirectory = System.IO.Directory.GetCurrentDirectory();
            this.documentdirectory = Path.Combine(workdirectory, "documents");
            this.tempdirectory = Path.Combine(workdirectory, "temp");
            if (!System.IO.Directory.Exists(this.documentdirectory))
            {
                System.IO.Directory.CreateDirectory(this.documentdirectory);
            }
            if (!System.IO.Directory.Exists(this.tempdirectory))
            {
                System.IO.Directory.CreateDirectory(this.tempdirectory);
            }
			
			try
			{
                // DBType is derived from the string as read, before the empty-string fallback
                // below, so for an empty or null string the fallback changes only the connection
                // string.
                GlobalParams.dbConnectionString = HumanResource.Util.ConnectInfo.GetConnectInfo();
                etier.db.DBConnection dbcon = new DBConnection(GlobalParams.dbConnectionString);
                GlobalParams.dbType = dbcon.DBType;
                if (GlobalParams.dbConnectionString == null || GlobalParams.dbConnectionString.Length == 0)
                    GlobalParams.dbConnectionString = "Integrated Security=SSPI;Initial Catalog=humanresource;Data Source=(local)\\hrsql";	

                // Any attendance type other than "无" opens a second connection from its own
                // connection info and keeps its access object in BeldeViaDBAccess.
                _atttype = HumanResource.Util.ConnectInfo.GetAttType();
                if (_atttype != "无")
                {
                    dbcon = new DBConnection(HumanResource.Util.ConnectInfo.GetERConnectInfo());
                    this.beldeviadb = dbcon.GetDBAccess();
                }

				return true;
			}
			catch
			{
                // Any exception, including one from the attendance connection after the main
                // settings were read, resets GlobalParams to type 1 and the same default local
                // connection string, then returns false.
                GlobalParams.dbType=1;
                GlobalParams.dbConnectionString = "Integrated Security=SSPI;Initial Catalog=humanresource;Data Source=(local)\\hrsql";	
				return false;
			}
		}

        /// <summary>
        /// 是否提醒
        /// </summary>
        public override bool IsAlert
        {
            get
            {
                // Missing, empty or "1" all mean on, so reminders start enabled for a user with
                // nothing stored; any other text means off.
                String string1 = _userparambi.QueryValueByName(AppGlobalParams.loginBI.Userid,"isalert");
                if (string1 == null || string1.Length == 0 || string1 == "1")
                    return true;
                else
                    return false;

            }
            set
            {
                bool value1=value;
                // Stored as "1" or "0", the values the getter tells apart.
                if (value1)
                    _userparambi.UpdateValue(AppGlobalParams.loginBI.Userid,"isalert", "1");
                else
                   _userparambi.UpdateValue(AppGlobalParams.loginBI.Userid,"isalert", "0");
            }
        }

        /// <summary>
        /// 当前登录的公司名称
        /// </summary>
        public override string CurrentCompany
        {
            get
            {
                // With no company name stored, returns the key text "企业名称" itself, so callers
                // always get a non-empty string.
                String value = systembi.QueryValueByName("企业名称");
                if (value != null && value.Length > 0)
                    return value;
                else
                    return "企业名称";
            }
        }

        /// <summary>
        /// 默认的生日提醒天数
        /// </summary>
        public override int DefaultBirthdayAlertDay
        {
            get
            {
                String string1 = _userparambi.QueryValueByName(AppGlobalParams.loginBI.Userid, "birthdayalertday");

                // Null or empty gives 10. Other text goes through Convert.ToInt16, so non-numeric
                // text throws FormatException and values outside the Int16 range throw
                // OverflowException.
                if (string1 == null || string1.Length == 0)
                    return 10;
                else
                    return System.Convert.ToInt16(string1);

            }
            set
            {
                int value1 = value;
                // Zero or negative input is stored as "10": setting -3 writes "10", and the getter
                // then returns 10.
                if (value1 > 0)
                    _userparambi.UpdateValue(AppGlobalParams.loginBI.Userid,"birthdayalertday", value1.ToString());
                else
                    _userparambi.UpdateValue(AppGlobalParams.loginBI.Userid,"birthdayalertday", "10");
            }
        }

        /// <summary>
        /// 提醒合同到期的提前的天数
        /// </summary>
        public override int DefaultContractAlertDay
        {
            get
            {
                String string1 = _userparambi.QueryValueByName(AppGlobalParams.loginBI.Userid,"contractalertday");
                // Only null falls back to 10 here; an empty stored string reaches Convert.ToInt16
                // and throws FormatException.
                if (string1 == null)
                    return 10;
                else
                    return System.Convert.ToInt16(string1);
            }
            set
            {
                int value1 = value;
                if (value1 > 0)
                    _userparambi.UpdateValue(AppGlobalParams.loginBI.Userid,"contractalertday", value1.ToString());
                else
                    _userparambi.UpdateValue(AppGlobalParams.loginBI.Userid,"contractalertday", "10");
            }
        }

        /// <summary>
        /// 默认结婚提前提醒的天数
        /// </summary>
        public override int DefaultMarryAlertDay
        {
            get
            {
                // Stored under the key "Stayalertday", while DefaultStayAlertDay uses
                // "Marryalertday". Values already saved are found only while each property keeps
                // its key as written.
                String string1 = _userparambi.QueryValueByName(AppGlobalParams.loginBI.Userid,"Stayalertday");
                if (string1 == null)
                    return 10;
                else
                    return System.Convert.ToInt16(string1);
            }
            set
            {
                int value1 = value;
                if (value1 > 0)
                    _userparambi.UpdateValue(AppGlobalParams.loginBI.Userid,"Stayalertday", value1.ToString());
                else
                    _userparambi.UpdateValue(AppGlobalParams.loginBI.Userid,"Stayalertday", "10");
            }
        }
        /// <summary>
        /// 默认的居留证件到期的天数
        /// </summary>
        public override int DefaultStayAlertDay
        {
            get
            {
                // Uses the key "Marryalertday", paired with DefaultMarryAlertDay above, with the
                // same null-only fallback of 10.
                String string1 = _userparambi.QueryValueByName(AppGlobalParams.loginBI.Userid,"Marryalertday");
                if (string1 == null)
                    return 10;
                else
                    return System.Convert.ToInt16(string1);
            }
            set
            {
                int value1 = value;
                if (value1 > 0)
                    _userparambi.UpdateValue(AppGlobalParams.loginBI.Userid,"Marryalertday", value1.ToString());
                else
                    _userparambi.UpdateValue(AppGlobalParams.loginBI.Userid,"Marryalertday", "10");
            }
        }

        /// <summary>
        /// 提醒的刷新间隔
        /// </summary>
        public override int DefaultTimeCount
        {
            get
            {
                // The refresh interval defaults to 30 when nothing is stored, and a non-positive
                // set also stores 30.
                String string1 = _userparambi.QueryValueByName(AppGlobalParams.loginBI.Userid,"TimeCount");
                if (string1 == null)
                    return 30;
                else
                    return System.Convert.ToInt16(string1);
            }
            set
            {
                int value1 = value;
                if (value1 > 0)
                    _userparambi.UpdateValue(AppGlobalParams.loginBI.Userid,"TimeCount", value1.ToString());
                else
                    _userparambi.UpdateValue(AppGlobalParams.loginBI.Userid,"TimeCount", "30");
            }
        }

        /// <summary>
        /// 普通的提醒，一般当前时间多长时间之前做提醒
        /// </summary>
        public override int DefaultCommonAlertDay
        {
            get
            {
                // Stored under the key "提醒提前天数" with a default of 7, both for a missing value and
                // for a non-positive set.
                String string1 = _userparambi.QueryValueByName(AppGlobalParams.loginBI.Userid,"提醒提前天数");
                if (string1 == null)
                    return 7;
                else
                    return System.Convert.ToInt16(string1);
            }
            set
            {
                int value1 = value;
                if (value1 > 0)
                    _userparambi.UpdateValue(AppGlobalParams.loginBI.Userid,"提醒提前天数", value1.ToString());
                else
                    _userparambi.UpdateValue(AppGlobalParams.loginBI.Userid,"提醒提前天数", "7");
            }
        }

        /// <summary>
        /// 音乐保存的路径
        /// </summary>
        public override string MusicPath
        {
            get
            {
                // Read from AlertControl rather than the database; the setter saves the
                // configuration at once.
                return alertcontrol.GetKeyValue("MusicPath");
            }
            set
            {
                alertcontrol.SetKeyValues("MusicPath", value);
                alertcontrol.SaveConfig();
            }
        }

        /// <summary>
        /// 是否可以修改提醒时间
        /// </summary>
        public override bool IsAlterTime
        {
            get
            {
                String str = alertcontrol.GetKeyValue("IsAlertTime");
                // The key is spelled "IsAlertTime"; only the exact text "1" means true, so a
                // missing key or any other text gives false.
                if (str != null && str.Equals("1"))
                    return true;
                return false;
            }
            set
            {
                String str = String.Empty;
                if (value)
                    str = "1";
                else
                    str = "0";
                alertcontrol.SetKeyValues("IsAlertTime", str);
                alertcontrol.SaveConfig();
            }
        }

        /// <summary>
        /// 招聘测试的服务器URL
        /// </summary>
        public override String RecruitURL
        {
            get
            {
                String value = this.systembi.QueryValueByName("RecruitURL");
                return value;
            }
            set
            {
                systembi.UpdateValue("RecruitURL", value);
            }
        }

        /// <summary>
        /// 记件员工工资系数
        /// </summary>
        public override int PiecepayFactor
        {
            get
            {
                // Int32.Parse throws on null, empty or non-numeric text, and the catch turns each
                // into 1: a stored "3" gives 3, while a missing value or "abc" gives 1.
                String value = this.systembi.QueryValueByName("计件工时系数");
                try
                {
                    int factor = Int32.Parse(value);
                    return factor;
                }
                catch
                {
                    return 1;
                }
            }
            set
            {
                // There is no range check, so zero or negative values are stored as given, unlike
                // the per-user day settings.
                this.systembi.UpdateValue("计件工时系数", value.ToString());
            }
        }

        /// <summary>
        /// 是否用权限控制
        /// </summary>
        public override bool IsUserPrivilege
        {
            get
            {
                // Kept only in this field: it starts false on each run and is not written to any
                // store.
                return this._buserprivilege;
            }
            set
            {
                this._buserprivilege = value;
            }
        }
    }
}
