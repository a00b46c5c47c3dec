/*
 * Checks a stored license code against this machine. Verify builds the expected text as the
 * version string plus GetHardWareInfo. It takes the code from UserLicense if that is set, or else
 * from the Value entry under HKLM SoftWare\strSoftware. It decrypts the code with DES through
 * Decode, and on an exact match sets the static isRegister flag. CreateRegistryKey writes a code
 * to that same registry value and then clears ABusinessFactory.BusinessFactory. All state here is
 * static and shared across callers.
 */
using System;
using System.IO;//File
using System.Security.Cryptography;

using Microsoft.Win32;//import the space which is used to operate the register
using System.Management ; //for get hardware info

namespace humanresource.business.util
{
	/// <summary>
	/// 完成软件合法性验证
	/// </summary>
	public class VerifyLicense
	{
		#region isRegister
		/// <summary>是否经过授权
		/// </summary>
		public static bool isRegister=false;
		#endregion	
		#region userLicense
		/// <summary>用户授权码
		/// </summary>
		private static string userlicense ;

		/// <summary>
		/// A non-null value makes Verify skip the registry; setting it back to null restores the
		/// registry lookup.
		/// </summary>
		public static string UserLicense
		{
			get{return userlicense; }
			set{userlicense = value;}
		}
		#endregion
		#region Verify(string version,string strSoftware)
		/// <summary>
		/// 验证从注册表中获取的授权码是否合法
		/// </summary>
		/// <param name="version">系统版本</param>
		/// <returns>授权码合法返回true,反之返回false</returns>
		public static bool Verify(string version,string strSoftware)
		{		
			try
			{
				// Version 3.0 on adapter 00:11:22:33:44:55 gives 3.0001122334455. A null hardware
				// id concatenates as empty, leaving just the version.
				string temp2 = version+GetHardWareInfo();
				string strRegistKeyValue = null ; 
				if(userlicense!=null)
				{
					strRegistKeyValue = userlicense ; 
				}
				else
				{
					strRegistKeyValue=GetRegistryKeyValue(strSoftware);
				}
				// An empty expected text or a missing or empty code fails here, before any
				// decryption is tried.
				if(temp2 == null || temp2.Length==0 || strRegistKeyValue == null || strRegistKeyValue.Length == 0)
				{
					return false ; 
				}
				//比较从注册表中获取的授权码是否与加密版本相同
				if(!Decode(strRegistKeyValue).Equals(temp2))
				{
					// If Decode returned null, the Equals call above throws, and the outer catch
					// turns that into false as well.
					return false;
				}
				
				// Only a successful check sets isRegister; a later failed call does not reset it
				// to false.
				isRegister = true;
				return true;
			}
			catch
			{
				return false;
			}

		}
		#endregion
		#region  GetHardWareInfo()
		/// <summary>
		/// 获取硬件信息方法
		/// </summary>
		/// <returns>网卡地址或处理器编号组成的字符串</returns>
		public static string GetHardWareInfo()
		{
			try
			{
				string temp=string.Empty;
				
				// Every IP-enabled adapter overwrites temp, so the last one enumerated wins, with
				// its colons removed.
				ManagementObjectSearcher mos = new ManagementObjectSearcher(new SelectQuery("Win32_NetworkAdapterConfiguration"));
				foreach(ManagementObject mo in mos.Get())
				{
					if((bool)mo["IPEnabled"] == true)
					{		
						temp=mo.Properties["MacAddress"].Value.ToString();
						temp = temp.Replace(":","");
					} 
				}
				// The processor id is used only when no IP-enabled adapter gave a value; with
				// several processors, the last one returned is kept.
				if(temp ==null || temp == string.Empty)
				{
					mos = new ManagementObjectSearcher(new SelectQuery("Win32_Processor"));
					foreach(ManagementObject mo in mos.Get())
					{
						temp=mo.Properties["ProcessorId"].Value.ToString();
					}
				}
				return temp;
			}
			catch
			{
				// Any WMI failure gives null, which Verify concatenates as an empty string.
				return null ; 
			}

		}
		#endregion
		#region Decode(string userLicense)
		/// <summary>解密授权码
		/// </summary>
		/// <param name="userLicense">加密注册码</param>
		/// <returns>解密后的字符串,解密失败返回空</returns>
		private static string Decode(string userLicense)
		{
			// Decrypts Base64 text with DES using the fixed key and IV below. Any failure,
			// including a CryptographicException from bad padding while reading, yields null.
			try
			{
				//定义密钥（占位值）
				byte[] Key={0x01,0x02,0x03,0x04,0x05,0x06,0x07,0x08};
				//定义初始向量（占位值）
				byte[] Iv={0x01,0x02,0x03,0x04,0x05,0x06,0x07,0x08};
				byte[] result;
				try
				{
					// Text that is not valid Base64 returns null here, before the decryptor is
					// built.
					result=Convert.FromBase64String(userLicense);
				}
				catch
				{
					return null;
				}
				//建立加密对象的密钥和偏移量
				DESCryptoServiceProvider des=new DESCryptoServiceProvider();
				// The decrypted bytes are read with StreamReader's default UTF-8 decoding, so the
				// license must have been encrypted from text in that encoding.
				MemoryStream ms=new MemoryStream(result);
				//使用内存流实例化解密流对象
				CryptoStream cs=new CryptoStream(ms,des.CreateDecryptor(Key,Iv),CryptoStreamMode.Read);
				//实例化一个读取流
				StreamReader sr=new StreamReader(cs);
				//返回解密后的数据
				return sr.ReadToEnd();
			}
			catch
			{
				return null;
			}
		}
		#endregion
		#region GetRegisterKeyValue(string strSoftware)
		/// <summary>
		/// 获取注册表中加密授权内容
		/// </summary>
		/// <returns>如果获取到注册表中的内容则返回，否则返回空</returns>
		public static string GetRegistryKeyValue(string strSoftware)
		{
			try
			{
				// A missing key returns this empty string. A missing Value entry makes GetValue
				// return null and ToString throw, and the catch turns that into null; Verify
				// treats both results as no license.
				string temp = string.Empty ;
				//指定注册表中的目录
				RegistryKey personalKey=Registry.LocalMachine.OpenSubKey("SoftWare\\"+strSoftware);
				if(personalKey!=null)
				{
					temp = personalKey.GetValue("Value").ToString();
				}
				return temp ; 
			}
			catch
			{
				return null;
			}
		}
		#endregion
		#region CreateRegistryKey(string strInfo,string strSoftware)
		/// <summary>
		/// 将注册码写入注册表中
		/// </summary>
		/// <param name="strInfo">注册码</param>
		/// <returns>写入成功返回true，否则返回false</returns>
		public static bool CreateRegistryKey(string strInfo,string strSoftware)
		{
			try
			{
				//指定注册表中的目录，注意最后一个参数设置为TRUE，表示可读写
				RegistryKey personalKey=Registry.LocalMachine.OpenSubKey("SoftWare\\"+strSoftware,true);
				// When the key is missing it is created under SoftWare, which is the same key
				// Verify reads.
				if(personalKey==null)
				{
					RegistryKey tempKey = Registry.LocalMachine ; 
					RegistryKey tempKey2 = tempKey.OpenSubKey("SoftWare",true);
					RegistryKey key2 = tempKey2.CreateSubKey(strSoftware);
					key2.SetValue("Value",strInfo);
				}
				else
				{
					personalKey.SetValue("Value",strInfo);	
				}
				// Reached only after a successful write; on an exception the factory field keeps
				// its current value.
				ABusinessFactory.BusinessFactory = null ; 
				return true;
			}
			catch
			{
				return false ; 
			}
		}
		#endregion
	}
}
