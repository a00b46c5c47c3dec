/*
 * Maps one row of t_basesalaryfactorref to four string properties and builds SQL text by
 * concatenation to read, count, insert, update and delete rows, through the object returned by
 * DBAccessFactory.GetDBAccess(null). The single-record methods Retrieve, Update, Insert and Delete
 * act on the key in BASESALARYFACTORREFID, which IDValue also reads and writes, and Update hands
 * over to Insert when that key is blank. The batch methods take a DataView, keep only the columns
 * of BaseSalaryFactorRefEnColumn.Columns that its table has, and run every statement inside one
 * transaction. Exceptions caught in the try blocks go through ProcessException to the
 * FireBusinessError event, whose constructor-attached handler logs them, and the caller gets
 * false, -1 or null.
 */
using System;
using System.Data;
using System.Collections;
using etier;
using etier.db;
using etier.util;
using etier.business;
using hr.business.bi;

namespace hr.business.bo
{
	/// <summary>
	/// 基本工资系数; DefaultBaseSalaryFactorRefBO 类实现了 BaseSalaryFactorRefBO 接口。
	/// </summary>
	public class DefaultBaseSalaryFactorRefBO : DefaultBaseSalaryFactorRefBI
	{
		//**********DataPropertyDeclare Begin*************
		/// <summary>
		/// 基本工资系数编号
		/// </summary>
		private string basesalaryfactorrefid=null;
		/// <summary>
		/// 基本工资系数名称
		/// </summary>
		private string factorname=null;
		/// <summary>
		/// 基本工资
		/// </summary>
		private string basesalary=null;
		/// <summary>
		/// 备注
		/// </summary>
		private string description=null;
		//**********DataPropertyDeclare End*************
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Starts true, so QueryByCondition sets Chinese captions unless a caller turns this off
		/// first.
		/// </summary>
		private bool bChinese=true;

		/// <summary>
		/// DefaultBaseSalaryFactorRef构造函数
		/// </summary>
		public DefaultBaseSalaryFactorRefBO()
		{			
			// Gives the event a subscriber from construction on; with no subscriber, the direct
			// invocation in ProcessException would throw NullReferenceException.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// The argument order is swapped: the error message goes first into
			// BusinessErrorEventArgs and the operation text second.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			// Only the error message reaches the log; the operation text passed to
			// ProcessException is not written.
			Log.AddLog(e.ErrMsg);
		}

		//**********DataProperty Begin*************
		/// <summary>
		/// 基本工资系数编号
		/// </summary>
		public string BASESALARYFACTORREFID
		{
			get
			{
				return basesalaryfactorrefid;
			}
			set
			{
				basesalaryfactorrefid=value;
			}
		}
		/// <summary>
		/// 基本工资系数名称
		/// </summary>
		public string FACTORNAME
		{
			get
			{
				return factorname;
			}
			set
			{
				factorname=value;
			}
		}
		/// <summary>
		/// 基本工资
		/// </summary>
		public string BASESALARY
		{
			get
			{
				return basesalary;
			}
			set
			{
				basesalary=value;
			}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string DESCRIPTION
		{
			get
			{
				return description;
			}
			set
			{
				description=value;
			}
		}
		/// <summary>
		/// 数据集列名是否需要中文说明
		/// </summary>
		public bool IsShowChineseColumnName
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
		/// 主键字段值
		/// </summary>
		public string IDValue
		{
			get
			{
				// Alias for the same field as BASESALARYFACTORREFID; UpdateRows sets it so that
				// Delete removes the matching row.
				return basesalaryfactorrefid;
			}
			set
			{
				basesalaryfactorrefid=value;
			}
		}
		//**********DataPropertyDeriveInterface Begin*************
		//**********DataPropertyDeriveInterface End*************
		//**********DataProperty End*************
		private string newid=null;
		public virtual string NewID
		{
			get
			{
				// A preset value is handed out once and then cleared. For example, after NewID="X"
				// the first read returns "X" and the second read calls GetNewId again.
				if (newid==null)
				{
					// Each read with no preset value makes a new GetNewId call, so code that needs
					// one id must read it once and keep it.
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_basesalaryfactorref");
				}
				else
				{
					string tmp=newid;
					newid=null;
					return tmp;
				}
			}
			set
			{
				newid=value;
			}
		}
		/// <summary>
		/// 检索表BaseSalaryFactorRef中数据到DataView集合中
		/// </summary>
		/// <param name="strWhere">检索条件</param>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				//*******StatementQuery Begin*******

				string strSql="SELECT basesalaryfactorrefid,factorname,basesalary,description FROM t_basesalaryfactorref";
				// The condition is appended as raw SQL after WHERE; null or empty returns every
				// row.
				if (strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				//*******StatementQuery End*******

				dv=DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_basesalaryfactorref");
				if (IsShowChineseColumnName)
				{
					//*******QueryChangeColumnCaption Begin*******

					dv.Table.Columns["basesalaryfactorrefid"].Caption="基本工资系数编号";
					dv.Table.Columns["factorname"].Caption="基本工资系数名称";
					dv.Table.Columns["basesalary"].Caption="基本工资";
					dv.Table.Columns["description"].Caption="备注";
					//*******QueryChangeColumnCaption End*******

				}
			}
			catch(Exception ex)
			{
				// On failure dv is still null, so callers must check the result before using it.
				ProcessException("检索数据集失败",ex.Message);
			}
			return dv;
		}

		/// <summary>
		/// 检索表BaseSalaryFactorRef中某条记录
		/// </summary>
		public virtual bool Retrieve()
		{
			// A null key is sent as an empty string, so the lookup then matches only rows whose
			// key is ''.
			bool bFlag=false;
			try
			{
				//*******StatementSelectOne Begin*******

				string strSql="SELECT basesalaryfactorrefid,factorname,basesalary,description FROM t_basesalaryfactorref WHERE basesalaryfactorrefid='"+StringConvert.ToSqlString(this.BASESALARYFACTORREFID ?? "")+"'";
				//*******StatementSelectOne End*******

				object[] objData=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				// Null means no row matched; the properties keep their earlier values and the
				// method returns false.
				if (objData!=null)
				{
					//*******StatementSelectOneParser Begin*******

					BASESALARYFACTORREFID=objData[0].ToString();
					FACTORNAME=objData[1].ToString();
					BASESALARY=objData[2].ToString();
					DESCRIPTION=objData[3].ToString();
					//*******StatementSelectOneParser End*******

					bFlag=true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			return bFlag;
		}
		

		/// <summary>
		/// 获得表BaseSalaryFactorRef符合条件的总记录数
		/// </summary>
		/// <param name="strWhere">检索条件</param>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				//*******StatementCheckIsExist Begin*******

				string strSql="SELECT COUNT(*) FROM t_basesalaryfactorref";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				//*******StatementCheckIsExist End*******

				object[] objData=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(objData!=null)
				{
					// Returns the first column as an int; -1 from the fallback return means no
					// result or an error, which keeps it apart from a real count of 0.
					return Convert.ToInt32(objData[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return -1;
		}


		/// <summary>
		/// 删除表BaseSalaryFactorRef中符合指定条件的记录
		/// </summary>
		public virtual bool Delete()
		{
			bool bFlag=false;
			// An empty or null key skips the statement, returns false and raises no error event.
			if (BASESALARYFACTORREFID!=null && BASESALARYFACTORREFID.Length>0)
			{
				try
				{
					//*******StatementDelete Begin*******

					string strSql="DELETE FROM t_basesalaryfactorref WHERE basesalaryfactorrefid='"+StringConvert.ToSqlString(this.BASESALARYFACTORREFID)+"'";
					//*******StatementDelete End*******

					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					// True means the statement ran, not that a row existed with that key.
					bFlag=true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bFlag;
		}
		/// <summary>
		/// 删除表BaseSalaryFactorRef中符合指定条件的记录
		/// </summary>
		/// <param name="strWhere">删除条件</param>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bFlag=false;
			try
			{
				//*******StatementDelete Begin*******

				string strSql="DELETE FROM t_basesalaryfactorref";
				// An empty condition sends DELETE with no WHERE, so every row of the table is
				// removed.
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				//*******StatementDelete End*******

				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bFlag=true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bFlag;
		}
		
		/// <summary>
		/// 更新表BaseSalaryFactorRef中一条记录
		/// </summary>
		public virtual bool Update()
		{
			bool bFlag=false;
			// A null or whitespace key sends the call to Insert in the else branch instead.
			if (BASESALARYFACTORREFID!=null && BASESALARYFACTORREFID.Trim().Length>0)
			{
				//*******StatementUpdate Begin*******

				string strSql="UPDATE t_basesalaryfactorref SET ";
				// Already true here; the SET list starts with the key so that each later field can
				// begin with a comma.
				if (BASESALARYFACTORREFID!=null && BASESALARYFACTORREFID.Trim().Length>0)
				{
					strSql+="basesalaryfactorrefid='"+StringConvert.ToSqlString(this.BASESALARYFACTORREFID)+"'";
				}
				
				// FACTORNAME and DESCRIPTION are written whenever they are non-null, even as ''.
				// BASESALARY is left out when blank, so Update cannot clear it. For example,
				// FACTORNAME="" and BASESALARY="" give SET
				// basesalaryfactorrefid='k',factorname=''.
				if(FACTORNAME!=null)
				{
					strSql+=",";
					strSql+="factorname='"+StringConvert.ToSqlString(this.FACTORNAME)+"'";
				}
				
				if (BASESALARY!=null && BASESALARY.Trim().Length>0)
				{
					strSql+=",";
					strSql+="basesalary='"+StringConvert.ToSqlString(this.BASESALARY)+"'";
				}
				
				if(DESCRIPTION!=null)
				{
					strSql+=",";
					strSql+="description='"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
				}
				strSql+=" WHERE basesalaryfactorrefid='"+StringConvert.ToSqlString(this.BASESALARYFACTORREFID)+"'";
				//*******StatementUpdate End*******

				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					bFlag=true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				// Insert replaces the key with NewID, so after success this object holds the new
				// key.
				bFlag=Insert();
			}
			return bFlag;
		}
		
		/// <summary>
		/// 更新表BaseSalaryFactorRef中一组记录
		/// </summary>
		/// <param name="dv">需要更新的数据集</param>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bFlag=false;
			try
			{
				ArrayList al=new ArrayList();
				// Keeps the order of BaseSalaryFactorRefEnColumn.Columns, dropping names the table
				// lacks; the same list drives both the UPDATE and the INSERT text.
				for(int i=0;i<BaseSalaryFactorRefEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[BaseSalaryFactorRefEnColumn.Columns[i]]!=null)
					{
						al.Add(BaseSalaryFactorRefEnColumn.Columns[i]);
					}
				}
				// Every statement from here up to EndTransaction belongs to one commit or
				// rollback.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				#region InsertData
				// Shows only edited rows, with their current values.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for(int iRow=0;iRow<dv.Count;iRow++)
				{
					// Modified rows with a blank key are skipped without an error.
					if(dv[iRow]["basesalaryfactorrefid"].ToString().Trim().Length>0)
					{
						string strSql="UPDATE t_basesalaryfactorref SET ";
						for(int i=0;i<al.Count;i++)
						{
							if (i>0)
							{
								strSql+=",";
							}
							// Blank values become SQL null, and others are trimmed. The insert
							// path does not trim, so "  a " is updated as 'a' but inserted as '  a
							// '.
							if(dv[iRow][al[i].ToString()].ToString().Trim().Length>0)
							{
								strSql+=al[i]+"='"+StringConvert.ToSqlString(dv[iRow][al[i].ToString()].ToString().Trim())+"'";
							}
							else
							{
								strSql+=al[i]+"=null";
							}
						}
						// Uses the row's current key value, so if the key itself was edited, the
						// WHERE matches the new value.
						strSql+=" WHERE basesalaryfactorrefid='"+StringConvert.ToSqlString(dv[iRow]["basesalaryfactorrefid"].ToString())+"'";

						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}
				#endregion
				//*******InsertMethod Begin*******

				#region InsertData
				dv.RowStateFilter=DataViewRowState.Added;
				for(int iRow=0;iRow<dv.Count;iRow++)
				{
					string strSql="INSERT INTO t_basesalaryfactorref (";
					for(int i=0;i<al.Count;i++)
					{
						if (i>0)
						{
							strSql+=",";
						}
						strSql+=al[i];
					}
					strSql+=") VALUES (";
					// A blank key is filled from NewID and written back into the row before the
					// values are built, so the DataView shows the stored id.
					if(dv[iRow]["basesalaryfactorrefid"].ToString().Length==0)
					{
						dv[iRow]["basesalaryfactorrefid"]=this.NewID;
					}
					for(int i=0;i<al.Count;i++)
					{
						if (i>0)
						{
							strSql+=",";
						}
						if(dv[iRow][al[i].ToString()].ToString().Trim().Length>0)
						{
							strSql+="'"+StringConvert.ToSqlString(dv[iRow][al[i].ToString()].ToString())+"'";
						}
						else
						{
							strSql+="null";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				#endregion
				//*******InsertMethod End*******

				#region Delete
				dv.RowStateFilter=DataViewRowState.Deleted;
				// Deleted rows are read through their original values; Delete returns false on an
				// empty key, and the throw then rolls back the whole batch.
				for(int iRow=0;iRow<dv.Count;iRow++)
				{
					//*******DeleteIDValue Begin*******

					this.IDValue=dv[iRow]["basesalaryfactorrefid"].ToString();
					//*******DeleteIDValue End*******

					if(!Delete()) throw new Exception("删除记录失败");
				}
				#endregion
				// Commits, and the next line's AcceptChanges clears the row states so that a
				// second call will not send the same changes again.
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				//*******UpdateRowsPostOp Begin*******

				dv.Table.AcceptChanges();
				//*******UpdateRowsPostOp End*******

				bFlag=true;
			}
			catch(Exception ex)
			{
				// Rolls back everything since BeginTransaction; row states stay pending, but keys
				// already filled from NewID remain in the rows.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			// Runs on success and on failure, leaving the view showing original and current rows
			// instead of the last filter used.
			dv.RowStateFilter=DataViewRowState.OriginalRows | DataViewRowState.CurrentRows;
			return bFlag;
		}
		
		/// <summary>
		/// 向表BaseSalaryFactorRef中插入一条记录
		/// </summary>
		public virtual bool Insert()
		{
			// Always overwrites any key set by the caller; to insert under a chosen key, assign it
			// through the NewID setter beforehand.
			bool bFlag=false;
			//*******InsertIDValueAssign Begin*******

			this.BASESALARYFACTORREFID=this.NewID;
			//*******InsertIDValueAssign End*******

			//*******StatementInsert Begin*******

			string strSql="INSERT INTO t_basesalaryfactorref(";
			string strValues=") VALUES (";
			// The key comes first without a comma, and every later column adds its own leading
			// comma to both lists.
			if(this.BASESALARYFACTORREFID!=null && this.BASESALARYFACTORREFID.Trim().Length>0)
			{
				strSql+="basesalaryfactorrefid";
				strValues+="'"+StringConvert.ToSqlString(this.BASESALARYFACTORREFID)+"'";
			}
			if(this.FACTORNAME!=null)
			{
				strSql+=",";
				strValues+=",";
				strSql+="factorname";
				strValues+="'"+StringConvert.ToSqlString(this.FACTORNAME)+"'";
			}
			// A blank BASESALARY is left out of both the column list and the value list, while the
			// other fields need only be non-null.
			if(this.BASESALARY!=null && this.BASESALARY.Trim().Length>0)
			{
				strSql+=",";
				strValues+=",";
				strSql+="basesalary";
				strValues+="'"+StringConvert.ToSqlString(this.BASESALARY)+"'";
			}
			if(this.DESCRIPTION!=null)
			{
				strSql+=",";
				strValues+=",";
				strSql+="description";
				strValues+="'"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
			}
			strSql+=strValues+")";
			//*******StatementInsert End*******

			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bFlag=true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}
			return bFlag;
		}
		
		/// <summary>
		/// 向表BaseSalaryFactorRef中插入一组数据
		/// </summary>
		/// <param name="dv">需要插入的数据集</param>
		public virtual bool InsertRows(DataView dv)
		{
			bool bFlag=false;
			try
			{
				ArrayList al=new ArrayList();
				for(int i=0;i<BaseSalaryFactorRefEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[BaseSalaryFactorRefEnColumn.Columns[i]]!=null)
					{
						al.Add(BaseSalaryFactorRefEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				#region InsertData
				// Walks whatever rows the caller's current RowStateFilter shows, not only added
				// ones, and does not change that filter.
				for(int iRow=0;iRow<dv.Count;iRow++)
				{
					string strSql="INSERT INTO t_basesalaryfactorref (";
					for(int i=0;i<al.Count;i++)
					{
						if (i>0)
						{
							strSql+=",";
						}
						strSql+=al[i];
					}
					strSql+=") VALUES (";
					// A null or empty key is replaced from NewID, and the new id is stored back
					// into the row.
					if(dv[iRow]["basesalaryfactorrefid"]==null || dv[iRow]["basesalaryfactorrefid"].ToString().Length==0)
					{
						dv[iRow]["basesalaryfactorrefid"]=NewID;
					}
					for(int i=0;i<al.Count;i++)
					{
						if (i>0)
						{
							strSql+=",";
						}
						if(dv[iRow][al[i].ToString()].ToString().Trim().Length>0)
						{
							strSql+="'"+StringConvert.ToSqlString(dv[iRow][al[i].ToString()].ToString())+"'";
						}
						else
						{
							strSql+="null";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				#endregion
				// Commits the inserts; AcceptChanges then marks the rows unchanged, so the table
				// no longer reports them as added.
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				//*******UpdateRowsPostOp Begin*******

				dv.Table.AcceptChanges();
				//*******UpdateRowsPostOp End*******

				bFlag=true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			return bFlag;
		}
	}
}
