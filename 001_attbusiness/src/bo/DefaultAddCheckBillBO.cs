/*
 * Maps one row of the t_addcheckbill table onto string properties and moves it to and from the
 * database through DBAccessFactory.GetDBAccess(), building SQL text by concatenation with each
 * value passed through StringConvert.ToSqlString. Retrieve, Delete, Update and Insert work on the
 * current property values keyed by ADDCHECKBILLID, while QueryByCondition, GetCountByCondition and
 * DeleteByCondition take a WHERE clause as given. UpdateRows and InsertRows push DataView changes
 * inside one transaction. Errors are not thrown to callers: each method catches them, raises
 * FireBusinessError, and returns null, false or -1. NewID supplies keys, handing back a preset
 * value once before asking the database generator.
 */
using System;
using System.Data;
using att.business.bi;
using etier.business;
using etier.db;
using etier.util;
using System.Collections;

namespace att.business.bo
{
	public class DefaultAddCheckBillBO : DefaultAddCheckBillBI
	{
		/// <summary>
		/// Backing fields for the column properties; addcheckbillid is shared by ADDCHECKBILLID and
		/// IDValue.
		/// </summary>
		private string addcheckbillid;
		private string employeeid;
		private string checkdate;
		private string checktime1;
		private string checktime2;
		private string checktime3;
		private string checktime4;
		private string checktime5;
		private string checktime6;
		private string checktime7;
		private string checktime8;
		private string checktime9;
		private string checktime10;
		private string description;
		private string status;
		private string auditor;
		private string addchecktype;

		/// <summary>
		/// One-shot key override read by the NewID getter; null means the next key comes from the
		/// database.
		/// </summary>
		private string newid = null;

		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless a caller turns this
		/// off.
		/// </summary>
		private bool bChinese = true;

		/// <summary>
		/// Subscribes the logger so FireBusinessError has a handler when ProcessException invokes
		/// it.
		/// </summary>
		public DefaultAddCheckBillBO()
		{
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// Reports a failure through the event instead of throwing; every caller has already caught
		/// the exception and goes on to return its failure value.
		/// </summary>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}


		/// <summary>
		/// Only the error message is logged; the operation text carried in the event args is not
		/// written.
		/// </summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

		public string ADDCHECKBILLID
		{
			set{   addcheckbillid=value;}
			get{   return addcheckbillid;}
		}
		public string EMPLOYEEID
		{
			set{   employeeid=value;}
			get{   return employeeid;}
		}
		public string CHECKDATE
		{
			set{   checkdate=value;}
			get{   return checkdate;}
		}
		public string CHECKTIME1
		{
			set{   checktime1=value;}
			get{   return checktime1;}
		}
		public string CHECKTIME2
		{
			set{   checktime2=value;}
			get{   return checktime2;}
		}
		public string CHECKTIME3
		{
			set{   checktime3=value;}
			get{   return checktime3;}
		}
		public string CHECKTIME4
		{
			set{   checktime4=value;}
			get{   return checktime4;}
		}
		public string CHECKTIME5
		{
			set{   checktime5=value;}
			get{   return checktime5;}
		}
		public string CHECKTIME6
		{
			set{   checktime6=value;}
			get{   return checktime6;}
		}
		public string CHECKTIME7
		{
			set{   checktime7=value;}
			get{   return checktime7;}
		}
		public string CHECKTIME8
		{
			set{   checktime8=value;}
			get{   return checktime8;}
		}
		public string CHECKTIME9
		{
			set{   checktime9=value;}
			get{   return checktime9;}
		}
		public string CHECKTIME10
		{
			set{   checktime10=value;}
			get{   return checktime10;}
		}
		public string DESCRIPTION
		{
			set{   description=value;}
			get{   return description;}
		}
		public string STATUS
		{
			set{   status=value;}
			get{   return status;}
		}
		public string AUDITOR
		{
			set{   auditor=value;}
			get{   return auditor;}
		}
		public string ADDCHECKTYPE
		{
			set{   addchecktype=value;}
			get{   return addchecktype;}
		}

		public bool IsShowChineseColumnName
		{
			set{bChinese= value;}
			get{return bChinese;}
		}

		/// <summary>
		/// Alias of ADDCHECKBILLID, so setting either one changes the key used by Retrieve, Delete
		/// and Update.
		/// </summary>
		public string IDValue
		{
			set{   addcheckbillid=value;}
			get{   return addcheckbillid;}
		}

		/// <summary>
		/// Getter: if a value was set it is returned once and cleared, so a later read asks the
		/// database. Example: NewID = "B001"; the first read gives "B001", the second calls
		/// GetNewId("t_addcheckbill").
		/// </summary>
		public virtual string NewID
		{
			set{newid=value;}
			get
			{
				if(newid==null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_addcheckbill");
				}
				else
				{
					string tmpID=newid;
					newid = null;
					return tmpID;
				}
			}
		}

		/**///<summary>
		///根据条件检索数据集
		///</summary>
		///<param name="strWhere">WHERE子句</param> 
		public virtual DataView QueryByCondition(string strWhere)
		{
			// Stays null and is returned as null when the query throws, so callers must check
			// before use.
			DataView dv=null;
			try
			{
				string strSql="SELECT addcheckbillid,employeeid,checkdate,checktime1,checktime2,checktime3,checktime4,checktime5,checktime6,checktime7,checktime8,checktime9,checktime10,description,status,auditor,addchecktype FROM t_addcheckbill";
				// A null or empty condition returns every row; otherwise the text is appended
				// verbatim after WHERE.
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE " + strWhere;
				}
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_addcheckbill");

				// Only captions change; column names stay as selected, which is what the column
				// lookups in UpdateRows and InsertRows rely on.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["addcheckbillid"].Caption="补签编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["checkdate"].Caption="补签日期";
					dv.Table.Columns["checktime1"].Caption="补签时间1";
					dv.Table.Columns["checktime2"].Caption="补签时间2";
					dv.Table.Columns["checktime3"].Caption="补签时间3";
					dv.Table.Columns["checktime4"].Caption="补签时间4";
					dv.Table.Columns["checktime5"].Caption="补签时间5";
					dv.Table.Columns["checktime6"].Caption="补签时间6";
					dv.Table.Columns["checktime7"].Caption="补签时间7";
					dv.Table.Columns["checktime8"].Caption="补签时间8";
					dv.Table.Columns["checktime9"].Caption="补签时间9";
					dv.Table.Columns["checktime10"].Caption="补签时间10";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["status"].Caption="状态";
					dv.Table.Columns["auditor"].Caption="审核人";
					dv.Table.Columns["addchecktype"].Caption="补签类型";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败", e.Message);
			}

			return dv;
		}

		/**///<summary>
		///检索指定主关键字的单条记录
		///</summary>
		///<returns>是否检索到记录</returns> 
		public virtual bool Retrieve()
		{
			// Looks up the row whose key equals the current ADDCHECKBILLID; on a hit all seventeen
			// properties are overwritten, on a miss they keep their old values and false is
			// returned.
			bool returnValue=false;
			try
			{
				string strSql =	 "SELECT addcheckbillid,employeeid,checkdate,checktime1,checktime2,checktime3,checktime4,checktime5,checktime6,checktime7,checktime8,checktime9,checktime10,description,status,auditor,addchecktype FROM t_addcheckbill WHERE addcheckbillid='" + StringConvert.ToSqlString(ADDCHECKBILLID) + "'";

				object[] merrecord = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(merrecord!=null)
				{
					   // Indexes follow the column order of the SELECT above; a database null
					   // becomes an empty string through ToString, not null.
					   ADDCHECKBILLID =merrecord[0].ToString();
					   EMPLOYEEID =merrecord[1].ToString();
					   CHECKDATE =merrecord[2].ToString();
					   CHECKTIME1 =merrecord[3].ToString();
					   CHECKTIME2 =merrecord[4].ToString();
					   CHECKTIME3 =merrecord[5].ToString();
					   CHECKTIME4 =merrecord[6].ToString();
					   CHECKTIME5 =merrecord[7].ToString();
					   CHECKTIME6 =merrecord[8].ToString();
					   CHECKTIME7 =merrecord[9].ToString();
					   CHECKTIME8 =merrecord[10].ToString();
					   CHECKTIME9 =merrecord[11].ToString();
					   CHECKTIME10 =merrecord[12].ToString();
					   DESCRIPTION =merrecord[13].ToString();
					   STATUS =merrecord[14].ToString();
					   AUDITOR =merrecord[15].ToString();
					   ADDCHECKTYPE =merrecord[16].ToString();
					returnValue = true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败", e.Message);
			}
			return returnValue;
		}

		/**///<summary>
		///检索符合条件的记录数
		///</summary>
		///<param name="strWhere">查询的WHERE子句</param> 
		///<returns>符合条件的记录数</returns> 
		public virtual int GetCountByCondition(string strWhere)
		{
			// Returns the COUNT(*) value, or -1 when no record comes back or the query fails, so
			// -1 is distinct from a real count of 0.
			try
			{
				string strSql="SELECT COUNT(*) FROM t_addcheckbill";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE " + strWhere;
				}
				object[] merrecord = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(merrecord!=null)
				{
					return System.Convert.ToInt32(merrecord[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件查询记录数失败", e.Message);
			}
			return -1;
		}

		/**///<summary>
		///删除当前对象
		///</summary>
		public virtual bool Delete()
		{
			bool returnValue = false;
			// Without a key nothing is sent to the database and false is returned; the check uses
			// Length, not Trim, so a whitespace key still runs the DELETE.
			if(ADDCHECKBILLID!=null&&ADDCHECKBILLID.Length>0)
			{
				try
				{
					// Exceptions are caught here and turned into false, which is why UpdateRows
					// checks the return value and throws itself.
					string strSql="DELETE FROM t_addcheckbill WHERE addcheckbillid='" + StringConvert.ToSqlString(ADDCHECKBILLID) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					returnValue = true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败", e.Message);
				}
			}
			return returnValue;
		}

		/**///<summary>
		///根据条件删除多条记录
		///</summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			// A null or empty condition leaves the statement without WHERE, so every row in the
			// table is deleted.
			bool returnValue = false;
			try
			{
				string strSql="DELETE FROM t_addcheckbill";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				returnValue = true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败", e.Message);
			}
			return returnValue;
		}

		/**///<summary>
		///更新单条记录
		///</summary>
		public virtual bool Update()
		{
			// With a non-blank key an UPDATE is built; otherwise the call becomes an Insert with a
			// fresh key.
			bool returnValue = false;
			if(ADDCHECKBILLID!=null&&ADDCHECKBILLID.Trim().Length>0)
			{
				string strSql="UPDATE t_addcheckbill SET ";
				if(ADDCHECKBILLID!=null&&ADDCHECKBILLID.Trim().Length>0)
				{
					 // The key is assigned to itself first so that every later column can simply
					 // be preceded by a comma.
					 strSql+="addcheckbillid='" + StringConvert.ToSqlString(ADDCHECKBILLID) + "'";
				}
				// Null properties are left out and keep their database values, while empty strings
				// are written as ''.
				if(EMPLOYEEID!=null)
				{
					 strSql+=",";
					 strSql+="employeeid='" + StringConvert.ToSqlString(EMPLOYEEID)  + "'";
				}
				if(CHECKDATE!=null)
				{
					 strSql+=",";
					 strSql+="checkdate='" + StringConvert.ToSqlString(CHECKDATE)  + "'";
				}
				if(CHECKTIME1!=null)
				{
					 strSql+=",";
					 strSql+="checktime1='" + StringConvert.ToSqlString(CHECKTIME1)  + "'";
				}
				if(CHECKTIME2!=null)
				{
					 strSql+=",";
					 strSql+="checktime2='" + StringConvert.ToSqlString(CHECKTIME2)  + "'";
				}
				if(CHECKTIME3!=null)
				{
					 strSql+=",";
					 strSql+="checktime3='" + StringConvert.ToSqlString(CHECKTIME3)  + "'";
				}
				if(CHECKTIME4!=null)
				{
					 strSql+=",";
					 strSql+="checktime4='" + StringConvert.ToSqlString(CHECKTIME4)  + "'";
				}
				if(CHECKTIME5!=null)
				{
					 strSql+=",";
					 strSql+="checktime5='" + StringConvert.ToSqlString(CHECKTIME5)  + "'";
				}
				if(CHECKTIME6!=null)
				{
					 strSql+=",";
					 strSql+="checktime6='" + StringConvert.ToSqlString(CHECKTIME6)  + "'";
				}
				if(CHECKTIME7!=null)
				{
					 strSql+=",";
					 strSql+="checktime7='" + StringConvert.ToSqlString(CHECKTIME7)  + "'";
				}
				if(CHECKTIME8!=null)
				{
					 strSql+=",";
					 strSql+="checktime8='" + StringConvert.ToSqlString(CHECKTIME8)  + "'";
				}
				if(CHECKTIME9!=null)
				{
					 strSql+=",";
					 strSql+="checktime9='" + StringConvert.ToSqlString(CHECKTIME9)  + "'";
				}
				if(CHECKTIME10!=null)
				{
					 strSql+=",";
					 strSql+="checktime10='" + StringConvert.ToSqlString(CHECKTIME10)  + "'";
				}
				if(DESCRIPTION!=null)
				{
					 strSql+=",";
					 strSql+="description='" + StringConvert.ToSqlString(DESCRIPTION)  + "'";
				}
				if(STATUS!=null)
				{
					 strSql+=",";
					 strSql+="status='" + StringConvert.ToSqlString(STATUS)  + "'";
				}
				if(AUDITOR!=null)
				{
					 strSql+=",";
					 strSql+="auditor='" + StringConvert.ToSqlString(AUDITOR)  + "'";
				}
				if(ADDCHECKTYPE!=null)
				{
					 strSql+=",";
					 strSql+="addchecktype='" + StringConvert.ToSqlString(ADDCHECKTYPE)  + "'";
				}

				 strSql+=" WHERE addcheckbillid='" + StringConvert.ToSqlString(ADDCHECKBILLID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					returnValue = true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败", e.Message);
				}
			}
			else
			{
				// A null or blank key means the record is new; Insert replaces the key with NewID.
				returnValue=Insert();
			}
			return returnValue;
		}

		/**///<summary>
		///更新数据集中数据的更改
		///</summary>
		///<param name="dv">被更新的数据集</param> 
		public virtual bool UpdateRows(DataView dv)
		{
			// Collects the target columns from AddCheckBillEnColumn.Columns that also exist in dv,
			// then sends modified, added and deleted rows in three passes inside one transaction,
			// switching RowStateFilter for each pass.
			bool blnReturn = false;

			try
			{
				ArrayList fields = new ArrayList();  //用来存储有效列名称
				for (int j = 0; j < AddCheckBillEnColumn.Columns.Length;j++)
				{
					// The key is never in a SET list; the insert pass writes it explicitly as the
					// first column.
					if(AddCheckBillEnColumn.Columns[j] != "addcheckbillid")  //主键列不能进行写操作
					{
						//如果参数数据集中存在该项
						if((dv.Table.Columns[AddCheckBillEnColumn.Columns[j]]) != null)
						{
							fields.Add(AddCheckBillEnColumn.Columns[j]);
						}
					}
				}
				//开始进行数据库事务管理
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Shows only modified rows, with their current values.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;

				string strSQL;
				int i=0;
				for(;i<dv.Count;i++)
				{
					//主键不为空的被修改数据用UPDATE语句进行更新
					if(dv[i]["addcheckbillid"].ToString().Trim().Length>0)
					{
						strSQL="UPDATE t_addcheckbill SET ";
						for(int j=0;j<fields.Count;j++)
						{
							if(j>0)
							{
								strSQL+=",";
							}
							// A blank or whitespace-only value is written as SQL null; other
							// values are trimmed here, so " 08:00 " is stored as '08:00' by this
							// pass but untrimmed by the insert pass below.
							if(dv[i][fields[j].ToString()].ToString().Trim().Length==0)
							{
								strSQL+=fields[j] + "=null";
							}
							else
							{
								strSQL+=fields[j] + "='" + StringConvert.ToSqlString(dv[i][fields[j].ToString()].ToString().Trim()) + "'";
							}
						}
						strSQL += " WHERE addcheckbillid='" + StringConvert.ToSqlString(dv[i]["addcheckbillid"].ToString()) +"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}

				// Now shows only rows added to the table since the last AcceptChanges.
				dv.RowStateFilter=DataViewRowState.Added;
				i=0;
				for(;i<dv.Count;i++)
				{
					strSQL="INSERT INTO t_addcheckbill (addcheckbillid";
					for(int j=0;j<fields.Count;j++)
					{
						strSQL+=",";
						strSQL+=fields[j];
					}
					// A missing key is filled from NewID and written back into the row, so after
					// commit the DataView holds the generated key.
					if(dv[i]["addcheckbillid"].ToString().Length==0)
					{  //没有主键的添加情况
						dv[i]["addcheckbillid"]=NewID;
					}
					strSQL+=") VALUES ('" + StringConvert.ToSqlString(dv[i]["addcheckbillid"].ToString()) +"'";
					for(int j=0;j<fields.Count;j++)
					{
						strSQL+=",";
						if(dv[i][fields[j].ToString()].ToString().Trim().Length==0)
						{
							strSQL+="null";
						}
						else
						{
							strSQL+="'" + StringConvert.ToSqlString(dv[i][fields[j].ToString()].ToString()) + "'";
						}
					}
					strSQL+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}

				//对数据集中被删除的数据进行数据库操作
				dv.RowStateFilter=DataViewRowState.Deleted;
				// Under the Deleted filter the view exposes the original values of deleted rows,
				// so their key can still be read.
				for(int n=0;n<dv.Count;n++)
				{
					// Sets this object's own key as a side effect; after the call it holds the
					// last deleted key.
					IDValue = dv[n]["addcheckbillid"].ToString();
					if(!this.Delete())
					{
						// Delete swallows its error and returns false, so throwing here sends
						// control to the rollback branch.
						throw new Exception("删除记录失败");
					}
				}
				// Commit first, then AcceptChanges clears the row states so the same changes are
				// not sent again; on failure the states remain for a retry.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				blnReturn = true;
			}
			catch(Exception e)
			{
				//中止数据库事务并回滚事务
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", e.Message);
			}

			// Runs after success or failure so the view shows current rows again.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return blnReturn;
		}

		/**///<summary>
		///插入一条新的记录
		///</summary>
		public virtual bool Insert()
		{
			bool returnValue = false;
			// Always replaces whatever key the caller set; to insert a chosen key, assign NewID
			// before calling.
			ADDCHECKBILLID = NewID;
			string strSql="INSERT INTO t_addcheckbill(";
			string strSqlValues=") VALUES (";
			// The key column is placed first so each following column can be prefixed with a comma
			// in both lists.
			if(ADDCHECKBILLID!=null&&ADDCHECKBILLID.Trim().Length>0)
			{
				 strSql+="addcheckbillid";
				 strSqlValues+="'" + StringConvert.ToSqlString(ADDCHECKBILLID) + "'";
			}
			if(EMPLOYEEID!=null)
			{
				 strSql+=",";
				 strSqlValues+=",";
				 strSql+="employeeid";
				 strSqlValues+="'" + StringConvert.ToSqlString(EMPLOYEEID)  + "'";
			}
			if(CHECKDATE!=null)
			{
				 strSql+=",";
				 strSqlValues+=",";
				 strSql+="checkdate";
				 strSqlValues+="'" + StringConvert.ToSqlString(CHECKDATE)  + "'";
			}
			if(CHECKTIME1!=null)
			{
				 strSql+=",";
				 strSqlValues+=",";
				 strSql+="checktime1";
				 strSqlValues+="'" + StringConvert.ToSqlString(CHECKTIME1)  + "'";
			}
			if(CHECKTIME2!=null)
			{
				 strSql+=",";
				 strSqlValues+=",";
				 strSql+="checktime2";
				 strSqlValues+="'" + StringConvert.ToSqlString(CHECKTIME2)  + "'";
			}
			if(CHECKTIME3!=null)
			{
				 strSql+=",";
				 strSqlValues+=",";
				 strSql+="checktime3";
				 strSqlValues+="'" + StringConvert.ToSqlString(CHECKTIME3)  + "'";
			}
			if(CHECKTIME4!=null)
			{
				 strSql+=",";
				 strSqlValues+=",";
				 strSql+="checktime4";
				 strSqlValues+="'" + StringConvert.ToSqlString(CHECKTIME4)  + "'";
			}
			if(CHECKTIME5!=null)
			{
				 strSql+=",";
				 strSqlValues+=",";
				 strSql+="checktime5";
				 strSqlValues+="'" + StringConvert.ToSqlString(CHECKTIME5)  + "'";
			}
			if(CHECKTIME6!=null)
			{
				 strSql+=",";
				 strSqlValues+=",";
				 strSql+="checktime6";
				 strSqlValues+="'" + StringConvert.ToSqlString(CHECKTIME6)  + "'";
			}
			if(CHECKTIME7!=null)
			{
				 strSql+=",";
				 strSqlValues+=",";
				 strSql+="checktime7";
				 strSqlValues+="'" + StringConvert.ToSqlString(CHECKTIME7)  + "'";
			}
			if(CHECKTIME8!=null)
			{
				 strSql+=",";
				 strSqlValues+=",";
				 strSql+="checktime8";
				 strSqlValues+="'" + StringConvert.ToSqlString(CHECKTIME8)  + "'";
			}
			if(CHECKTIME9!=null)
			{
				 strSql+=",";
				 strSqlValues+=",";
				 strSql+="checktime9";
				 strSqlValues+="'" + StringConvert.ToSqlString(CHECKTIME9)  + "'";
			}
			if(CHECKTIME10!=null)
			{
				 strSql+=",";
				 strSqlValues+=",";
				 strSql+="checktime10";
				 strSqlValues+="'" + StringConvert.ToSqlString(CHECKTIME10)  + "'";
			}
			if(DESCRIPTION!=null)
			{
				 strSql+=",";
				 strSqlValues+=",";
				 strSql+="description";
				 strSqlValues+="'" + StringConvert.ToSqlString(DESCRIPTION)  + "'";
			}
			if(STATUS!=null)
			{
				 strSql+=",";
				 strSqlValues+=",";
				 strSql+="status";
				 strSqlValues+="'" + StringConvert.ToSqlString(STATUS)  + "'";
			}
			if(AUDITOR!=null)
			{
				 strSql+=",";
				 strSqlValues+=",";
				 strSql+="auditor";
				 strSqlValues+="'" + StringConvert.ToSqlString(AUDITOR)  + "'";
			}
			if(ADDCHECKTYPE!=null)
			{
				 strSql+=",";
				 strSqlValues+=",";
				 strSql+="addchecktype";
				 strSqlValues+="'" + StringConvert.ToSqlString(ADDCHECKTYPE)  + "'";
			}
			// Joins the column list and the value list into one INSERT statement.
			strSql+=strSqlValues  + ")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				returnValue = true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败", e.Message);
			}
			return returnValue;
		}

		/**///<summary>
		///插入一个数据集
		///</summary>
		///<param name="dv">要插入的数据集</param> 
		public virtual bool InsertRows(DataView dv)
		{
			// Inserts every row visible through dv under its current filter, whatever its row
			// state; unlike UpdateRows the key column is kept in the field list when dv has it.
			bool blnReturn = false;

			try
			{

				ArrayList fields = new ArrayList();  //用来存储有效列名称
				for(int j = 0;j < AddCheckBillEnColumn.Columns.Length;j++)
				{
					//如果参数数据集中存在该项
					if(dv.Table.Columns[AddCheckBillEnColumn.Columns[j]] != null)
					{
						fields.Add(AddCheckBillEnColumn.Columns[j]);
					}
				}

				DBAccessFactory.GetDBAccess().BeginTransaction();
				string strSQL;
				for(int i=0;i<dv.Count;i++)
				{
					//使用INSERT语句进行添加
					strSQL="INSERT INTO t_addcheckbill (";
					for(int j=0;j<fields.Count;j++)
					{
						if(j>0)
						{
							strSQL+=",";
						}
						strSQL+=fields[j];
					}
					strSQL+=") VALUES (";
					//判断传进的数据集是否具有主键，如果没有则重新生成
					if(dv[i]["addcheckbillid"]==null || dv[i]["addcheckbillid"].ToString().Length==0)
					{
						// The generated key is stored in the row before the values are read, so it
						// is the one inserted.
						dv[i]["addcheckbillid"]=NewID;
					}
					for(int j=0;j<fields.Count;j++)
					{
						if(j>0)
						{
							strSQL+=",";
						}
						// Blank values become SQL null; non-blank values are sent untrimmed.
						if(dv[i][fields[j].ToString()].ToString().Trim().Length==0)
						{
							strSQL+="null";
						}
						else
						{
							strSQL+="'" + StringConvert.ToSqlString(dv[i][fields[j].ToString()].ToString()) + "'";
						}
					}
					strSQL+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}
			
				// Commit, then AcceptChanges marks all rows unchanged.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				blnReturn = true;
			}
			catch(Exception e)
			{
				// Rollback leaves any keys already assigned to rows in place, since AcceptChanges
				// is skipped.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", e.Message);
			}
			return blnReturn;
		}
	}
}
