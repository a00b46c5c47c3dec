/*
 * Keeps one row of t_salaryitem in private fields and reads, writes and deletes it through the
 * database access object from DBAccessFactory. It builds SQL text by string concatenation and
 * passes each value through StringConvert.ToSqlString. The single-record methods (Retrieve,
 * Update, Insert, Delete) act on the fields and key on salaryitemid. UpdateRows and InsertRows
 * walk a DataView's rows inside one transaction. Failures are caught and sent through the
 * FireBusinessError event, which the constructor wires to logging, so callers see only a false,
 * null or -1 result.
 */
using System;
using System.Data;
using salary.business.bi;
using System.Collections;
using etier.db;
using etier.util;
namespace salary.business.bo
{
	public class DefaultSalaryItemBO : DefaultSalaryItemBI
	{

		/// <summary>
		/// salaryitemid is the key used in every WHERE clause here; SALARYITEMID and IDValue both
		/// read and write it.
		/// </summary>
		private string salaryitemid;
		private string accountid;
		private string itemname;
		private string itemtype;
		private string displayformular;
		private string dbformular;
		private string description;
		private string oid;
		/// <summary>
		/// newid holds an id set through NewID; it is handed out once and then cleared.
		/// </summary>
		private string newid;
		/// <summary>
		/// bChinese decides whether QueryByCondition sets display captions on the result columns;
		/// it is true by default.
		/// </summary>
		bool bChinese=true;

		public DefaultSalaryItemBO()
		{
			// Subscribing here makes every ProcessException call end in a log entry through
			// OnFireBusinessError.
			FireBusinessError+=new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
		}	

		protected  void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// Raises the event with the error message and the operation text, so any handler
			// attached later also receives it.
			FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}
		public event etier.business.BusinessErrorEventHandler FireBusinessError;
	
		public string SALARYITEMID
		{
			get
			{
				return this.salaryitemid;
			}
			set
			{
				this.salaryitemid=value;
			}
		} 
		public string ACCOUNTID
		{
			get
			{
				return this.accountid;
			}
			set
			{
				this.accountid=value;
			}
		} 
		public string ITEMNAME
		{
			get
			{
				return this.itemname;
			}
			set
			{
				this.itemname=value;
			}
		} 
		public string ITEMTYPE
		{
			get
			{
				return this.itemtype;
			}
			set
			{
				this.itemtype=value;
			}
		} 
		public string DISPLAYFORMULAR
		{
			get
			{
				return this.displayformular;
			}
			set
			{
				this.displayformular=value;
			}
		} 
		public string DBFORMULAR
		{
			get
			{
				return this.dbformular;
			}
			set
			{
				this.dbformular=value;
			}
		} 
		public string DESCRIPTION
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description=value;
			}
		} 
		public string OID
		{
			get
			{
				return this.oid;
			}
			set
			{
				this.oid=value;
			}
		} 
	
		public bool IsShowChineseColumnName
		{
			get
			{
				return this.bChinese;
			}
			set
			{
				this.bChinese=value;
			}
		}
		/// <summary>
		/// IDValue is an alias of SALARYITEMID; UpdateRows sets it before calling Delete for each
		/// deleted row.
		/// </summary>
		public string IDValue
		{
			get
			{
				return this.salaryitemid;
			}
			set
			{
				this.salaryitemid=value;
			}
		}

		public string NewID
		{
			// A preset id is returned only once because the getter clears newid, and the next read
			// asks the database for a new id for t_salaryitem. Example: after NewID="A7", the
			// first read gives "A7" and the second gives a generated id.
			get
			{
				if(this.newid==null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_salaryitem");
				}
				else
				{
					string a=this.newid;
					this.newid=null;
					return a;
				}
			}
			set
			{
				this.newid=value;
			}
		}


		/// <summary>
		/// Builds a SELECT over all eight columns and appends strWhere after WHERE as given when it
		/// is non-empty. It returns null, after reporting the error, if the query or the captioning
		/// throws.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				string commandText="SELECT salaryitemid,accountid,itemname,itemtype,displayformular,dbformular,description,oid FROM t_salaryitem";
				if (strWhere!=null&&strWhere.Length>0)
				{
					commandText=commandText+" WHERE "+strWhere;
				}
				dv=DBAccessFactory.GetDBAccess().QueryDataView(commandText,"t_salaryitem");
				// Captions change only the display text, and the column names stay as they are, so
				// lookups by name such as dv.Table.Columns["salaryitemid"] keep working.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["salaryitemid"].Caption="工资项目编号";
					dv.Table.Columns["accountid"].Caption="帐套编号";
					dv.Table.Columns["itemname"].Caption="项目名称";
					dv.Table.Columns["itemtype"].Caption="项目类型";
					dv.Table.Columns["displayformular"].Caption="显示公式";
					dv.Table.Columns["dbformular"].Caption="数据库公式";
					dv.Table.Columns["description"].Caption="描述";
					dv.Table.Columns["oid"].Caption="序号";
				
				}
			}
			catch(Exception ex)
			{
					ProcessException("检索数据集失败",ex.Message);
			}
			return dv;
		}
		/// <summary>
		/// Loads the record whose key equals salaryitemid into all fields. It returns false and
		/// leaves the fields unchanged when no record comes back or the query throws.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool breturn=false;
			try
			{
				string commandText="SELECT salaryitemid,accountid,itemname,itemtype,displayformular,dbformular,description,oid FROM t_salaryitem WHERE salaryitemid='"+StringConvert.ToSqlString(salaryitemid)+"'"; 

				object[] objs=DBAccessFactory.GetDBAccess().QueryOneRecord(commandText);
				if(objs!=null)
				{

					// The indexes follow the SELECT list, so objs[0] through objs[7] map to the
					// eight fields in that order; reordering the column list means reordering
					// these assignments.
					this.salaryitemid=objs[0].ToString();
					this.accountid=objs[1].ToString();
					this.itemname=objs[2].ToString();
					this.itemtype=objs[3].ToString();
					this.displayformular=objs[4].ToString();
					this.dbformular=objs[5].ToString();
					this.description=objs[6].ToString();
					this.oid=objs[7].ToString();
					breturn=true;
				}
			}
			catch(Exception ex)
			{
					ProcessException("检索单条记录失败",ex.Message);
			}
			return breturn;
		}
		/// <summary>
		/// Returns the count for an optional WHERE condition, or -1 when no record comes back or
		/// the query fails, so callers can tell a failure from zero rows.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string commandText="SELECT COUNT(*) FROM t_salaryitem";
				if (strWhere!=null&&strWhere.Length>0)
				{
					commandText=commandText+" WHERE "+strWhere;
				}
				object[] objs=DBAccessFactory.GetDBAccess().QueryOneRecord(commandText);
				if(objs!=null)
				{
					return Convert.ToInt32(objs[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return -1;
		}
		/// <summary>
		/// Deletes only when salaryitemid is non-empty; with no key it returns false without
		/// touching the database.
		/// </summary>
		public virtual bool Delete()
		{
			bool breturn=false;
			if (!(salaryitemid==null||salaryitemid.Length==0))
			{

			try
			{
				string commandText="DELETE FROM t_salaryitem WHERE salaryitemid='"+StringConvert.ToSqlString(salaryitemid)+"'";

				DBAccessFactory.GetDBAccess().ExecNonQuery(commandText);
				breturn=true;
			}
			catch(Exception ex)
			{
				ProcessException("删除记录失败",ex.Message);
			}
		}
			return breturn;
		}
		/// <summary>
		/// With a null or empty strWhere the statement has no WHERE clause and removes every row of
		/// t_salaryitem.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere )
		{
			bool breturn=false;

			try
			{
				string commandText="DELETE FROM t_salaryitem";
				if (strWhere!=null&&strWhere.Length!=0)
				{
					commandText=commandText+" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(commandText);

				breturn=true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return breturn;
		}


		/// <summary>
		/// With a blank key, Update falls through to Insert, which assigns a new id. Otherwise it
		/// builds a SET list from the fields: accountid and oid are skipped when blank, and the
		/// other text fields only when null, so an empty string writes an empty value.
		/// </summary>
		public virtual bool Update()
		{
			bool breturn=false;

			if (salaryitemid!=null&&salaryitemid.Trim().Length!=0)
			{

				string commandText="UPDATE t_salaryitem SET ";
				// The key is written first. SALARYITEMID reads the same field that the outer check
				// has already found non-blank, so every later column can prefix a comma.
				if (SALARYITEMID!=null&&SALARYITEMID.Trim().Length>0)
				{
					commandText=commandText+"salaryitemid='"+StringConvert.ToSqlString(salaryitemid)+"'";
				}
				if (accountid!=null&&accountid.Trim().Length!=0)
				{
				 commandText=commandText+","; 
					commandText=commandText+"accountid='"+StringConvert.ToSqlString(accountid)+"'";
				}
				if (itemname!=null)
				{
				 commandText=commandText+","; 
					commandText=commandText+"itemname='"+StringConvert.ToSqlString(itemname)+"'";
				}
				if (itemtype!=null)
				{
				 commandText=commandText+","; 
					commandText=commandText+"itemtype='"+StringConvert.ToSqlString(itemtype)+"'";
				}
				if (displayformular!=null)
				{
				 commandText=commandText+","; 
					commandText=commandText+"displayformular='"+StringConvert.ToSqlString(displayformular)+"'";
				}
				if (dbformular!=null)
				{
				 commandText=commandText+","; 
					commandText=commandText+"dbformular='"+StringConvert.ToSqlString(dbformular)+"'";
				}
				if (description!=null)
				{
				 commandText=commandText+","; 
					commandText=commandText+"description='"+StringConvert.ToSqlString(description)+"'";
				}
				if (oid!=null&&oid.Trim().Length!=0)
				{
				 commandText=commandText+","; 
					commandText=commandText+"oid='"+StringConvert.ToSqlString(oid)+"'";
				}

				// The WHERE clause uses the same salaryitemid that was just set, so this method
				// never changes a row's key.
				commandText=commandText+" WHERE salaryitemid='"+StringConvert.ToSqlString(salaryitemid)+"'";

				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(commandText);
					breturn=true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				breturn=this.Insert();
			}
			return breturn;
		}

		/// <summary>
		/// Applies a DataView's pending changes in one transaction: modified rows become UPDATEs,
		/// added rows become INSERTs, and deleted rows go through Delete. Only columns named in
		/// SalaryItemEnColumn.Columns that exist in the view's table are written. Any exception
		/// ends the transaction with EndTransaction(false) and returns false.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{

			bool breturn=false;	

			try
			{
				ArrayList alcolumn=new ArrayList();
				// A column lookup by name gives null for an absent column, so this keeps just the
				// listed columns that the table has.
				for(int i=0;i<SalaryItemEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[SalaryItemEnColumn.Columns[i]]!=null)
						alcolumn.Add(SalaryItemEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();

				string commandText;

				// 更新已有的记录
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;

				// Modified rows with a blank key are skipped. Blank or whitespace cells are
				// written as SQL null and other values are trimmed.
				for(int i=0;i<dv.Count;i++)
				{
					if (dv[i]["salaryitemid"].ToString().Trim().Length>0)
					{

						commandText="UPDATE t_salaryitem SET ";
						for(int j=0;j<alcolumn.Count;j++)
						{
							if (j>0)
							{
								commandText=commandText+",";
							}
							if (dv[i][alcolumn[j].ToString()].ToString().Trim().Length==0)
							{
								commandText=commandText+alcolumn[j]+"=null";
							}
							else
							{
								commandText=commandText+alcolumn[j]+"='"+StringConvert.ToSqlString(dv[i][alcolumn[j].ToString()].ToString().Trim())+"'";
							}

						}
						commandText=commandText+" WHERE salaryitemid='"+StringConvert.ToSqlString(dv[i]["salaryitemid"].ToString())+"'";

						DBAccessFactory.GetDBAccess().ExecNonQuery(commandText);
					}
					
				}
				// Changing the filter reruns the view over added rows. Rows with an empty key get
				// NewID, which is also stored back into the row, before their values are built.
				dv.RowStateFilter=DataViewRowState.Added;

				for(int i=0;i<dv.Count;i++)
				{
					commandText="INSERT INTO t_salaryitem (";
					for(int j=0;j<alcolumn.Count;j++)
					{
						if (j>0)
						{
							commandText=commandText+",";
						}
						commandText=commandText+alcolumn[j];
					}
					commandText=commandText+") VALUES (";
					if (dv[i]["salaryitemid"].ToString().Length==0)
					{
						dv[i]["salaryitemid"]=this.NewID;
					}
					
					for(int j=0;j<alcolumn.Count;j++)
					{
						if (j>0)
						{
							commandText=commandText+",";
						}
						// Emptiness is tested on the trimmed text, but non-empty values are
						// inserted untrimmed, unlike in the update branch above.
						if (dv[i][alcolumn[j].ToString()].ToString().Trim().Length==0)
						{
							commandText=commandText+"null";
						}

						else
						{
							commandText=commandText+"'"+StringConvert.ToSqlString(dv[i][alcolumn[j].ToString()].ToString())+"'";
						}
					}

					commandText=commandText+")";

					DBAccessFactory.GetDBAccess().ExecNonQuery(commandText);
				}

				// Under the Deleted filter the view exposes each deleted row's original values, so
				// its key is still readable.
				dv.RowStateFilter=DataViewRowState.Deleted;

				for(int i_delete=0;i_delete<dv.Count;i_delete++)
				{
					this.IDValue=dv[i_delete]["salaryitemid"].ToString();
					// Delete reports its own error and returns false; throwing here turns that
					// into a rollback of the whole batch.
					if (!this.Delete()) throw new Exception("删除记录失败");
				}
				// The filter goes back to current rows before the commit, so the caller's view
				// shows its usual rows again; the catch path leaves whatever filter was last set.
				dv.RowStateFilter=DataViewRowState.CurrentRows;
				DBAccessFactory.GetDBAccess().EndTransaction(true); 

				breturn=true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false); 
				ProcessException("更新多条记录失败",ex.Message);
			}
			return breturn;
		}

		/// <summary>
		/// Insert replaces salaryitemid with NewID first, so any key set in the field beforehand is
		/// discarded unless it was supplied through NewID.
		/// </summary>
		public virtual bool Insert()
		{
			bool breturn=false;

			salaryitemid=this.NewID;

			string commandText="INSERT INTO t_salaryitem(";
			string commandValue=") VALUES (";
			// This check guards the first column, which has no leading comma; each later column
			// adds a comma before itself in both lists.
			if (salaryitemid!=null&&salaryitemid.Trim().Length>0)
			{
				commandText=commandText+"salaryitemid";
				commandValue=commandValue+"'"+StringConvert.ToSqlString(salaryitemid)+"'";
			}
			if (accountid!=null&&accountid.Trim().Length!=0)
			{
				commandText=commandText+","; 
				commandValue=commandValue+","; 
				commandText=commandText+"accountid";
				commandValue=commandValue+"'"+StringConvert.ToSqlString(accountid)+"'";
			}
			if (itemname!=null)
			{
				commandText=commandText+","; 
				commandValue=commandValue+","; 
				commandText=commandText+"itemname";
				commandValue=commandValue+"'"+StringConvert.ToSqlString(itemname)+"'";
			}
			if (itemtype!=null)
			{
				commandText=commandText+","; 
				commandValue=commandValue+","; 
				commandText=commandText+"itemtype";
				commandValue=commandValue+"'"+StringConvert.ToSqlString(itemtype)+"'";
			}
			if (displayformular!=null)
			{
				commandText=commandText+","; 
				commandValue=commandValue+","; 
				commandText=commandText+"displayformular";
				commandValue=commandValue+"'"+StringConvert.ToSqlString(displayformular)+"'";
			}
			if (dbformular!=null)
			{
				commandText=commandText+","; 
				commandValue=commandValue+","; 
				commandText=commandText+"dbformular";
				commandValue=commandValue+"'"+StringConvert.ToSqlString(dbformular)+"'";
			}
			if (description!=null)
			{
				commandText=commandText+","; 
				commandValue=commandValue+","; 
				commandText=commandText+"description";
				commandValue=commandValue+"'"+StringConvert.ToSqlString(description)+"'";
			}
			if (oid!=null&&oid.Trim().Length!=0)
			{
				commandText=commandText+","; 
				commandValue=commandValue+","; 
				commandText=commandText+"oid";
				commandValue=commandValue+"'"+StringConvert.ToSqlString(oid)+"'";
			}

			commandText=commandText+commandValue+")";

			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(commandText);
				breturn=true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}
			return breturn;
		}

		/// <summary>
		/// Inserts every row currently visible in the view, whatever its row state, in one
		/// transaction. A failure on any row rolls back all of them.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{

			bool breturn=false;	

			try
			{
				ArrayList alcolumn=new ArrayList();
				for(int i=0;i<SalaryItemEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[SalaryItemEnColumn.Columns[i]]!=null)
						alcolumn.Add(SalaryItemEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();

				string commandText;

				for(int i=0;i<dv.Count;i++)
				{
					commandText="INSERT INTO t_salaryitem (";
					for(int j=0;j<alcolumn.Count;j++)
					{
						if (j>0)
						{
							commandText=commandText+",";
						}
						commandText=commandText+alcolumn[j];
					}
					commandText=commandText+") VALUES (";
					// Empty keys get a fresh id, written back into the row so the caller sees the
					// key that was stored.
					if (dv[i]["salaryitemid"]==null||dv[i]["salaryitemid"].ToString().Length==0)
					{
						dv[i]["salaryitemid"]=this.NewID;
					}
					
					for(int j=0;j<alcolumn.Count;j++)
					{
						if (j>0)
						{
							commandText=commandText+",";
						}
						// A blank or whitespace cell becomes SQL null, and any other value is
						// quoted as it stands.
						if (dv[i][alcolumn[j].ToString()].ToString().Trim().Length==0)
						{
							commandText=commandText+"null";
						}

						else
						{
							commandText=commandText+"'"+StringConvert.ToSqlString(dv[i][alcolumn[j].ToString()].ToString())+"'";
						}
					}

					commandText=commandText+")";

						DBAccessFactory.GetDBAccess().ExecNonQuery(commandText);
				}

				// The commit runs only after every row's INSERT has executed; the catch below
				// rolls the batch back instead.
				DBAccessFactory.GetDBAccess().EndTransaction(true); 

				breturn=true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false); 
				ProcessException("新增多条记录失败",ex.Message);
			}
			return breturn;
		}
	}
}
