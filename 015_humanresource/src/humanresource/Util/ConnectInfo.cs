/*
 * Reads and stores the main connection string and the attendance program's connection, path and
 * type. The main string comes from the hrconnect app setting, decoded by DESCryptoService.Decode,
 * or else from etier.db.ConnectInfo keyed by GlobalParams.applicationName. CreateConnectInfo
 * writes to both of those places. The attendance settings are values under HKLM SOFTWARE\HR;
 * readers fall back to an empty string or AttTypeName.NONE, and writers create the HR key when it
 * is missing. ConfigERConnection acts only after CreateAttType and CreateAttProgramPath have
 * stored the type and path it reads.
 */
using System;
using System.Configuration ;
using etier.util.security;
using etier.util.system ; 



using Microsoft.Win32;
namespace HumanResource.Util
{
	/// <summary>
	/// 数据库连接字符串的管理
	/// </summary>
	public class ConnectInfo{
		public const string HRCONNECTSTRING = "hrconnect" ;
		public const string ERCONNECTSTRING = "erconnect" ;
        public ConnectInfo()
		{
			
		}

		public static string GetConnectInfo()
		{
			// A missing key gives null, and an empty value is handled the same way: both fall
			// through to the etier.db store.
			string reslutstring =System.Configuration.ConfigurationSettings.AppSettings[HRCONNECTSTRING] ;
			if(reslutstring!=null && reslutstring.Length>0)
			{
				reslutstring=DESCryptoService.Decode(reslutstring);

			}
			else
			{
				reslutstring=etier.db.ConnectInfo.GetConnectInfo(GlobalParams.applicationName) ; 
			}

			return reslutstring ;
		}

		/// <summary>
		/// 取考勤程序连接字符串
		/// </summary>
		/// <returns></returns>
		public static string GetERConnectInfo()
		{
			object tempCon = null ;
			try{
				// Opened read-only. A missing key, a missing or empty ERConnect value, or any
				// exception all return string.Empty, so callers test for empty rather than null.
				RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\HR");
				if(key!=null)
				{	
					tempCon = key.GetValue("ERConnect");
					if(tempCon != null && tempCon.ToString().Length>0)
					{
						return tempCon.ToString(); 
					}
				}
				return string.Empty ;
			}
			catch
			{
				return string.Empty ;
			}
		}

		/// <summary>
		/// 取考勤程序路径
		/// </summary>
		/// <returns></returns>
		public static string GetAttProgramPath()
		{
			object tempCon = null ;
			try{
				// Same lookup as GetERConnectInfo but for the AttProgramPath value, with the same
				// empty-string fallbacks.
				RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\HR");
				if(key!=null)
				{	
					tempCon = key.GetValue("AttProgramPath");
					if(tempCon != null && tempCon.ToString().Length>0)
					{
						return tempCon.ToString(); 
					}
				}
				return string.Empty ;
			}
			catch
			{
				return string.Empty ;
			}
		}

		/// <summary>
		/// 保存连接信息
		/// </summary>
		public static bool CreateConnectInfo(string strInfo)
		{

			// The encoded text goes to the hr app setting, but the etier.db store always receives
			// the plain strInfo. When the app-setting write succeeds, the etier.db result is
			// ignored and true is returned; otherwise that result is returned.
			string tempCon = DESCryptoService.Encode(strInfo) ;
            
			if(AppConfiguration.SetValue(ConnectInfo.HRCONNECTSTRING,tempCon,@"hr"))
            {
                etier.db.ConnectInfo.CreateConnectInfo(GlobalParams.applicationName, strInfo);
                return true;
            }
            return etier.db.ConnectInfo.CreateConnectInfo(GlobalParams.applicationName,strInfo) ; 
		}

		/// <summary>
		/// 保存考勤程序连接到注册表
		/// </summary>
		/// <param name="strInfo"></param>
		/// <returns></returns>
		public static bool CreateERConnectInfo(string strInfo)
		{

			string tempCon = DESCryptoService.Encode(strInfo) ;
			try
			{
				// Opened writable. When HR is missing it is created under SoftWare, which names
				// the same parent as SOFTWARE because registry names are case-insensitive. Any
				// exception, such as lacking write access to HKLM, gives false.
				RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\HR",true);
				if(key==null)
				{
					RegistryKey tempKey = Registry.LocalMachine ; 
					RegistryKey tempKey2 = tempKey.OpenSubKey("SoftWare",true);
					RegistryKey key2 = tempKey2.CreateSubKey("HR");
					key2.SetValue("ERConnect",strInfo);
				}
				else
				{
					key.SetValue("ERConnect",strInfo);
				}
				return true; 
			}
			catch
			{
				return false; 
			}


		}

		/// <summary>
		/// 保存考勤程序路径到注册表
		/// </summary>
		/// <param name="strInfo"></param>
		/// <returns></returns>
		public static bool CreateAttProgramPath(string strInfo)
		{
			try
			{
				RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\HR",true);
				if(key==null)
				{
					RegistryKey tempKey = Registry.LocalMachine ; 
					RegistryKey tempKey2 = tempKey.OpenSubKey("SoftWare",true);
					RegistryKey key2 = tempKey2.CreateSubKey("HR");
					key2.SetValue("AttProgramPath",strInfo);
				}
				else
				{
					key.SetValue("AttProgramPath",strInfo);
				}
				return true; 
			}
			catch
			{
				return false; 
			}

		}

		/// <summary>
		/// 配置考勤程序连接文件（目前支持依时利）
		/// </summary>
		/// <param name="strServer"></param>
		/// <param name="strDB"></param>
		/// <param name="strUser"></param>
		public static void ConfigERConnection(string strServer ,string strDB,string strUser)
		{
			string strTemp = GetAttType() ;
            string strProgramPath = GetAttProgramPath() ; 

			// Only the 依时利 type (equal to AttTypeName.BELDEVIA) with a stored path goes on. The
			// path is cut after its last backslash and TimeMax.ini is appended, so C:\Att\att.exe
			// becomes C:\Att\TimeMax.ini. A path with no backslash gives LastIndexOf -1,
			// Substring(0,0) is empty, and the result is just TimeMax.ini.
			if(strProgramPath!=null && strProgramPath.Length >0 && strTemp == "依时利")
			{
				strProgramPath = strProgramPath.Substring(0,strProgramPath.LastIndexOf(@"\")+1)+ "TimeMax.ini" ;

				// The ini is rewritten only if it already exists. File.CreateText truncates it, so
				// all earlier content is replaced by the sections below.
				if(System.IO.File.Exists(strProgramPath))
				{
					try
					{
						System.IO.StreamWriter SW;
						 
						SW = System.IO.File.CreateText(strProgramPath); 

						SW.WriteLine("[Connection]");
						SW.WriteLine("ServerName=" +  strServer);
						SW.WriteLine("DatabaseName=" + strDB);
						SW.WriteLine("TrustConnect=0");
						SW.WriteLine("Auto Translate=0");
						SW.WriteLine("UserId="+strUser);
						SW.WriteLine("Password=YOUR_PASSWORD_HERE");
						SW.WriteLine("[RWClock]");
						SW.WriteLine("hPort=0");
						SW.WriteLine("[Real]");
						SW.WriteLine("IsConsume=0");

						SW.Flush(); 
						SW.Close() ; 


					}
					catch(Exception)
					{
						
					}
				}
			}

		}
        
		/// <summary>
		/// 取考勤程序类型
		/// </summary>
		/// <returns></returns>
		public static string GetAttType()
		{
			object tempCon = null ;
			try{
				RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\HR");
				if(key!=null)
				{
					// An empty stored value is returned as is; only a missing key or value, or an
					// exception, maps to NONE.
					tempCon = key.GetValue("ER");
					if(tempCon != null)
						return tempCon.ToString();
				}
				return AttTypeName.NONE; 
			}
			catch
			{
				return AttTypeName.NONE; 
			}
		}

		/// <summary>
		/// 创建考勤程序类型
		/// </summary>
		/// <param name="atttype"></param>
		/// <returns></returns>
		public static bool  CreateAttType(string atttype)
		{
			try
			{
				RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\HR",true);
				if(key==null)
				{
					RegistryKey tempKey = Registry.LocalMachine ; 
					RegistryKey tempKey2 = tempKey.OpenSubKey("SoftWare",true);
					key = tempKey2.CreateSubKey("HR");
				}
				// The key is checked before use here, so a null key yields false instead of an
				// exception.
				if(key!=null)
				{
					key.SetValue("ER",atttype);
					return true ;
				}
				return false; 
			}
			catch
			{
				return false; 
			}
		}


		/// <summary>
		/// 测试当前数据库连接
		/// </summary>
		public static bool TestConn()
		{
                return etier.db.ConnectInfo.TestCurrentConnection();
		}
	}
}
