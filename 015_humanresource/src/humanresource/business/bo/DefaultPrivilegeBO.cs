/*
 * Reads and writes rows of t_privilege, a table of four string columns: privilegeid,
 * deptpositionid, deptid and userid. The single-record methods work on the four properties, with
 * PRIVILEGEID (also reachable as IDValue) as the key. The batch methods take a DataView and run
 * one SQL statement per row inside a transaction. New keys come from NewID, which hands out a
 * preset value once or else asks the data access layer for one. Database failures are caught and
 * sent through ProcessException to the FireBusinessError event, so callers get false, null or -1
 * instead of an exception.
 */
using System;
using System.Data;
using System.Collections;
using etier.db;
using etier.util;
using etier.business;
using etier.business.common;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	// <summary>
	/// PrivilegeBO 的摘要说明。
	/// </summary>
	public class DefaultPrivilegeBO :DefaultPrivilegeBI ,BusinessInterface ,BaseBI
	{
	///<summary>
	/// 职权范围编号
	///</summary>
	private String privilegeid;
	///<summary>
	/// 部门职务编号
	///</summary>
	private String deptpositionid;
	///<summary>
	/// 部门编号
	///</summary>
	private String deptid;
	///<summary>
	/// 用户编号
	///</summary>
	private String userid;
	///<summary>
	/// 该对象的tableid ,用于新增时取得唯一
	///</summary>
	private String newid=null;
	/// <summary>
	/// 业务逻辑层错误传递事件区
	/// </summary>
	public event BusinessErrorEventHandler FireBusinessError;

	/// <summary>
	/// 构造函数
	/// </summary>
	public DefaultPrivilegeBO()
	{
		// Attaching the handler here means the event always has a subscriber when ProcessException
		// invokes it; the handler writes e.ErrMsg through Log.AddLog, and any handlers added later
		// receive the same event.
		FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);

	}
	/// <summary>
	/// 异常信息处理函数，将传来的异常信息记录到日志中
	/// </summary>
	/// <param name="strOperateInfo">所要进行的操作</param>
	/// <param name="strErrMsg">传入的异常信息</param>
	protected void ProcessException(String strOperateInfo , String strErrMsg)
	{
		// Every catch block in the class calls this; it returns nothing, so each caller chooses
		// its own failure value.
		this.FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
	}
	/// <summary>
	/// 异常处理函数
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void OnFireBusinessError(Object sender , etier.business.BusinessErrorEventArgs e)
	{
		Log.AddLog(e.ErrMsg);
	}
		/// <summary>
		/// 职权范围编号
		/// </summary>
		public String PRIVILEGEID
		{
			set
			{
				privilegeid=value;
			}
			get
			{
				return privilegeid;
			}
		}
		/// <summary>
		/// 部门职务编号
		/// </summary>
		public String DEPTPOSITIONID
		{
			set
			{
				deptpositionid=value;
			}
			get
			{
				return deptpositionid;
			}
		}
		/// <summary>
		/// 部门编号
		/// </summary>
		public String DEPTID
		{
			set
			{
				deptid=value;
			}
			get
			{
				return deptid;
			}
		}
		/// <summary>
		/// 用户编号
		/// </summary>
		public String USERID
		{
			set
			{
				userid=value;
			}
			get
			{
				return userid;
			}
		}
		/// <summary>
		/// 是否在检索时列名显示为中文
		/// </summary>
		private Boolean bChinese=true;
		public Boolean IsShowChineseColumnName
		{
			get
			{
				return bChinese;
			}
			set
			{
				bChinese=value;
			}
		}
		/// <summary>
		/// IDValue 为该对象的ID值，也是CDD类中的tableid值，用于在修改和删除时取得唯一
		/// </summary>
		public String IDValue
		{
			get
			{
				return privilegeid;
			}
			set
			{
				privilegeid=value;
			}
		}
		/// <summary>
		/// 该对象的tableid ,用于新增时取得唯一
		/// </summary>
		public virtual String NewID
		{
			get
			{
				// A value assigned through the setter is returned once and then cleared, so the
				// next read asks GetNewId("t_privilege") again; for example, after setting NewID
				// to "P9" the first read returns "P9" and the second a generated id.
				if(newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_privilege");
				}
				else
				{
					String newninja = newid;
					newid=null;
					return newninja;
				}
			}
			set
			{
				newid=value;
			}
		}
		/// <summary>
		/// 按照where条件检索数据集
		/// </summary>
		/// <param name="strWhere">检索条件</param>
		/// <returns>DataView</returns>
		public virtual DataView QueryByCondition(String strWhere)
		{
			DataView dv = null;
			try
			{
				String strSql = "SELECT privilegeid,deptpositionid,deptid,userid FROM t_privilege";
				// A null or empty strWhere selects the whole table; otherwise the text is appended
				// unchanged after WHERE, so it must be a complete SQL condition on t_privilege.
				if(strWhere!=null && strWhere.Length>0)  strSql=strSql+" WHERE "+strWhere;
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_privilege");
				// Captions are set only while IsShowChineseColumnName is true, which is the
				// default; if the query itself fails, dv stays null and null is returned.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["privilegeid"].Caption="职权范围编号";
					dv.Table.Columns["deptpositionid"].Caption="部门职务编号";
					dv.Table.Columns["deptid"].Caption="部门编号";
					dv.Table.Columns["userid"].Caption="用户编号";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}
		/// <summary>
		/// 根据关键字检索，并将值赋入本实体类
		/// </summary>
		/// <returns>Boolean</returns>
		public virtual bool Retrieve()
		{
			bool bValue=false;
			try
			{
				// PRIVILEGEID must be set before the call because it is the lookup key.
				String strSql = "SELECT privilegeid,deptpositionid,deptid,userid FROM t_privilege WHERE privilegeid='"+StringConvert.ToSqlString(PRIVILEGEID)+"'";
				object[] myResult = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// When QueryOneRecord gives null, the properties keep their old values and false
				// is returned; on a hit all four are overwritten with the column text, in SELECT
				// order.
				if(myResult != null)
				{
					PRIVILEGEID= myResult[0].ToString();
					DEPTPOSITIONID= myResult[1].ToString();
					DEPTID= myResult[2].ToString();
					USERID= myResult[3].ToString();
					bValue=true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bValue;
		}
		/// <summary>
		/// 根据条件得到数量
		/// </summary>
		/// <param name="strWhere">过滤条件</param>
		/// <returns>记录条数</returns>
		public virtual int GetCountByCondition(String strWhere)
		{
			try
			{
				String strSql = "SELECT COUNT(*) FROM t_privilege";
				if(strWhere!=null && strWhere.Length>0)
				strSql=strSql+" WHERE "+strWhere;
				object[] myResult = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(myResult!= null)
				{
					// The count is parsed from the string form of the first field; the -1 below
					// means the query failed or returned no row, which is distinct from a real
					// count of 0.
					return Convert.ToInt32(myResult[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}
		/// <summary>
		/// 删除当前记录
		/// </summary>
		/// <returns>Boolean</returns>
		public virtual bool Delete()
		{
			bool bValue=false;
			// With a null or empty key no SQL runs and false is returned; UpdateRows turns that
			// false into an exception that aborts its transaction.
			if(PRIVILEGEID !=null && PRIVILEGEID.Length>0)
			{
				try
				{
					String strSql = "DELETE FROM t_privilege WHERE privilegeid='"+StringConvert.ToSqlString(PRIVILEGEID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bValue=true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bValue;
		}
		/// <summary>
		/// 删除多条记录
		/// </summary>
		/// <returns>Boolean</returns>
		public virtual bool DeleteByCondition(String strWhere)
		{
			bool bValue=false;
			try
			{
				String strSql = "DELETE FROM t_privilege";
				// If strWhere is null or empty, the DELETE has no WHERE and removes every row of
				// t_privilege.
				if(strWhere!=null && strWhere.Length>0)
				strSql=strSql+" WHERE "+strWhere;
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bValue=true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bValue;
		}
		/// <summary>
		/// 更新当前记录，如果PRIVILEGEID = null 则执行Insert操作
		/// </summary>
		/// <returns>Boolean</returns>
		public virtual bool Update()
		{
			bool bValue=false;
			// A null or whitespace-only key is treated as an unsaved object, so the call becomes
			// Insert and returns its result.
			if(PRIVILEGEID == null || PRIVILEGEID.Trim().Length ==0)
			{
				return Insert();
			}
			String strSql = "UPDATE t_privilege SET ";
			// Because the blank case has already returned, privilegeid is always the first
			// assignment, which lets every later column begin with a comma.
			if(PRIVILEGEID !=null && PRIVILEGEID.Trim().Length>0)  strSql=strSql+"privilegeid='"+StringConvert.ToSqlString(PRIVILEGEID)+"'";
			// Null properties are skipped, so their columns keep the stored value, while an empty
			// string writes ''; for example, with key 7 and only USERID set to "u1" the statement
			// is UPDATE t_privilege SET privilegeid='7',userid='u1' WHERE privilegeid='7'.
			if(DEPTPOSITIONID !=null)
			{
				strSql+=",";
				strSql=strSql+"deptpositionid='"+StringConvert.ToSqlString(DEPTPOSITIONID)+"'";
			}
			if(DEPTID !=null)
			{
				strSql+=",";
				strSql=strSql+"deptid='"+StringConvert.ToSqlString(DEPTID)+"'";
			}
			if(USERID !=null)
			{
				strSql+=",";
				strSql=strSql+"userid='"+StringConvert.ToSqlString(USERID)+"'";
			}
			strSql=strSql+" WHERE privilegeid='"+StringConvert.ToSqlString(PRIVILEGEID)+"'";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bValue=true;
			}
			catch(Exception e)
			{
				ProcessException("更新记录失败",e.Message);
			}
			return bValue;
		}
		/// <summary>
		/// 执行DataView的更新
		/// 包括插入和更新
		/// </summary>
		/// <param name="dv">待执行的DataView</param>
		/// <returns>Boolean</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bValue=false;
			try
			{
				//获得记录集中DataView中设置了的字段名称
				ArrayList columnNames = new ArrayList();
				// Only names in PrivilegeEnColumn.Columns that also exist in the view are written,
				// since the column indexer returns null for a missing name; this list also fixes
				// the column order for the UPDATE and INSERT statements below.
				for(int i =0;i<PrivilegeEnColumn.Columns.Length;i++)
				{
					if ( dv.Table.Columns[PrivilegeEnColumn.Columns[i]] != null )
						columnNames.Add(PrivilegeEnColumn.Columns[i]);
				}
				// Three passes follow, in order: modified rows, added rows, then deleted rows, all
				// in one transaction; any exception, including the one thrown for a failed delete,
				// lands in the catch and ends the transaction with false.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				//获得记录集中的修改
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					// Modified rows with a blank key are skipped; in each statement a blank or
					// whitespace cell is written as null, and other values are trimmed before they
					// are quoted.
					if(dv[i]["privilegeid"].ToString().Trim().Length !=0)
					{
						String strSql = "UPDATE t_privilege SET ";
						for(int k=0;k<columnNames.Count;k++)
						{
							if(k>0) 	strSql+=",";
							if(dv[i][columnNames[k].ToString()].ToString().Trim().Length==0)
								strSql+=columnNames[k]+"=null";
							else
								strSql=strSql+columnNames[k]+"='"+StringConvert.ToSqlString(dv[i][columnNames[k].ToString()].ToString().Trim())+"'";
								
						}
						strSql = strSql + " WHERE privilegeid='"+StringConvert.ToSqlString(dv[i]["privilegeid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}						
				}
				//获得新增的记录集
				dv.RowStateFilter=DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					String strSql = "INSERT INTO t_privilege (";
					for(int k=0;k<columnNames.Count;k++)
					{
						if(k>0) 	strSql+=",";
							strSql+=columnNames[k];
					}
					strSql+=") VALUES (";
					// A new row with an empty key gets NewID written into the row before its
					// values are read, so the generated id goes into the INSERT and also stays in
					// the view; unlike the update pass, values here are not trimmed.
					if(dv[i]["privilegeid"].ToString().Length==0)
					{
						dv[i]["privilegeid"]=NewID;
					}
					for(int k=0;k<columnNames.Count;k++)
					{
						if(k>0) 	strSql+=",";
						if (dv[i][columnNames[k].ToString()].ToString().Trim().Length == 0)
							strSql+= "null";
						else
							strSql=strSql+"'"+StringConvert.ToSqlString(dv[i][columnNames[k].ToString()].ToString())+"'";							
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				//处理已经删除了的数据
				dv.RowStateFilter =DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Under the Deleted filter the row view exposes the original values, so the
					// key can still be read; reusing Delete through IDValue leaves this object's
					// PRIVILEGEID at the last deleted key.
					IDValue = dv[i]["privilegeid"].ToString();
					if(!this.Delete()) throw new Exception("删除记录失败");									
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// AcceptChanges runs only after a commit, clearing the row states so a second call
				// does not replay the same changes; after a rollback the changes stay pending.
				dv.Table.AcceptChanges();
				bValue=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Runs on both the success and the failure path and restores the filter that the
			// passes above changed.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bValue;
		}
		/// <summary>
		/// 插入数据
		/// </summary>
		/// <returns>Boolean</returns>
		public virtual bool Insert()
		{
			bool bValue=false;
			// Any key the caller set is replaced here, so the only way to choose a key is to
			// assign NewID first.
			PRIVILEGEID = NewID;
			String pstrSql = "INSERT INTO t_privilege(";
			String pstrSql2 = ") VALUES (";
			if(PRIVILEGEID !=null && PRIVILEGEID.Trim().Length>0)
			{
				pstrSql+="privilegeid";
				pstrSql2=pstrSql2+"'"+StringConvert.ToSqlString(PRIVILEGEID)+"'";
			}
			// Null properties are left out of both the column list and the VALUES list; the two
			// are built in step so their positions match.
			if(DEPTPOSITIONID !=null)
			{
				pstrSql+=",";
				pstrSql2+=",";
				pstrSql+="deptpositionid";
				pstrSql2=pstrSql2+"'"+StringConvert.ToSqlString(DEPTPOSITIONID)+"'";
			}
			if(DEPTID !=null)
			{
				pstrSql+=",";
				pstrSql2+=",";
				pstrSql+="deptid";
				pstrSql2=pstrSql2+"'"+StringConvert.ToSqlString(DEPTID)+"'";
			}
			if(USERID !=null)
			{
				pstrSql+=",";
				pstrSql2+=",";
				pstrSql+="userid";
				pstrSql2=pstrSql2+"'"+StringConvert.ToSqlString(USERID)+"'";
			}
			pstrSql=pstrSql+pstrSql2+")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(pstrSql);
				bValue=true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return bValue;
		}
		/// <summary>
		/// 把dataview的数据插入到数据库
		/// 
		/// 对于identity字段特别处理，dv中的数据由数据库自增加。
		/// </summary>
		/// <param name="dv">dataview</param>
		/// <returns></returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bValue=false;
			try
			{
				//分析DataView中的列名，与数据库中对应的列
				ArrayList columnNames = new ArrayList();
				for(int i =0;i<PrivilegeEnColumn.Columns.Length;i++)
				{
					//先判断数据集中有没有该字段
					if( dv.Table.Columns[PrivilegeEnColumn.Columns[i]] != null )
						columnNames.Add(PrivilegeEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
                // Every row visible under the view's current RowStateFilter is inserted, not only
                // rows marked Added.
                for (int i = 0; i < dv.Count; i++)
                {
                    String strSql = "INSERT INTO t_privilege (";
                    for (int k = 0; k < columnNames.Count; k++)
                    {
                        if (k > 0) strSql += ",";
                        strSql += columnNames[k];
                    }
                    strSql += ") VALUES (";
                    // A DBNull key prints as an empty string, so it receives a NewID here just as
                    // an empty key does.
                    if (dv[i]["privilegeid"] == null || dv[i]["privilegeid"].ToString().Length == 0)
                    {
                        dv[i]["privilegeid"] = NewID;
                    }
                    for (int k = 0; k < columnNames.Count; k++)
                    {
                        if (k > 0) strSql += ",";
                        // Blank cells become SQL null; other values are quoted without trimming.
                        if (dv[i][columnNames[k].ToString()].ToString().Trim().Length == 0)
                            strSql += "null";
                        else
                            strSql += "'" + StringConvert.ToSqlString(dv[i][columnNames[k].ToString()].ToString()) + "'";
                    }
                    strSql += ")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                }
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// On success the inserted rows are marked unchanged; after a rollback, NewID
				// values already written into rows remain in the view.
				dv.Table.AcceptChanges();
				bValue=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bValue;
		}
	}
}
