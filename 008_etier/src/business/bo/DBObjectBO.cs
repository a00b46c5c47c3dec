/*
 * Manages database-object records: a view filtered by type and system, a delete that cascades to
 * the object's column rows, and a lookup by object name. Values placed into SQL pass through
 * EscapeSqlValue first. DBColumnBO relies on RetrieveByDbobjectname to turn a name into an id.
 */
using System;
namespace etier.business.bo{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.db;
	using System.Data;
	using etier.business.bi;
	using etier.business.util;
public class DBObjectBO: DefaultDBObjectBO, etier.business.bi.DBObjectBI{
	/// <summary>
	/// 用来获取与类型(DBOBJECTTYPE)和系统编号(SYSTEMID)相关的DataView
	/// </summary>
	public DataView DBObjectDataView {
		get {
			// With both DBOBJECTTYPE and SYSTEMID empty the condition stays empty; with both set
			// they are joined by AND.
			string strCondition="";
			if(this.DBOBJECTTYPE!=null && this.DBOBJECTTYPE.Length!=0){
				strCondition="dbobjecttype='"+EscapeSqlValue(DBOBJECTTYPE)+"'";
			}			
			if(this.SYSTEMID!=null && this.SYSTEMID.Length!=0){
				if(strCondition.Length!=0) {
					strCondition+=" AND ";
				}
				strCondition=strCondition + "systemid='" + EscapeSqlValue(SYSTEMID)+"'";
			}


			return this.QueryByCondition(strCondition);
		}
	}
	/// <summary>
	/// 重载基类删除操作,本类中还要删除与数据列对应的记录(s_dbcolumn)
	/// </summary>
	public override bool Delete() {

		//删除DBColumn中的关联记录 
		DBColumnBO dbcolumnbo = new DBColumnBO();
		//设置事件代理
		dbcolumnbo.FireBusinessError +=new BusinessErrorEventHandler(this.OnFireBusinessError); 
		//删除相关记录
		if(!dbcolumnbo.DeleteByCondition("dbobjectid='"+EscapeSqlValue(this.DBOBJECTID)+"'")){
			// Stops before deleting the object itself, so its row survives when its columns could
			// not be removed. Errors from the column delete reach this object's handler through
			// the subscription above.
			return false;
		}

		//调用基类Delete操作，删除自己的记录
		return base.Delete();
	}
	/// <summary>
	/// On a match, fills all ten fields in SELECT order and returns true. On no match or an error,
	/// returns false and leaves the fields as they were, with the error routed to ProcessException.
	/// </summary>
	public bool RetrieveByDbobjectname(string dbobjectname){
		bool ret = false;
		try{
			
			//根据dbobjectname检索记录
			string escapedName=EscapeSqlValue(dbobjectname);
			string strSel="SELECT dbobjectid,systemid,moduleid,dbobjectname,chinesename,dbobjecttype,description,builddate,changedate,manager FROM s_dbobject WHERE dbobjectname='" + escapedName + "'"; 
			object[] record;
			record=DBAccessFactory.GetDBAccess().QueryOneRecord(strSel);
			// Indexes 0 to 9 follow the SELECT list; reordering either side breaks the mapping.
			if(record!=null) {
				this.DBOBJECTID=record[0].ToString();
				this.SYSTEMID=record[1].ToString();
				this.MODULEID=record[2].ToString();
				this.DBOBJECTNAME=record[3].ToString();
				this.CHINESENAME=record[4].ToString();
				this.DBOBJECTTYPE=record[5].ToString();
				this.DESCRIPTION=record[6].ToString();
				this.BUILDDATE=record[7].ToString();
				this.CHANGEDATE=record[8].ToString();
				this.MANAGER=record[9].ToString();
				ret=true;
			}
		}catch(Exception err){
			ProcessException("检索单条记录失败",err.Message);
		}
		return ret;

	}
	/// <summary>
	/// Doubles backslashes and single quotes; a null value becomes '' once concatenated.
	/// </summary>
	private static string EscapeSqlValue(string value){
		return (value==null)?null:value.Replace("\\","\\\\").Replace("'","''");
	}
}}
