/*
 * Holds one t_bankaccount row in five string properties keyed by BANKACCOUNTID, and reads, counts,
 * deletes, updates and inserts rows of that table by building SQL text for
 * DBAccessFactory.GetDBAccess(). Update chooses between an UPDATE keyed on BANKACCOUNTID and a
 * call to Insert, which takes its key from NewID. UpdateRows and InsertRows apply a DataView
 * between BeginTransaction and EndTransaction, and UpdateRows reuses Delete for removed rows by
 * loading each key through IDValue. Caught errors go to ProcessException, whose handler logs them,
 * and the method returns null, false or -1 instead of throwing.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using etier.util;
using etier.business;
using etier.business.common;
using humanresource.business.bi;
using etier.db;

namespace humanresource.business.bo
{
	///<summary>
	/// 表银行账户的业务对象
	///</summary>
	public class DefaultBankAccountBO : DefaultBankAccountBI
	{
		///<summary>
		/// 银行账户编号
		///</summary>
		private string bankaccountid;
		///<summary>
		/// 员工编号
		///</summary>
		private string employeeid;
		///<summary>
		/// 账号
		///</summary>
		private string accountno;
		///<summary>
		/// 银行名称
		///</summary>
		private string bankname;
		///<summary>
		/// 户名
		///</summary>
		private string accoutname;

		///<summary>
		/// 业务错误事件
		///</summary>
		public event BusinessErrorEventHandler FireBusinessError;

		#region 构造函数

		///<summary>
		/// 构造函数
		///</summary>
		public DefaultBankAccountBO() 
		{
			// Without this subscription FireBusinessError would be null and the invocation in
			// ProcessException would throw NullReferenceException whenever an error is reported.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		///<summary>
		/// 异常处理
		///</summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// Handlers run synchronously; the calling method then returns its own failure value.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		///<summary>
		///只是记录日志，如果需要抛出一个异常，请从此方法中抛出
		///</summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e) 
		{
			Log.AddLog(e.ErrMsg);
		}
		#endregion

		#region 属性

		///<summary>
		/// 银行账户编号
		///</summary>
		public string BANKACCOUNTID 
		{
			get 
			{
				return bankaccountid;
			}

			set
			{
				bankaccountid = value;
			}
		}

		///<summary>
		/// 员工编号
		///</summary>
		public string EMPLOYEEID 
		{
			get 
			{
				return employeeid;
			}

			set
			{
				employeeid = value;
			}
		}

		///<summary>
		/// 账号
		///</summary>
		public string ACCOUNTNO 
		{
			get 
			{
				return accountno;
			}

			set
			{
				accountno = value;
			}
		}

		///<summary>
		/// 银行名称
		///</summary>
		public string BANKNAME 
		{
			get 
			{
				return bankname;
			}

			set
			{
				bankname = value;
			}
		}

		///<summary>
		/// 户名
		///</summary>
		public string ACCOUTNAME 
		{
			get 
			{
				return accoutname;
			}

			set
			{
				accoutname = value;
			}
		}

		
		///<summary>
		///是否显示中文列名，默认显示中文列名
		///</summary>
		private bool bChinese=true;
		/// <summary>
		/// Only the captions set in QueryByCondition depend on this; column names stay the database
		/// names.
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get {return bChinese;}
			set {bChinese=value;}
		}


		///<summary>
		///获取或者设置IDValue，实现BaseBI
		///</summary>
		public string IDValue
		{
			// Backed by the bankaccountid field, so setting IDValue is the same as setting
			// BANKACCOUNTID; UpdateRows uses this to aim Delete at a row.
			get {return bankaccountid;}
			set {bankaccountid=value;}
		}

		private string newid=null;
		///<summary>
		///获取插入一条新纪录时的最新编号
		///</summary>
		public string NewID
		{
			get
			{
				// An assigned id is consumed by one read: set NewID="B7", read it once to get
				// "B7", and the next read calls GetNewId("t_bankaccount").
				if(newid==null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_bankaccount");
				}
				else
				{
					string temp=newid;
					newid=null;
					return temp;
				}
			}
			set{newid=value;}
		}
		#endregion

		#region 函数

		///<summary>
		///按照指定条件查询数据库，返回DataView对象
		///</summary>	
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				string strSql="SELECT bankaccountid,employeeid,accountno,bankname,accoutname FROM t_bankaccount";
				// Null or empty strWhere means no WHERE clause and every account row; other text
				// is inserted after WHERE as written.
				if(strWhere!=null && strWhere.Length!=0) //检查是否需要WHERE从句
				{
					strSql+=" WHERE "+strWhere;
				}	
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_bankaccount");
				if(IsShowChineseColumnName)//显示中文列名
				{
					dv.Table.Columns["bankaccountid"].Caption="银行账户编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["accountno"].Caption="账号";
					dv.Table.Columns["bankname"].Caption="银行名称";
					dv.Table.Columns["accoutname"].Caption="户名";
				}	
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			// Null when an exception was caught, so check before reading dv.Table.
			return dv;
		}

		///<summary>		
		///从数据库中获取一条单条记录，对象的单元属性是依据主键确定的
		///</summary>
		///<returns>是否检索到一条单条记录</returns>
		public virtual bool Retrieve()
		{
			bool bRes=false;
			try
			{
				// BANKACCOUNTID must already hold the key to look up.
				string strSql="SELECT bankaccountid,employeeid,accountno,bankname,accoutname FROM t_bankaccount WHERE bankaccountid='"+StringConvert.ToSqlString(BANKACCOUNTID)+"'";
				object[] objs=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(objs!=null)//找到一条匹配记录
				{
					// Fields are taken by position in the SELECT list; NULL columns come back as
					// empty strings via DBNull.ToString().
					BANKACCOUNTID=objs[0].ToString();
					EMPLOYEEID=objs[1].ToString();
					ACCOUNTNO=objs[2].ToString();
					BANKNAME=objs[3].ToString();
					ACCOUTNAME=objs[4].ToString();
					bRes=true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			// False covers both no match and a logged error; the properties are changed only on a
			// match.
			return bRes;
		}

		///<summary>
		///按照指定条件统计数据库，返回int对象
		///</summary>	
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql="SELECT COUNT(*) FROM t_bankaccount";
				if(strWhere!=null && strWhere.Length!=0) //检查是否需要WHERE从句
				{
					strSql+=" WHERE "+strWhere;
				}	
				object[] temp=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(temp!=null)
				{
					// The single field holds COUNT(*) and is converted through its string form.
					return Convert.ToInt32(temp[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			// -1 signals a failed query or an empty result, distinct from a count of 0.
			return -1;
		}
		///<summary>
		///删除一条记录, 对象的单元属性是依据主键确定的
		///</summary>
		///<returns>成功返回true</returns>
		public virtual bool Delete()
		{
			bool bRes = false;
			// A null or empty key returns false without touching the database or raising an error.
			if(BANKACCOUNTID!=null && BANKACCOUNTID.Length!=0)
			{			
				try
				{
					string strSql="DELETE FROM t_bankaccount WHERE bankaccountid='"+StringConvert.ToSqlString(BANKACCOUNTID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bRes = true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bRes;
		}

		///<summary>
		///按照条件删除银行账户数据库中的记录, 用户自己保证数据的完整性
		///</summary>
		///<returns>成功返回true</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bRes = false;
			try
			{
				string strSql="DELETE FROM t_bankaccount";
				// An empty or null condition deletes all of t_bankaccount.
				if(strWhere!=null && strWhere.Length!=0) //检查是否需要WHERE从句
				{
					strSql+=" WHERE "+strWhere;
				}	
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bRes = true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bRes;
		}


		///<summary>
		///如果对象的主键为空，向数据库中插入一条记录
		///否则，更新银行账户对象对应的数据库中的记录,对象的单元属性是依据主键确定的
		///</summary>
		///<returns>执行成功返回true</returns>
		public virtual bool Update()
		{
			bool bRes=false;	
			// A blank key (null or whitespace) routes to Insert instead of UPDATE.
			if(BANKACCOUNTID!=null && BANKACCOUNTID.Trim().Length!=0)
			{
				string strSql="UPDATE t_bankaccount SET ";
				if(BANKACCOUNTID!=null && BANKACCOUNTID.Trim().Length!=0)
				{
					// Putting the key first, set to its own value, lets every following column be
					// prefixed with a comma unconditionally.
					strSql+="bankaccountid='"+StringConvert.ToSqlString(BANKACCOUNTID)+"'";
				}
				// All four data fields are skipped only when null, so empty strings are written.
				// With BANKACCOUNTID "5", EMPLOYEEID "" and the others null, the statement sets
				// bankaccountid and employeeid and leaves the other three columns as stored.
				if(EMPLOYEEID!=null)
				{
					strSql+=",";
					strSql+="employeeid='"+StringConvert.ToSqlString(EMPLOYEEID)+"'";
				}
				if(ACCOUNTNO!=null)
				{
					strSql+=",";
					strSql+="accountno='"+StringConvert.ToSqlString(ACCOUNTNO)+"'";
				}
				if(BANKNAME!=null)
				{
					strSql+=",";
					strSql+="bankname='"+StringConvert.ToSqlString(BANKNAME)+"'";
				}
				if(ACCOUTNAME!=null)
				{
					strSql+=",";
					strSql+="accoutname='"+StringConvert.ToSqlString(ACCOUTNAME)+"'";
				}
				strSql+=" WHERE bankaccountid='"+StringConvert.ToSqlString(BANKACCOUNTID)+"'";
				try
				{						
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bRes=true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败",e.Message);	
				}
			}
			else
			{
				// Insert gives BANKACCOUNTID a new value, so the object then identifies the row it
				// wrote.
				bRes=Insert();
			}
			return bRes;
		}

		///<summary>
		///更新多条记录
		///</summary>
		///<returns>执行成功返回true</returns>
		public virtual bool UpdateRows(DataView dv) 
		{
			bool bRes=false;				
			try
			{			
				ArrayList alColumns=new ArrayList();
				// The string indexer on DataColumnCollection returns null for absent names, so
				// only columns the view's table has are written, in BankAccountEnColumn.Columns
				// order.
				for(int i=0;i<BankAccountEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[BankAccountEnColumn.Columns[i]]!=null)
					{
						alColumns.Add(BankAccountEnColumn.Columns[i]);
					}
				}
				// Everything up to EndTransaction(true) is one unit; an exception anywhere leads
				// to EndTransaction(false) in the catch.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				//处理更新过的行
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				// Only rows in the ModifiedCurrent state are counted and indexed now; edited rows
				// with a blank key are passed over.
				for(int i=0;i<dv.Count;i++)
				{
					if(dv[i]["bankaccountid"].ToString().Trim().Length!=0)
					{
						string strSql="UPDATE t_bankaccount SET ";
						for(int j=0;j<alColumns.Count;j++)
						{
							if(j>0)
							{
								strSql+=",";
							}					
							// Blank after Trim means SQL null; otherwise the trimmed value is
							// quoted.
							if(dv[i][alColumns[j].ToString()].ToString().Trim().Length==0)	
							{
								strSql+=alColumns[j]+"=null";
							}
							else
							{
								strSql+=alColumns[j]+"='"+StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString().Trim())+"'";
							}
						}
						strSql+=" WHERE bankaccountid='"+StringConvert.ToSqlString(dv[i]["bankaccountid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}	
				//处理新增过的行				
				dv.RowStateFilter=DataViewRowState.Added;
				// Switching the filter to Added turns each new row into one INSERT.
				for(int i=0;i<dv.Count;i++)
				{					
					string strSql="INSERT INTO t_bankaccount (";
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j>0)
						{
							strSql+=",";
						}
						strSql+=alColumns[j];
					}
					strSql+=") VALUES (";
					// A row without a key gets one from NewID, stored back in the row so the
					// caller sees it; the row remains Added.
					if(dv[i]["bankaccountid"].ToString().Length==0)
					{
						dv[i]["bankaccountid"]=NewID;
					}
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j>0)
						{
							strSql+=",";
						}					
						// Blank values are sent as null; non-blank values keep their surrounding
						// spaces here, unlike in the UPDATE loop.
						if(dv[i][alColumns[j].ToString()].ToString().Trim().Length==0)	
						{
							strSql+="null";
						}
						else
						{
							strSql+="'"+StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString())+"'";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				//处理删除过的行				
				dv.RowStateFilter=DataViewRowState.Deleted;
				// Deleted rows are read through their original version, so their key is still
				// available.
				for(int i=0;i<dv.Count;i++)
				{
					// This reassigns the object's own BANKACCOUNTID; after the loop it holds the
					// last deleted key.
					IDValue=dv[i]["bankaccountid"].ToString();
					// Delete swallows exceptions and returns false, so this throw is needed to
					// reach the catch and roll back the whole batch.
					if(!Delete()) throw new Exception("删除记录失败");
				}

				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bRes=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}	
			// Resets the filter whether or not the batch succeeded, so the caller's view is not
			// left showing deleted rows.
			dv.RowStateFilter=DataViewRowState.CurrentRows;	
			return bRes;	
		}

		///<summary>
		///向数据库中插入一条记录
		///</summary>
		///<returns>执行成功返回true</returns>
		public virtual bool Insert()
		{
			bool bRes=false;			
			// Overwrites any key already present; assign NewID beforehand to insert under a chosen
			// key.
			BANKACCOUNTID=NewID;
		
			string strSql="INSERT INTO t_bankaccount(";
			string strSqlTemp=") VALUES (";
			if(BANKACCOUNTID!=null && BANKACCOUNTID.Trim().Length!=0)
			{
				strSql+="bankaccountid";
				strSqlTemp+="'"+StringConvert.ToSqlString(BANKACCOUNTID)+"'";
			}
			// Each optional column is added whenever non-null, empty strings included, and starts
			// with a comma that depends on the key having been written first.
			if(EMPLOYEEID!=null)
			{
				strSql+=",";
				strSqlTemp+=",";

				strSql+="employeeid";
				strSqlTemp+="'"+StringConvert.ToSqlString(EMPLOYEEID)+"'";
			}
			if(ACCOUNTNO!=null)
			{
				strSql+=",";
				strSqlTemp+=",";

				strSql+="accountno";
				strSqlTemp+="'"+StringConvert.ToSqlString(ACCOUNTNO)+"'";
			}
			if(BANKNAME!=null)
			{
				strSql+=",";
				strSqlTemp+=",";

				strSql+="bankname";
				strSqlTemp+="'"+StringConvert.ToSqlString(BANKNAME)+"'";
			}
			if(ACCOUTNAME!=null)
			{
				strSql+=",";
				strSqlTemp+=",";

				strSql+="accoutname";
				strSqlTemp+="'"+StringConvert.ToSqlString(ACCOUTNAME)+"'";
			}

			strSql+=strSqlTemp+")";
			try
			{				
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);	
				bRes=true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return bRes;
		}

		///<summary>
		///插入多条记录
		///</summary>
		///<returns>执行成功返回true</returns>
		public virtual bool InsertRows(DataView dv) 
		{
			bool bRes=false;				
			try
			{			
				ArrayList alColumns=new ArrayList();
				for(int i=0;i<BankAccountEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[BankAccountEnColumn.Columns[i]]!=null)
					{
						alColumns.Add(BankAccountEnColumn.Columns[i]);
					}
				}
			
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Every row the view currently shows is inserted regardless of row state, using
				// dv's existing RowStateFilter.
				for(int i=0;i<dv.Count;i++)
				{					
					string strSql="INSERT INTO t_bankaccount (";
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j>0)
						{
							strSql+=",";
						}
						strSql+=alColumns[j];
					}
					strSql+=") VALUES (";					
					// The null comparison cannot match a DataRowView field, which holds DBNull
					// instead; DBNull.ToString() is empty, so the length test catches missing
					// keys.
					if(dv[i]["bankaccountid"]==null ||dv[i]["bankaccountid"].ToString().Length==0)
					{
						dv[i]["bankaccountid"]=NewID;
					}
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j>0)
						{
							strSql+=",";
						}					
						// Whitespace-only or empty values go in as null, others as quoted
						// untrimmed text.
						if(dv[i][alColumns[j].ToString()].ToString().Trim().Length==0)	
						{
							strSql+="null";
						}
						else
						{
							strSql+="'"+StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString())+"'";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}

				// Reached only if every INSERT succeeded; one failure skips the rest and the catch
				// undoes them all.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bRes=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bRes;
		}		
		#endregion
	}
}
