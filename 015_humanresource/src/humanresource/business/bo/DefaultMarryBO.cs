/*
 * Maps rows of the t_marry table to a business object with nine string properties, one per column,
 * and builds SQL text for it by string concatenation. Retrieve, Insert, Update and Delete act on
 * the single row whose key is MARRYID. QueryByCondition, GetCountByCondition and DeleteByCondition
 * append a caller-supplied WHERE clause verbatim. UpdateRows and InsertRows push a DataView's rows
 * inside one transaction and use NewID to key new rows. Exceptions from the database calls are
 * caught and passed through ProcessException to the FireBusinessError event, so methods report
 * failure by return value (false, -1 or null) instead of throwing.
 */
using System;

using System.Data;
using System.Collections;

using etier.business;

using etier.db;
using etier.util;
using humanresource.business.bi;
namespace humanresource.business.bo
{
	/// <summary>
	/// 默认的 DefaultMarryBO 的业务对象处理类的实现。
	/// 
	/// 相关业务表 t_marry
	/// 主键:marryid
	/// 
	/// </summary>
	public class DefaultMarryBO : DefaultMarryBI
	{


		/// <summary>
		/// Backing fields for the column properties; a null value means "not set", and Update and
		/// Insert leave that column out of the SQL they build.
		/// </summary>
		private string marryid;
		private string employeeid;
		private string ismarry;
		private string marrynumber;
		private string goodlength;
		private string checkupdate;
		private string beardetails;
		private string birthstep;
		private string description;
		/// <summary>
		/// One-shot key for the next insert; the NewID getter hands it out once and then clears it.
		/// </summary>
		private string newid;
		/// <summary>
		/// Delegate behind FireBusinessError; ProcessException invokes it directly.
		/// </summary>
		protected BusinessErrorEventHandler m_FireBusinessError;
		public event BusinessErrorEventHandler FireBusinessError{
			add
			{
				// Locking on the instance serializes concurrent subscribe and unsubscribe calls on
				// the shared delegate.
				lock (this) 
				{
					m_FireBusinessError += value;
				}
			}
			remove
			{
				lock (this)
				{ 
					m_FireBusinessError -= value;
				}
			}
		}
		/// <summary>
		/// Defaults to true, so QueryByCondition sets the Chinese captions unless a caller turns
		/// this off.
		/// </summary>
		private bool bChinese=true;	

		/// <summary>
		/// Subscribing the logging handler here gives ProcessException a handler to invoke as long
		/// as callers do not remove it.
		/// </summary>
		public DefaultMarryBO()
		{
			//事件增加；
			this.FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// 处理错误；
		/// </summary>
		/// <param name="strOperateInfo"></param>
		/// <param name="strErrMsg"></param>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// Raised synchronously; note the argument order: the message comes first, then the
			// operation text.
			m_FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// Log错误文件；
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected  void OnFireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
			// Only the exception message is logged; the operation description in e is not written.
			Log.AddLog(e.ErrMsg);
		}


		/// <summary>
		/// 婚育信息编号 的属性
		/// </summary>
		public string MARRYID
		{
						get { return marryid; }
						set {marryid = value;}
		}

		/// <summary>
		/// 员工编号 的属性
		/// </summary>
		public string EMPLOYEEID
		{
						get { return employeeid; }
						set {employeeid = value;}
		}

		/// <summary>
		/// 婚否 的属性
		/// </summary>
		public string ISMARRY
		{
						get { return ismarry; }
						set {ismarry = value;}
		}

		/// <summary>
		/// 婚育证编号 的属性
		/// </summary>
		public string MARRYNUMBER
		{
						get { return marrynumber; }
						set {marrynumber = value;}
		}

		/// <summary>
		/// 有效期 的属性
		/// </summary>
		public string GOODLENGTH
		{
						get { return goodlength; }
						set {goodlength = value;}
		}

		/// <summary>
		/// 鉴定日期 的属性
		/// </summary>
		public string CHECKUPDATE
		{
						get { return checkupdate; }
						set {checkupdate = value;}
		}

		/// <summary>
		/// 生育情况 的属性
		/// </summary>
		public string BEARDETAILS
		{
						get { return beardetails; }
						set {beardetails = value;}
		}

		/// <summary>
		/// 节育措施 的属性
		/// </summary>
		public string BIRTHSTEP
		{
						get { return birthstep; }
						set {birthstep = value;}
		}

		/// <summary>
		/// 备注 的属性
		/// </summary>
		public string DESCRIPTION
		{
						get { return description; }
						set {description = value;}
		}



		/// <summary>
		/// 是否把列名返回成中文；
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get{return bChinese;}
			set{bChinese=value;}
		}

		/// <summary>
		/// 业务ID的属性值,用在Update方法中进行对象有效性判断;
		/// </summary>
		public string IDValue
		{
			// Alias for the same marryid field as MARRYID; UpdateRows sets it before each Delete
			// call.
			get{return marryid;}  
			set{marryid=value;}
		}

		//通过此属性设置插入对象的ID
		public string NewID
		{
			get
			{
					// With no preset value, every read asks the database for a fresh id for
					// t_marry. So reading it twice yields two different ids.
					if( newid==null ) 
							return DBAccessFactory.GetDBAccess().GetNewId("t_marry");
					else
					{
							string id = newid;
							newid = null;
							return id;
					}
			}
			set { newid=value; }
		}



		/// <summary>
		/// 根据条件查询，返回DataView；
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns>查询结果</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				string strSQL = "SELECT marryid,employeeid,ismarry,marrynumber,goodlength,checkupdate,beardetails,birthstep,description FROM t_marry" ;
				// strWhere must omit the WHERE keyword; null or empty returns the whole table.
				if( strWhere!=null && strWhere.Length>0 ) strSQL = strSQL +" WHERE "+ strWhere;
				 dv =DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"t_marry");
				// Only Caption changes; ColumnName stays the English field name, which UpdateRows
				// and InsertRows match on.
				if(this.IsShowChineseColumnName)
				{
					dv.Table.Columns["marryid"].Caption = "婚育信息编号";
					dv.Table.Columns["employeeid"].Caption = "员工编号";
					dv.Table.Columns["ismarry"].Caption = "婚否";
					dv.Table.Columns["marrynumber"].Caption = "婚育证编号";
					dv.Table.Columns["goodlength"].Caption = "有效期";
					dv.Table.Columns["checkupdate"].Caption = "鉴定日期";
					dv.Table.Columns["beardetails"].Caption = "生育情况";
					dv.Table.Columns["birthstep"].Caption = "节育措施";
					dv.Table.Columns["description"].Caption = "备注";
				}
			}
			catch(Exception e)
			{
				//处理错误信息
				ProcessException("检索数据集失败",e.Message);
			}
			// Null when the query itself failed; if only caption setting failed, the unlabelled
			// view is returned.
			return dv;
		}

		/// <summary>
		/// 	根据ID的值,如果记录存在,返回TRUE(DataObject填充成功),否则返回FALSE;
		/// </summary>
		/// <returns>true（有这条记录） or false（没有记录）</returns>
		public virtual bool Retrieve()
		{
			bool			returnValue = false;
			try
			{
				// Uses the current MARRYID as the key, so set MARRYID or IDValue before calling.
				string			sql = "SELECT marryid,employeeid,ismarry,marrynumber,goodlength,checkupdate,beardetails,birthstep,description FROM t_marry WHERE marryid='"+ StringConvert.ToSqlString(this.MARRYID)+"'";
				object[]		values = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if( values!=null )
				{
						// Indexes follow the SELECT column order, and every property, including
						// MARRYID, is overwritten with the row's values.
						MARRYID = values[0].ToString();
						EMPLOYEEID = values[1].ToString();
						ISMARRY = values[2].ToString();
						MARRYNUMBER = values[3].ToString();
						GOODLENGTH = values[4].ToString();
						CHECKUPDATE = values[5].ToString();
						BEARDETAILS = values[6].ToString();
						BIRTHSTEP = values[7].ToString();
						DESCRIPTION = values[8].ToString();
						returnValue = true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return returnValue;
		}


		/// <summary>
		/// 根据WHERE条件查询记录数量。
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns>满足查询条件的记录数量</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string sql = "SELECT COUNT(*) FROM t_marry" ;
				if( strWhere!=null && strWhere.Length>0 ) sql = sql + " WHERE " + strWhere;
				object[] values=DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				// No row returns -1 as well, the same as a caught failure, so -1 is distinct from
				// a real count of 0.
				if( values!=null)
					return Convert.ToInt32(values[0].ToString());
			}
			catch(Exception e)
			{
				//处理错误信息:
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}




		/// <summary>
		/// 根据对象ID删除一个记录。
		/// </summary>
		/// <returns>成功 or 失败</returns>
		public virtual bool Delete()
		{
			bool	returnValue = false;
			// A null or empty key returns false without touching the database. Unlike Update, this
			// check does not trim the key.
			if( MARRYID!=null && MARRYID.Length>0 )
			{
				try
				{
					string sql = "DELETE FROM t_marry WHERE marryid='"+ StringConvert.ToSqlString(this.MARRYID) +"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					returnValue = true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return returnValue;
		}

		/// <summary>
		/// 根据条件删除记录。
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns>成功 or 失败</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool	returnValue = false;
			try
			{
				// With a null or empty strWhere, no WHERE is added and every row in t_marry is
				// deleted.
				string sql = "DELETE FROM t_marry" ;
				//如果有条件
				if( strWhere!=null && strWhere.Length>0 ) sql = sql +" WHERE "+ strWhere;
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				returnValue = true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return returnValue;
		}

		/// <summary>
		/// 更新表的记录。
		/// </summary>
		/// <returns>true or false</returns>
		public virtual bool Update()
		{
			bool	returnValue = false;
			// A blank or whitespace-only key sends the call to Insert instead, which assigns a new
			// key. Otherwise only non-null properties are written, and an empty string is written
			// as ''.
			if(MARRYID!=null && MARRYID.Trim().Length!=0 )
			{
				//更新表,请按条件修改
				string sql = "UPDATE t_marry SET ";
				//程序中把所有非空字段的值都进行更新
				if( MARRYID!=null )
					sql = sql + "marryid='"+StringConvert.ToSqlString(this.MARRYID)+"'";
				// marryid is always set first, to its own value. This lets each later column start
				// with a comma without checking whether it is the first.
				if( EMPLOYEEID!=null )
				{
					sql+=",";
					sql = sql + "employeeid='"+StringConvert.ToSqlString(this.EMPLOYEEID)+"'";
				}
				if( ISMARRY!=null )
				{
					sql+=",";
					sql = sql + "ismarry='"+StringConvert.ToSqlString(this.ISMARRY)+"'";
				}
				if( MARRYNUMBER!=null )
				{
					sql+=",";
					sql = sql + "marrynumber='"+StringConvert.ToSqlString(this.MARRYNUMBER)+"'";
				}
				if( GOODLENGTH!=null )
				{
					sql+=",";
					sql = sql + "goodlength='"+StringConvert.ToSqlString(this.GOODLENGTH)+"'";
				}
				if( CHECKUPDATE!=null )
				{
					sql+=",";
					sql = sql + "checkupdate='"+StringConvert.ToSqlString(this.CHECKUPDATE)+"'";
				}
				if( BEARDETAILS!=null )
				{
					sql+=",";
					sql = sql + "beardetails='"+StringConvert.ToSqlString(this.BEARDETAILS)+"'";
				}
				if( BIRTHSTEP!=null )
				{
					sql+=",";
					sql = sql + "birthstep='"+StringConvert.ToSqlString(this.BIRTHSTEP)+"'";
				}
				if( DESCRIPTION!=null )
				{
					sql+=",";
					sql = sql + "description='"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
				}
				// Example: MARRYID "7", ISMARRY "是" and all other properties null give UPDATE
				// t_marry SET marryid='7',ismarry='是' WHERE marryid='7', with each value as
				// returned by ToSqlString.
				sql = sql + " WHERE marryid='"+ StringConvert.ToSqlString(this.MARRYID) +"'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					returnValue = true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}
			else//未点入记录时,相当于新增加记录..
				returnValue = Insert();
			return returnValue;
		}


		public virtual bool UpdateRows(System.Data.DataView dv)
		{
			bool returnValue=false;
			string sql;
			try
			{
				// Keeps only the MarryEnColumn names that exist in the view's table, in
				// MarryEnColumn order. Later statements touch only those columns.
				ArrayList		columns=new ArrayList();
				for(int i=0;i<MarryEnColumn.Columns.Length;i++)
				{
					if( dv.Table.Columns[MarryEnColumn.Columns[i]]!=null )
						columns.Add(MarryEnColumn.Columns[i]);
				}
				// Updates, inserts and deletes run in this order within one transaction, and a
				// failure in any step rolls back all three.
				DBAccessFactory.GetDBAccess().BeginTransaction();//启动事物
                //先更新
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for(int rc=0;rc<dv.Count;rc++)
				{
					// Modified rows with a blank marryid are skipped without an error.
					if( dv[rc]["marryid"].ToString().Trim().Length>0 )//判断ID是否有存在
					{
						sql="UPDATE t_marry SET ";
						for(int i=0;i<columns.Count;i++)
						{
							if( i>0 )   sql+=",";
							// A blank or whitespace-only cell becomes SQL null; other values are
							// trimmed before quoting.
							if( dv[rc][columns[i].ToString()].ToString().Trim().Length==0 )//null改写法
								sql = sql +columns[i]+"=null";
							else
								sql = sql +columns[i]+"='"+StringConvert.ToSqlString(dv[rc][columns[i].ToString()].ToString().Trim())+"'";
						}
						sql=sql+" WHERE marryid='"+StringConvert.ToSqlString(dv[rc]["marryid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					}
				}
                //再插入
				dv.RowStateFilter=DataViewRowState.Added;
				// Rows added to the view are inserted with every matched column listed, even those
				// left blank.
				for(int rc=0;rc<dv.Count;rc++)
				{
					sql="INSERT INTO t_marry (";
					for(int i=0;i<columns.Count;i++)
					{
						if( i>0 )   sql+=",";
						sql+=columns[i];
					}
					sql+=") VALUES (";
					// An empty key is replaced by NewID and written back into the row, so the
					// caller's DataView holds the new key. This check does not trim the key.
					if( dv[rc]["marryid"].ToString().Length==0 )
						dv[rc]["marryid"]= this.NewID;
					for(int i=0;i<columns.Count;i++)
					{
						if( i>0 )   sql+=",";
						if( dv[rc][columns[i].ToString()].ToString().Trim().Length==0 )
						{
							sql+="null";
						}
						else
						{
							sql=sql+"'"+StringConvert.ToSqlString(dv[rc][columns[i].ToString()].ToString())+"'";
						}
					}
					sql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
                //最后删除
				dv.RowStateFilter=DataViewRowState.Deleted;
				for(int rc=0;rc<dv.Count;rc++)
				{
					// Under the Deleted filter, the row view yields the row's original values,
					// which is where the key is read from.
					IDValue=dv[rc]["marryid"].ToString();
					// Delete catches its own exception and returns false, so this throw is what
					// triggers the rollback.
					if(!this.Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);//提交事物
				returnValue=true;
			}
			catch(Exception e)
			{
				// Every exception in the three passes lands here, so nothing from this batch is
				// committed.
				DBAccessFactory.GetDBAccess().EndTransaction(false);//回滚事物
				ProcessException("更新多条记录失败",e.Message);
			}
			// Runs on both success and failure, leaving the view showing current rows again.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return returnValue;
		}



		/// <summary>
		/// 插入一条新的记录。
		/// </summary>
		/// <returns>true or false</returns>
		public virtual bool Insert()
		{
			bool			returnValue = false;
			string			sql;
			sql = "INSERT INTO t_marry(";
			string			values = ") VALUES (";
			//主键值请从数据库中产生
			MARRYID = this.NewID;
			if( MARRYID!=null )
			{
				// marryid leads both lists without a comma, and each later column adds a leading
				// comma to both.
				sql += "marryid";
				values=values+"'"+StringConvert.ToSqlString(this.MARRYID)+"'";
			}
			if( EMPLOYEEID!=null )
			{
				sql += ",";
				values+=",";
				sql += "employeeid";
				values=values+"'"+StringConvert.ToSqlString(this.EMPLOYEEID)+"'";
			}
			if( ISMARRY!=null )
			{
				sql += ",";
				values+=",";
				sql += "ismarry";
				values=values+"'"+StringConvert.ToSqlString(this.ISMARRY)+"'";
			}
			if( MARRYNUMBER!=null )
			{
				sql += ",";
				values+=",";
				sql += "marrynumber";
				values=values+"'"+StringConvert.ToSqlString(this.MARRYNUMBER)+"'";
			}
			if( GOODLENGTH!=null )
			{
				sql += ",";
				values+=",";
				sql += "goodlength";
				values=values+"'"+StringConvert.ToSqlString(this.GOODLENGTH)+"'";
			}
			if( CHECKUPDATE!=null )
			{
				sql += ",";
				values+=",";
				sql += "checkupdate";
				values=values+"'"+StringConvert.ToSqlString(this.CHECKUPDATE)+"'";
			}
			if( BEARDETAILS!=null )
			{
				sql += ",";
				values+=",";
				sql += "beardetails";
				values=values+"'"+StringConvert.ToSqlString(this.BEARDETAILS)+"'";
			}
			if( BIRTHSTEP!=null )
			{
				sql += ",";
				values+=",";
				sql += "birthstep";
				values=values+"'"+StringConvert.ToSqlString(this.BIRTHSTEP)+"'";
			}
			if( DESCRIPTION!=null )
			{
				sql += ",";
				values+=",";
				sql += "description";
				values=values+"'"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
			}
			// Example: only EMPLOYEEID "e1" set, with NewID "n1", gives INSERT INTO
			// t_marry(marryid,employeeid) VALUES ('n1','e1').
			sql = sql + values + ")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				returnValue = true;
			}
			catch(Exception e)
			{
				//处理错误信息
				ProcessException("插入记录失败",e.Message);
			}
			return returnValue;
		}

		public virtual bool  InsertRows(System.Data.DataView dv)
		{
			bool returnValue=false;
			string sql;
			try
			{
				ArrayList		columns=new ArrayList();
				for(int i=0;i<MarryEnColumn.Columns.Length;i++)
				{
					if( dv.Table.Columns[MarryEnColumn.Columns[i]]!=null )
						columns.Add(MarryEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();//启动事物
				// Inserts every row visible under the view's current RowStateFilter, regardless of
				// row state, all in one transaction.
				for(int rc=0;rc<dv.Count;rc++)
				{
					sql="INSERT INTO t_marry (";
					for(int i=0;i<columns.Count;i++)
					{
						if( i>0 )   sql+=",";
						sql+=columns[i];
					}
					// Before values are written, a row with a null or empty key gets NewID stored
					// back into the DataView.
					sql+=") VALUES (";
					//主键值请从数据库中产生
					if( dv[rc]["marryid"]==null || dv[rc]["marryid"].ToString().Length==0 )
						dv[rc]["marryid"]= this.NewID;
					for(int i=0;i<columns.Count;i++)
					{
						if( i>0 )   sql+=",";
						// Blank cells become SQL null. Non-blank values are quoted untrimmed,
						// unlike in the update pass of UpdateRows.
						if( dv[rc][columns[i].ToString()].ToString().Trim().Length==0 )
						{
							sql+="null";
						}
						else
						{
							sql=sql+"'"+StringConvert.ToSqlString(dv[rc][columns[i].ToString()].ToString())+"'";
						}
					}
					sql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);//提交事物
				returnValue=true;
			}
			catch(Exception e)
			{
				// One failing row rolls back all inserts from this call, though keys already
				// assigned remain in the DataView.
				DBAccessFactory.GetDBAccess().EndTransaction(false);//回滚事物
				ProcessException("新增多条记录失败",e.Message);
			}
			return returnValue;
		}
	}
}
