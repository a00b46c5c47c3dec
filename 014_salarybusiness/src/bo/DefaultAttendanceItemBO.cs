/*
 * Maps rows of t_employeeaccount onto a business object with three string fields and issues the
 * SQL that reads, counts, inserts, updates and deletes them. Every database call goes through
 * DBAccessFactory.GetDBAccess(null). Every caught exception is turned into the FireBusinessError
 * event, which the constructor wires to a logger, and the method then returns null, false or -1
 * instead of throwing. Single-record methods work on the properties, with ATTENDANCEITEMID as the
 * key. UpdateRows and InsertRows push a DataView's rows inside one transaction, and new keys come
 * from NewID.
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
	public class DefaultAttendanceItemBO : DefaultAttendanceItemBI
	{
		/// <summary>
		/// Raised by ProcessException; the constructor subscribes OnFireBusinessError, so errors
		/// are logged even when no other handler is attached.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// Note the argument order: the error message goes to BusinessErrorEventArgs first and the
		/// operation description second.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// Only ErrMsg is logged; the operation description carried in the args is not written.
		/// </summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e) 
		{	
			etier.business.Log.AddLog(e.ErrMsg);
		}

		private string attendanceitemid=null;
		public string ATTENDANCEITEMID
		{
			get
			{
				return attendanceitemid;
			}
			set
			{
				attendanceitemid=value;
			}
		}

		private string itemname=null;
		public string ITEMNAME
		{
			get
			{
				return itemname;
			}
			set
			{
				itemname=value;
			}
		}

		private string columnname=null;
		public string COLUMNNAME
		{
			get
			{
				return columnname;
			}
			set
			{
				columnname=value;
			}
		}

		private string description=null;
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

		public DefaultAttendanceItemBO()
		{
			FireBusinessError+= new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// Alias over the same field as ATTENDANCEITEMID; UpdateRows sets it before each Delete
		/// call, so after a batch the object's key holds the last deleted row's ID.
		/// </summary>
		public string IDValue
		{
			get
			{
				return attendanceitemid;
			}
			set
			{
				attendanceitemid=value;
			}
		}

		/// <summary>
		/// Returns a preset value once, then falls back to asking the database layer for a fresh ID
		/// for t_attendanceitem. Example: after NewID = "A7", the first read yields "A7" and clears
		/// the field, and the second read calls GetNewId. Every read has an effect, so read it once
		/// per new row.
		/// </summary>
		public string NewID
		{
			get
			{
				if (newid==null)
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_attendanceitem");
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
				string strSql="SELECT attendanceitemid,itemname,columnname,description FROM t_attendanceitem";

				// A null or empty strWhere leaves the SELECT unfiltered and returns every row;
				// otherwise the text is appended verbatim after WHERE, so it must be valid SQL for
				// this table.
				if (strWhere!=null && strWhere.Length!=0)
				{
					strSql+=" WHERE "+strWhere;
				}

				dvReturn=DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_attendanceitem");
				// Captions are looked up by column name, so these names must match the SELECT list
				// above.
				if (IsShowChineseColumnName)
				{
					dvReturn.Table.Columns["attendanceitemid"].Caption = "考勤项目编号";
					dvReturn.Table.Columns["itemname"].Caption = "考勤项目名称";
					dvReturn.Table.Columns["columnname"].Caption = "对应的数据列";
					dvReturn.Table.Columns["description"].Caption = "公式";
				}
			}
			catch (Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			
			// Null when the query or the caption step threw.
			return dvReturn;
		}

		public virtual bool Retrieve()
		{
			// Loads the record whose key equals ATTENDANCEITEMID into the properties; returns
			// false when no row comes back or the query fails, leaving the properties unchanged.
			bool bReturn=false;
			try
			{
				string strSql="SELECT attendanceitemid,itemname,columnname,description FROM t_attendanceitem WHERE attendanceitemid='"+StringConvert.ToSqlString(this.ATTENDANCEITEMID)+"'";

				object[] objReturns=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
		
				if (objReturns!=null)
				{
					// Indexes follow the column order of the SELECT above.
					this.ATTENDANCEITEMID=objReturns[0].ToString();

					this.ITEMNAME=objReturns[1].ToString();

					this.COLUMNNAME=objReturns[2].ToString();

					this.DESCRIPTION=objReturns[3].ToString();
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
			// Returns -1 both when no result row comes back and on failure, so -1 can't be told
			// apart from an error; an empty table yields 0.
			try
			{
				string strSql="SELECT COUNT(*) FROM t_attendanceitem";				

				if (strWhere!=null && strWhere.Length!=0)
				{
					strSql+=" WHERE "+strWhere;
				}

				object[] objs=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);

				if (objs!=null)
				{
					// The value is converted through its string form, so whatever numeric type the
					// driver returns for COUNT(*) parses.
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
			// A null or empty key returns false without running any SQL, which UpdateRows turns
			// into a rollback.
			if (this.ATTENDANCEITEMID!=null && this.ATTENDANCEITEMID.Length!=0)
			{
				try
				{
					string strSql="DELETE FROM t_attendanceitem WHERE attendanceitemid='"+StringConvert.ToSqlString(this.ATTENDANCEITEMID)+"'";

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
				string strSql="DELETE FROM t_attendanceitem";

				// With a null or empty strWhere the statement has no WHERE clause and removes
				// every row in the table.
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

			// Acts as save: a null or whitespace-only key hands off to Insert, which assigns a new
			// ID instead of updating.
			if (this.ATTENDANCEITEMID!=null && this.ATTENDANCEITEMID.Trim().Length!=0)
			{
				string strSql=@"UPDATE t_attendanceitem SET ";

				// The outer check already guarantees this, so the key is always written first,
				// which is why every field after it starts with a comma.
				if (ATTENDANCEITEMID!=null && ATTENDANCEITEMID.Trim().Length!=0)
				{
				strSql+="attendanceitemid='"+StringConvert.ToSqlString(this.ATTENDANCEITEMID)+"'";

				}

				// Null properties are left out of SET and keep their stored value, while an empty
				// string is written as ''. For example, with ITEMNAME set and the other two null,
				// only attendanceitemid and itemname are set.
				if (ITEMNAME!=null)
				{
					strSql+=",";

					strSql+="itemname='"+StringConvert.ToSqlString(ITEMNAME)+"'";				
				}

				if (COLUMNNAME!=null)
				{
					strSql+=",";

					strSql+="columnname='"+StringConvert.ToSqlString(COLUMNNAME)+"'";				
				}

				if (DESCRIPTION!=null)
				{
					strSql+=",";

					strSql+="description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";				
				}

				strSql=strSql+" WHERE "+"attendanceitemid='"+StringConvert.ToSqlString(this.ATTENDANCEITEMID)+"'";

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
				// Only names from AttendanceItemEnColumn.Columns that also exist in the view's
				// table are written, in that list's order.
				ArrayList arrColumnName=new ArrayList();

				for (int i=0;i<AttendanceItemEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[AttendanceItemEnColumn.Columns[i]]!=null)
					{
						arrColumnName.Add(AttendanceItemEnColumn.Columns[i]);
					}
				}

				// All three passes below run inside this transaction; any exception, including a
				// failed Delete, reaches the catch and ends it with false.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();

				// Pass one covers rows modified since the last AcceptChanges, seen with their
				// current values; rows whose key is blank are skipped.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent; 

				string strSql=null;

				for (int i=0;i<dv.Count;i++)
				{
					if (dv[i]["attendanceitemid"].ToString().Trim().Length!=0)
					{
						strSql="UPDATE t_attendanceitem SET ";  

						for (int j=0;j<arrColumnName.Count;j++)
						{
							if (j>0)
							{
								strSql+=",";
							}
                
							// Blank or whitespace-only values become SQL null; other values are
							// trimmed before quoting.
							if (dv[i][arrColumnName[j].ToString()].ToString().Trim().Length==0)
							{
								strSql+=arrColumnName[j]+"=null";
							}
							else
							{
								strSql+=arrColumnName[j]+"='"+StringConvert.ToSqlString(dv[i][arrColumnName[j].ToString()].ToString().Trim())+"'"; 
							}
						}

						strSql+=@" WHERE attendanceitemid='"+StringConvert.ToSqlString(dv[i]["attendanceitemid"].ToString())+"'";

						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}

				// Pass two turns added rows into INSERTs using the same column list.
				dv.RowStateFilter=DataViewRowState.Added;

				for (int i=0;i<dv.Count;i++)
				{
					strSql="INSERT INTO t_attendanceitem (";  

					for (int j=0;j<arrColumnName.Count;j++)
					{
						if (j>0)
						{
							strSql+=",";
						} 
					
						strSql+=arrColumnName[j];
					}

					strSql+=") VALUES (";

					// An empty key gets a NewID value that is written back into the row, so the
					// caller's data shows the assigned ID.
					if (dv[i]["attendanceitemid"].ToString().Length==0)
					{
						dv[i]["attendanceitemid"]=this.NewID;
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
							// Unlike the UPDATE pass, non-blank values are quoted without
							// trimming.
							strSql+="'"+StringConvert.ToSqlString(dv[i][arrColumnName[j].ToString()].ToString())+"'"; 
						}
					}

					strSql+=")";

					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}

				// Pass three reads deleted rows through the view, which exposes their original
				// values, and removes each through Delete.
				dv.RowStateFilter=DataViewRowState.Deleted;

				for (int i=0;i<dv.Count;i++)
				{
					IDValue=dv[i]["attendanceitemid"].ToString();

					if (!Delete()) throw new Exception("删除记录失败");
				}

				DBAccessFactory.GetDBAccess(null).EndTransaction(true);

				bReturn=true;
			}
			catch (Exception e)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
            // Restores the default filter whether the batch succeeded or not, so the caller's view
            // shows current rows again.
            dv.RowStateFilter = DataViewRowState.CurrentRows;

			return bReturn;
		}

		public virtual bool Insert()
		{
			bool bReturn=false;

			// Any key already set is replaced by NewID, so Insert always creates a new record and
			// consumes a preset NewID.
			this.ATTENDANCEITEMID=this.NewID;

			string strSql=@"INSERT INTO t_attendanceitem(";

			string strValues1=") VALUES (";

			if (this.ATTENDANCEITEMID!=null && this.ATTENDANCEITEMID.Trim().Length!=0)
			{
				strSql+="attendanceitemid";
				strValues1+="'"+StringConvert.ToSqlString(this.ATTENDANCEITEMID)+"'";					
			}

			// Null properties are left out of both the column list and the value list, so the
			// database fills those columns itself.
			if (ITEMNAME!=null)
			{
				strSql+=",";
				strValues1+=",";
				strSql+="itemname";
				strValues1+="'"+StringConvert.ToSqlString(ITEMNAME)+"'";
			} 

			if (COLUMNNAME!=null)
			{
				strSql+=",";
				strValues1+=",";
				strSql+="columnname";
				strValues1+="'"+StringConvert.ToSqlString(COLUMNNAME)+"'";
			} 

			if (DESCRIPTION!=null)
			{
				strSql+=",";
				strValues1+=",";
				strSql+="description";
				strValues1+="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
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

				for (int i=0;i<AttendanceItemEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[AttendanceItemEnColumn.Columns[i]]!=null)
					{
						arrColumnName.Add(AttendanceItemEnColumn.Columns[i]);
					}
				}

				DBAccessFactory.GetDBAccess(null).BeginTransaction();

				// Every row visible under the view's current RowStateFilter is inserted, whatever
				// its row state; this method does not change the filter.
				for (int i=0;i<dv.Count;i++)
				{
					string strSql="INSERT INTO t_attendanceitem (";  

					for (int j=0;j<arrColumnName.Count;j++)
					{
						if (j>0)
						{
							strSql+=",";
						} 
					
						strSql+=arrColumnName[j];
					}

					strSql+=") VALUES (";

					// Missing keys get NewID and are written back into the row.
					if (dv[i]["attendanceitemid"]==null || dv[i]["attendanceitemid"].ToString().Length==0)
					{
						dv[i]["attendanceitemid"]=this.NewID;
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

				// Commits only after every row has succeeded; the first failure rolls back the
				// whole batch.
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
