/*
 * Maps one row of table t_deptposition to eight string fields and reads and writes it with SQL
 * text built by hand. It follows the same pattern as the other business object: single-record
 * methods use the key in deptpositionid, and errors go through FireBusinessError to the log. It
 * differs in several places. UpdateRows keeps the key out of its column list and supplies it
 * itself, and both batch methods take keys in bulk from GetNewIds. Insert clears the key when it
 * fails. Both batch methods call AcceptChanges after a commit. InsertRows refuses a null or empty
 * view.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using etier.business;
using etier.business.common;
using etier.db;
using etier.util;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	/// t_deptposition 类。
	/// </summary>

	public class DefaultDeptPositionBO:DefaultDeptPositionBI, BusinessInterface, BaseBI
  {

    /// <summary>
    /// Key of the current row, shared by DEPTPOSITIONID and IDValue, so setting either changes
    /// which row Retrieve, Delete and Update use.
    /// </summary>
    private string deptpositionid;
    private string deptid;
    private string positionname;
    private string description;
    private string documentid;
    private string establishment;
    private string showalarm;
    private string autorecruit;
    /// <summary>
    /// One-shot preset key, consumed and cleared by the NewID getter.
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
    public DefaultDeptPositionBO()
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
			// The message goes first and the operation text second, matching the
			// BusinessErrorEventArgs constructor order used here rather than this method's
			// parameter order.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		/// <summary>
		/// 错误处理事件
		/// </summary>
		protected  void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Only the message reaches the log; the operation text is dropped.
			Log.AddLog(e.ErrMsg);
		}
		#endregion
		#region 业务公共属性
		/// <summary>
		/// DEPTPOSITIONID 属性
		/// </summary>
		public string DEPTPOSITIONID
		{
			get{return deptpositionid;}
			set{deptpositionid = value;}
		}
		/// <summary>
		/// DEPTID 属性
		/// </summary>
		public string DEPTID
		{
			get{return deptid;}
			set{deptid = value;}
		}
		/// <summary>
		/// POSITIONNAME 属性
		/// </summary>
		public string POSITIONNAME
		{
			get{return positionname;}
			set{positionname = value;}
		}
		/// <summary>
		/// DESCRIPTION 属性
		/// </summary>
		public string DESCRIPTION
		{
			get{return description;}
			set{description = value;}
		}
		/// <summary>
		/// DOCUMENTID 属性
		/// </summary>
		public string DOCUMENTID
		{
			get{return documentid;}
			set{documentid = value;}
		}
		/// <summary>
		/// ESTABLISHMENT 属性
		/// </summary>
		public string ESTABLISHMENT
		{
			get{return establishment;}
			set{establishment = value;}
		}
		/// <summary>
		/// SHOWALARM 属性
		/// </summary>
		public string SHOWALARM
		{
			get{return showalarm;}
			set{showalarm = value;}
		}
		/// <summary>
		/// AUTORECRUIT 属性
		/// </summary>
		public string AUTORECRUIT
		{
			get{return autorecruit;}
			set{autorecruit = value;}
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
			get{return deptpositionid;}
			set{deptpositionid = value;}
		}

		/// <summary>
		/// 生成一个新的编号，在表 t_DeptPosition 里保证唯一
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// A preset value is returned once and then cleared; otherwise GetNewId supplies a
				// fresh key for t_deptposition. Example: NewID = "P9"; the first read gives "P9",
				// the next asks the database.
				if(newid == null)
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_deptposition");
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
				string strSql = "SELECT deptpositionid,deptid,positionname,description,documentid,establishment,showalarm,autorecruit FROM t_deptposition";
				// strWhere is appended verbatim after WHERE; null or empty returns every row.
				if(strWhere != null && strWhere.Length > 0)
				{ 
					strSql	+= " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_deptposition");
				// Only captions are set; column names stay as selected, which UpdateRows and
				// InsertRows rely on.
				if(IsShowChineseColumnName)
				{
				dv.Table.Columns["deptpositionid"].Caption="部门职务编号";
				dv.Table.Columns["deptid"].Caption="部门编号";
				dv.Table.Columns["positionname"].Caption="职务名称";
				dv.Table.Columns["description"].Caption="岗级";
				dv.Table.Columns["documentid"].Caption="文档编号";
				dv.Table.Columns["establishment"].Caption="编制人数";
				dv.Table.Columns["showalarm"].Caption="超编预警";
				dv.Table.Columns["autorecruit"].Caption="自动招聘";
				}
			}
			catch(Exception ex)
			{
				// dv is null if the query throws; if a caption assignment throws, the fetched view
				// is still returned.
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
				string strSql = "SELECT deptpositionid,deptid,positionname,description,documentid,establishment,showalarm,autorecruit FROM t_deptposition WHERE deptpositionid='" + StringConvert.ToSqlString(DEPTPOSITIONID) + "'";
				object[] values = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				// No row gives false and leaves the properties unchanged. DBNull values become
				// empty strings, which Update then writes back as ''.
				if(values != null)
				{
				DEPTPOSITIONID = values[0].ToString();
				DEPTID = values[1].ToString();
				POSITIONNAME = values[2].ToString();
				DESCRIPTION = values[3].ToString();
				DOCUMENTID = values[4].ToString();
				ESTABLISHMENT = values[5].ToString();
				SHOWALARM = values[6].ToString();
				AUTORECRUIT = values[7].ToString();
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
				string strSql = "SELECT COUNT(*) FROM t_deptposition";
				if(strWhere != null && strWhere.Length > 0)
				{
					strSql	+= " WHERE " + strWhere;
				}
				object[]	values	= DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(values != null)
				{
					// -1 after this stands for failure or no result, distinct from a count of 0.
					return Convert.ToInt32(values[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件查询记录数失败",ex.Message);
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
		// A null or empty key returns false without a query. true means the DELETE ran, even if no
		// row matched.
		if(DEPTPOSITIONID != null && DEPTPOSITIONID.Length > 0)
		{
			try
			{
				string strSql = "DELETE FROM t_deptposition WHERE deptpositionid='" + StringConvert.ToSqlString(DEPTPOSITIONID) + "'";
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
				string strSql = "DELETE FROM t_deptposition";
				// With a null or empty condition, every row of t_deptposition is deleted.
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
			// A blank key makes this a new record: Insert generates the key and writes the row.
			if(DEPTPOSITIONID == null || DEPTPOSITIONID.Trim().Length == 0)
				return Insert();
			string strSql = "UPDATE t_deptposition SET ";
			// Always true after the check above, so the SET list always starts with the key
			// assigned to itself and each later item can begin with a comma.
			if(DEPTPOSITIONID != null)
			{
				strSql	+= "deptpositionid='" + StringConvert.ToSqlString(DEPTPOSITIONID) + "'";
			}
			// Each column is written only when its property is non-null, so null means "leave as
			// is" and an empty string writes ''. ESTABLISHMENT is also skipped when blank.
			// Example: key P1, POSITIONNAME "Clerk", the rest null gives SET
			// deptpositionid='P1',positionname='Clerk' WHERE deptpositionid='P1'.
			if(DEPTID != null)
			{
				strSql	+= ",";
				strSql	+= "deptid='" + StringConvert.ToSqlString(DEPTID) + "'";
			}
			if(POSITIONNAME != null)
			{
				strSql	+= ",";
				strSql	+= "positionname='" + StringConvert.ToSqlString(POSITIONNAME) + "'";
			}
			if(DESCRIPTION != null)
			{
				strSql	+= ",";
				strSql	+= "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			if(DOCUMENTID != null)
			{
				strSql	+= ",";
				strSql	+= "documentid='" + StringConvert.ToSqlString(DOCUMENTID) + "'";
			}
			if(ESTABLISHMENT != null && ESTABLISHMENT.Trim().Length > 0)
			{
				strSql	+= ",";
				strSql	+= "establishment='" + StringConvert.ToSqlString(ESTABLISHMENT) + "'";
			}
			if(SHOWALARM != null)
			{
				strSql	+= ",";
				strSql	+= "showalarm='" + StringConvert.ToSqlString(SHOWALARM) + "'";
			}
			if(AUTORECRUIT != null)
			{
				strSql	+= ",";
				strSql	+= "autorecruit='" + StringConvert.ToSqlString(AUTORECRUIT) + "'";
			}
			strSql += " WHERE deptpositionid='" + StringConvert.ToSqlString(DEPTPOSITIONID) + "'";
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
			ArrayList columns = new ArrayList();
			for(int i=0; i < DeptPositionEnColumn.Columns.Length; i++ )
			{
				// The key is kept out of the list, so UPDATE never rewrites it and INSERT adds it
				// separately as the first column.
				if(DeptPositionEnColumn.Columns[i] != "deptpositionid" && dv.Table.Columns[DeptPositionEnColumn.Columns[i]] != null)
				{
					//全部更新不修改keyid
					columns.Add(DeptPositionEnColumn.Columns[i]);
				}
			}
			
			DBAccessFactory.GetDBAccess(null).BeginTransaction();

			//修改记录
			dv.RowStateFilter = DataViewRowState.ModifiedCurrent; 
			for(int i=0; i < dv.Count; i++)
			{
				// Modified rows with a blank key are skipped. Values are trimmed, and blank ones
				// are set to null.
				if (dv[i]["deptpositionid"].ToString().Trim().Length > 0)
				{
					string strSql = "UPDATE t_deptposition SET ";
					for(int j=0;j<columns.Count; j++)
					{
						if(j>0) strSql += ",";
						if(dv[i][columns[j].ToString()].ToString().Trim().Length == 0)
							strSql += columns[j] + "=null";
						else
							strSql += columns[j] + "='" + StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString().Trim()) + "'";
					}
					strSql += " WHERE deptpositionid='" + StringConvert.ToSqlString(dv[i]["deptpositionid"].ToString()) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
			}
			//插入记录
			dv.RowStateFilter = DataViewRowState.Added;
			// Keys are only requested when there are added rows, one per row. Row i takes
			// newIds[i] only if its own key is blank, so ids fetched for rows that already have a
			// key go unused.
			if(dv.Count > 0)
			{
				string[] newIds = DBAccessFactory.GetDBAccess(null).GetNewIds("t_deptposition",dv.Count);
				for(int i=0; i < dv.Count; i++)
				{
					// The key column is always first; the column list follows, each item after a
					// comma.
					string strSql = "INSERT INTO t_deptposition (deptpositionid";
					for(int j=0;j<columns.Count; j++)
					{
						strSql += ",";
						strSql += columns[j];
					}
					//生成主键ID
					if(dv[i]["deptpositionid"].ToString().Length == 0)
					{
						dv[i]["deptpositionid"] = newIds[i];
					}
					// The key is read after the blank check, so a generated key is both inserted
					// and written back into the row.
					strSql += ") VALUES ('"+StringConvert.ToSqlString(dv[i]["deptpositionid"].ToString())+"'";
					for(int j=0;j<columns.Count; j++)
					{
						strSql += ",";
						// Blankness is tested on the trimmed value, but non-blank values are
						// inserted untrimmed, unlike the UPDATE branch.
						if(dv[i][columns[j].ToString()].ToString().Trim().Length == 0)
							strSql += "null";
						else
							strSql += "'" + StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) + "'";
					}
					strSql += ")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
			}
		  //删除记录
			dv.RowStateFilter = DataViewRowState.Deleted;
		    for(int i=0; i < dv.Count; i++)
			{
				// Deleted rows expose their original values, from which the key is read. Assigning
				// IDValue points Delete at that key and leaves it on this object afterwards.
				IDValue = dv[i]["deptpositionid"].ToString();
				// A false from Delete, caused by a blank key or a logged database error, becomes
				// an exception, so the whole batch rolls back.
				if(!Delete()) throw new Exception("删除记录失败");		
			}
			
			DBAccessFactory.GetDBAccess(null).EndTransaction(true);
            // Accepted only after the commit: added and modified rows become Unchanged and deleted
            // rows leave the table. After a rollback the changes stay pending in dv.
            dv.Table.AcceptChanges();
			bSuccess = true;
	    }
		catch (Exception ex)
		{
		    DBAccessFactory.GetDBAccess(null).EndTransaction(false);
			ProcessException("更新多条记录失败",ex.Message);
		} 
		// Runs on both success and failure, restoring the default view of current rows.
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
		// Any key set beforehand is overwritten; a chosen key must be supplied through NewID.
		DEPTPOSITIONID = NewID;
		string strSql = "INSERT INTO t_deptposition(";
		string strSqlValue = ") VALUES (";
		// Only null properties are left out of the INSERT. ESTABLISHMENT is also left out when
		// blank, and an empty string elsewhere inserts ''.
		if(DEPTPOSITIONID != null)
		{
			strSql += "deptpositionid";
			strSqlValue += "'" + StringConvert.ToSqlString(DEPTPOSITIONID) + "'";
		}
		if(DEPTID != null)
		{
			strSql += ",";
			strSqlValue += ",";
			strSql += "deptid";
			strSqlValue += "'" + StringConvert.ToSqlString(DEPTID) + "'";
		}
		if(POSITIONNAME != null)
		{
			strSql += ",";
			strSqlValue += ",";
			strSql += "positionname";
			strSqlValue += "'" + StringConvert.ToSqlString(POSITIONNAME) + "'";
		}
		if(DESCRIPTION != null)
		{
			strSql += ",";
			strSqlValue += ",";
			strSql += "description";
			strSqlValue += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
		}
		if(DOCUMENTID != null)
		{
			strSql += ",";
			strSqlValue += ",";
			strSql += "documentid";
			strSqlValue += "'" + StringConvert.ToSqlString(DOCUMENTID) + "'";
		}
		if(ESTABLISHMENT != null && ESTABLISHMENT.Trim().Length > 0)
		{
			strSql += ",";
			strSqlValue += ",";
			strSql += "establishment";
			strSqlValue += "'" + StringConvert.ToSqlString(ESTABLISHMENT) + "'";
		}
		if(SHOWALARM != null)
		{
			strSql += ",";
			strSqlValue += ",";
			strSql += "showalarm";
			strSqlValue += "'" + StringConvert.ToSqlString(SHOWALARM) + "'";
		}
		if(AUTORECRUIT != null)
		{
			strSql += ",";
			strSqlValue += ",";
			strSql += "autorecruit";
			strSqlValue += "'" + StringConvert.ToSqlString(AUTORECRUIT) + "'";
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
        // A failed insert clears the key, so the object does not keep a key for a row that was
        // never written, and a later Update goes to Insert again.
        if(!bSuccess)
        {
            IDValue=null;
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
        // An empty request returns false without logging, so false here does not always mean an
        // error was reported.
        if(dv == null || dv.Count == 0)
        {
            return false;
        }
		try
		{
			ArrayList columns = new ArrayList();
            // One key per row is fetched before the transaction begins and matched by index; rows
            // that already have a key keep it, and their fetched id goes unused.
            string[] newids = DBAccessFactory.GetDBAccess(null).GetNewIds("t_deptposition",dv.Count);
			for(int i=0; i < DeptPositionEnColumn.Columns.Length; i++ )
			{
				// Unlike UpdateRows, the key column stays in the list, so keys given in dv are
				// inserted as they are.
				if(dv.Table.Columns[DeptPositionEnColumn.Columns[i]] != null)
				{
					//插入时支持指定keyid
					columns.Add(DeptPositionEnColumn.Columns[i]);
				}
			}
			
			
			DBAccessFactory.GetDBAccess(null).BeginTransaction();

			//插入记录
		    for(int i=0; i < dv.Count; i++)
			{
				string strSql = "INSERT INTO t_deptposition (";
				for(int j=0; j<columns.Count; j++)
				{
					if(j>0) strSql += ",";
					strSql += columns[j];
				}
				strSql += ") VALUES (";
				if(dv[i]["deptpositionid"]==null || dv[i]["deptpositionid"].ToString().Length == 0)
				{
					dv[i]["deptpositionid"] = newids[i];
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
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
			}
			
			DBAccessFactory.GetDBAccess(null).EndTransaction(true);
            // After the commit, the inserted rows are marked Unchanged, so a later UpdateRows on
            // the same view will not insert them again.
            dv.Table.AcceptChanges();
			bSuccess = true;
	    }
		catch (Exception ex)
		{
		    // Any failed statement rolls back all rows of this call, but keys already placed in dv
		    // rows remain and the rows stay in their earlier state.
		    DBAccessFactory.GetDBAccess(null).EndTransaction(false);
			ProcessException("新增多条记录失败",ex.Message);
		} 
		return bSuccess;
		}
		#endregion
	}
}
