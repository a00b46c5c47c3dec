/*
 * Decides whether a trial install is still valid, using values under the machine-wide Windows
 * CurrentVersion registry key whose names are the upper-cased version text plus FLAG, Start or
 * End. The first call stores an install date and an end date 90 days out, both DES-encrypted and
 * Base64-encoded with the same key and IV in Encode and Decode. Later calls decode and compare
 * these dates. Once the end date has passed, a FLAG value is written, and any FLAG value makes
 * every later check fail. Any exception, including an unreadable date, yields false.
 */
using System;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.IO;

namespace humanresource.business
{
	public class ValidateClass
	{
		public ValidateClass()
		{
		}
		//验证是否授权
		public static bool IsValidate(string tempversion)
		{
			try
			{
				tempversion=tempversion.ToUpper();
				// GetRegistryKeyValue returns an empty string for a missing value, so the length
				// test is what detects absence.
				string flag=GetRegistryKeyValue(tempversion+"FLAG");
				if(flag!=null && flag.Length>0)
				{
					return false;
				}
				string start=GetRegistryKeyValue(tempversion+"Start");
				string firstdate=string.Empty;
				if(start!=null && start.Length>0)
				{
					firstdate=Decode(start);
				}
				else
				{
					SetInstallDateKey(tempversion);
					start=GetRegistryKeyValue(tempversion+"Start");
					// A Start value that fails to decode gives null here, which makes
					// DateTime.Parse throw and the catch return false.
					firstdate=Decode(start);
				}
				DateTime dt_first=DateTime.Parse(firstdate);
				if(dt_first>DateTime.Now)
				{
					return false;
				}
				string end =GetRegistryKeyValue(tempversion+"End");
				if(end==null||end.Length==0)
				{
					// Only the first check after install writes End, e.g. a first check run on day
					// D stores D plus 90 days.
					DateTime dt=DateTime.Now;
					dt=dt.AddDays(90);
					CreateRegistryKey(Encode(dt.ToString("yyyy-MM-dd")),tempversion+"End");
					
				}
				else
				{
					string endtime=string.Empty;
					endtime=Decode(end);
					// The stored text holds no time, so it parses to midnight; the check therefore
					// fails from the start of the end day itself.
					DateTime dt=DateTime.Parse(endtime);
					if(DateTime.Now>dt)
					{
						CreateFlag(tempversion);
						return false;
					}
				}
				return true;
			}
			catch   
			{
				return false;
			}
		}
		/// <summary>
		/// 过期标志
		/// </summary>
		/// <param name="tempversion"></param>
		public static void CreateFlag(string tempversion)
		{
			// Only the presence of FLAG matters to IsValidate; it is written once and never
			// overwritten.
			string value=GetRegistryKeyValue(tempversion+"FLAG");
			if(value==null||value.Length==0)
			{
				CreateRegistryKey(Encode("ISOVER"),tempversion+"FLAG");
			}
		}
		/// <summary>
		/// 注册表安装开始时间
		/// </summary>
		/// <param name="tempversion"></param>
		private static void SetInstallDateKey(string tempversion)
		{
			try
			{	
				RegistryKey _sysKey=Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion",true);
				object value=null;
				if(_sysKey!=null)
				{
					value=_sysKey.GetValue(tempversion+"Start");
					if(value==null)
					{
						// Written only when Start is absent, so later calls keep the first install
						// date.
						_sysKey.SetValue(tempversion+"Start",Encode(DateTime.Now.ToString("yyyy-MM-dd")));
					}
				}
			}
			catch(Exception ex)
			{
				// A failure such as missing write access reaches IsValidate's catch, which then
				// returns false.
				throw ex;
			}
		}
		/// <summary>
		/// 解密
		/// </summary>
		/// <param name="userLicense"></param>
		/// <returns></returns>
		private static string Decode(string userLicense)
		{
			try
			{
				byte [] keyBytes = {0x11,0x22,0x33,0x44,0x55,0x66,0x77,0x88}; 
				byte[] keyIV = {0x11,0x22,0x33,0x44,0x55,0x66,0x77,0x88};
				byte[] byEnc=new byte[0];
				try
				{
					// Input that is not Base64 returns null before any decryption is attempted.
					byEnc= Convert.FromBase64String(userLicense);
				}
				catch
				{
					return null;
				}
				DESCryptoServiceProvider des = new DESCryptoServiceProvider();
				MemoryStream ms = new MemoryStream(byEnc);
				CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(keyBytes, keyIV), CryptoStreamMode.Read);
				StreamReader sr = new StreamReader(cs);
				return sr.ReadToEnd();
			}
			catch
			{
				return null; 
			}
		}
		/// <summary>
		/// 获取注册表信息
		/// </summary>
		/// <param name="values"></param>
		/// <returns></returns>
		private static string GetRegistryKeyValue(string values)
		{
			try
			{
				object value=null;
				RegistryKey _sysKey=Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion");
				if(_sysKey!=null)
				{
					value=_sysKey.GetValue(values);
					if(value!=null)
					{
						return value.ToString();
					}
				}
				return string.Empty;
			}
			catch  
			{
				return string.Empty;
			}

		}
		/// <summary>
		/// 写入注册表值
		/// </summary>
		/// <param name="strInfo"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		private static bool CreateRegistryKey(string strInfo,string values)
		{
			try
			{
				RegistryKey _sysKey=Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion",true);
				// The first argument is the data and the second the value name; a failure to open
				// the key for writing ends up in the catch and returns false.
				_sysKey.SetValue(values,strInfo);
				return true;
			}
			catch 
			{
				return false;
			}
		}
		/// <summary>
		/// 加密
		/// </summary>
		/// <param name="strInfo"></param>
		/// <returns></returns>
		private static string Encode(string strInfo)
		{
			byte[] keyBytes ={0x11,0x22,0x33,0x44,0x55,0x66,0x77,0x88}; 
			byte[] keyIV={0x11,0x22,0x33,0x44,0x55,0x66,0x77,0x88};
			DESCryptoServiceProvider des = new DESCryptoServiceProvider();
			MemoryStream ms = new MemoryStream();
			CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(keyBytes, keyIV), CryptoStreamMode.Write);
			StreamWriter sw = new StreamWriter(cs);
			sw.Write(strInfo);
			sw.Flush();
			// Writes the final padded block; without it, the stream would be missing its last
			// block and decryption would fail.
			cs.FlushFinalBlock();
			sw.Flush();
			// GetBuffer can be longer than the data written, so only the first Length bytes are
			// encoded.
			return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
		}
	}
}
