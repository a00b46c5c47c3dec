/*
 * Keeps one t_resumedetail row, made of a key, a field name, a site name and start and end text,
 * in string fields, and reads or writes it through SQL built here and run via
 * DBAccessFactory.GetDBAccess(). Record methods act on the current field values keyed by
 * RESUMEDETAILID, which IDValue shares, and Update becomes Insert when that key is blank.
 * UpdateRows and InsertRows push a DataView's rows inside one transaction and call AcceptChanges
 * only after a commit. Errors do not escape: each is caught, raised as FireBusinessError and
 * logged by the handler attached in the constructor, and the method returns false, -1 or null.
 */
using System;
using System.Data;
using etier;
using etier.db;
using etier.util;
using etier.business;
using humanresource.business;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	public class DefaultResumeDetailBO:DefaultResumeDetailBI
	{
		#region Attributes
		/// <summary>
		/// Key of the row; RESUMEDETAILID and IDValue both read and write it.
		/// </summary>
		private string  resumedetailid;
		private string  fieldname;
		private string  websitename;
		/// <summary>
		/// All five values are kept as text, and Update and Insert include them whenever they are
		/// non-null, even when empty.
		/// </summary>
		private string  startword;
		private string  endword;
		#endregion

		#region Event
		/// <summary>
		/// FireBusinessError Event.
		/// </summary>
		public event etier.business.BusinessErrorEventHandler FireBusinessError;
		#endregion
		//包含列名中文或者英文,只用于检索数据集
		private bool bChinese = true;

		/// <summary>
		/// Attaching the logging handler here gives FireBusinessError a listener before any data
		/// method can fail.
		/// </summary>
		public DefaultResumeDetailBO()
		{
			this.FireBusinessError += new BusinessErrorEventHandler(this.OnFireBusinessError);
		}
		/// <summary>
		/// Raises FireBusinessError with the error text and a label naming the failed operation.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			this.FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// Writes only ErrMsg to the log; the operation label is dropped.
		/// </summary>
		protected void OnFireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}

		public string RESUMEDETAILID
		{
			get
			{
				return resumedetailid;
			}

			set
			{
				resumedetailid = value;
			}
		}

		public string FIELDNAME
		{
			get
			{
				return fieldname;
			}

			set
			{
				fieldname = value;
			}
		}

		public string WEBSITENAME
		{
			get
			{
				return websitename;
			}

			set
			{
				websitename = value;
			}
		}

		public string STARTWORD
		{
			get
			{
				return startword;
			}

			set
			{
				startword = value;
			}
		}

		public string ENDWORD
		{
			get
			{
				return endword;
			}

			set
			{
				endword = value;
			}
		}


		/// <summary>
		/// Only QueryByCondition reads this; true by default, which gives result columns Chinese
		/// captions while their names stay English.
		/// </summary>
		public bool IsShowChineseColumnName
		{
			set
			{
				bChinese = value;
			}
			get
			{
				return bChinese;
			}
		}

		#region BusinessInterface 成员

		public string IDValue
		{
			get
			{
				return resumedetailid;
			}
			set
			{
				resumedetailid = value;
			}
		}

		private string newid = null;
		/// <summary>
		/// A value given through the setter is handed out by exactly one read and then cleared;
		/// otherwise each read asks the database for a new t_resumedetail id.
		/// </summary>
		public virtual string NewID
		{
			get
			{
				if (this.newid == null)
					return DBAccessFactory.GetDBAccess().GetNewId("t_resumedetail");
				else
				{
					string strReturn = this.newid;
					this.newid = null;
					return strReturn;
				}
			}
			set
			{
				this.newid = value;
			}
		}


		#endregion

		/// <summary>
		/// strWhere is a SQL condition without the WHERE keyword and is appended as given; null or
		/// empty returns the whole table, and a failed query returns null.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
            DataView dv = null;
			try
			{
                 string strSql = "SELECT resumedetailid,fieldname,websitename,startword,endword FROM t_resumedetail";
			if (strWhere != null && strWhere.Length > 0)
				strSql = strSql + " WHERE " + strWhere;
                 dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_resumedetail");
				//替换表格的列名
				if(IsShowChineseColumnName)
				{
					// Setting Caption rather than ColumnName keeps the English names usable for
					// lookups such as those in UpdateRows.
					dv.Table.Columns["resumedetailid"].Caption = "简历编号";
					dv.Table.Columns["fieldname"].Caption = "字段名称";
					dv.Table.Columns["websitename"].Caption = "人才网名称";
					dv.Table.Columns["startword"].Caption = "开始文本";
					dv.Table.Columns["endword"].Caption = "结束文本";
				}


			}
			catch(Exception exc)
			{
				this.ProcessException("检索数据集失败",exc.Message);
			}
			return(dv);
		}

		/// <summary>
		/// Fills the five properties by SELECT position from the row keyed by RESUMEDETAILID;
		/// returns false when nothing comes back or the query throws, and leaves the properties
		/// unchanged.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool blnResult = false;
			try
			{
				 string strSql = "SELECT resumedetailid,fieldname,websitename,startword,endword FROM t_resumedetail WHERE resumedetailid='" + StringConvert.ToSqlString(RESUMEDETAILID) + "'";
				object[] objReturn = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(objReturn != null)
				{
							RESUMEDETAILID= objReturn[0].ToString();
							FIELDNAME= objReturn[1].ToString();
							WEBSITENAME= objReturn[2].ToString();
							STARTWORD= objReturn[3].ToString();
							ENDWORD= objReturn[4].ToString();

				blnResult = true;
				}
			}
			catch(Exception exc)
			{
				this.ProcessException("检索单条记录失败",exc.Message);
			}
			return(blnResult);
		}

		/// <summary>
		/// -1 covers both an error and a missing result, so it never collides with a real count of
		/// 0.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{

			try
			{
				string strSql = "SELECT COUNT(*) FROM t_resumedetail";
				if (strWhere != null && strWhere.Length > 0)
					strSql = strSql + " WHERE " + strWhere;
				object[] objReturn  = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (objReturn != null)
					return Convert.ToInt32(objReturn[0].ToString());
			}
			catch(Exception exc)
			{
				this.ProcessException("根据条件查询记录数失败",exc.Message);
			}
			return -1;
		}

		/// <summary>
		/// Needs a non-empty key; a null or empty RESUMEDETAILID returns false without touching the
		/// database.
		/// </summary>
		public virtual bool Delete()
		{
			bool blnResult = false;
			//是否有必要删除
			if (RESUMEDETAILID != null && RESUMEDETAILID.Length > 0)
			{
				try
				{
						string strSql = "DELETE FROM t_resumedetail WHERE resumedetailid='" + StringConvert.ToSqlString(RESUMEDETAILID) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					blnResult = true;
				}
				catch(Exception exc)
				{
					this.ProcessException("删除记录失败",exc.Message);
				}
			}
			return(blnResult);
		}

		/// <summary>
		/// An empty condition removes every row of t_resumedetail; true only means the statement
		/// ran without error.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool blnResult = false;
			try
			{
				 string strSql = "DELETE FROM t_resumedetail";
				if(strWhere !=null && strWhere.Length > 0)
					strSql = strSql + " WHERE " + strWhere;
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                    blnResult = true;
			}
			catch(Exception exc)
			{
				this.ProcessException("根据条件删除记录失败",exc.Message);
			}
			return(blnResult);
		}

		/// <summary>
		/// A non-blank key updates that row; a blank or whitespace-only key goes to Insert, which
		/// assigns a fresh key.
		/// </summary>
		public virtual bool Update()
		{
			//是否有必要做更新操作
			bool blnResult = false;

			if (RESUMEDETAILID != null && RESUMEDETAILID.Trim().Length > 0)
			{
				string strSql = "UPDATE t_resumedetail SET ";
						// Repeats the outer test, so the key always opens the SET list and each
						// later clause can start with a comma. Example: key "12" with only
						// FIELDNAME set updates resumedetailid and fieldname for that row and
						// leaves the other three columns untouched.
						if (RESUMEDETAILID != null && RESUMEDETAILID.Trim().Length > 0)
						{
							strSql = strSql + "resumedetailid='" + StringConvert.ToSqlString(RESUMEDETAILID) + "'";
						}
						// A null property keeps the stored value; an empty string clears it.
						if (FIELDNAME != null)
						{
							strSql = strSql + ",";
							strSql = strSql + "fieldname='" + StringConvert.ToSqlString(FIELDNAME) + "'";
						}
						if (WEBSITENAME != null)
						{
							strSql = strSql + ",";
							strSql = strSql + "websitename='" + StringConvert.ToSqlString(WEBSITENAME) + "'";
						}
						if (STARTWORD != null)
						{
							strSql = strSql + ",";
							strSql = strSql + "startword='" + StringConvert.ToSqlString(STARTWORD) + "'";
						}
						if (ENDWORD != null)
						{
							strSql = strSql + ",";
							strSql = strSql + "endword='" + StringConvert.ToSqlString(ENDWORD) + "'";
						}
						strSql = strSql + " WHERE resumedetailid='" + StringConvert.ToSqlString(RESUMEDETAILID) + "'";
				try
				{
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					blnResult = true;
				}
				catch(Exception exc)
				{
					this.ProcessException("更新记录失败",exc.Message);
				}
			}
			else
				blnResult = Insert();
			return(blnResult);
		}

		/// <summary>
		/// Saves pending view changes in three passes inside one transaction: modified, then added,
		/// then deleted rows. The caller's RowStateFilter is saved first and put back after both
		/// success and failure.
		/// </summary>
		public virtual bool UpdateRows(System.Data.DataView dv)
		{
			bool blnResult = false;
			DataViewRowState oldFilter = dv.RowStateFilter;
			try
			{
				System.Collections.ArrayList columns = new System.Collections.ArrayList();
				int i;
				// Builds the non-key column list from ResumeDetailEnColumn.Columns, keeping only
				// names the view's table actually has.
				for(i=0;i<ResumeDetailEnColumn.Columns.Length;i++)
				{
					if ((!ResumeDetailEnColumn.Columns[i].Equals("resumedetailid"))
						&& (dv.Table.Columns[ResumeDetailEnColumn.Columns[i]]!=null))
						columns.Add(ResumeDetailEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				string strSql;
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(i=0;i<dv.Count;i++)
				{
					// Modified rows whose key is blank are skipped without error.
					if (!(dv[i]["resumedetailid"]==null||dv[i]["resumedetailid"].ToString().Trim().Length<=0))
					{
						//Update
						strSql = "UPDATE t_resumedetail SET ";
						for(int j=0;j<columns.Count;j++)
						{
							if (j>0)
								strSql = strSql + ",";
							// Blank cells are sent as null; other values are trimmed first.
							if (dv[i][columns[j].ToString()] == null || dv[i][columns[j].ToString()].ToString().Trim().Length <= 0)
								strSql = strSql + columns[j] + "=null";
							else
								strSql = strSql + columns[j] + "='" + StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString().Trim()) + "'";
						}
						strSql = strSql + " WHERE resumedetailid='" + StringConvert.ToSqlString(dv[i]["resumedetailid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql); 
					}
				}

				dv.RowStateFilter = DataViewRowState.Added;
				for(i=0;i<dv.Count;i++)
				{
					//Insert
					strSql = "INSERT INTO t_resumedetail (resumedetailid";
					int j;
					for(j=0;j<columns.Count;j++)
					{
						strSql = strSql + ",";
						strSql = strSql + columns[j];
					}
					// Missing keys are filled from NewID and stored back in the row, so the caller
					// can read the generated id.
					if(dv[i]["resumedetailid"] == null || dv[i]["resumedetailid"].ToString().Length == 0)
						dv[i]["resumedetailid"] = this.NewID;

						strSql = strSql + ") VALUES ('" + StringConvert.ToSqlString(dv[i]["resumedetailid"].ToString()) + "'";

					for(j=0;j<columns.Count;j++)
					{
						strSql = strSql + ",";
						if (dv[i][columns[j].ToString()]==null||dv[i][columns[j].ToString()].ToString().Trim().Length<=0)
							strSql = strSql + "null";
						else
							strSql = strSql + "'" + StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) + "'";
					}
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql); 
				}

				// The deleted-row pass reads each key from the row's original values, the version
				// the view offers for deleted rows.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(i=0;i<dv.Count;i++)
				{
					// Reuses Delete by loading the key into IDValue, which leaves RESUMEDETAILID
					// set to the last deleted key.
					this.IDValue = dv[i]["resumedetailid"].ToString();

					// Delete reports failure by returning false, so this throw is needed for the
					// catch to roll back.
					if (!this.Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Runs only after the commit: rows become unchanged and deleted rows leave the
				// table; on rollback they keep their states for another try.
				dv.Table.AcceptChanges();
				blnResult = true;
			}
			catch(Exception exc)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("更新多条记录失败",exc.Message);
			}
			dv.RowStateFilter = oldFilter;
			return(blnResult);
		}

		/// <summary>
		/// Always takes a fresh key from NewID, overwriting RESUMEDETAILID, then lists each
		/// non-null property in matching column and value positions.
		/// </summary>
		public virtual bool Insert()
		{
			bool blnResult = false;
				RESUMEDETAILID =this.NewID;
				 string strInsertSql = "INSERT INTO t_resumedetail(";
				 string strValueSql = ") VALUES (";
				if (RESUMEDETAILID != null && RESUMEDETAILID.Trim().Length > 0)
				{
					strInsertSql = strInsertSql + "resumedetailid";
					strValueSql = strValueSql + RESUMEDETAILID;
				}
				if (FIELDNAME != null)
				{
					strInsertSql = strInsertSql + ",";
					strValueSql = strValueSql + ",";
					strInsertSql = strInsertSql + "fieldname";
					strValueSql = strValueSql + "'" + StringConvert.ToSqlString(FIELDNAME) + "'";
				}
				if (WEBSITENAME != null)
				{
					strInsertSql = strInsertSql + ",";
					strValueSql = strValueSql + ",";
					strInsertSql = strInsertSql + "websitename";
					strValueSql = strValueSql + "'" + StringConvert.ToSqlString(WEBSITENAME) + "'";
				}
				if (STARTWORD != null)
				{
					strInsertSql = strInsertSql + ",";
					strValueSql = strValueSql + ",";
					strInsertSql = strInsertSql + "startword";
					strValueSql = strValueSql + "'" + StringConvert.ToSqlString(STARTWORD) + "'";
				}
				if (ENDWORD != null)
				{
					strInsertSql = strInsertSql + ",";
					strValueSql = strValueSql + ",";
					strInsertSql = strInsertSql + "endword";
					strValueSql = strValueSql + "'" + StringConvert.ToSqlString(ENDWORD) + "'";
				}
				// strValueSql already starts with the closing bracket of the column list, so this
				// concatenation yields a complete INSERT.
				strInsertSql = strInsertSql + strValueSql + ")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strInsertSql);
				blnResult = true;
			}
			catch(Exception exc)
			{
				this.ProcessException("插入记录失败",exc.Message);
			}
			return(blnResult);
		}

		/// <summary>
		/// Inserts every row the view currently shows, whatever its state, without changing the
		/// view's filter; the key column is not excluded here.
		/// </summary>
		public virtual bool InsertRows(System.Data.DataView dv)
		{
			bool blnResult = false;
			try
			{
				System.Collections.ArrayList columns = new System.Collections.ArrayList();
				int i;
				for(i=0;i<ResumeDetailEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[ResumeDetailEnColumn.Columns[i]]!=null)
						columns.Add(ResumeDetailEnColumn.Columns[i]);
				}

				DBAccessFactory.GetDBAccess().BeginTransaction();
				string strSql;
				for(i=0;i<dv.Count;i++)
				{
					//Insert
					strSql = "INSERT INTO t_resumedetail (";
					int j;
					for(j=0;j<columns.Count;j++)
					{
						if (j>0)
							strSql = strSql + ",";
						strSql = strSql + columns[j];
					}
					strSql = strSql + ") VALUES (";
					// Fills a missing key before the value loop, so the new id reaches both the
					// statement and the row.
					if(dv[i]["resumedetailid"] == null || dv[i]["resumedetailid"].ToString().Length == 0)
						dv[i]["resumedetailid"] = this.NewID;

					for(j=0;j<columns.Count;j++)
					{
						if (j>0)
							strSql = strSql + ",";
						if (dv[i][columns[j].ToString()]==null||dv[i][columns[j].ToString()].ToString().Trim().Length<=0)
							strSql = strSql + "null";
						else
							strSql = strSql + "'" + StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) + "'";
					}
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				blnResult = true;
			}
			catch(Exception exc)
			{
				// A failure rolls back every insert so far and skips AcceptChanges; ids already
				// assigned from NewID stay in the rows.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("新增多条记录失败",exc.Message);
			}
			return(blnResult);
		}


	}
}
