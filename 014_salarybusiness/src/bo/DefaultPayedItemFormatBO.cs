/*
 * Reads and writes rows of the t_payeditemformat table, keeping one row's five columns in string
 * properties keyed by PAYEDITEMFORMATID, which IDValue also exposes. Single-record calls build SQL
 * from those properties; Update switches to Insert when the key is blank, and Insert always takes
 * its key from NewID. UpdateRows sends modified, added and deleted DataView rows as UPDATE, INSERT
 * and DELETE statements in that order inside one transaction, while InsertRows inserts every
 * visible row. Caught exceptions are turned into FireBusinessError events, which the constructor's
 * handler logs, and the method returns false, -1 or null.
 */
using System;
using System.Data;
using System.Collections;
using etier.db;
using etier.business;
using etier.util;
using salary.business.bi;

 namespace salary.business.bo
 {
	public class DefaultPayedItemFormatBO:DefaultPayedItemFormatBI
	{
		#region 私有变量
		private string payeditemformatid;
		private string salarydate;
		private string itemformatid;
		private string payeddate;
		private string description;
		/// <summary>
		/// One-shot key for the NewID getter; null makes the getter request a new key from the
		/// database.
		/// </summary>
		private string newid=null;
		#endregion




		#region 事件处理
		public event BusinessErrorEventHandler FireBusinessError;
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// Message and operation text are passed to BusinessErrorEventArgs in that order.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Logs the error text only; the operation description is dropped.
			Log.AddLog(e.ErrMsg);
		}

		#endregion


		#region 自动生成代码
		public string PAYEDITEMFORMATID 
		{
			get { return payeditemformatid; }
			set { payeditemformatid = value; }
		}
		public string SALARYDATE 
		{
			get { return salarydate; }
			set { salarydate = value; }
		}
		public string ITEMFORMATID 
		{
			get { return itemformatid; }
			set { itemformatid = value; }
		}
		public string PAYEDDATE 
		{
			get { return payeddate; }
			set { payeddate = value; }
		}
		public string DESCRIPTION 
		{
			get { return description; }
			set { description = value; }
		}
		#endregion

		/// <summary>
		/// Default true: QueryByCondition then gives the result columns Chinese captions, leaving
		/// their names as they are.
		/// </summary>
		private bool bChinese=true;
		public DefaultPayedItemFormatBO()
		{
			// Subscribing here gives ProcessException a handler to raise from the start.
			FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		public bool IsShowChineseColumnName
		{
			get {return bChinese;}
			set {bChinese=value;}
		}

		

		/// <summary>
		/// 当前对象主键的值。
		/// </summary>
		public string IDValue
		{
			get 
			{
				return payeditemformatid;
			}
			set
			{
				payeditemformatid=value;
			}
		}

		/// <summary>
		/// 取得新的主键值；如果已指定新值，则返回该值一次。
		/// </summary>
		public virtual string NewID
		{
			get 
			{
				// Example: NewID = "B" makes the next read return "B" and reset the field; reads
				// after that each call GetNewId("t_payeditemformat") and may each get a different
				// key.
				if(newid==null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_payeditemformat");
				}
				else
				{
					string s=newid;
					newid=null;
					return s;
				}
			}
			set
			{
				newid=value;
			}
		}
		
		/// <summary>
		/// 按指定的查询条件检索满足条件的记录，用DataSet的Table返回。
		/// 如果查询条件为空，表示检索所有数据。
		/// </summary>
		/// <param name="strWhere">检索的查询条件，相当于Select Sql语句中Where子句的内容</param>
		public virtual DataView QueryByCondition(string strWhere)
		{
			// Left null when the query or caption step throws, so the caller receives null.
			DataView dv=null;
			try
			{
				string strSql="SELECT payeditemformatid,salarydate,itemformatid,payeddate,description FROM t_payeditemformat";
				// A null or empty condition returns all rows; anything else is appended as given
				// after WHERE.
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSql=strSql +" WHERE "+strWhere;
				}
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_payeditemformat");
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["payeditemformatid"].Caption="已付工资项目编号";
					dv.Table.Columns["salarydate"].Caption="工资月份";
					dv.Table.Columns["itemformatid"].Caption="项目格式编号";
					dv.Table.Columns["payeddate"].Caption="发放日期";
					dv.Table.Columns["description"].Caption="备注";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}

		/// <summary>
		/// 以当前对象IDValue的值为检索条件，取出一条记录的数据赋值给相应的属性。
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bSuccess=false;
			try
			{
				string strSql="SELECT payeditemformatid,salarydate,itemformatid,payeddate,description FROM t_payeditemformat WHERE payeditemformatid='"+StringConvert.ToSqlString(PAYEDITEMFORMATID)+"'";
				object[] Record=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// No match leaves every property as it was and returns false.
				if(Record!=null)
				{
					// DBNull columns become empty strings, so an empty SALARYDATE or DESCRIPTION
					// is later written back as '' by Update.
					PAYEDITEMFORMATID=Record[0].ToString();
					SALARYDATE=Record[1].ToString();
					ITEMFORMATID=Record[2].ToString();
					PAYEDDATE=Record[3].ToString();
					DESCRIPTION=Record[4].ToString();
					bSuccess=true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bSuccess;
		}

		/// <summary>
		/// 按指定的查询条件计算满足条件的记录数。
		/// </summary>
		/// <param name="strWhere">检索的查询条件，相当于Select Sql语句中Where子句的内容</param>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql="SELECT COUNT(*) FROM t_payeditemformat";
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSql=strSql +" WHERE "+strWhere;
				}
				object[] o=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// Returns -1 both when no record comes back and after a caught error, never as a
				// count.
				if(o!=null)
				{
					return Convert.ToInt32(o[0].ToString());
				}
				else
				{
				return -1;
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
				return -1;
			}
		}
		
		/// <summary>
		/// 以当前对象IDValue的值为删除条件，从表中删除一条记录。
		/// </summary>
		public virtual bool Delete()
		{
			bool bSuccess=false;
			// Without a key nothing is sent and false comes back; a true result does not prove
			// that a row existed.
			if(PAYEDITEMFORMATID!=null && PAYEDITEMFORMATID.Length!=0)
			{
				try
				{
					string strSql="DELETE FROM t_payeditemformat WHERE payeditemformatid='"+StringConvert.ToSqlString(PAYEDITEMFORMATID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bSuccess=true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bSuccess;
		}

		/// <summary>
		/// 按指定的查询条件删除满足条件的记录。
		/// </summary>
		/// <param name="strWhere">检索的查询条件，相当于Select Sql语句中Where子句的内容</param>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bSuccess=false;
			try
			{
				string strSql="DELETE FROM t_payeditemformat";
				// An empty condition produces a bare DELETE that clears t_payeditemformat.
				if(strWhere!=null && strWhere.Length != 0)
				{
					strSql=strSql +" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bSuccess=true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bSuccess;
		}
		/// <summary>
		/// 用当前对象的信息更新指定的记录。
		/// 如果当前IDValue的值与相应记录的主键的值符合，则更新成功；否则插入一条新的记录。
		/// </summary>
		public virtual bool Update()
		{
			bool bSuccess=false;
			// A blank key means there is no row to target, so the object is inserted with a new
			// key instead.
			if(PAYEDITEMFORMATID!=null && PAYEDITEMFORMATID.Trim().Length!=0)
			{
				string strSql="UPDATE t_payeditemformat SET ";
				// Writing the key first gives the SET list a leading item, so each optional field
				// below can start with a comma; with SALARYDATE set: SET
				// payeditemformatid='…',salarydate='…'.
				if(PAYEDITEMFORMATID!=null && PAYEDITEMFORMATID.Trim().Length!=0)
				{
					strSql=strSql +"payeditemformatid='"+StringConvert.ToSqlString(PAYEDITEMFORMATID)+"'";
				}
				if(SALARYDATE!=null)
				{
					strSql +=",";
					strSql=strSql +"salarydate='"+StringConvert.ToSqlString(SALARYDATE)+"'";
				}
				// ITEMFORMATID is skipped when null or blank; SALARYDATE, PAYEDDATE and
				// DESCRIPTION are skipped only when null.
				if(ITEMFORMATID!=null && ITEMFORMATID.Trim().Length!=0)
				{
					strSql +=",";
					strSql=strSql +"itemformatid='"+StringConvert.ToSqlString(ITEMFORMATID)+"'";
				}
				if(PAYEDDATE!=null)
				{
					strSql +=",";
					strSql=strSql +"payeddate='"+StringConvert.ToSqlString(PAYEDDATE)+"'";
				}
				if(DESCRIPTION!=null)
				{
					strSql +=",";
					strSql=strSql +"description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				}
				strSql=strSql +" WHERE payeditemformatid='"+StringConvert.ToSqlString(PAYEDITEMFORMATID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bSuccess=true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				bSuccess=Insert();
			}
			return bSuccess;
		}
		/// <summary>
		/// 用指定DataView中的信息更新多条记录。
		/// 如果DataView中的某行的主键的值为空，则插入一条新记录到指定的表中；否则更新相应的记录。
		/// </summary>
		/// <param name="dv">包含需要更新的数据的DataView</param>
		public virtual bool UpdateRows(System.Data.DataView dv)
		{
			bool bSuccess=false;
			try
			{
				ArrayList ar=new ArrayList();
				// The column set is the intersection of PayedItemFormatEnColumn.Columns with the
				// view's table, kept in the list's order.
				for(int i=0;i < PayedItemFormatEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PayedItemFormatEnColumn.Columns[i]]!=null)
					{
						ar.Add(PayedItemFormatEnColumn.Columns[i]);
					}
				}
				// All three passes share this transaction; an exception in any of them ends it
				// with false and skips AcceptChanges.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// The first pass sees only modified rows and ignores any with a blank key.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for(int i=0;i < dv.Count;i++)
				{
					if(dv[i]["payeditemformatid"].ToString().Trim().Length!=0)
					{
						string strSql="UPDATE t_payeditemformat SET ";
						for(int j=0;j < ar.Count;j++)
						{
							if(j>0)
							{
								strSql +=",";
							}
							// Trimmed-empty values are set to null; the rest are trimmed and
							// quoted.
							if(dv[i][ar[j].ToString()].ToString().Trim().Length == 0)
							{
							strSql=strSql+ar[j]+"=null";
							}
							else
							{
							strSql=strSql+ar[j]+"='"+StringConvert.ToSqlString(dv[i][ar[j].ToString()].ToString().Trim())+"'";
						}
						}
						strSql=strSql +" WHERE payeditemformatid='"+StringConvert.ToSqlString(dv[i]["payeditemformatid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				// The second pass sees only added rows; a blank key is filled from NewID and
				// stored in the row itself.
				dv.RowStateFilter=DataViewRowState.Added;
				for(int i=0;i < dv.Count;i++)
				{
					string strSql="INSERT INTO t_payeditemformat (";
					for(int j=0;j < ar.Count;j++)
					{
						if(j>0)
						{
							strSql +=",";
						}
						strSql=strSql+ar[j];
					}
					strSql=strSql+") VALUES (";
					if(dv[i]["payeditemformatid"].ToString().Length == 0)
					{
						dv[i]["payeditemformatid"]=NewID;
					}
					for(int j=0;j < ar.Count;j++)
					{
						if(j>0)
						{
							strSql +=",";
						}
						// Empty values become null; non-empty values go in without trimming,
						// unlike the update pass.
						if(dv[i][ar[j].ToString()].ToString().Trim().Length == 0)
						{
							strSql +="null";
						}
						else
						{
							strSql=strSql+"'"+StringConvert.ToSqlString(dv[i][ar[j].ToString()].ToString())+"'";
						}
					}
					strSql=strSql+")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				// Deleted rows expose their original values; Delete() reads the key from IDValue,
				// so PAYEDITEMFORMATID ends up holding the last deleted key.
				dv.RowStateFilter=DataViewRowState.Deleted;
				for(int i=0;i < dv.Count;i++)
				{
					IDValue=dv[i]["payeditemformatid"].ToString();
					// Delete swallows its exception and returns false, so this throw is needed to
					// reach the rollback.
					if(!Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// AcceptChanges after commit resets row states, so a second call sends nothing
				// again.
				dv.Table.AcceptChanges();
				bSuccess=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Executed after both success and failure, leaving the view showing current rows.
			dv.RowStateFilter=DataViewRowState.Added|DataViewRowState.CurrentRows|DataViewRowState.ModifiedCurrent;
			return bSuccess;
		}
		/// <summary>
		/// 用当前对象的信息插入一条新的记录。
		/// </summary>
		public virtual bool Insert()
		{
			bool bSuccess=false;
			// Any key set beforehand through PAYEDITEMFORMATID is overwritten; only a value given
			// to the NewID setter survives.
			this.PAYEDITEMFORMATID=NewID;
			string strSql="INSERT INTO t_payeditemformat(";
			string strSqlValue=") VALUES (";
			// The key leads both lists, so each optional field appends a comma to both the column
			// and the value lists.
			if(PAYEDITEMFORMATID!=null && PAYEDITEMFORMATID.Trim().Length!=0)
			{
				strSql +="payeditemformatid";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(PAYEDITEMFORMATID)+"'";
			}
			if(SALARYDATE!=null)
			{
				strSql +=",";
				strSqlValue +=",";
				strSql +="salarydate";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(SALARYDATE)+"'";
			}
			// ITEMFORMATID is omitted when blank, the other fields only when null; omitted columns
			// get whatever the table supplies.
			if(ITEMFORMATID!=null && ITEMFORMATID.Trim().Length!=0)
			{
				strSql +=",";
				strSqlValue +=",";
				strSql +="itemformatid";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(ITEMFORMATID)+"'";
			}
			if(PAYEDDATE!=null)
			{
				strSql +=",";
				strSqlValue +=",";
				strSql +="payeddate";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(PAYEDDATE)+"'";
			}
			if(DESCRIPTION!=null)
			{
				strSql +=",";
				strSqlValue +=",";
				strSql +="description";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			strSql=strSql+strSqlValue+")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bSuccess=true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return bSuccess;
		}



		/// <summary>
		/// 用指定DataView中的信息插入多条新的记录。
		/// </summary>
		/// <param name="dv">包含需要插入的数据的DataView</param>
		public virtual bool InsertRows(System.Data.DataView dv)
		{
			bool bSuccess=false;
			try
			{
				ArrayList ar=new ArrayList();
				// Same column selection as UpdateRows.
				for(int i=0;i < PayedItemFormatEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PayedItemFormatEnColumn.Columns[i]]!=null)
					{
						ar.Add(PayedItemFormatEnColumn.Columns[i]);
					}
				}
				// Inserts every row the view currently shows, regardless of row state, and rolls
				// them all back if one fails.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				for(int i=0;i < dv.Count;i++)
				{
					string strSql="INSERT INTO t_payeditemformat (";
					for(int j=0;j < ar.Count;j++)
					{
						if(j>0)
						{
							strSql +=",";
						}
						strSql=strSql+ar[j];
					}
					strSql=strSql+") VALUES (";
					// Empty or missing keys are filled from NewID and written back into the row
					// before the values are read.
					if(dv[i]["payeditemformatid"]==null || dv[i]["payeditemformatid"].ToString().Length == 0)
					{
						dv[i]["payeditemformatid"]=NewID;
					}
					for(int j=0;j < ar.Count;j++)
					{
						if(j>0)
						{
							strSql +=",";
						}
						// Blank values become null; others are quoted as they are.
						if(dv[i][ar[j].ToString()].ToString().Trim().Length == 0)
						{
							strSql +="null";
						}
						else
						{
							strSql=strSql+"'"+StringConvert.ToSqlString(dv[i][ar[j].ToString()].ToString())+"'";
						}
					}
					strSql=strSql+")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Runs only after the commit, so a failed batch keeps its pending row states.
				dv.Table.AcceptChanges();
				bSuccess=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bSuccess;
		}
		
	}
}
