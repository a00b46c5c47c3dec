/*
 * Reads rows from the v_activity_status view, either the status side or the activity side of each
 * link, optionally filtered by a raw WHERE clause. Captions are set only when
 * IsShowChineseColumnName is on.
 */
using System;
namespace etier.business.bo{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.db;
	using System.Data;
	using etier.business.bi;
	using etier.business.util;
public class Activity_statusBO: DefaultActivity_statusBO, etier.business.bi.Activity_statusBI{
	/// <summary>
	/// strWhere is appended verbatim, so callers must pass an already escaped condition without the
	/// WHERE keyword. Any failure is passed to ProcessException and leaves dv null, so callers must
	/// check for null.
	/// </summary>
	public DataView QueryStatusByCondition(string strWhere){

		DataView dv=null;
		try{
			string strSel="SELECT activity_statusid,statusid,statusname FROM v_activity_status";
			if(strWhere!=null && strWhere.Length!=0) {
				strSel=strSel+ " WHERE "+ strWhere;
			}
			// The table name "u_activity_status" is passed even though the query reads the view.
			dv=DBAccessFactory.GetDBAccess().QueryDataView(strSel,"u_activity_status");
			if(this.IsShowChineseColumnName) {
				dv.Table.Columns["activity_statusid"].Caption="动作状态编号";
				dv.Table.Columns["statusname"].Caption="状态名称";
				dv.Table.Columns["statusid"].Caption="状态编号";
			}
			
		}catch(Exception ex){
			ProcessException("检索数据集失败",ex.Message);
		}

		return dv;
	}
	public DataView QueryActivityByCondition(string strWhere){

		DataView dv=null;
		try{
			string strSel="SELECT activity_statusid,activityid,activityname FROM v_activity_status";
			if(strWhere!=null && strWhere.Length!=0) {
				strSel=strSel+ " WHERE "+ strWhere;
			}
			dv=DBAccessFactory.GetDBAccess().QueryDataView(strSel,"u_activity_status");
			if(this.IsShowChineseColumnName) {
				dv.Table.Columns["activity_statusid"].Caption="动作状态编号";
				// These two captions are set to the English column names themselves.
				dv.Table.Columns["activityid"].Caption="activityid";
				dv.Table.Columns["activityname"].Caption="activityname";
			}
			
		}catch(Exception ex){
			ProcessException("检索数据集失败",ex.Message);
		}

		return dv;
	}
   
}}
