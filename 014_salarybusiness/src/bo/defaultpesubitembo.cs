/*
 * Reads and writes rows of the t_pesubitem table, either as one record held in six string
 * properties or as many rows held in a DataView. The single-record methods Retrieve, Update,
 * Insert and Delete build SQL text from the properties and key on PESUBITEMID, which IDValue also
 * reads and writes. Update falls back to Insert when that key is blank, and Insert takes its key
 * from NewID. UpdateRows and InsertRows wrap their statements in one transaction from
 * DBAccessFactory.GetDBAccess() and roll it back on any exception. Exceptions caught inside the
 * methods' try blocks go through ProcessException to the FireBusinessError event, whose handler
 * logs them, so callers see only false, -1 or null.
 */
using System;
using etier.business;
using System.Data;
using etier.db;
using etier.util;
using etier.business.common;
using salary.business.bi;

#region define namespaces

namespace salary.business.bo
{
	#region Business Object DefaultPESubItemBO

	public class DefaultPESubItemBO : DefaultPESubItemBI
	{
		#region error handling

		public event BusinessErrorEventHandler FireBusinessError;

		public DefaultPESubItemBO()
		{
			// Subscribing here gives FireBusinessError this handler from construction on, so
			// unless a caller removes it, each ProcessException call reaches OnFireBusinessError.
			FireBusinessError +=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// The error text is passed first and the operation text second; the handler below logs
			// only e.ErrMsg.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}

		#endregion

		#region define property

		/// <summary> 
		/// 考核小项编号
		/// </summary> 
		private string pesubitemid = null;
		public string PESUBITEMID 
		{			
			get 
			{
				return pesubitemid;
			}
			set 
			{
				this.pesubitemid = value;
			}
		}
		/// <summary> 
		/// 考核项目编号
		/// </summary> 
		private string peitemid = null;
		public string PEITEMID 
		{			
			get 
			{
				return peitemid;
			}
			set 
			{
				this.peitemid = value;
			}
		}
		/// <summary> 
		/// 责任级别编号
		/// </summary> 
		private string pelevelid = null;
		public string PELEVELID 
		{			
			get 
			{
				return pelevelid;
			}
			set 
			{
				this.pelevelid = value;
			}
		}
		/// <summary> 
		/// 考核小项名称
		/// </summary> 
		private string pesubitemname = null;
		public string PESUBITEMNAME 
		{			
			get 
			{
				return pesubitemname;
			}
			set 
			{
				this.pesubitemname = value;
			}
		}
		/// <summary> 
		/// 权重
		/// </summary> 
		private string weighted = null;
		public string WEIGHTED 
		{			
			get 
			{
				return weighted;
			}
			set 
			{
				this.weighted = value;
			}
		}
		/// <summary> 
		/// 备注
		/// </summary> 
		private string description = null;
		public string DESCRIPTION 
		{			
			get 
			{
				return description;
			}
			set 
			{
				this.description = value;
			}
		}
		/// <summary>
		/// Defaults to true, so QueryByCondition sets the column captions unless a caller turns
		/// this off first.
		/// </summary>
		private bool bChinese = true;
		/// <summary>
		/// 获取或设置一个值，指明数据集中的列名是否用中文代替
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get
			{
				return bChinese;
			}
			set
			{
				bChinese = value;
			}
		}

		/// <summary>
		/// 获取或设置数据对象编号的值
		/// </summary>
		public string IDValue 
		{			
			// Reads and writes the same pesubitemid field as PESUBITEMID. UpdateRows sets it
			// before each Delete() call, so the object's own key changes as a side effect.
			get 
			{
				return this.pesubitemid;
			}
			set 
			{
				this.pesubitemid = value;
			}
		}

		/// <summary>
		/// One-shot value for the next generated key: once set, the next read of NewID returns it
		/// and clears it.
		/// </summary>
		private string newid = null;
		public virtual string NewID
		{
			get
			{
				// Example: after NewID = "X", the first read returns "X". The field is then back
				// to null, so a second read asks GetNewId("t_pesubitem") for a fresh value.
				if(newid != null)
				{
					string strTempNewId = newid;
					newid = null;
					return strTempNewId ;
				}
				else
					return DBAccessFactory.GetDBAccess().GetNewId("t_pesubitem");
			}
			set
			{
				this.newid = value;
			}
		}

		#endregion

		#region public functions

		/// <summary>
		/// 根据条件检索记录
		/// </summary>
		/// <param name="strWhere">检索条件，为空忽略条件</param>
		/// <returns>返回符合条件的数据集（若没有，则长度为0）</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			// Stays null if the query or the captioning throws, so on failure callers get null
			// rather than an empty view.
			DataView objDataView = null; 
			try
			{
				string strSql = "SELECT pesubitemid,peitemid,pelevelid,pesubitemname,weighted,description FROM t_pesubitem";
				// strWhere is appended verbatim after WHERE, and a null or empty value returns
				// every row of t_pesubitem.
				if(strWhere != null && strWhere.Length != 0)
					strSql = strSql + " WHERE " + strWhere;
				objDataView = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_pesubitem");
				// Only Caption changes here; ColumnName keeps the field name that UpdateRows and
				// InsertRows look columns up by.
				if(IsShowChineseColumnName)
				{
					objDataView.Table.Columns["pesubitemid"].Caption = "考核小项编号";
					objDataView.Table.Columns["peitemid"].Caption = "考核项目编号";
					objDataView.Table.Columns["pelevelid"].Caption = "责任级别编号";
					objDataView.Table.Columns["pesubitemname"].Caption = "考核小项名称";
					objDataView.Table.Columns["weighted"].Caption = "权重";
					objDataView.Table.Columns["description"].Caption = "备注";
				}
			}
			catch(Exception exc)
			{
				ProcessException("检索数据集失败", exc.Message);
			}
			return objDataView;
		}

		/// <summary>
		/// 检索单条记录
		/// </summary>
		/// <returns>成功返回true,失败返回false</returns>
		public virtual bool Retrieve()
		{
			bool bResult = false;
			try
			{
				// The key comes from PESUBITEMID, so callers set it (or IDValue) before calling.
				string strSql = "SELECT pesubitemid,peitemid,pelevelid,pesubitemname,weighted,description FROM t_pesubitem WHERE pesubitemid='" + StringConvert.ToSqlString(PESUBITEMID) + "'";
				object[] objResultRecord = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// A null result means no matching row, so the properties are left untouched and
				// false is returned.
				if(objResultRecord != null)
				{
					// The indexes follow the column order of the SELECT above, so reordering that
					// list means reordering these assignments.
					PESUBITEMID = objResultRecord[0].ToString();
					PEITEMID = objResultRecord[1].ToString();
					PELEVELID = objResultRecord[2].ToString();
					PESUBITEMNAME = objResultRecord[3].ToString();
					WEIGHTED = objResultRecord[4].ToString();
					DESCRIPTION = objResultRecord[5].ToString();
					bResult = true;
				}
			}
			catch(Exception exc)
			{
				ProcessException("检索单条记录失败", exc.Message);
			}
			return bResult;
		}
		/// <summary>
		/// 得到满足条件的记录个数
		/// </summary>
		/// <param name="strWhere">条件，为空忽略条件</param>
		/// <returns>数据库记录的条数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_pesubitem";
				if(strWhere != null && strWhere.Length != 0)
					strSql = strSql + " WHERE " + strWhere;
				object[] objResultRecord = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(objResultRecord != null)
				{
					// A count of 0 returns 0; -1 is returned only when no record comes back or the
					// query throws.
					return Convert.ToInt32(objResultRecord[0].ToString()); 
				}
			}
			catch(Exception exc)
			{
				ProcessException("根据条件删除记录失败", exc.Message);
			}
			return -1;
		}

		/// <summary>
		/// 根据主键删除数据库当前表中的记录
		/// </summary>
		public virtual bool Delete()
		{
			bool bResult = false;
			// With a null or empty key, nothing is executed and false is returned. A key of only
			// spaces still passes, because this test has no Trim() as Update's does.
			if(PESUBITEMID != null && PESUBITEMID.Length != 0)
			{
				try
				{
					string strSql = "DELETE FROM t_pesubitem WHERE pesubitemid='" + StringConvert.ToSqlString(PESUBITEMID) + "'";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					// The result depends only on whether ExecNonQuery throws, not on how many rows
					// it affected.
					bResult = true;
				}
				catch(Exception exc)
				{
					ProcessException("删除记录失败", exc.Message);
				}
			}
			return bResult;
		}
		/// <summary>
		/// 根据条件删除数据库当前表中的记录
		/// </summary>
		/// <param name="strWhere">条件，为空忽略条件</param>
		/// <returns>成功返回true,失败返回false</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult = false;
			try
			{
				string strSql = "DELETE FROM t_pesubitem";
				// A null or empty strWhere leaves out the WHERE clause, so the statement removes
				// all rows in t_pesubitem.
				if(strWhere != null && strWhere.Length != 0)
					strSql = strSql + " WHERE " + strWhere;
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bResult = true;
			}
			catch(Exception exc)
			{
				ProcessException("根据条件删除记录失败", exc.Message);
			}
			return bResult;
		}

		/// <summary>
		/// 更新数据库当前表中的记录
		/// </summary>
		public virtual bool Update()
		{
			bool bResult = false;
			// A null or whitespace-only key sends the call to Insert(), which assigns a fresh key
			// from NewID instead of updating.
			if(PESUBITEMID != null && PESUBITEMID.Trim().Length != 0)
			{
				string strSql = "UPDATE t_pesubitem SET ";
				// This repeats the outer test and is true here, so the SET list always starts with
				// pesubitemid and each later field can begin with a comma.
				if(PESUBITEMID != null && PESUBITEMID.Trim().Length != 0)
					strSql = strSql + "pesubitemid='" + StringConvert.ToSqlString(PESUBITEMID) + "'";
				if(PEITEMID != null && PEITEMID.Trim().Length != 0)
				{
					strSql = strSql + ",";
					strSql = strSql + "peitemid='" + StringConvert.ToSqlString(PEITEMID) + "'";
				}
				if(PELEVELID != null && PELEVELID.Trim().Length != 0)
				{
					strSql = strSql + ",";
					strSql = strSql + "pelevelid='" + StringConvert.ToSqlString(PELEVELID) + "'";
				}
				// PESUBITEMNAME and DESCRIPTION are skipped only when null, so an empty string
				// writes '' into the column, whereas PEITEMID, PELEVELID and WEIGHTED are also
				// skipped when blank. Example: PEITEMID "" and PESUBITEMNAME "" give SET
				// pesubitemid='…',pesubitemname='' and leave peitemid unchanged.
				if(PESUBITEMNAME != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "pesubitemname='" + StringConvert.ToSqlString(PESUBITEMNAME) + "'";
				}
				if(WEIGHTED != null && WEIGHTED.Trim().Length != 0)
				{
					strSql = strSql + ",";
					strSql = strSql + "weighted='" + StringConvert.ToSqlString(WEIGHTED) + "'";
				}
				if(DESCRIPTION != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				// The WHERE uses the same key as the first SET item, so the key column is
				// rewritten with its own value.
				strSql = strSql + " WHERE pesubitemid='" + StringConvert.ToSqlString(PESUBITEMID) + "'";
				try
				{
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bResult = true;
				}
				catch(Exception exc)
				{
					ProcessException("更新记录失败",exc.Message);
				}
			}
			else
				bResult = Insert();
			return bResult;
		}

		/// <summary>
		/// 依据记录的状态进行对记录的新增、删除、更新操作
		/// </summary>
		/// <param name="dv">要更新操作的数据集对象</param>
		/// <returns>成功返回true,失败返回false</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bResult = false;

			//获得和数据集对应的实体表
			try
			{
				System.Collections.ArrayList colList = new System.Collections.ArrayList();
				// Only names from PESubItemEnColumn.Columns that also exist in the view's table
				// are used, in that list's order. Extra columns in dv are ignored, and missing
				// ones never appear in a statement.
				for(int i=0;i < PESubItemEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PESubItemEnColumn.Columns[i]] != null)
						colList.Add(PESubItemEnColumn.Columns[i]);
				}
				// All three passes below share this transaction. Any exception, including the one
				// thrown when Delete() fails, reaches the catch and ends the transaction with
				// false.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				string strSql;
				//更新修改的记录
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					// A modified row with a blank key is skipped because the UPDATE is keyed on
					// it.
					if(dv[i]["pesubitemid"].ToString().Trim().Length != 0)
					{
						strSql = "UPDATE t_pesubitem SET ";
						for(int j=0;j<colList.Count;j++)
						{
							if(j > 0)
								strSql = strSql + ",";
							// Blank or whitespace cells are written as SQL null; other values are
							// trimmed before quoting, so " 10 " is stored as '10'.
							if(dv[i][colList[j].ToString()].ToString().Trim().Length == 0)
								strSql = strSql + colList[j] + "=null";
							else
								strSql = strSql + colList[j] + "='" + StringConvert.ToSqlString(dv[i][colList[j].ToString()].ToString().Trim()) + "'";
						}
						strSql = strSql + " WHERE pesubitemid='" + StringConvert.ToSqlString(dv[i]["pesubitemid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				//增加新增的记录
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					strSql = "INSERT INTO t_pesubitem (";
					for(int j=0;j<colList.Count;j++)
					{
						if(j > 0)
							strSql = strSql + ",";
						strSql = strSql + colList[j];
					}			
					// Before the values are written, an added row with an empty key receives
					// NewID. That key is stored back into the row, so the caller's view holds it
					// after the call.
					strSql = strSql + ") VALUES (";
					//使用存储过程获得的ID值
					if(dv[i]["pesubitemid"].ToString().Length == 0)
						dv[i]["pesubitemid"] = NewID;
					for(int j=0;j<colList.Count;j++)
					{
						if(j > 0)
							strSql = strSql + ",";
						// Unlike the update pass, Trim() is used only for the blank test here, so
						// non-blank values are inserted with their spaces kept.
						if(dv[i][colList[j].ToString()].ToString().Trim().Length == 0)
							strSql = strSql + "null";
						else
							strSql = strSql + "'" + StringConvert.ToSqlString(dv[i][colList[j].ToString()].ToString()) + "'";
					}
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);				
				}
				//删除的记录
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Sets the object's own key through IDValue so that Delete() removes this row;
					// any earlier PESUBITEMID value is overwritten.
					IDValue = dv[i]["pesubitemid"].ToString();
					// Delete() catches and logs its own exceptions and returns false, so this
					// throw is what turns a failed delete into a rollback of the whole batch.
					if(!Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// After commit, AcceptChanges removes the deleted rows and marks the others
				// Unchanged, so calling again with the same view does not resend them.
				dv.Table.AcceptChanges();
				bResult = true;
			}
			catch(Exception exc)
			{
				// Rolls back every statement of this call, including those from earlier passes;
				// keys already written into dv rows stay there.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",exc.Message);
			}
			// Runs after both success and failure, so the view shows current rows again instead of
			// keeping the Deleted filter from the last pass.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bResult;
		}
		/// <summary>
		/// 将这个业务对象插入数据库
		/// </summary>
		public virtual bool Insert()
		{
			bool bResult = false;

			// The key is replaced before the statement is built, so every insert gets NewID's
			// value, whether it was primed through the setter or generated.
			PESUBITEMID = NewID;
			string strSql = "INSERT INTO t_pesubitem(";
			string strSqlValues = ") VALUES (";
			if(PESUBITEMID != null && PESUBITEMID.Trim().Length != 0)
			{
				strSql = strSql + "pesubitemid";
				strSqlValues = strSqlValues + "'" + StringConvert.ToSqlString(PESUBITEMID) + "'";
			}
			if(PEITEMID != null && PEITEMID.Trim().Length != 0)
			{
				strSql = strSql + ",";
				strSqlValues = strSqlValues + ",";
				strSql = strSql + "peitemid";
				strSqlValues = strSqlValues + "'" + StringConvert.ToSqlString(PEITEMID) + "'";
			}
			if(PELEVELID != null && PELEVELID.Trim().Length != 0)
			{
				strSql = strSql + ",";
				strSqlValues = strSqlValues + ",";
				strSql = strSql + "pelevelid";
				strSqlValues = strSqlValues + "'" + StringConvert.ToSqlString(PELEVELID) + "'";
			}
			// As in Update, PESUBITEMNAME and DESCRIPTION are included even when empty and give ''
			// instead of leaving the column out.
			if(PESUBITEMNAME != null)
			{
				strSql = strSql + ",";
				strSqlValues = strSqlValues + ",";
				strSql = strSql + "pesubitemname";
				strSqlValues = strSqlValues + "'" + StringConvert.ToSqlString(PESUBITEMNAME) + "'";
			}
			if(WEIGHTED != null && WEIGHTED.Trim().Length != 0)
			{
				strSql = strSql + ",";
				strSqlValues = strSqlValues + ",";
				strSql = strSql + "weighted";
				strSqlValues = strSqlValues + "'" + StringConvert.ToSqlString(WEIGHTED) + "'";
			}
			if(DESCRIPTION != null)
			{
				strSql = strSql + ",";
				strSqlValues = strSqlValues + ",";
				strSql = strSql + "description";
				strSqlValues = strSqlValues + "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			strSql = strSql + strSqlValues + ")";
			try
			{
				// On success PESUBITEMID keeps the new key, so a later Update() or Delete() on
				// this object targets the inserted row.
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bResult = true;
			}
			catch(Exception exc)
			{
				ProcessException("插入记录失败",exc.Message);
			}
			return bResult;
		}

		/// <summary>
		/// 将数据集对象插入数据库
		/// </summary>
		/// <param name="dv">包含多条记录的数据集对象</param>
		/// <returns>成功返回true,失败返回false</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bResult = false;
			
			//获得和数据集对应的实体表
			try
			{
				System.Collections.ArrayList colList = new System.Collections.ArrayList();
				// Same column selection as in UpdateRows: the names in PESubItemEnColumn.Columns
				// that exist in dv's table.
				for(int i=0;i < PESubItemEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PESubItemEnColumn.Columns[i]] != null)
						colList.Add(PESubItemEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				string strSql;
				// Every row visible under dv's current RowStateFilter is inserted whatever its row
				// state, so the caller's filter decides which rows are sent.
				for(int i=0;i<dv.Count;i++)
				{
					strSql = "INSERT INTO t_pesubitem (";
					for(int j=0;j<colList.Count;j++)
					{
						if(j > 0)
							strSql = strSql + ",";
						strSql = strSql + colList[j];
					}			
					// The null test covers a missing object, and a DBNull cell is caught by the
					// length test, since DBNull.ToString() returns an empty string.
					strSql = strSql + ") VALUES (";
					//使用存储过程获得的ID值
					if(dv[i]["pesubitemid"] == null || dv[i]["pesubitemid"].ToString().Length == 0)
						dv[i]["pesubitemid"] = NewID;
					for(int j=0;j<colList.Count;j++)
					{
						if(j > 0)
							strSql = strSql + ",";
						// Blank cells become null; non-blank values are quoted without trimming.
						if(dv[i][colList[j].ToString()].ToString().Trim().Length == 0)
							strSql = strSql + "null";
						else
							strSql = strSql + "'" + StringConvert.ToSqlString(dv[i][colList[j].ToString()].ToString()) + "'";
					}
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);				
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Marks all rows Unchanged after commit, so a later UpdateRows on the same table
				// finds no Added rows to insert again.
				dv.Table.AcceptChanges();
				bResult = true;
			}
			catch(Exception exc)
			{
				// Rolls back all inserts of this call, while keys assigned from NewID remain in
				// the dv rows.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",exc.Message);
			}
			return bResult;
		}

		#endregion
	}	
	#endregion

}
#endregion
