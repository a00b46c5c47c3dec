/*
 * Reads and writes rows of t_wantprogram, holding one row as seven string properties keyed by
 * deptpositionid, which IDValue also exposes. SQL text is built by concatenation and run through
 * DBAccessFactory.GetDBAccess(). Retrieve, Delete and Update act on the row matching the current
 * key. Insert stores a new row under an id from NewID. The query, count and delete-by-condition
 * methods append a caller's WHERE text. UpdateRows and InsertRows replay a DataView's changes in
 * one transaction, using the WantProgramEnColumn.Columns entries present in the view. Caught
 * exceptions go to ProcessException, which raises FireBusinessError, whose handler from the
 * constructor logs the message; methods then return false, -1 or null.
 */
namespace humanresource.business.bo
{
	using System;
	using etier.business;
	using etier.db;
	using System.Collections;
	using System.Data;
	using etier.util;
	using etier.business.common;
	using humanresource.business.bi;
	
	
	///<summary>
	///岗位需求表数据操作
	///</summary>
	public class DefaultWantProgramBO : humanresource.business.bi.DefaultWantProgramBI
	{
		#region 变量定义
	    /// <summary>
	    /// Key of the record, shared with IDValue; Retrieve, Delete and Update filter on it, and
	    /// Insert overwrites it with NewID.
	    /// </summary>
	    private string deptpositionid;
	    /// <summary>
	    /// inreasoncout and rcount are the two fields that Update and Insert leave out when they
	    /// are blank, not only when null; the other non-key fields are left out only when null.
	    /// </summary>
	    private string inreasoncout;
	    private string rcount;
	    private string degreedesire;
	    private string agedesire;
	    private string programcount;
	    private string description;

		/// <summary>
		/// Optional preset id used by NewID: when non-null, the next NewID read returns it and
		/// resets it to null, so it serves a single insert.
		/// </summary>
		private string newid;
		#endregion

		#region "接口事件实现"
		public event BusinessErrorEventHandler FireBusinessError;

		public DefaultWantProgramBO()
		{
			// Subscribing here gives the event a handler before any method can fail, so
			// ProcessException can invoke it without a null check and caught errors reach the log.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		
		///<summary>
		/// 抛出业务错误事件
		///</summary>
		///<param name="strOperateInfo">操作信息</param>
		///<param name="strErrMsg">错误描述</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// The event arguments take the error text first and the operation description second,
			// the reverse of this method's parameter order.
			FireBusinessError(this, new BusinessErrorEventArgs (strErrMsg, strOperateInfo));
		}
		
		///<summary>
		///实现业务接口的错误事件
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		protected void OnFireBusinessError (object sender, BusinessErrorEventArgs e)
		{
			// Only the error text is logged; the operation description is dropped.
			Log.AddLog (e.ErrMsg);
		}

		#endregion

		#region "业务接口属性实现"
		public string DEPTPOSITIONID
		{
			get { return this.deptpositionid; }
			set { this.deptpositionid = value; }
		}
	        
		public string INREASONCOUT
		{
			get { return this.inreasoncout; }
			set { this.inreasoncout = value; }
		}
	        
		public string RCOUNT
		{
			get { return this.rcount; }
			set { this.rcount = value; }
		}
	        
		public string DEGREEDESIRE
		{
			get { return this.degreedesire; }
			set { this.degreedesire = value; }
		}
	        
		public string AGEDESIRE
		{
			get { return this.agedesire; }
			set { this.agedesire = value; }
		}
	        
		public string PROGRAMCOUNT
		{
			get { return this.programcount; }
			set { this.programcount = value; }
		}
	        
		public string DESCRIPTION
		{
			get { return this.description; }
			set { this.description = value; }
		}

		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions on all seven columns unless
		/// a caller turns this off first.
		/// </summary>
		private bool bChinese = true;
		public bool IsShowChineseColumnName
		{
			get { return bChinese; }
			set { bChinese = value; }
		}

		#endregion

		#region IDValue
		/// <summary>
		/// Alias of DEPTPOSITIONID over the same field, so setting IDValue and then calling Delete
		/// removes the row with that key; UpdateRows relies on this for deleted rows.
		/// </summary>
		public string IDValue
		{
			get{return this.deptpositionid;}
			set{this.deptpositionid = value;}
		}

		public string NewID
		{
			get
			{
				// With no preset id, each read asks the database layer for a new t_wantprogram id,
				// so reading twice makes two requests. A preset id is handed out once and then
				// cleared, and the next read falls back to the database.
				if(newid == null)
				{
					return (DBAccessFactory.GetDBAccess().GetNewId("t_wantprogram"));
				}
				string t = newid;
				newid = null;
				return t;
			}
			set{newid = value;}
		}

		#endregion
		
		///<summary>
		///根据strWhere包含的过滤条件进行检索. 若strWhere为空，则检索所有记录
		///</summary>
		///<param name="strWhere">检索条件</param>
		///<returns>DataView对象.检索数据记录集</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView myView = null;
			try
			{
				string strSQL = "SELECT " +
	 					"deptpositionid,inreasoncout,rcount,degreedesire,agedesire,programcount,description " + 
	 					"FROM t_wantprogram";
				// A null or empty condition returns every row; otherwise the text is appended
				// after WHERE unchanged, so it must already be valid SQL for this table.
				if (strWhere != null && strWhere.Length > 0)
				{
					strSQL = strSQL + " WHERE " + strWhere;
				}
				myView = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "t_wantprogram");
				// Captions change only display names; UpdateRows and InsertRows still look columns
				// up by their lower-case English names.
				if (IsShowChineseColumnName)
				{
					myView.Table.Columns["deptpositionid"].Caption = "部门职务编号";
					myView.Table.Columns["inreasoncout"].Caption = "合理人数";
					myView.Table.Columns["rcount"].Caption = "缺口人数";
					myView.Table.Columns["degreedesire"].Caption = "文化要求";
					myView.Table.Columns["agedesire"].Caption = "年龄要求";
					myView.Table.Columns["programcount"].Caption = "计划人数";
					myView.Table.Columns["description"].Caption = "描述";
				}
			}
			catch(Exception e)
			{
				// When the query fails before a view is returned, the method returns null.
				this.ProcessException("检索数据集失败", e.Message);
			}
			return myView;
		}
		///<summary>
		///根据主键检索一个记录
		///</summary>
		///<returns>布尔值.表示是否检索成功</returns>
		public virtual bool Retrieve()
		{
			bool bResult = false;
			try
			{
				string strSQL = "SELECT " +
	 					"deptpositionid,inreasoncout,rcount,degreedesire,agedesire,programcount,description " + 
	 					"FROM t_wantprogram WHERE deptpositionid='" + StringConvert.ToSqlString(this.DEPTPOSITIONID) + "'";
				object[] values = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if (values != null)
				{
					// Values are copied by position and must follow the SELECT order; a database
					// NULL becomes an empty string through DBNull's ToString.
					this.DEPTPOSITIONID = values[0].ToString();
					this.INREASONCOUT = values[1].ToString();
					this.RCOUNT = values[2].ToString();
					this.DEGREEDESIRE = values[3].ToString();
					this.AGEDESIRE = values[4].ToString();
					this.PROGRAMCOUNT = values[5].ToString();
					this.DESCRIPTION = values[6].ToString();
					
					bResult = true;
				}
			}
			catch (Exception e)
			{
				this.ProcessException("检索单条记录失败", e.Message);
			}
			return bResult;    
		}

		///<summary>
		///根据strWhere包含的过滤条件从表中统计记录数. 
		///</summary>
		///<param name="strWhere">过滤条件</param>
		///<returns>整数.记录数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				
				string strSQL = "SELECT COUNT(*) FROM t_wantprogram";
				if (strWhere != null && strWhere.Length > 0)
				{
					strSQL = strSQL + " WHERE " + strWhere;
				}
				object[] values = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if (values != null)
				{
					// The count goes through its string form. -1 covers both an empty result and a
					// caught exception, so it never collides with a real count of 0.
					return Convert.ToInt32(values[0].ToString());
				}
			}
			catch (Exception e)
			{
				this.ProcessException("根据条件删除记录失败", e.Message);
			}
			return -1;    
		}


		///<summary>
		///根据主键删除一个记录
		///</summary>
		///<returns>布尔值.表示是否删除成功</returns>
		public virtual bool Delete()
		{
			bool bResult = false;
			// A null or empty key returns false without a database call.
			if(DEPTPOSITIONID != null && DEPTPOSITIONID.Length > 0 )
			{
				try
				{
					string strSQL = "DELETE FROM t_wantprogram" ;
				    strSQL = strSQL + " WHERE deptpositionid='" + StringConvert.ToSqlString(this.DEPTPOSITIONID) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bResult = true;
				}
				catch (Exception e)
				{
					this.ProcessException("删除记录失败", e.Message);
				}
			}
			return bResult;    
		}
	    
		///<summary>
		///基于主键的删除记录. 根据strWhere包含的过滤条件删除相应记录
		///</summary>
		///<returns>布尔值.表示是否删除成功</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult = false;
			try
			{
				string strSQL = "DELETE FROM t_wantprogram";
				if (strWhere != null && strWhere.Length > 0)
				{
					// With a null or empty condition there is no WHERE clause and every row of
					// t_wantprogram is deleted.
					strSQL = strSQL + " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bResult = true;
			}
			catch (Exception e)
			{
				this.ProcessException("根据条件删除记录失败", e.Message);
			}
			return bResult;    
		}

		///<summary>
		///按照实体类进行修改数据库记录. 若实体类的复合主键域标识对象为空时,则调用Insert()方法插入一条新记录
		///根据复合主键是否为空来确定是更新还是插入
		///</summary>
		///<returns>布尔值.表示是否更新成功</returns>
		public virtual bool Update()
		{
			bool bResult = false;
			// A non-blank key selects the UPDATE path; a null, empty or whitespace key hands the
			// call to Insert, which assigns a new id.
			if (DEPTPOSITIONID != null && DEPTPOSITIONID.Trim().Length > 0)
			{
				string strSQL = "UPDATE t_wantprogram SET ";	
				// This repeats part of the outer test, so inside this branch the key always opens
				// the SET list and each later field adds a leading comma.
				if (this.DEPTPOSITIONID != null)
				{
					strSQL = strSQL + "deptpositionid='" + StringConvert.ToSqlString(this.DEPTPOSITIONID) + "'";
				}
				// inreasoncout and rcount are skipped when null, empty or whitespace and keep
				// their stored values; the remaining fields are skipped only when null, so an
				// empty string writes ''. For example, key k, INREASONCOUT blank, RCOUNT 3 and the
				// rest null give UPDATE t_wantprogram SET deptpositionid='k',rcount='3' WHERE
				// deptpositionid='k'.
				if (this.INREASONCOUT != null && this.INREASONCOUT.Trim().Length > 0)
				{
					strSQL += ",";
					strSQL = strSQL + "inreasoncout='" + StringConvert.ToSqlString(this.INREASONCOUT) + "'";
				}
				if (this.RCOUNT != null && this.RCOUNT.Trim().Length > 0)
				{
					strSQL += ",";
					strSQL = strSQL + "rcount='" + StringConvert.ToSqlString(this.RCOUNT) + "'";
				}
				if (this.DEGREEDESIRE != null)
				{
					strSQL += ",";
					strSQL = strSQL + "degreedesire='" + StringConvert.ToSqlString(this.DEGREEDESIRE) + "'";
				}
				if (this.AGEDESIRE != null)
				{
					strSQL += ",";
					strSQL = strSQL + "agedesire='" + StringConvert.ToSqlString(this.AGEDESIRE) + "'";
				}
				if (this.PROGRAMCOUNT != null)
				{
					strSQL += ",";
					strSQL = strSQL + "programcount='" + StringConvert.ToSqlString(this.PROGRAMCOUNT) + "'";
				}
				if (this.DESCRIPTION != null)
				{
					strSQL += ",";
					strSQL = strSQL + "description='" + StringConvert.ToSqlString(this.DESCRIPTION) + "'";
				}
	
				strSQL = strSQL + " WHERE deptpositionid='" + StringConvert.ToSqlString(this.DEPTPOSITIONID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bResult = true;
				}
				catch (Exception e)
				{
					this.ProcessException("更新记录失败", e.Message);
				}
			}
			else
			{
				bResult = Insert();
			}
			return bResult;    	
		}

		///<summary>
		///更新数据表. 按照记录集中的变更内容对数据表中的记录进行更新操作
		///</summary>
		///<param name="dv">记录集对象</param>
		///<returns>布尔值.表示是否更新成功</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bResult = false;
			try
			{
				ArrayList al = new ArrayList();
				// Only columns named in WantProgramEnColumn.Columns that also exist in the view's
				// table are written, in that list's order.
				for(int i=0; i < WantProgramEnColumn.Columns.Length; i ++)
				{
					if(dv.Table.Columns[WantProgramEnColumn.Columns[i]] != null)
					{
						al.Add(WantProgramEnColumn.Columns[i]);
					}
				}
				// All three passes share one transaction; any exception skips to the catch block,
				// which rolls back with EndTransaction(false).
				DBAccessFactory.GetDBAccess().BeginTransaction();
				
				// With this filter, dv.Count and dv[i] cover only modified rows and show their
				// current values; modified rows whose key is blank are skipped.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent; 
				for (int i = 0; i < dv.Count; i ++)
				{
					if (dv[i]["deptpositionid"].ToString().Trim().Length > 0)
					{
						string strUpdateSql = "UPDATE t_wantprogram SET ";
						for(int j = 0; j < al.Count; j ++)
						{
							if(j > 0)
							{
								strUpdateSql += ",";
							}
							// Blank cells are written as null; other values are trimmed and
							// quoted.
							if(dv[i][al[j].ToString()].ToString().Trim().Length == 0)
							{
								strUpdateSql += al[j] + "=null";
							}
							else
							{
								strUpdateSql += al[j]  + "='" + StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString().Trim()) + "'";
							}
						}
						strUpdateSql += " WHERE deptpositionid='" + StringConvert.ToSqlString(dv[i]["deptpositionid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strUpdateSql);
					}
				}
				
				// Added rows with an empty key receive a NewID value written into the row itself,
				// so the value loop below and the caller's view both see it.
				dv.RowStateFilter = DataViewRowState.Added; 
				for (int i = 0; i < dv.Count; i ++)
				{
					string strInsertSql = "INSERT INTO t_wantprogram (";
					for(int j = 0; j < al.Count; j ++)
					{
						if(j > 0)
						{
							strInsertSql += ",";
						}
						strInsertSql += al[j];
					}
					strInsertSql += ") VALUES (";
				    if (dv[i]["deptpositionid"].ToString().Length == 0)
				    {
						dv[i]["deptpositionid"] = this.NewID;
					}
					for(int j = 0; j < al.Count; j ++)
					{
						if(j > 0)
						{
							strInsertSql += ",";
						}
						if(dv[i][al[j].ToString()].ToString().Trim().Length == 0)
						{
							strInsertSql += "null";
						}
						else
						{
							strInsertSql += "'" + StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString()) + "'";
						}
					}
					strInsertSql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strInsertSql);
				}
				
				// Under the Deleted filter the row views give the original values, which keeps the
				// removed rows' keys readable.
				dv.RowStateFilter = DataViewRowState.Deleted; 
				for (int i = 0; i < dv.Count; i ++)
				{
					this.IDValue = dv[i]["deptpositionid"].ToString();
					// Delete reports failure by returning false after logging; the throw converts
					// that into a rollback of the whole batch.
					if (!Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bResult = true;
			}
			catch (Exception e)
			{
                DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("更新多条记录失败", e.Message);
			}    
			// Runs after success and after failure alike, leaving the view on CurrentRows
			// regardless of the filter the caller had set.
			dv.RowStateFilter = DataViewRowState.CurrentRows; 
			return bResult;
		}

		///<summary>
		///向数据表中插入实体类中的记录
		///</summary>
		///<returns>布尔值.表示是否插入成功</returns>
		public virtual bool Insert()
		{
			bool bResult = false;
            // Any key already set is replaced by NewID: a preset id if one was set, otherwise a
            // fresh one from the database.
            this.DEPTPOSITIONID = this.NewID;
			string strSQL = "INSERT INTO t_wantprogram(";	
			string strValue = ") VALUES (";
			// The key is tested only for null here; when present it opens both the column list and
			// the value list, so each later field adds a comma to both.
			if (DEPTPOSITIONID != null)
			{
				strSQL += "deptpositionid";
				strValue = strValue + "'" + StringConvert.ToSqlString(this.DEPTPOSITIONID) + "'";
			}
			// INREASONCOUT and RCOUNT are skipped when blank, the other fields only when null.
			// With only DESCRIPTION set to x, the statement is INSERT INTO
			// t_wantprogram(deptpositionid,description) VALUES ('n','x'), where n is the id from
			// NewID.
			if (this.INREASONCOUT != null && this.INREASONCOUT.Trim().Length > 0)
			{
				strSQL += ",";
				strValue += ",";
				strSQL += "inreasoncout";
				strValue = strValue + "'" + StringConvert.ToSqlString(this.INREASONCOUT) + "'";
			}
			if (this.RCOUNT != null && this.RCOUNT.Trim().Length > 0)
			{
				strSQL += ",";
				strValue += ",";
				strSQL += "rcount";
				strValue = strValue + "'" + StringConvert.ToSqlString(this.RCOUNT) + "'";
			}
			if (this.DEGREEDESIRE != null)
			{
				strSQL += ",";
				strValue += ",";
				strSQL += "degreedesire";
				strValue = strValue + "'" + StringConvert.ToSqlString(this.DEGREEDESIRE) + "'";
			}
			if (this.AGEDESIRE != null)
			{
				strSQL += ",";
				strValue += ",";
				strSQL += "agedesire";
				strValue = strValue + "'" + StringConvert.ToSqlString(this.AGEDESIRE) + "'";
			}
			if (this.PROGRAMCOUNT != null)
			{
				strSQL += ",";
				strValue += ",";
				strSQL += "programcount";
				strValue = strValue + "'" + StringConvert.ToSqlString(this.PROGRAMCOUNT) + "'";
			}
			if (this.DESCRIPTION != null)
			{
				strSQL += ",";
				strValue += ",";
				strSQL += "description";
				strValue = strValue + "'" + StringConvert.ToSqlString(this.DESCRIPTION) + "'";
			}

			strSQL = strSQL + strValue + ")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bResult = true;
			}
			catch (Exception e)
			{
				this.ProcessException("插入记录失败", e.Message);
			}
			return bResult;    	
		}

		///<summary>
		///向数据表中插入数据集中的新增记录
		///</summary>
		///<param name="dv">记录集对象</param>
		///<returns>布尔值.表示是否插入成功</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bResult = false;
			try
			{
				ArrayList al = new ArrayList();
				for(int i=0; i < WantProgramEnColumn.Columns.Length; i ++)
				{
					if(dv.Table.Columns[WantProgramEnColumn.Columns[i]] != null)
					{
						al.Add(WantProgramEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction(); 
				
				// Every row visible under the view's current filter is inserted; the filter is
				// left alone and row states are not checked.
				for (int i = 0; i < dv.Count; i ++)
				{
					string strInsertSql = "INSERT INTO t_wantprogram (";
					for(int j = 0; j < al.Count; j ++)
					{
						if(j > 0)
						{
							strInsertSql += ",";
						}
						strInsertSql += al[j];
					}
					strInsertSql += ") VALUES (";
				    // A database NULL is DBNull rather than null, so the empty-string test is what
				    // catches it; such rows get a NewID value before their values are read.
				    if (dv[i]["deptpositionid"] == null || dv[i]["deptpositionid"].ToString().Length == 0)
				    {
						dv[i]["deptpositionid"] = this.NewID;
					}
					for(int j = 0; j < al.Count; j ++)
					{
						if(j > 0)
						{
							strInsertSql += ",";
						}
						// Blank cells become null in the VALUES list; other values are quoted as
						// they are.
						if(dv[i][al[j].ToString()].ToString().Trim().Length == 0)
						{
							strInsertSql += "null";
						}
						else
						{
							strInsertSql += "'" + StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString()) + "'";
						}
					}
					strInsertSql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strInsertSql);
				}
				// Commits once every row is inserted; a failure on any row rolls back the rows
				// inserted before it in this call.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bResult = true;
			}
			catch (Exception e)
			{
                DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("新增多条记录失败", e.Message);
			}    
			return bResult;
		}
	} // end # 岗位需求表 业务实现类
}
