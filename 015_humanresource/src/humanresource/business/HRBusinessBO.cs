/*
 * Reads role-module access rows from the v_rolemodule view and keeps a small XML settings file for
 * startup alerts. AccessModule queries through the database factory and reports failures by
 * raising its static FireBusinessError event rather than throwing. AlertControl loads every child
 * element of /Configuration/Data into a hashtable when it is constructed, and creates a default
 * file first if none exists. Callers read and change values in memory with GetKeyValue and
 * SetKeyValues, and nothing reaches disk until SaveConfig rewrites the whole file.
 */
using System;
using System.Data;
using System.Collections;
using etier.business;
using etier.business.bo;
using etier.business.bi;
using etier.business.common;
using etier.db;
using etier.util;
using System.Windows.Forms;
using System.Management;
using System.Xml;
using System.IO;
using System.Text;

namespace humanresource.business
{
	/// <summary>
	/// 管理模块权限类，获取模块权限等
	/// </summary>
	public class AccessModule
	{
        /// <summary>
        /// Raised by OnFireError from static code, so the sender passed is always null.
        /// </summary>
        public static event BusinessErrorEventHandler FireBusinessError;
		public AccessModule()
		{
		}

		#region  获取模块权限等信息

        /// <summary>
        /// strWhere is appended verbatim after WHERE, so it must already be a valid SQL condition;
        /// null or empty selects every row. On failure the error event fires and null is returned.
        /// </summary>
        public static DataView GetAccessModules(string strWhere)
        {
            DataView dv = null;
            try
            {
                string strSql = "select * from v_rolemodule";
                if (strWhere != null && strWhere.Length != 0)
                    strSql = strSql + " WHERE " + strWhere;
                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "v_rolemodule");
            }
            catch (Exception ex)
            {
                OnFireError("读取模块访问权限失败", ex);
            }
            return dv;
        }
        #endregion

        protected static void OnFireError(string strOperateInfo, Exception ex)
        {
            FireBusinessError(null, new BusinessErrorEventArgs(strOperateInfo, ex.Message));
        }
	}
	#region 系统启动
	/// <summary>
	/// 系统启动需要显示的信息
	/// </summary>
	public class AlertControl
	{
		/// <summary>
		/// Defaults to SystemConfig.xml in the application's startup folder; the second constructor
		/// replaces it before anything is loaded.
		/// </summary>
		private string filename = Application.StartupPath+"\\SystemConfig.xml";
		private Hashtable mytable;
		public Hashtable ConfigTable
		{
			get{return mytable;}
		}

		public AlertControl()
		{
			GetConfigInfo();
		}

		public AlertControl(string filepath)
		{
			filename = filepath;
			GetConfigInfo();
		}

		/// <summary>
		/// Any exception here is caught and ignored. mytable then stays null, or holds only the
		/// entries read before the failure, because it is created before the loop. A repeated
		/// element name makes Hashtable.Add throw an ArgumentException, which stops the loop at
		/// that element.
		/// </summary>
		private void GetConfigInfo()
		{
			try
			{
				if(!File.Exists(filename))//如果文件不存在
				{
					// Writes a file with empty MusicPath, IsAlertTime and OperName entries so the
					// open below finds a file.
					SetVersionInfo();	
				}
				FileStream fs = new FileStream(filename,System.IO.FileMode.Open);
				XmlTextReader Reader = new XmlTextReader(fs);
				Reader.XmlResolver = null;
				XmlDocument XDoc = new XmlDocument();
				string write = "/Configuration/Data";
				XDoc.Load(Reader);
				Reader.Close();
				fs.Close();
				
				XmlNode XNode = XDoc.SelectSingleNode(write);
				XmlNodeList XNodeList = XNode.ChildNodes;
				mytable=new Hashtable();
				foreach(XmlNode xn in XNodeList)
				{
					mytable.Add(xn.Name,xn.InnerText);
				}
			}
			catch(System.Security.Cryptography.CryptographicException cy)
			{
				
			}
			catch(System.ArgumentException ae)
			{
				
			}
			catch(Exception e)
			{
				
			}
		}

		/// <summary>
		/// Changes only the in-memory table, and SaveConfig must be called to persist it. Does
		/// nothing when no table was loaded.
		/// </summary>
		public void SetKeyValues(string keyname,string keyvalue)
		{
			try
			{
				if(keyname==null || mytable==null) return;
				if(mytable.ContainsKey(keyname)==true)
					mytable[keyname]=keyvalue;
				else
					mytable.Add(keyname,keyvalue);
			}
			catch(Exception ex)
			{
				
			}
		}

		public string GetKeyValue(string keyname)
		{
			try
			{
				string rt = string.Empty;
				// With no loaded table, an empty string is returned, the same as for an unknown
				// key.
				if(keyname==null || mytable==null) return rt;
				if(mytable.ContainsKey(keyname)==true)
					rt = mytable[keyname].ToString();
				return rt;
			}
			catch(Exception ex)
			{
				return string.Empty;
			}
		}
		public void SetVersionInfo()
		{
			try
			{
				FileStream fs = new FileStream(filename,FileMode.Create);
				XmlTextWriter textWriter = new XmlTextWriter(fs, Encoding.UTF8);
				textWriter.WriteStartDocument();
				textWriter.WriteStartElement("Configuration");
				textWriter.WriteStartElement("Data");
				textWriter.WriteElementString("MusicPath", "");     //背景音乐路径
				textWriter.WriteElementString("IsAlertTime", "");    //提醒时间
				textWriter.WriteElementString("OperName", "");         //用户名
				textWriter.WriteEndElement();
				textWriter.WriteEndElement();
				textWriter.Close();
				fs.Close();  
			}
			catch(Exception e)
			{
				
			}
		}
		public void SaveConfig()
		{
			try
			{
				if(mytable==null)return;
				// FileMode.Create truncates the existing file. Elements are written in hashtable
				// enumeration order, not the order they were read in.
				FileStream fs = new FileStream(filename,FileMode.Create);
				XmlTextWriter textWriter = new XmlTextWriter(fs, Encoding.UTF8);
				textWriter.WriteStartDocument();
				textWriter.WriteStartElement("Configuration");
				textWriter.WriteStartElement("Data");
				foreach(DictionaryEntry de in mytable)
					textWriter.WriteElementString(de.Key.ToString(),de.Value.ToString());
				textWriter.WriteEndElement();
				textWriter.WriteEndElement();
				textWriter.Close();
				fs.Close(); 
			}
			catch(Exception e)
			{}
		}
	}
	#endregion
}
