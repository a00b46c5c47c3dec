/*
 * Reads the view v_activity_status in two projections, one with the status columns and one with
 * the activity columns. Each is optionally filtered by a raw WHERE fragment and returned as a
 * DataView. When IsShowChineseColumnName is set, the column captions are overwritten while the
 * column names stay the same.
 */
using System;
using System.Data;
using etier.business.bi;

namespace etier.business.bo
{
    /// <summary>
    /// Description:  Activity_statusBO实现Activity_statusBI业务逻辑。
    /// </summary>
	public class Activity_statusBO:DefaultActivity_statusBO, etier.business.bi.Activity_statusBI, etier.business.bi.DefaultActivity_statusBI, BusinessInterface
	{

		public DataView QueryStatusByCondition(string strWhere)
		{ 
			DataView tempDv = null ;
			try
			{
				string sql = "SELECT activity_statusid,statusid,statusname FROM v_activity_status";
				// strWhere goes in unchanged after WHERE, so callers must escape any values in it.
				// A null or empty fragment reads the whole view.
				if(strWhere != null && strWhere.Length != 0)
					sql = sql + " WHERE " + strWhere ;
				tempDv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(sql, "u_activity_status" );
				if( this.IsShowChineseColumnName )
				{
					tempDv.Table.Columns[ "activity_statusid" ].Caption = "动作状态编号";
					tempDv.Table.Columns[ "statusname" ].Caption = "状态名称";	
					tempDv.Table.Columns[ "statusid" ].Caption = "状态编号";
				}
			}
			catch(System.Exception ex)
			{
				// If ProcessException returns, tempDv is still null and null is returned.
				this.ProcessException( "检索数据集失败", ex.Message );
			}
			return tempDv ;
		}

		public DataView QueryActivityByCondition(string strWhere)
		{
			DataView tempDv = null ;
			try
			{
				string sql = "SELECT activity_statusid,activityid,activityname FROM v_activity_status";
				if(strWhere != null && strWhere.Length != 0)
					sql = sql + " WHERE " + strWhere ;
				tempDv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(sql, "u_activity_status" );
				if( this.IsShowChineseColumnName )
				{
					tempDv.Table.Columns[ "activity_statusid" ].Caption = "动作状态编号";
					tempDv.Table.Columns[ "activityid" ].Caption = "activityid";
					tempDv.Table.Columns[ "activityname" ].Caption = "activityname";
				}
			}
			catch(System.Exception ex)
			{
				this.ProcessException(  "检索数据集失败", ex.Message );
			}
			return tempDv ;
		}

		public Activity_statusBO()
		{
		}
	}
}
