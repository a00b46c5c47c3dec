/*
 * Reads and writes rows of the t_itemformat table through DBAccessFactory.GetDBAccess(), holding
 * one row's six columns in string properties. Retrieve, Update, Insert and Delete work on those
 * properties and key on ITEMFORMATID, which IDValue also reads and writes; Update hands a blank
 * key over to Insert. UpdateRows and InsertRows take a DataView and build one statement per row
 * from the columns the view shares with ItemFormatEnColumn.Columns. They run those statements in
 * one transaction and call AcceptChanges only after commit. Exceptions caught in the methods go
 * through ProcessException to the FireBusinessError event, so callers see only a false, -1 or null
 * result.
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
	public class DefaultItemFormatBO:DefaultItemFormatBI
	{
		#region 私有变量
		private string itemformatid;
		private string itemformatname;
		private string accountid;
		private string displayitems;
		private string payeditemname;
		private string payedtaxitemname;
		/// <summary>
		/// Key handed out once by the NewID getter; while null, the getter asks the database for a
		/// fresh key instead.
		/// </summary>
		private string newid=null;
		#endregion




		#region 事件处理
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Passes the error text first and the operation description second to
		/// BusinessErrorEventArgs before raising the event.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		/// <summary>
		/// Default handler attached by the constructor: it logs only the error text, not the
		/// operation description.
		/// </summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

		#endregion


		#region 自动生成代码
		public string ITEMFORMATID 
		{
			get { return itemformatid; }
			set { itemformatid = value; }
		}
		public string ITEMFORMATNAME 
		{
			get { return itemformatname; }
			set { itemformatname = value; }
		}
		public string ACCOUNTID 
		{
			get { return accountid; }
			set { accountid = value; }
		}
		public string DISPLAYITEMS 
		{
			get { return displayitems; }
			set { displayitems = value; }
		}
		public string PAYEDITEMNAME 
		{
			get { return payeditemname; }
			set { payeditemname = value; }
		}
		public string PAYEDTAXITEMNAME 
		{
			get { return payedtaxitemname; }
			set { payedtaxitemname = value; }
		}
		#endregion

		/// <summary>
		/// When true, which is the default, QueryByCondition puts Chinese captions on the returned
		/// columns; column names stay unchanged.
		/// </summary>
		private bool bChinese=true;
		public DefaultItemFormatBO()
		{
			// Attaching the logging handler here means ProcessException has a subscriber to raise
			// unless a caller removes it later.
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
				return itemformatid;
			}
			set
			{
				itemformatid=value;
			}
		}

		/// <summary>
		/// 取得新的主键值；如果已指定新值，则返回该值一次。
		/// </summary>
		public virtual string NewID
		{
			get 
			{
				// Example: after NewID = "A", the first read returns "A" and clears it, and the
				// next read calls GetNewId("t_itemformat"); each such read can produce another
				// key, so read it once per record, as Insert and the batch methods do.
				if(newid==null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_itemformat");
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
			// Stays null if the query or caption step fails, so callers get null after the error
			// is reported.
			DataView dv=null;
			try
			{
				string strSql="SELECT itemformatid,itemformatname,accountid,displayitems,payeditemname,payedtaxitemname FROM t_itemformat";
				// A null or empty condition leaves out WHERE and returns every row; otherwise the
				// text is appended as given after WHERE.
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSql=strSql +" WHERE "+strWhere;
				}
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_itemformat");
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["itemformatid"].Caption="工资组编号";
					dv.Table.Columns["itemformatname"].Caption="工资组名称";
					dv.Table.Columns["accountid"].Caption="帐套编号";
					dv.Table.Columns["displayitems"].Caption="显示项目";
					dv.Table.Columns["payeditemname"].Caption="应发项";
					dv.Table.Columns["payedtaxitemname"].Caption="权限";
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
				string strSql="SELECT itemformatid,itemformatname,accountid,displayitems,payeditemname,payedtaxitemname FROM t_itemformat WHERE itemformatid='"+StringConvert.ToSqlString(ITEMFORMATID)+"'";
				object[] Record=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// When no row matches, the properties keep their previous values and false is
				// returned.
				if(Record!=null)
				{
					// A database NULL (DBNull) turns into an empty string here, not null, so a
					// later Update or Insert writes it back as '' instead of skipping it.
					ITEMFORMATID=Record[0].ToString();
					ITEMFORMATNAME=Record[1].ToString();
					ACCOUNTID=Record[2].ToString();
					DISPLAYITEMS=Record[3].ToString();
					PAYEDITEMNAME=Record[4].ToString();
					PAYEDTAXITEMNAME=Record[5].ToString();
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
				string strSql="SELECT COUNT(*) FROM t_itemformat";
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSql=strSql +" WHERE "+strWhere;
				}
				object[] o=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// -1 means either no result row or a caught failure, which keeps it apart from a
				// real count of 0.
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
			// A null or empty key returns false without touching the database; true only means the
			// DELETE ran, even if no row matched.
			if(ITEMFORMATID!=null && ITEMFORMATID.Length!=0)
			{
				try
				{
					string strSql="DELETE FROM t_itemformat WHERE itemformatid='"+StringConvert.ToSqlString(ITEMFORMATID)+"'";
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
				string strSql="DELETE FROM t_itemformat";
				// With no condition the DELETE has no WHERE clause and removes every row in
				// t_itemformat.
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
			// A null or whitespace-only key sends the call to Insert, which assigns a new key.
			if(ITEMFORMATID!=null && ITEMFORMATID.Trim().Length!=0)
			{
				string strSql="UPDATE t_itemformat SET ";
				// The key is always written first, which lets each later field lead with a comma;
				// e.g. with only ITEMFORMATNAME also set: UPDATE t_itemformat SET
				// itemformatid='…',itemformatname='…' WHERE itemformatid='…'.
				if(ITEMFORMATID!=null && ITEMFORMATID.Trim().Length!=0)
				{
					strSql=strSql +"itemformatid='"+StringConvert.ToSqlString(ITEMFORMATID)+"'";
				}
				// Null properties are left out of SET so their stored values stay; ACCOUNTID is
				// also left out when blank, while the other text fields are written even when
				// empty.
				if(ITEMFORMATNAME!=null)
				{
					strSql +=",";
					strSql=strSql +"itemformatname='"+StringConvert.ToSqlString(ITEMFORMATNAME)+"'";
				}
				if(ACCOUNTID!=null && ACCOUNTID.Trim().Length!=0)
				{
					strSql +=",";
					strSql=strSql +"accountid='"+StringConvert.ToSqlString(ACCOUNTID)+"'";
				}
				if(DISPLAYITEMS!=null)
				{
					strSql +=",";
					strSql=strSql +"displayitems='"+StringConvert.ToSqlString(DISPLAYITEMS)+"'";
				}
				if(PAYEDITEMNAME!=null)
				{
					strSql +=",";
					strSql=strSql +"payeditemname='"+StringConvert.ToSqlString(PAYEDITEMNAME)+"'";
				}
				if(PAYEDTAXITEMNAME!=null)
				{
					strSql +=",";
					strSql=strSql +"payedtaxitemname='"+StringConvert.ToSqlString(PAYEDTAXITEMNAME)+"'";
				}
				strSql=strSql +" WHERE itemformatid='"+StringConvert.ToSqlString(ITEMFORMATID)+"'";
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
				// Only names from ItemFormatEnColumn.Columns that the view's table actually has
				// are used, in that list's order, for both UPDATE and INSERT.
				for(int i=0;i < ItemFormatEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[ItemFormatEnColumn.Columns[i]]!=null)
					{
						ar.Add(ItemFormatEnColumn.Columns[i]);
					}
				}
				// Updates, then inserts, then deletes share this transaction; any exception skips
				// to the catch, which ends it with false and leaves the row states unaccepted.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Only modified rows are visible under this filter; a modified row whose key is
				// blank is skipped.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for(int i=0;i < dv.Count;i++)
				{
					if(dv[i]["itemformatid"].ToString().Trim().Length!=0)
					{
						string strSql="UPDATE t_itemformat SET ";
						for(int j=0;j < ar.Count;j++)
						{
							if(j>0)
							{
								strSql +=",";
							}
							// A value that is empty after trimming becomes SQL null; other values
							// are trimmed before quoting.
							if(dv[i][ar[j].ToString()].ToString().Trim().Length == 0)
							{
							strSql=strSql+ar[j]+"=null";
							}
							else
							{
							strSql=strSql+ar[j]+"='"+StringConvert.ToSqlString(dv[i][ar[j].ToString()].ToString().Trim())+"'";
						}
						}
						strSql=strSql +" WHERE itemformatid='"+StringConvert.ToSqlString(dv[i]["itemformatid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				// Only added rows are visible now; a blank key is replaced by NewID and stored
				// back into the row, so the caller's table holds the generated key.
				dv.RowStateFilter=DataViewRowState.Added;
				for(int i=0;i < dv.Count;i++)
				{
					string strSql="INSERT INTO t_itemformat (";
					for(int j=0;j < ar.Count;j++)
					{
						if(j>0)
						{
							strSql +=",";
						}
						strSql=strSql+ar[j];
					}
					strSql=strSql+") VALUES (";
					if(dv[i]["itemformatid"].ToString().Length == 0)
					{
						dv[i]["itemformatid"]=NewID;
					}
					for(int j=0;j < ar.Count;j++)
					{
						if(j>0)
						{
							strSql +=",";
						}
						// Blank values become null, but unlike the update loop non-empty values
						// are inserted untrimmed.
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
				// Deleted rows are read through their original values; each goes through Delete(),
				// which reads the key from IDValue, so ITEMFORMATID holds the last deleted key
				// afterwards.
				dv.RowStateFilter=DataViewRowState.Deleted;
				for(int i=0;i < dv.Count;i++)
				{
					IDValue=dv[i]["itemformatid"].ToString();
					// Delete catches its own errors and returns false, so this throw is what turns
					// a failed delete into a rollback.
					if(!Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Called only after commit, AcceptChanges clears the Added, Modified and Deleted
				// states so the same changes are not sent again.
				dv.Table.AcceptChanges();
				bSuccess=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Runs outside the try, restoring a filter that shows current rows whether or not the
			// save succeeded.
			dv.RowStateFilter=DataViewRowState.Added|DataViewRowState.CurrentRows|DataViewRowState.ModifiedCurrent;
			return bSuccess;
		}
		/// <summary>
		/// 用当前对象的信息插入一条新的记录。
		/// </summary>
		public virtual bool Insert()
		{
			bool bSuccess=false;
			// The key is always replaced by NewID, so a key set through ITEMFORMATID beforehand is
			// ignored unless it was given through the NewID setter.
			this.ITEMFORMATID=NewID;
			string strSql="INSERT INTO t_itemformat(";
			string strSqlValue=") VALUES (";
			// The key opens both the column list and the value list, so each later field adds a
			// comma to both in step.
			if(ITEMFORMATID!=null && ITEMFORMATID.Trim().Length!=0)
			{
				strSql +="itemformatid";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(ITEMFORMATID)+"'";
			}
			// As in Update, null properties are omitted and their columns get whatever the table
			// supplies; ACCOUNTID is also omitted when blank.
			if(ITEMFORMATNAME!=null)
			{
				strSql +=",";
				strSqlValue +=",";
				strSql +="itemformatname";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(ITEMFORMATNAME)+"'";
			}
			if(ACCOUNTID!=null && ACCOUNTID.Trim().Length!=0)
			{
				strSql +=",";
				strSqlValue +=",";
				strSql +="accountid";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(ACCOUNTID)+"'";
			}
			if(DISPLAYITEMS!=null)
			{
				strSql +=",";
				strSqlValue +=",";
				strSql +="displayitems";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(DISPLAYITEMS)+"'";
			}
			if(PAYEDITEMNAME!=null)
			{
				strSql +=",";
				strSqlValue +=",";
				strSql +="payeditemname";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(PAYEDITEMNAME)+"'";
			}
			if(PAYEDTAXITEMNAME!=null)
			{
				strSql +=",";
				strSqlValue +=",";
				strSql +="payedtaxitemname";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(PAYEDTAXITEMNAME)+"'";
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
				// Columns are chosen the same way as in UpdateRows: names from
				// ItemFormatEnColumn.Columns present in the view's table.
				for(int i=0;i < ItemFormatEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[ItemFormatEnColumn.Columns[i]]!=null)
					{
						ar.Add(ItemFormatEnColumn.Columns[i]);
					}
				}
				// Every row visible under the view's current RowStateFilter is inserted, whatever
				// its state; one failing statement rolls back all of them.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				for(int i=0;i < dv.Count;i++)
				{
					string strSql="INSERT INTO t_itemformat (";
					for(int j=0;j < ar.Count;j++)
					{
						if(j>0)
						{
							strSql +=",";
						}
						strSql=strSql+ar[j];
					}
					strSql=strSql+") VALUES (";
					// A missing or empty key gets a NewID value written into the row before the
					// value list is built, so the caller's table holds the new key.
					if(dv[i]["itemformatid"]==null || dv[i]["itemformatid"].ToString().Length == 0)
					{
						dv[i]["itemformatid"]=NewID;
					}
					for(int j=0;j < ar.Count;j++)
					{
						if(j>0)
						{
							strSql +=",";
						}
						// Blank values are written as null; non-empty ones are quoted without
						// trimming.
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
				// Marks all rows unchanged only after a successful commit; after a failure the row
				// states stay as they were.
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
