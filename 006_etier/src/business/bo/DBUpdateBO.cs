/*
 * Extends the s_dbupdate business object in two ways: its query always sorts by dbupdateno, and it
 * can read the highest dbupdateno. Errors go through the inherited ProcessException, so callers
 * get null or 0 rather than an exception.
 */
using System;
using System.Data;
using etier.util;
using etier.business.bi;
using etier.db;

namespace etier.business.bo
{
	/// <summary>
	/// DBUpdateBO 的摘要说明。
	/// </summary>
	public  class DBUpdateBO : DefaultDBUpdateBO,DBUpdateBI
	{
		public DBUpdateBO()
		{
		}

		// retrieve multiple objects by given condition
		public override DataView QueryByCondition(String strWhere)
		{
			DataView dv = null;
			try
			{
				string strSql = "SELECT dbupdateid,versionno,dbupdateno,sqlscript,description FROM s_dbupdate";
				if(strWhere!=null&&strWhere.Length>0)
				{
					strSql+=" WHERE " + strWhere ;
				}
        // Appended after any WHERE text, so the condition must not carry its own ORDER BY.
        strSql+=" order by dbupdateno" ;
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"s_dbupdate");
				if ( IsShowChineseColumnName )
				{
					dv.Table.Columns["dbupdateid"].Caption = "编号";
					dv.Table.Columns["versionno"].Caption = "版本号";
					dv.Table.Columns["dbupdateno"].Caption = "更新代码";
					dv.Table.Columns["sqlscript"].Caption = "脚本";
					dv.Table.Columns["description"].Caption= "备注";
				}
			}
			catch(Exception re)
			{
				ProcessException("检索数据集失败",re.Message);
			}
			return dv;
		}

		public virtual int GetMaxUpdateNO()
		{
			int MaxNo=0;
			try
			{
				string strSql = "SELECT max(dbupdateno) FROM s_dbupdate";
				object[] data = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// An empty first value, as when the table has no rows, leaves 0; text that
				// int.Parse rejects is caught and also yields 0.
				if(data!=null && data[0].ToString().Length>0)
				{
					MaxNo=int.Parse(data[0].ToString());
				}
			}
			catch(Exception re)
			{
				ProcessException("检索最大值失败",re.Message);
			}
			return MaxNo;
		}

	}
}
