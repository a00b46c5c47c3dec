/*
 * Maps rows of t_employeeaccount, which pair an employee ID with an account ID under their own
 * key, onto a business object and issues the SQL that reads, counts, inserts, updates and deletes
 * them. All database work goes through DBAccessFactory.GetDBAccess(null), and every caught
 * exception becomes a FireBusinessError event that the constructor routes to the log. The methods
 * then return null, false or -1 instead of throwing. Single-record methods key on
 * EMPLOYEEACCOUNTID, while UpdateRows and InsertRows apply a DataView's rows in one transaction.
 * New keys come from NewID.
 */
using System;
using System.Data;
using System.Collections;
using etier.business;
using etier.db;
using etier.util;
using etier.business.common;
using salary.business.bi;

namespace salary.business.bo
{
	public class DefaultEmployeeAccountBO : DefaultEmployeeAccountBI
	{
		/// <summary>
		/// Raised by ProcessException; the handler added in the constructor makes sure every error
		/// is at least logged.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// The error message is passed to BusinessErrorEventArgs before the operation description.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e) 
		{	
			etier.business.Log.AddLog(e.ErrMsg);
		}

		private string employeeaccountid=null;
		public string EMPLOYEEACCOUNTID
		{
			get
			{
				return employeeaccountid;
			}
			set
			{
				employeeaccountid=value;
			}
		}

		private string employeeid=null;
		public string EMPLOYEEID
		{
			get
			{
				return employeeid;
			}
			set
			{
				employeeid=value;
			}
		}

		private string accountid=null;
		public string ACCOUNTID
		{
			get
			{
				return accountid;
			}
			set
			{
				accountid=value;
			}
		}

		/// <summary>
		/// One-shot key override consumed by the NewID getter.
		/// </summary>
		private string newid=null;
		private bool bChinese=true;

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

		public DefaultEmployeeAccountBO()
		{
			FireBusinessError+= new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// Shares its field with EMPLOYEEACCOUNTID; UpdateRows assigns it before each Delete call.
		/// </summary>
		public string IDValue
		{
			get
			{
				return employeeaccountid;
			}
			set
			{
				employeeaccountid=value;
			}
		}

		/// <summary>
		/// A preset value is returned once and then cleared; later reads ask the database layer for
		/// a fresh t_employeeaccount ID. Example: after NewID = "E3", the first read gives "E3" and
		/// the next calls GetNewId.
		/// </summary>
		public string NewID
		{
			get
			{
				if (newid==null)
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_employeeaccount");
				}
				else
				{
					string sNewId=newid;
					newid=null;
					return sNewId;
				}
			}
			set
			{
				newid=value;
			}
		}



		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dvReturn = null;

			try
			{
				string strSql="SELECT employeeaccountid,employeeid,accountid FROM t_employeeaccount";

				// With no condition every row is returned; a non-empty strWhere is appended as-is
				// after WHERE.
				if (strWhere!=null && strWhere.Length!=0)
				{
					strSql+=" WHERE "+strWhere;
				}

				dvReturn=DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_employeeaccount");
				// Caption lookups use the SELECT column names, so both must change together.
				if (IsShowChineseColumnName)
				{
					dvReturn.Table.Columns["employeeaccountid"].Caption = "员工帐套编号";
					dvReturn.Table.Columns["employeeid"].Caption = "员工编号";
					dvReturn.Table.Columns["accountid"].Caption = "帐套编号";
				}
			}
			catch (Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			
			return dvReturn;
		}

		public virtual bool Retrieve()
		{
			bool bReturn=false;
			// Fills the properties from the record matching EMPLOYEEACCOUNTID; returns false if
			// nothing matches or the query fails.
			try
			{
				string strSql="SELECT employeeaccountid,employeeid,accountid FROM t_employeeaccount WHERE employeeaccountid='"+StringConvert.ToSqlString(this.EMPLOYEEACCOUNTID)+"'";

				object[] objReturns=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
		
				if (objReturns!=null)
				{
					this.EMPLOYEEACCOUNTID=objReturns[0].ToString();

					this.EMPLOYEEID=objReturns[1].ToString();

					this.ACCOUNTID=objReturns[2].ToString();
					bReturn=true;
				}
			}
			catch (Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bReturn;
		}

		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql="SELECT COUNT(*) FROM t_employeeaccount";				

				if (strWhere!=null && strWhere.Length!=0)
				{
					strSql+=" WHERE "+strWhere;
				}

				object[] objs=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);

				// Returns -1 when no row comes back or the query throws; a real count of zero is
				// 0.
				if (objs!=null)
				{
					return Convert.ToInt32(objs[0].ToString());
				}
			}
			catch (Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			
			return -1;
		}

		public virtual bool Delete()
		{
			bool bReturn=false;
			// No SQL runs for an empty key; the false result makes UpdateRows roll back.
			if (this.EMPLOYEEACCOUNTID!=null && this.EMPLOYEEACCOUNTID.Length!=0)
			{
				try
				{
					string strSql="DELETE FROM t_employeeaccount WHERE employeeaccountid='"+StringConvert.ToSqlString(this.EMPLOYEEACCOUNTID)+"'";

					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);

					bReturn=true;
				}
				catch (Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bReturn;
		}

		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bReturn=false;

			try
			{
				string strSql="DELETE FROM t_employeeaccount";

				// A null or empty strWhere deletes every row in the table.
				if (strWhere!=null && strWhere.Length!=0)
				{
					strSql+=" WHERE "+strWhere;
				}

				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);

				bReturn=true;
			}
			catch (Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}

			return bReturn;
		}

		public virtual bool Update()
		{						
			bool bReturn=false;

			// A blank key sends the call to Insert, so Update also serves as the save for new
			// objects.
			if (this.EMPLOYEEACCOUNTID!=null && this.EMPLOYEEACCOUNTID.Trim().Length!=0)
			{
				string strSql=@"UPDATE t_employeeaccount SET ";

				// Always true here, so the key leads the SET list and later fields begin with a
				// comma.
				if (EMPLOYEEACCOUNTID!=null && EMPLOYEEACCOUNTID.Trim().Length!=0)
				{
				strSql+="employeeaccountid='"+StringConvert.ToSqlString(this.EMPLOYEEACCOUNTID)+"'";

				}

				// A null EMPLOYEEID is left out of SET and keeps its stored value, but an empty
				// one is written as ''.
				if (EMPLOYEEID!=null)
				{
					strSql+=",";

					strSql+="employeeid='"+StringConvert.ToSqlString(EMPLOYEEID)+"'";				
				}

				// Unlike EMPLOYEEID, ACCOUNTID is also skipped when it is empty or whitespace, so
				// it can't be cleared through Update.
				if (ACCOUNTID!=null && ACCOUNTID.Trim().Length!=0)
				{
					strSql+=",";

					strSql+="accountid='"+StringConvert.ToSqlString(this.ACCOUNTID)+"'";
				}

				strSql=strSql+" WHERE employeeaccountid='"+StringConvert.ToSqlString(this.EMPLOYEEACCOUNTID)+"'";

				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);

					bReturn=true;
				}
				catch (Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				bReturn=Insert();			
			}

			return bReturn;
		}

		/// <summary>
		/// 事务处理：一个数据集前提是结构相同的多个数据表
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bReturn=false;
			try
			{
				// The written columns are those from EmployeeAccountEnColumn.Columns that the
				// view's table actually has.
				ArrayList arrColumnName=new ArrayList();

				for (int i=0;i<EmployeeAccountEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[EmployeeAccountEnColumn.Columns[i]]!=null)
					{
						arrColumnName.Add(EmployeeAccountEnColumn.Columns[i]);
					}
				}

				// The update, insert and delete passes share this transaction; any exception, or a
				// Delete that returns false, rolls all of them back.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();

				dv.RowStateFilter=DataViewRowState.ModifiedCurrent; 

				string strSql=null;

				for (int i=0;i<dv.Count;i++)
				{
					// Modified rows with a blank key are skipped rather than inserted.
					if (dv[i]["employeeaccountid"].ToString().Trim().Length!=0)
					{
						strSql="UPDATE t_employeeaccount SET ";  

						for (int j=0;j<arrColumnName.Count;j++)
						{
							if (j>0)
							{
								strSql+=",";
							}
                
							// Blank values are written as null and others are trimmed, so " 5 " is
							// stored as '5'.
							if (dv[i][arrColumnName[j].ToString()].ToString().Trim().Length==0)
							{
								strSql+=arrColumnName[j]+"=null";
							}
							else
							{
								strSql+=arrColumnName[j]+"='"+StringConvert.ToSqlString(dv[i][arrColumnName[j].ToString()].ToString().Trim())+"'"; 
							}
						}

						strSql+=@" WHERE employeeaccountid='"+StringConvert.ToSqlString(dv[i]["employeeaccountid"].ToString())+"'";

						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}

				// Added rows are inserted next, with an empty key replaced by NewID and written
				// back into the row.
				dv.RowStateFilter=DataViewRowState.Added;

				for (int i=0;i<dv.Count;i++)
				{
					strSql="INSERT INTO t_employeeaccount (";  

					for (int j=0;j<arrColumnName.Count;j++)
					{
						if (j>0)
						{
							strSql+=",";
						} 
					
						strSql+=arrColumnName[j];
					}

					strSql+=") VALUES (";

					if (dv[i]["employeeaccountid"].ToString().Length==0)
					{
						dv[i]["employeeaccountid"]=this.NewID;
					}

					for (int j=0;j<arrColumnName.Count;j++)
					{
						if (j>0)
						{
							strSql+=",";
						}
                
						if (dv[i][arrColumnName[j].ToString()].ToString().Trim().Length==0)
						{
							strSql+="null";
						}
						else
						{
							// Insert values are not trimmed, unlike the update pass.
							strSql+="'"+StringConvert.ToSqlString(dv[i][arrColumnName[j].ToString()].ToString())+"'"; 
						}
					}

					strSql+=")";

					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}

				// Deleted rows expose their original values through the view, which supplies the
				// key passed to Delete.
				dv.RowStateFilter=DataViewRowState.Deleted;

				for (int i=0;i<dv.Count;i++)
				{
					IDValue=dv[i]["employeeaccountid"].ToString();

					if (!Delete()) throw new Exception("删除记录失败");
				}

				// The view is left with the Deleted filter, or whichever filter was active when an
				// exception hit, so callers see only those rows until they reset it.
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);

				bReturn=true;
			}
			catch (Exception e)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			return bReturn;
		}

		public virtual bool Insert()
		{
			bool bReturn=false;

			// Overwrites any existing key with NewID, so Insert always adds a new row.
			this.EMPLOYEEACCOUNTID=this.NewID;

			string strSql=@"INSERT INTO t_employeeaccount(";

			string strValues1=") VALUES (";

			if (this.EMPLOYEEACCOUNTID!=null && this.EMPLOYEEACCOUNTID.Trim().Length!=0)
			{
				strSql+="employeeaccountid";
				strValues1+="'"+StringConvert.ToSqlString(this.EMPLOYEEACCOUNTID)+"'";					
			}

			// A null EMPLOYEEID is omitted from the INSERT, while an empty one is stored as ''.
			if (EMPLOYEEID!=null)
			{
				strSql+=",";
				strValues1+=",";
				strSql+="employeeid";
				strValues1+="'"+StringConvert.ToSqlString(EMPLOYEEID)+"'";
			} 

			// A blank ACCOUNTID is omitted, so the database fills that column itself.
			if (ACCOUNTID!=null && ACCOUNTID.Trim().Length!=0)
			{
				strSql+=",";
				strValues1+=",";
				strSql+="accountid";
				strValues1+="'"+StringConvert.ToSqlString(this.ACCOUNTID)+"'";					
			}

			strSql=strSql+strValues1+")";

			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);

				bReturn=true;
			}
			catch (Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}

			return bReturn;
		}

		public virtual bool InsertRows(DataView dv)
		{
			bool bReturn=false;
			try
			{
				ArrayList arrColumnName=new ArrayList();

				for (int i=0;i<EmployeeAccountEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[EmployeeAccountEnColumn.Columns[i]]!=null)
					{
						arrColumnName.Add(EmployeeAccountEnColumn.Columns[i]);
					}
				}

				DBAccessFactory.GetDBAccess(null).BeginTransaction();

				// Inserts every row the view currently shows, whatever its row state, and leaves
				// the filter as it was.
				for (int i=0;i<dv.Count;i++)
				{
					string strSql="INSERT INTO t_employeeaccount (";  

					for (int j=0;j<arrColumnName.Count;j++)
					{
						if (j>0)
						{
							strSql+=",";
						} 
					
						strSql+=arrColumnName[j];
					}

					strSql+=") VALUES (";

					// Rows without a key get NewID, and the value is stored back into the row.
					if (dv[i]["employeeaccountid"]==null || dv[i]["employeeaccountid"].ToString().Length==0)
					{
						dv[i]["employeeaccountid"]=this.NewID;
					}

					for (int j=0;j<arrColumnName.Count;j++)
					{
						if (j>0)
						{
							strSql+=",";
						}
                
						if (dv[i][arrColumnName[j].ToString()].ToString().Trim().Length==0)
						{
							strSql+="null";
						}
						else
						{
							strSql+="'"+StringConvert.ToSqlString(dv[i][arrColumnName[j].ToString()].ToString())+"'"; 
						}
					}

					strSql+=")";

					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}

				// Commits only when all rows are inserted; any failure ends the transaction with
				// false.
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);

				bReturn=true;
			}
			catch (Exception e)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bReturn;
		}
	}
}
