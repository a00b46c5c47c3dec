/*
 * Maps one row of table t_deptposition_activity to three string fields. It reads and writes that
 * table with SQL text built by hand and run through the object returned by
 * DBAccessFactory.GetDBAccess(null). The single-record methods Retrieve, Delete and Update act on
 * the key held in deptposition_acitivityid, so a caller sets DEPTPOSITION_ACITIVITYID or IDValue
 * first. The batch methods walk a DataView between BeginTransaction and EndTransaction, reusing
 * NewID and Delete. Every caught exception goes through ProcessException to the FireBusinessError
 * event, whose constructor-registered handler logs it, so callers see failure only as a false, -1
 * or null return.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using etier.business;
using etier.business.common;
using etier.db;
using etier.util;
using hr.business.bi;

namespace hr.business.bo
{
	/// <summary>
	/// t_DeptPosition_Activity 类。
	/// </summary>

	public class DefaultDeptposition_ActivityBO:DefaultDeptposition_ActivityBI, BusinessInterface, BaseBI
  {

    /// <summary>
    /// Key of the current row; DEPTPOSITION_ACITIVITYID and IDValue both read and write this field.
    /// </summary>
    private string deptposition_acitivityid;
    private string deptpositionid;
    private string activityid;
    /// <summary>
    /// One-shot preset key: the NewID getter hands it out once and then clears it.
    /// </summary>
    private string newid;

    ///<summary>
    ///错误事件
    ///</summary>
    public event BusinessErrorEventHandler FireBusinessError;

    ///<summary>
    ///显示列中文名
    ///</summary>
    private bool bChinese = true;

    /// <summary>
    /// 默认构造函数（抛出异常）
    /// </summary>
    public DefaultDeptposition_ActivityBO()
		{
			//添加错误点
			FireBusinessError += new BusinessErrorEventHandler( OnFireBusinessError);
		}
		#region 处理异常
		/// <summary>
		/// 处理异常
		/// </summary>
		protected void ProcessException(string strOperateInfo ,string strErrMsg)
		{
			// The arguments go in swapped order, message first and operation text second. The
			// constructor subscribes OnFireBusinessError, so the event has a handler unless it was
			// removed.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		/// <summary>
		/// 错误处理事件
		/// </summary>
		protected  void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Only the error message is logged; the operation text carried in e is not written
			// here.
			Log.AddLog(e.ErrMsg);
		}
		#endregion
		#region 业务公共属性
		/// <summary>
		/// DEPTPOSITION_ACITIVITYID 属性
		/// </summary>
		public string DEPTPOSITION_ACITIVITYID
		{
			get{return deptposition_acitivityid;}
			set{deptposition_acitivityid = value;}
		}
		/// <summary>
		/// DEPTPOSITIONID 属性
		/// </summary>
		public string DEPTPOSITIONID
		{
			get{return deptpositionid;}
			set{deptpositionid = value;}
		}
		/// <summary>
		/// ACTIVITYID 属性
		/// </summary>
		public string ACTIVITYID
		{
			get{return activityid;}
			set{activityid = value;}
		}
		/// <summary>
		/// 显示列中文名属性
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get{return bChinese;}
			set{bChinese = value;}
		}
		#endregion

		#region BusinessInterface成员
		public string IDValue
		{
			// Same field as DEPTPOSITION_ACITIVITYID, so setting IDValue retargets Retrieve,
			// Delete and Update.
			get{return deptposition_acitivityid;}
			set{deptposition_acitivityid = value;}
		}

		/// <summary>
		/// 生成一个新的编号，在表 t_DeptPosition_Activity 里保证唯一
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// A preset value is returned once and then cleared; otherwise a fresh key for the
				// table comes from GetNewId. Example: after NewID = "X", the first read gives "X"
				// and the second asks the database.
				if(newid == null)
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_deptposition_activity");
				else
				{
					string returnValue = newid;
					newid = null;
					return returnValue;
				}
			}
			set
			{
				newid = value;
			}
		}
		/// <summary>
		/// 根据条件检索数据集(不带大数据列)
		/// </summary>
		/// <param name="strWhere">检索条件</param>
		/// <returns>数据集</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;  
			try
			{
				string strSql = "SELECT deptposition_acitivityid,deptpositionid,activityid FROM t_deptposition_activity";
				// strWhere is appended verbatim after WHERE; a null or empty condition selects
				// every row.
				if(strWhere != null && strWhere.Length > 0)
				{ 
					strSql	+= " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_deptposition_activity");
				// Only the display captions change; the column names used by the other methods
				// stay the same.
				if(IsShowChineseColumnName)
				{
				dv.Table.Columns["deptposition_acitivityid"].Caption="职务动作编号";
				dv.Table.Columns["deptpositionid"].Caption="部门职务编号";
				dv.Table.Columns["activityid"].Caption="动作编号";
				}
			}
			catch(Exception ex)
			{
				// If the query itself throws, dv stays null; if setting a caption throws, the view
				// already fetched is still returned.
				ProcessException("检索数据集失败",ex.Message);
			}
			return dv;
		}
		#endregion
	
		#region 检索单条记录
		/// <summary>
		/// 检索单条记录 
		/// </summary>
		/// <returns>成功返回true；否则返回false</returns>
		public virtual bool Retrieve()
		{
			bool bSuccess = false;
			try
			{
				// Uses the key currently held in DEPTPOSITION_ACITIVITYID, so set it before
				// calling.
				string strSql = "SELECT deptposition_acitivityid,deptpositionid,activityid FROM t_deptposition_activity WHERE deptposition_acitivityid='" + StringConvert.ToSqlString(DEPTPOSITION_ACITIVITYID) + "'";
				object[] values = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				// A null result means no matching row: the method returns false and leaves the
				// properties unchanged. A DBNull column becomes an empty string through ToString.
				if(values != null)
				{
				DEPTPOSITION_ACITIVITYID = values[0].ToString();
				DEPTPOSITIONID = values[1].ToString();
				ACTIVITYID = values[2].ToString();
				bSuccess = true;
				}
			}
			catch (Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bSuccess;
		}
		#endregion
		#region 根据条件查询记录数
		/// <summary>
		/// 根据条件查询记录数
		/// </summary>
		/// <param name="strWhere"></param>
		/// <returns>记录数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_deptposition_activity";
				if(strWhere != null && strWhere.Length > 0)
				{
					strSql	+= " WHERE " + strWhere;
				}
				object[]	values	= DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(values != null)
				{
					// -1 below means failure or no result, which keeps it apart from a real count
					// of 0.
					return Convert.ToInt32(values[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return -1;
		}
		#endregion
		#region 删除单条记录
		/// <summary>
		/// 删除单条记录
		/// </summary>
		/// <returns>成功返回true；否则返回false</returns>
		public virtual bool Delete()
		{
		bool bSuccess = false;
		// A null or empty key returns false without touching the database. true means the
		// statement ran, not that a row existed.
		if(DEPTPOSITION_ACITIVITYID != null && DEPTPOSITION_ACITIVITYID.Length > 0)
		{
			try
			{
				string strSql = "DELETE FROM t_deptposition_activity WHERE deptposition_acitivityid='" + StringConvert.ToSqlString(DEPTPOSITION_ACITIVITYID) + "'";
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bSuccess = true;
			}   
			catch(Exception ex)
			{
				ProcessException("删除记录失败",ex.Message);
			}
		}
		return bSuccess;
		}
		#endregion
		#region 根据条件删除记录
		/// <summary>
		/// 根据条件删除记录
		/// </summary>
		/// <param name="strWhere"></param>
		/// <returns>成功返回true；否则返回false</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
		bool bSuccess = false;
		try
			{
				string strSql = "DELETE FROM t_deptposition_activity";
				// With a null or empty condition, every row of the table is deleted.
				if(strWhere != null && strWhere.Length > 0)
				{
					strSql	+= " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bSuccess = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
		return bSuccess;
		}
		#endregion
		#region 更新单条记录
		/// <summary>
		/// 更新单条记录 
		/// </summary>
		/// <returns>成功返回true；否则返回false</returns>
		public virtual bool Update()
		{	
			bool bSuccess = false;
			// With no key, the record is treated as new: Insert assigns a key from NewID and
			// writes the row.
			if(DEPTPOSITION_ACITIVITYID == null || DEPTPOSITION_ACITIVITYID.Trim().Length == 0)
				return Insert();
			string strSql = "UPDATE t_deptposition_activity SET ";
			// The return above rules out a blank key, so this branch always runs. The SET list
			// therefore always opens with the key assigned to itself, which lets each later item
			// start with a comma.
			if(DEPTPOSITION_ACITIVITYID != null && DEPTPOSITION_ACITIVITYID.Trim().Length > 0)
			{
				strSql	+= "deptposition_acitivityid='" + StringConvert.ToSqlString(DEPTPOSITION_ACITIVITYID) + "'";
			}
			// A null DEPTPOSITIONID leaves the column unchanged, while an empty string writes ''.
			// ACTIVITYID is skipped when null or blank. Example: key A1, DEPTPOSITIONID D1,
			// ACTIVITYID null gives SET deptposition_acitivityid='A1',deptpositionid='D1' WHERE
			// deptposition_acitivityid='A1'.
			if(DEPTPOSITIONID != null)
			{
				strSql	+= ",";
				strSql	+= "deptpositionid='" + StringConvert.ToSqlString(DEPTPOSITIONID) + "'";
			}
			if(ACTIVITYID != null && ACTIVITYID.Trim().Length > 0)
			{
				strSql	+= ",";
				strSql	+= "activityid='" + StringConvert.ToSqlString(ACTIVITYID) + "'";
			}
			strSql += " WHERE deptposition_acitivityid='" + StringConvert.ToSqlString(DEPTPOSITION_ACITIVITYID) + "'";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bSuccess = true;
			}
			catch (Exception e)
			{
				ProcessException("更新记录失败",e.Message);
			}
			return bSuccess;
		}
		#endregion
		#region 批量更新记录
		/// <summary>
		/// 批量更新DataView中的记录
		/// </summary>
		/// <param name="dv"></param>
		/// <returns>成功返回true；否则返回false</returns>
		public virtual bool UpdateRows(DataView dv)
		{
		bool bSuccess = false;
		try
		{
			// The column list holds the names from Deptposition_ActivityEnColumn.Columns that
			// exist in dv's table, in that array's order. It includes the key column, so the key
			// is also written in UPDATE and INSERT.
			ArrayList columns = new ArrayList();
			for(int i=0; i < Deptposition_ActivityEnColumn.Columns.Length; i++ )
			{
				if(dv.Table.Columns[Deptposition_ActivityEnColumn.Columns[i]] != null)
				{
					columns.Add(Deptposition_ActivityEnColumn.Columns[i]);
				}
			}
			
			// All statements below share one transaction, committed at the end or rolled back in
			// the catch.
			DBAccessFactory.GetDBAccess(null).BeginTransaction();

			//修改记录
			dv.RowStateFilter = DataViewRowState.ModifiedCurrent; 
			for(int i=0; i < dv.Count; i++)
			{
				// Modified rows with a blank key are skipped. Values are trimmed, and a blank
				// value is written as null.
				if (dv[i]["deptposition_acitivityid"].ToString().Trim().Length > 0)
				{
					string strSql = "UPDATE t_deptposition_activity SET ";
					for(int j=0;j<columns.Count; j++)
					{
						if(j>0) strSql += ",";
						if(dv[i][columns[j].ToString()].ToString().Trim().Length == 0)
							strSql += columns[j] + "=null";
						else
							strSql += columns[j] + "='" + StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString().Trim()) + "'";
					}
					strSql += " WHERE deptposition_acitivityid='" + StringConvert.ToSqlString(dv[i]["deptposition_acitivityid"].ToString()) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
			}
			//插入记录
			dv.RowStateFilter = DataViewRowState.Added;
		    for(int i=0; i < dv.Count; i++)
			{
				string strSql = "INSERT INTO t_deptposition_activity (";
				for(int j=0;j<columns.Count; j++)
				{
					if(j>0) strSql += ",";
					strSql += columns[j];
				}
				strSql += ") VALUES (";
				// A blank key is filled from NewID before the VALUES list is built, so the
				// generated key is both inserted and written back into the row. Blankness is
				// tested after trimming, but the value is written untrimmed.
				if(dv[i]["deptposition_acitivityid"].ToString().Length == 0)
				{
					dv[i]["deptposition_acitivityid"] = NewID;
				}
				for(int j=0;j<columns.Count; j++)
				{
					if(j>0) strSql += ",";
					if(dv[i][columns[j].ToString()].ToString().Trim().Length == 0)
						strSql += "null";
					else
						strSql += "'" + StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) + "'";
				}
				strSql += ")";
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
			}
		  //删除记录
			dv.RowStateFilter = DataViewRowState.Deleted;
		    for(int i=0; i < dv.Count; i++)
			{
				// Under the Deleted filter each row view reads the row's original values. Setting
				// IDValue here retargets Delete and leaves the last deleted key on this object.
				IDValue = dv[i]["deptposition_acitivityid"].ToString();
				// Delete returns false on a blank key or after logging its own error; throwing
				// turns either case into a rollback of the whole batch.
				if(!Delete()) throw new Exception("删除记录失败");		
			}
			
			// The row states in dv are not accepted here, so the same changes still show under
			// these filters after return.
			DBAccessFactory.GetDBAccess(null).EndTransaction(true);
			bSuccess = true;
	    }
		catch (Exception ex)
		{
		    // Reached on any exception, including the throw from a failed Delete, so no part of
		    // the batch is committed.
		    DBAccessFactory.GetDBAccess(null).EndTransaction(false);
			ProcessException("更新多条记录失败",ex.Message);
		} 
		// Runs on both success and failure, leaving dv showing its current rows.
		dv.RowStateFilter = DataViewRowState.CurrentRows;
		return bSuccess;
		}
		#endregion
	
		#region 新增单条记录
		/// <summary>
		/// 新增单条记录 
		/// </summary>
		/// <returns>成功返回true；否则返回false</returns>
		public virtual bool Insert()
		{
					
		bool bSuccess = false;
		// Any key set beforehand is replaced; to insert with a chosen key, set NewID rather than
		// DEPTPOSITION_ACITIVITYID. On failure the generated key stays in the field.
		DEPTPOSITION_ACITIVITYID = NewID;
		string strSql = "INSERT INTO t_deptposition_activity(";
		string strSqlValue = ") VALUES (";
		if(DEPTPOSITION_ACITIVITYID != null && DEPTPOSITION_ACITIVITYID.Trim().Length > 0)
		{
			strSql += "deptposition_acitivityid";
			strSqlValue += "'" + StringConvert.ToSqlString(DEPTPOSITION_ACITIVITYID) + "'";
		}
		// A null DEPTPOSITIONID leaves the column out of the INSERT, while an empty string writes
		// ''. ACTIVITYID is left out when null or blank.
		if(DEPTPOSITIONID != null)
		{
			strSql += ",";
			strSqlValue += ",";
			strSql += "deptpositionid";
			strSqlValue += "'" + StringConvert.ToSqlString(DEPTPOSITIONID) + "'";
		}
		if(ACTIVITYID != null && ACTIVITYID.Trim().Length > 0)
		{
			strSql += ",";
			strSqlValue += ",";
			strSql += "activityid";
			strSqlValue += "'" + StringConvert.ToSqlString(ACTIVITYID) + "'";
		}
		strSql = strSql + strSqlValue + ")";    
		try
		{
			DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
			bSuccess = true;
		}
		catch (Exception e)
		{
			ProcessException("插入记录失败",e.Message);
		}
		return bSuccess;
		}
		#endregion
		#region 批量新增DataView中的记录
		/// <summary>
		/// 批量新增DataView中的记录
		/// </summary>
		/// <param name="dv"></param>
		/// <returns>成功返回true；否则返回false</returns>
		public virtual bool InsertRows(DataView dv)
		{
		bool bSuccess = false;
		try
		{
			ArrayList columns = new ArrayList();
			// As in UpdateRows, the column list is the intersection with dv's columns, key
			// included, so a key already in a row is inserted as given.
			for(int i=0; i < Deptposition_ActivityEnColumn.Columns.Length; i++ )
			{
				if(dv.Table.Columns[Deptposition_ActivityEnColumn.Columns[i]] != null)
				{
					//插入时支持指定keyid
					columns.Add(Deptposition_ActivityEnColumn.Columns[i]);
				}
			}
			
			
			DBAccessFactory.GetDBAccess(null).BeginTransaction();

			//插入记录
		    for(int i=0; i < dv.Count; i++)
			{
				string strSql = "INSERT INTO t_deptposition_activity (";
				for(int j=0; j<columns.Count; j++)
				{
					if(j>0) strSql += ",";
					strSql += columns[j];
				}
				strSql += ") VALUES (";
				// Each row with a blank key makes a separate NewID call, so a value preset on
				// NewID goes only to the first such row.
				if(dv[i]["deptposition_acitivityid"]==null || dv[i]["deptposition_acitivityid"].ToString().Length == 0)
				{
					dv[i]["deptposition_acitivityid"] = NewID;
				}
				for(int j=0; j<columns.Count; j++)
				{
					if(j>0) strSql += ",";
					if(dv[i][columns[j].ToString()].ToString().Trim().Length == 0)
						strSql += "null";
					else
						strSql += "'" + StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) + "'";
				}
				strSql += ")";
				// Rows are taken through dv's current RowStateFilter, and all are inserted
				// whatever their row state.
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
			}
			DBAccessFactory.GetDBAccess(null).EndTransaction(true);
			bSuccess = true;
	    }
		catch (Exception ex)
		{
		    // Any failed statement rolls back every row inserted before it in this call. Keys
		    // already written into dv rows stay there.
		    DBAccessFactory.GetDBAccess(null).EndTransaction(false);
			ProcessException("新增多条记录失败",ex.Message);
		} 
		return bSuccess;
		}
		#endregion
	}
}
