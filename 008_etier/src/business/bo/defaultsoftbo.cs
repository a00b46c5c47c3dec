/*
 * Maps rows of the s_soft table (softid, softname, description) to a business object and back,
 * building each SQL statement as a string for DBAccessFactory.GetDBAccess(). Single-record methods
 * work on the three string properties, keyed by SOFTID. QueryByCondition, GetCountByCondition and
 * DeleteByCondition take a raw WHERE fragment, while UpdateRows and InsertRows save a DataView
 * inside a transaction. Caught errors go to ProcessException, which raises the error event whose
 * first handler logs the message, so callers see only false, -1 or null. Keys come from NewID.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.CompilerServices;
using etier.util;
using etier.db;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// BO of s_soft.
	/// </summary>
	public class DefaultSoftBO : DefaultSoftBI{
		#region Declaration of variables  声明要使用的变量
		private string		softid;
		private string		softname;
		private string		description;
		private string		newid			= null;
		/// <summary>
		/// Delegate behind FireBusinessError, also invoked directly by ProcessException.
		/// </summary>
		private BusinessErrorEventHandler be;
		#endregion

		#region Constructor of the class 构造函数
		public DefaultSoftBO()
		{
			// Hooking the logger here gives be a handler before ProcessException can first invoke
			// it, and runs logging before handlers added later.
			be += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion

		#region Implement of the business error event

		/// <summary>
		/// Process all exception in the class.
		/// </summary>
		protected void ProcessException(string strOperateInfo, string strErrMsg) 
		{
			// BusinessErrorEventArgs takes the message first and the operation text second, the
			// reverse of this method's parameters.
			be(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e){
			Log.AddLog(e.ErrMsg);
		}

		public event BusinessErrorEventHandler FireBusinessError 
		{
			// Locking the instance keeps concurrent add and remove calls from losing a handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { be += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { be -= value;}
		}
		#endregion

		#region Property of the class
		public string SOFTID{
			set { softid = value; }
			get { return softid; }
		}
		public string SOFTNAME{
			set { softname = value; }
			get { return softname; }
		}
		public string DESCRIPTION{
			set { description = value; }
			get { return description; }
		}		
		#endregion
	
		#region Add properties as necessary  属性
		/// <summary>
		/// True by default, so QueryByCondition sets Chinese captions unless this is turned off.
		/// </summary>
		private bool bChinese = true;

		public bool IsShowChineseColumnName{
			set { bChinese = value;}
			get { return bChinese;}
		}

		/// <summary>
		/// Alias for SOFTID, used by UpdateRows to aim Delete at each removed row.
		/// </summary>
		public string IDValue
		{
			get { return softid; }
			set { softid = value; }
		}

		public virtual string NewID
		{
			// A value assigned through the setter is returned once and then cleared; otherwise
			// each read requests a new s_soft key from the database.
			get { 
				if (newid == null)
					return DBAccessFactory.GetDBAccess().GetNewId("s_soft"); 
				else 
				{
					string retValue= newid;
					newid = null;
					return retValue;
				}
			}
			set { newid = value;  }
		}


		#endregion

		#region Provide the BasicBI interface to be implemented 实现基类的方法
				
		#region Implement QueryByCondition

		/// <summary> 根据条件获取记录 </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dtReturn = null;
			try 
			{
				string strQuery = "SELECT softid,softname,description FROM s_soft";
				// A null or empty filter returns all rows; other text is appended verbatim after
				// WHERE.
				if(strWhere != null && strWhere.Length > 0)
				{
					strQuery = strQuery + " WHERE "+ strWhere;
				}
				dtReturn = DBAccessFactory.GetDBAccess().QueryDataView(strQuery, "s_soft");
				if (IsShowChineseColumnName)
				{
					dtReturn.Table.Columns["softid"].Caption = "软件编号";
					dtReturn.Table.Columns["softname"].Caption = "软件名称";
					dtReturn.Table.Columns["description"].Caption = "备注";
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索数据集失败", ex.Message);
			}
			return dtReturn;
		}
		#endregion

		#region Implement Retrieve

		public virtual bool Retrieve()
		{
			bool bReturn = false;
			try
			{
				// SOFTID must be set first; on a match all three properties are overwritten, and
				// DBNull values become empty strings.
				string strQuery = "SELECT softid,softname,description FROM s_soft WHERE softid='"+StringConvert.ToSqlString(SOFTID)+"'";
				object[] ob = DBAccessFactory.GetDBAccess().QueryOneRecord(strQuery);
				if (ob != null)
				{
					SOFTID = ob[0].ToString();
					SOFTNAME = ob[1].ToString();
					DESCRIPTION = ob[2].ToString();
					bReturn = true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			return bReturn;
		}
		#endregion

		#region Implement GetCountByCondition

		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strQuery = "SELECT COUNT(*) FROM s_soft";
				if(strWhere != null && strWhere.Length > 0)
				{
					strQuery = strQuery + " WHERE "+ strWhere;
				}
				object[] ob = DBAccessFactory.GetDBAccess().QueryOneRecord(strQuery);
				if (ob != null)
				{
					return Convert.ToInt32(ob[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件查询记录数失败",ex.Message);
			}
			// -1 covers both a failed query and no returned row.
			return -1;
		}
		#endregion

		#region Implement Deletement

		/// <summary> 根据ID条件删除记录 </summary>
		public virtual bool Delete()
		{
			bool bReturn = false;
			// A null or empty key returns false without a database call; true means the statement
			// ran, not that a row existed.
			if(SOFTID != null && SOFTID.Length > 0)
			{
				try
				{
					string strQuery = "DELETE FROM s_soft WHERE softid='"+StringConvert.ToSqlString(SOFTID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strQuery);
					bReturn = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bReturn;
		}

		/// <summary> 根据条件删除记录 </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bReturn = false;
			try
			{
				// Without a filter this removes every row in s_soft.
				string strQuery = "DELETE FROM s_soft";
				if(strWhere != null && strWhere.Length > 0)
				{
					strQuery = strQuery + " WHERE "+ strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strQuery);
				bReturn = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bReturn;
		}
		#endregion

		#region Imlement Update

		public virtual bool Update()
		{
			bool bReturn = false;
			// A null or whitespace key sends the object to Insert, which assigns a fresh key.
			// Otherwise softname and description are written whenever they are non-null, so an
			// empty string replaces the stored value.
			if(SOFTID != null && SOFTID.Trim().Length > 0)
			{
				string strQuery = "UPDATE s_soft SET ";
				if (SOFTID != null && SOFTID.Trim().Length > 0)
				{
					strQuery = strQuery + "softid='" + StringConvert.ToSqlString(SOFTID) + "'";
				}
				if (SOFTNAME != null)
				{
					strQuery += ",";
					strQuery = strQuery + "softname='" + StringConvert.ToSqlString(SOFTNAME) + "'";
				}
				if (DESCRIPTION != null)
				{
					strQuery += ",";
					strQuery = strQuery + "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				strQuery = strQuery + " WHERE softid='"+StringConvert.ToSqlString(SOFTID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strQuery);
					bReturn = true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				bReturn = Insert();
			}
			return bReturn;
		}
		#endregion

		#region Implement UpdateRows

		/// <summary>
		/// Saves the view's pending changes in one transaction: modified rows are updated, added
		/// rows inserted and deleted rows removed through Delete. Any failure rolls back all of it
		/// and leaves the row states untouched.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bReturn = false;
			try 
			{
				ArrayList al = new ArrayList();
				for (int i=0;i<SoftEnColumn.Columns.Length; i++)
				{
					// softid is not excluded, so if SoftEnColumn.Columns lists it, it appears in
					// both the SET list and the INSERT column list.
					if (dv.Table.Columns[SoftEnColumn.Columns[i]] != null)
					{
						al.Add(SoftEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strUpdate = null;
				for (int i=0; i<dv.Count; i++)
				{

					if (dv[i]["softid"].ToString().Trim().Length > 0)
					{
						strUpdate = "UPDATE s_soft SET ";
						for (int j=0; j<al.Count; j++)
						{
							if (j > 0) strUpdate += ",";
							// Blank cells become SQL null; other values are trimmed before
							// quoting.
							if (dv[i][al[j].ToString()].ToString().Trim().Length == 0)
							{
								strUpdate += al[j] + "=null";
							}
							else
							{
								strUpdate += al[j] + "='" + StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString().Trim()) + "'";
							}							
						}
						strUpdate += " WHERE softid='"+StringConvert.ToSqlString(dv[i]["softid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strUpdate);
					}
				}
				dv.RowStateFilter = DataViewRowState.Added;
				for (int i=0; i<dv.Count; i++)
				{
					strUpdate = "INSERT INTO s_soft (";
					for (int j=0; j<al.Count; j++)
					{
						if (j>0) strUpdate += ",";
						strUpdate += al[j];
					}
					strUpdate += ") VALUES (";
					// Each added row without a key reads NewID on its own, so each such row costs
					// one database request unless a preset value covers the first.
					if (dv[i]["softid"].ToString().Length==0)
					{
						// The row stays Added, so the filtered view keeps its order; the new key
						// reaches the statement only if softid is in the column list.
						dv[i]["softid"]=NewID;
					}
					for (int j=0; j<al.Count; j++)
					{
						if (j>0) strUpdate += ",";
						if (dv[i][al[j].ToString()].ToString().Trim().Length == 0)
						{
							strUpdate += "null";
						}
						else
						{
							strUpdate += "'" +StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString()) + "'";
						}
					}
					strUpdate += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strUpdate);
				}
				// Delete all deleted rows
				dv.RowStateFilter = DataViewRowState.Deleted;
				for (int i=0;i<dv.Count;i++)
				{
					// The Deleted filter exposes original values, so the removed row's key is
					// still readable; it reaches Delete through IDValue.
					IDValue = dv[i]["softid"].ToString();
					// Delete reports its own failure and returns false, so throwing here routes
					// control to the rollback.
					if (!Delete())
					{
						throw new Exception("删除记录失败");
					}
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				bReturn = true; 
			}
			catch(Exception ex) 
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", ex.Message);
			}
			// Resets the filter to current rows on both success and failure.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bReturn;
		}
		#endregion

		#region Implement Insert

		public virtual bool Insert()
		{
			bool bReturn = false;
			// Any SOFTID set beforehand is replaced; to insert under a chosen key, assign it to
			// NewID.
			SOFTID = NewID;
			string strQuery = "INSERT INTO s_soft(";
			string strVal = ") VALUES (";
			if (SOFTID != null && SOFTID.Trim().Length > 0)
			{
				strQuery += "softid";
				strVal += "'"+StringConvert.ToSqlString(SOFTID)+"'";
			}
			if (SOFTNAME != null)
			{
				strQuery += ",";
				strVal += ",";
				strQuery += "softname";
				strVal += "'"+StringConvert.ToSqlString(SOFTNAME)+"'";
			}
			if (DESCRIPTION != null)
			{
				strQuery += ",";
				strVal += ",";
				strQuery += "description";
				strVal += "'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			strQuery = strQuery + strVal +")";
			try 
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strQuery);
				bReturn = true;
			} 
			catch(Exception ex) 
			{
				ProcessException("插入记录失败",ex.Message);
			}
			return bReturn;
		}
		#endregion

		#region Implement InsertRows

		/// <summary>
		/// Inserts every row visible through the view's current filter in one transaction, giving
		/// each row with a null or empty softid a key from NewID.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bReturn = false;
			try
			{
				ArrayList al = new ArrayList();
				for (int i=0;i<SoftEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[SoftEnColumn.Columns[i]] != null)
					{
						al.Add(SoftEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				for (int i=0; i<dv.Count; i++)
				{
					string strsql = "INSERT INTO s_soft (";
					for (int j=0; j<al.Count; j++)
					{
						if (j>0) strsql += ",";
						strsql += al[j];
					}
					strsql += ") VALUES (";
					if (dv[i]["softid"] == null ||dv[i]["softid"].ToString().Length==0)
					{
						dv[i]["softid"]=NewID;
					}
					for (int j=0; j<al.Count; j++)
					{
						if (j>0) strsql += ",";
						if (dv[i][al[j].ToString()].ToString().Trim().Length == 0)
						{
							strsql += "null";
						}
						else
						{
							strsql += "'" +StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString())+ "'";
						}
					}
					strsql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);
				}
				// The rows are accepted before the commit call, so they stop counting as Added
				// before EndTransaction(true) runs.
				dv.Table.AcceptChanges();
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bReturn = true; 
			}
			catch(Exception ex) 
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", ex.Message);
			}
			return bReturn;
		}
		#endregion
		#endregion
	}
}	
