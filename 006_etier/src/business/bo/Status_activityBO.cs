/*
 * Reads the status-activity view in two shapes, one with status columns and one with activity
 * columns, and returns both under the table name u_status_activity. Any WHERE text is appended as
 * given. On failure, the error goes to ProcessException and null is returned.
 */
using System;
using System.Data;
using etier.db;
using etier.business;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// Status_activityBO 的摘要说明。
	/// </summary>
	public class Status_activityBO : DefaultStatus_activityBO
	{
		public DataView QueryStatusByCondition(string strWhere)
		{
			DataView dv =null;
			try
			{
				string strSql = "SELECT status_activityid,statusid,statusname FROM v_status_activity";
				// A null or empty filter returns every row of the view.
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"u_status_activity");
				// Captions are set only when IsShowChineseColumnName is on, and column names stay
				// unchanged either way.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["status_activityid"].Caption = "状态动作编号";
					dv.Table.Columns["statusid"].Caption = "状态编号";
					dv.Table.Columns["statusname"].Caption = "状态名称";
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索数据集失败", ex.Message);
			}
			return dv;
		}
		public DataView QueryActivityByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strSql = "SELECT status_activityid,activityid,activityname FROM v_status_activity";
				if(strWhere!=null&&strWhere.Length>0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"u_status_activity");
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["status_activityid"].Caption = "状态动作编号";
					dv.Table.Columns["activityid"].Caption = "动作编号";
					dv.Table.Columns["activityname"].Caption = "activityname";
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索数据集失败", ex.Message);
			}
			return dv;
		}
	}
}
