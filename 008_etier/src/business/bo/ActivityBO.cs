/*
 * Adds activity lookups on top of DefaultActivityBO. Each method builds a SQL condition from
 * caller values after passing them through EscapeSqlValue, then runs it either directly through
 * DBAccessFactory or through the inherited QueryByCondition and GetCountByCondition.
 */
using System;
namespace etier.business.bo{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.db;
	using System.Data;
	using etier.business.bi;
	using etier.business.util;
public class ActivityBO: DefaultActivityBO, etier.business.bi.ActivityBI{
	/// <summary>
	/// Loads this object's fields from the first u_activity row matching both flow id and name; on
	/// no match or error the fields keep their previous values and false is returned.
	/// </summary>
	public bool RetrieveByName(string flowid,string activityname){
		bool isFound = false;
		try{
			
			//根据名称检索记录
			string escapedName=EscapeSqlValue(activityname);
			string strSel="SELECT activityid,flowid,activityname,isaction,description " + 
				"FROM u_activity WHERE flowid='" + 
				EscapeSqlValue(flowid)+"' and activityname='"+escapedName+"'";
			object[] record;
			record=DBAccessFactory.GetDBAccess().QueryOneRecord(strSel);
			if(record!=null) {
				// Fields are filled by position, so this order must match the SELECT column list
				// above.
				this.ACTIVITYID=record[0].ToString();
				this.FLOWID=record[1].ToString();
				this.ACTIVITYNAME=record[2].ToString();
				this.ISACTION=record[3].ToString();
				this.DESCRIPTION=record[4].ToString();
				isFound=true;
				
			}
		}catch(Exception ex){
			ProcessException("检索单条记录失败",ex.Message);
		}
		return isFound;
	}
	public DataView QueryByFlowID(string flowid){
		// If ProcessException returns instead of throwing, the query still runs, with a null id
		// giving flowid=''.
		if(flowid==null || flowid.Length==0){
			ProcessException("查询动作失败","请设置流程编号!");
		}
		string strWhere="flowid='"+EscapeSqlValue(flowid)+"'";
		return this.QueryByCondition(strWhere);
	}
	public bool IsAction(string activityid){
		// Placeholders are filled with Replace; for id "A1" the result is "activityid='A1' and
		// isaction='是'".
		string strCondition = "{0}='{1}' and {2}='{3}'";
		strCondition=strCondition.Replace("{0}",ActivityEnColumn.ACTIVITYID);
		strCondition=strCondition.Replace("{1}",EscapeSqlValue(activityid));
		strCondition=strCondition.Replace("{2}",ActivityEnColumn.ISACTION);
		strCondition=strCondition.Replace("{3}","是");
		int count = this.GetCountByCondition(strCondition);
		return (count>0);
	}
	/// <summary>
	/// Doubles backslashes and single quotes so a value stays inside its quotes: O'Neil becomes
	/// O''Neil. Null stays null, which string concatenation turns into ''.
	/// </summary>
	private static string EscapeSqlValue(string value){
		return (value==null)?null:value.Replace("\\","\\\\").Replace("'","''");
	}
}}
