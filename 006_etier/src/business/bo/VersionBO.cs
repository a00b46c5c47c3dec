using System;
using System.Data;
using etier.db;
using etier.business;
using etier.business.bi;


namespace etier.business.bo
{
	/// <summary>
	/// VersionBO 的摘要说明。
	/// </summary>
	public class VersionBO : DefaultVersionBO
	{
		private const string VERSIONFILE = "version.xml";
		/// <summary>
		/// 根据软件生成包获得版本更新记录
		/// </summary>
		/// <returns></returns>
		public DataView QueryBySoftID(string softid)
		{
			if(softid!=null&&softid.Length>0)
			{
				string sCondition="softid='"+softid.Replace("'","''")+"'";
				return QueryByCondition(sCondition);
			}
			else
			{
				this.ProcessException("查询失败","软件编号不能为空!");
				return null;
			}
		}
		/// <summary>
		/// 获取最大的大版本中的最新记录
		/// </summary>
		/// <returns></returns>
        public string GetMaxVersionNO(string soft,string versionno)
		{
			try
			{
				// Small versions are numbers, so the highest is the greatest of the longest ones
				// under "soft.versionno.".
				string id = soft +"."+versionno+".";
				string strSql = "SELECT max(versionno) FROM s_version WHERE versionno like '" + id.Replace("'","''")+ "%' and len(versionno)=(SELECT max(len(versionno)) FROM s_version WHERE versionno like '" + id.Replace("'","''")+ "%')";
				object[] objs = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(objs != null)
				{
					return objs[0].ToString();
				}
			}
			catch(Exception ex)
			{
				this.ProcessException("检索最新版本失败"  ,  ex.Message);
			}
			return null;
		}
		/// <summary>
		/// 获取版本比较，实现反向匹配检索
		/// </summary>
		/// <returns></returns>
		public string GetNewVersion(string soft,string versionno,string smallversion)
		{
			//获取服务器端最大版本
           string newVersion=GetMaxVersionNO(soft,versionno);
		   if(newVersion!=null)
		   {
				string maxserver=newVersion;
				// Both share the prefix, so the longer small version is the higher number.
				string current=soft+"."+versionno+"."+smallversion;
				if(maxserver.Length>current.Length||(maxserver.Length==current.Length&&maxserver.CompareTo(current)>0))
				{
					return newVersion;
				}
		   }
			return null;
		}

	}
}
