/*
 * Reads and writes rows of the s_uiobject table, either one record at a time through ten string
 * properties or in batches through a DataView. Every database call goes through
 * DBAccessFactory.GetDBAccess(), and the SQL text is built by concatenation: property and cell
 * values pass through StringConvert.ToSqlString, while caller conditions are appended after WHERE
 * as given. Failures are caught inside each method, raised through FireBusinessError (which the
 * constructor wires to the log) and returned to the caller as false, null or -1 rather than as
 * exceptions. The single-record methods share the instance's property state: Retrieve, Update and
 * Delete key on UIOBJECTID, and Insert replaces it with the value from NewID.
 */
using System;
using System.Collections;
using System.Data;
using etier.db;//表示该类使用了数据库访问类中的方法 
using etier.util;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// 界面对象表的业务逻辑类.
	/// </summary>
	public class DefaultUIObjectBO:DefaultUIObjectBI,BusinessInterface
	{
		//类中的私有成员变量
		private string uiobjectid;	//'界面对象编号 varchar(50)'
		private string systemid;	//'系统编号 varchar(50)'
		private string moduleid;	//'模块编号 varchar(50)'
		private string uiobjectname;	//'界面对象名称 varchar(50)'
		private string chinesename;	//'中文名称 varchar(50)'
		private string uiobjecttype;	//'界面对象类型 varchar(50)'
		private string description;	//'备注 varchar(50)'
		private string builddate;	//'创建日期 varchar(50)'
		private string changedate;	//'最后修改日期 varchar(50)'
		private string manager;	//'管理员 varchar(50)'
		/// <summary>
		/// Holds one preset key. The NewID getter hands it out once and then clears it, so a value
		/// assigned through the NewID setter is used up by the next read.
		/// </summary>
		private string newid = null;	//主键的类成员

		//错误处理事件
		public event etier.business.BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese column captions unless a caller turns
		/// this off first.
		/// </summary>
		private bool bChinese = true;//是否显示中文字段

		/// <summary>
		/// Subscribing the logging handler here means FireBusinessError always has at least this
		/// subscriber when ProcessException raises it, so every reported failure reaches the log.
		/// </summary>
		public DefaultUIObjectBO()//默认构造函数 
		{
			FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// Every catch block below reports through this method. The event arguments take the error
		/// message first and the operation description second.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// Only the error message is logged. The operation description carried in the event
		/// arguments is not written by this handler.
		/// </summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			//记录到应用程序设置的日志文件中
			Log.AddLog(e.ErrMsg);
		}

		//添加用于属性
		public string UIOBJECTID 
		{
			get{
				return this.uiobjectid;
			}
			set{
				this.uiobjectid = value;
			}
		}
		public string SYSTEMID 
		{
			get{
				return this.systemid;
			}
			set{
				this.systemid = value;
			}
		}
		public string MODULEID 
		{
			get{
				return this.moduleid;
			}
			set{
				this.moduleid = value;
			}
		}
		public string UIOBJECTNAME 
		{
			get{
				return this.uiobjectname;
			}
			set{
				this.uiobjectname = value;
			}
		}
		public string CHINESENAME 
		{
			get{
				return this.chinesename;
			}
			set{
				this.chinesename = value;
			}
		}
		public string UIOBJECTTYPE 
		{
			get{
				return this.uiobjecttype;
			}
			set{
				this.uiobjecttype = value;
			}
		}
		public string DESCRIPTION 
		{
			get{
				return this.description;
			}
			set{
				this.description = value;
			}
		}
		public string BUILDDATE 
		{
			get{
				return this.builddate;
			}
			set{
				this.builddate = value;
			}
		}
		public string CHANGEDATE 
		{
			get{
				return this.changedate;
			}
			set{
				this.changedate = value;
			}
		}
		public string MANAGER 
		{
			get{
				return this.manager;
			}
			set{
				this.manager = value;
			}
		}

		public bool IsShowChineseColumnName
		{
			get
			{
				return bChinese;
			}
			set
			{
				bChinese = value;
			}
		}

		//通过属性的方式使用主键值
		public string IDValue
		{
			// Reads and writes the same field as UIOBJECTID, so setting either one chooses the
			// record that Retrieve, Update and Delete act on.
			get
			{
				return this.uiobjectid;
			}
			set
			{
				this.uiobjectid = value;
			}
		}

		public virtual string NewID
		{
			get
			{
				// With nothing preset, each read asks the access layer for a fresh key for
				// s_uiobject, so two reads make two requests rather than returning one cached
				// value.
				if(this.newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("s_uiobject");
				}
				string strTmp = newid;
				newid = null;
				return strTmp;
			}
			set
			{
				newid = value;
			}
		}

		//执行根据条件检索数据集的方法
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				string strSql = "SELECT uiobjectid,systemid,moduleid,uiobjectname,chinesename,uiobjecttype,description,builddate,changedate,manager FROM s_uiobject";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql += " WHERE "+strWhere;
				}
				// If the query throws, dv stays null, the captions are skipped, and null is
				// returned to signal the failure.
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"s_uiobject");
				// Only Caption changes and ColumnName stays in English, so code that indexes the
				// view by column name, such as the batch methods, is unaffected.
				if(this.IsShowChineseColumnName)
				{
					dv.Table.Columns["uiobjectid"].Caption="界面对象编号";
					dv.Table.Columns["systemid"].Caption="系统编号";
					dv.Table.Columns["moduleid"].Caption="模块编号";
					dv.Table.Columns["uiobjectname"].Caption="界面对象名称";
					dv.Table.Columns["chinesename"].Caption="中文名称";
					dv.Table.Columns["uiobjecttype"].Caption="界面对象类型";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["builddate"].Caption="创建日期";
					dv.Table.Columns["changedate"].Caption="最后修改日期";
					dv.Table.Columns["manager"].Caption="管理员";
				}
			}
			catch(Exception e)
			{
				this.ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}

		//执行根据条件检索一条记录的方法
		public virtual bool Retrieve()
		{
			// Keys on the current UIOBJECTID. If no row matches, the result is null, the
			// properties stay untouched and false is returned.
			bool bSucc = false;//是否成功的标识
			try
			{
				//创建要执行的SQL语句
				string strSql = "SELECT uiobjectid,systemid,moduleid,uiobjectname,chinesename,uiobjecttype,description,builddate,changedate,manager"
					+" FROM s_uiobject WHERE uiobjectid='"+StringConvert.ToSqlString(UIOBJECTID)+"'";
				//执行查询该条记录的方法
				Object[] result = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				//判断取出来的对象数组是否为空,如果不为空则把其值赋给类成员变量
				if(result!=null)
				{
					// The indexes follow the SELECT list order above, so adding or reordering a
					// column there needs the same change here.
					this.UIOBJECTID = result[0].ToString();
					this.SYSTEMID = result[1].ToString();
					this.MODULEID = result[2].ToString();
					this.UIOBJECTNAME = result[3].ToString();
					this.CHINESENAME = result[4].ToString();
					this.UIOBJECTTYPE = result[5].ToString();
					this.DESCRIPTION = result[6].ToString();
					this.BUILDDATE = result[7].ToString();
					this.CHANGEDATE = result[8].ToString();
					this.MANAGER = result[9].ToString();
					bSucc = true;//执行成功
				}
			}
			catch(Exception e)
			{
				//处理错误信息
				this.ProcessException("检索单条记录失败",e.Message);
			}
			return bSucc;
		}

		//实现获取符合条件的记录数的方法
		public virtual int GetCountByCondition(string strWhere)
		{
			// Returns -1 both when the query fails and when no result array comes back, which
			// keeps these cases apart from a genuine count of 0.
			try
			{
				//创建要执行的SQL语句
				string strSql = "SELECT COUNT(*) FROM s_uiobject";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				Object[] result = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(result!=null)
				{
					return Convert.ToInt32(result[0].ToString());
				}
			}
			catch(Exception e)
			{
				//处理错误信息
				this.ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}

		//实现删除记录的方法
		public virtual bool Delete()
		{
			// A null or empty key makes this return false without touching the database.
			bool bSucc = false;//是否执行成功的标志
			//首先得判断主键的值是否为空，如果不为空则执行下列代码
			if(UIOBJECTID != null && UIOBJECTID.Length>0)
			{
				try
				{
					//组成执行删除的SQL语句
					string strSql = "DELETE FROM s_uiobject WHERE uiobjectid='"+StringConvert.ToSqlString(UIOBJECTID)+"'";
					//执行该条删除语句
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bSucc = true;
				}
				catch(Exception e)
				{
					//处理错误信息
					this.ProcessException("删除记录失败",e.Message);
				}
			}
			return bSucc;
		}

		//根据条件删除多条记录
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bSucc = false;//是否执行成功的标志
			try
			{
				//创建要执行的SQL语句
				string strSql = "DELETE FROM s_uiobject";
				// With a null or empty strWhere no WHERE clause is appended, so every row in
				// s_uiobject is removed.
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				//执行该条删除语句
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bSucc = true;
			}
			catch(Exception e)
			{
				//处理错误信息
				this.ProcessException("根据条件删除记录失败",e.Message);
			}
			return bSucc;
		}

		//实现更新记录的方法
		public virtual bool Update()
		{
			bool bSucc = false;//是否执行成功的标志
			// A null or whitespace-only key sends the call to Insert, which assigns a new key
			// through NewID. A non-blank key issues an UPDATE against the row with that key.
			if(UIOBJECTID!=null && UIOBJECTID.Trim().Length>0)
			{
				//创建要执行的SQL语句
				string strSQL = "UPDATE s_uiobject SET ";
				// The key assignment comes first, so each optional column after it can start with
				// a comma.
				if(UIOBJECTID!=null)
				{
					strSQL +=  "uiobjectid='"+StringConvert.ToSqlString(UIOBJECTID)+"'";
				}

				// Null properties are left out of SET and keep their stored values, while empty
				// strings are written as ''. Example: key X with only SYSTEMID = S1 gives UPDATE
				// s_uiobject SET uiobjectid='X',systemid='S1' WHERE uiobjectid='X'.
				if(SYSTEMID!=null)
				{
					strSQL +=  ",";
					strSQL +=  "systemid='"+StringConvert.ToSqlString(SYSTEMID)+"'";
				}

				if(MODULEID!=null)
				{
					strSQL +=  ",";
					strSQL +=  "moduleid='"+StringConvert.ToSqlString(MODULEID)+"'";
				}

				if(UIOBJECTNAME!=null)
				{
					strSQL +=  ",";
					strSQL +=  "uiobjectname='"+StringConvert.ToSqlString(UIOBJECTNAME)+"'";
				}

				if(CHINESENAME!=null)
				{
					strSQL +=  ",";
					strSQL +=  "chinesename='"+StringConvert.ToSqlString(CHINESENAME)+"'";
				}

				if(UIOBJECTTYPE!=null)
				{
					strSQL +=  ",";
					strSQL +=  "uiobjecttype='"+StringConvert.ToSqlString(UIOBJECTTYPE)+"'";
				}

				if(DESCRIPTION!=null)
				{
					strSQL +=  ",";
					strSQL +=  "description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				}

				if(BUILDDATE!=null)
				{
					strSQL +=  ",";
					strSQL +=  "builddate='"+StringConvert.ToSqlString(BUILDDATE)+"'";
				}

				if(CHANGEDATE!=null)
				{
					strSQL +=  ",";
					strSQL +=  "changedate='"+StringConvert.ToSqlString(CHANGEDATE)+"'";
				}

				if(MANAGER!=null)
				{
					strSQL +=  ",";
					strSQL +=  "manager='"+StringConvert.ToSqlString(MANAGER)+"'";
				}

				strSQL += " WHERE uiobjectid='"+StringConvert.ToSqlString(UIOBJECTID)+"'";

				try
				{
					//执行该条更新记录的方法
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bSucc = true;
				}
				catch(Exception e)
				{
					//处理错误信息
					this.ProcessException("更新记录失败",e.Message);
				}
			}
				//否则执行插入记录的方法
			else
			{
				bSucc = this.Insert();
			}
			return bSucc;
		}

		//实现更新多条记录的方法
		public virtual bool UpdateRows(DataView dv)
		{
			// Saves a view's pending changes in one transaction: modified rows become UPDATEs,
			// added rows become INSERTs, and deleted rows go through Delete. Any exception rolls
			// all of it back and returns false.
			bool bSucc = false;//是否执行成功的标志
			try
			{
				//创建最后需要更新的字段名称
				ArrayList alCol = new ArrayList();
				// Only names from UIObjectEnColumn.Columns that also exist in the view's table are
				// written, in that array's order, so extra view columns are ignored.
				for(int i=0;i<UIObjectEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[UIObjectEnColumn.Columns[i]]!=null)
						alCol.Add(UIObjectEnColumn.Columns[i]);
				}

				//开始执行事务
				DBAccessFactory.GetDBAccess().BeginTransaction();
				
				string strSql;
				// ModifiedCurrent exposes only edited rows with their current values. The filter
				// is then switched to Added and Deleted to visit the other kinds of change in
				// turn.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				//逐条更新所有修改过的行
				for(int i=0;i<dv.Count;i++)
				{
					// Edited rows whose current key is blank are skipped.
					if(dv[i]["uiobjectid"].ToString().Trim().Length>0)
					{
						strSql = "UPDATE s_uiobject SET ";
						for(int j=0;j<alCol.Count;j++)
						{
							if(j>0)
								strSql += ",";
							// A value that is empty after trimming becomes SQL null; any other
							// value is trimmed before quoting.
							if(dv[i][alCol[j].ToString()].ToString().Trim().Length==0)
								strSql += alCol[j]+"=null";
							else 
								strSql += alCol[j]+"='"+StringConvert.ToSqlString(dv[i][alCol[j].ToString()].ToString().Trim())+"'";
						}
						// The WHERE clause uses the Original version of the key, so a row whose
						// key was edited still finds its stored record while the SET list writes
						// the new key.
						strSql += " WHERE uiobjectid='"+StringConvert.ToSqlString(dv[i].Row["uiobjectid",DataRowVersion.Original].ToString())+"'";

						//执行该条更新语句
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				//处理新增行
				dv.RowStateFilter=DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					strSql = "INSERT INTO s_uiobject (";
					for(int j=0;j<alCol.Count;j++)
					{
						if(j>0)
							strSql += ",";
						strSql += alCol[j];
					}
					// A blank key is filled from NewID and written back into the row before the
					// values are read, so the INSERT and the DataView carry the same key.
					strSql += ") VALUES (";
					//主键为空时重新生成一个，避免出现主键为空的错误
					if(dv[i]["uiobjectid"].ToString().Length==0)
						dv[i]["uiobjectid"]=this.NewID;//新增行先插入ID
					// Blank values become null. Unlike in the UPDATE branch, non-blank values are
					// inserted without trimming.
					for(int j=0;j<alCol.Count;j++)
					{
						if(j>0)
							strSql += ",";
						if(dv[i][alCol[j].ToString()].ToString().Trim().Length==0)
							strSql += "null";
						else
							strSql += "'"+StringConvert.ToSqlString(dv[i][alCol[j].ToString()].ToString())+"'";
					}
					strSql += ")";
					//执行该条插入语句
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				//处理删除行
				dv.RowStateFilter=DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Delete works on this object's own key, so after a batch with deletions
					// UIOBJECTID holds the last deleted key. A false result is turned into an
					// exception to force the rollback.
					IDValue=dv[i]["uiobjectid"].ToString();
					if(!Delete())
						throw new Exception("删除记录失败");
				}
				//如果到了这一行说明该事务执行成功
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bSucc = true;
			}
			catch(Exception e)
			{
				//出错的话要回滚事务
				DBAccessFactory.GetDBAccess().EndTransaction(false);

				//处理错误信息
				this.ProcessException("更新多条记录失败",e.Message);
			}
			//恢复成原来的RowStateFilter
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			// Runs after both success and failure, so the view shows its current rows again.
			return bSucc;
		}

		//实现插入记录的方法
		public virtual bool Insert()
		{
			bool bSucc = false;//是否插入成功
			// Any key already in UIOBJECTID is replaced, either with the value preset through the
			// NewID setter or with a freshly generated one.
			UIOBJECTID = this.NewID;

			//首先创建要执行插入记录的SQL语句
			string strSql = "INSERT INTO s_uiobject(";
			string strValue = ") VALUES (";

			// Null properties are left out of both the column list and the value list. The two
			// strings grow in step, so columns and values stay paired.
			if(UIOBJECTID!=null)
			{
				strSql += "uiobjectid";
				strValue += "'"+StringConvert.ToSqlString(UIOBJECTID)+"'";
			}

			if(SYSTEMID!=null)
			{
				strSql += ",";
				strValue += ",";
				strSql += "systemid";
				strValue += "'"+StringConvert.ToSqlString(SYSTEMID)+"'";
			}

			if(MODULEID!=null)
			{
				strSql += ",";
				strValue += ",";
				strSql += "moduleid";
				strValue += "'"+StringConvert.ToSqlString(MODULEID)+"'";
			}

			if(UIOBJECTNAME!=null)
			{
				strSql += ",";
				strValue += ",";
				strSql += "uiobjectname";
				strValue += "'"+StringConvert.ToSqlString(UIOBJECTNAME)+"'";
			}

			if(CHINESENAME!=null)
			{
				strSql += ",";
				strValue += ",";
				strSql += "chinesename";
				strValue += "'"+StringConvert.ToSqlString(CHINESENAME)+"'";
			}

			if(UIOBJECTTYPE!=null)
			{
				strSql += ",";
				strValue += ",";
				strSql += "uiobjecttype";
				strValue += "'"+StringConvert.ToSqlString(UIOBJECTTYPE)+"'";
			}

			if(DESCRIPTION!=null)
			{
				strSql += ",";
				strValue += ",";
				strSql += "description";
				strValue += "'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}

			if(BUILDDATE!=null)
			{
				strSql += ",";
				strValue += ",";
				strSql += "builddate";
				strValue += "'"+StringConvert.ToSqlString(BUILDDATE)+"'";
			}

			if(CHANGEDATE!=null)
			{
				strSql += ",";
				strValue += ",";
				strSql += "changedate";
				strValue += "'"+StringConvert.ToSqlString(CHANGEDATE)+"'";
			}

			if(MANAGER!=null)
			{
				strSql += ",";
				strValue += ",";
				strSql += "manager";
				strValue += "'"+StringConvert.ToSqlString(MANAGER)+"'";
			}

			// Joins both halves; for example, with only SYSTEMID set besides the key this gives
			// INSERT INTO s_uiobject(uiobjectid,systemid) VALUES ('K','S1').
			strSql += strValue +")";

			try
			{
				//执行该条插入语句
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bSucc = true;
			}
			catch(Exception e)
			{
				//处理错误信息
				this.ProcessException("插入记录失败",e.Message);
			}
			return bSucc;
		}

		//实现插入多条记录的方法
		public virtual bool InsertRows(DataView dv)
		{
			// Inserts every row the view exposes under whatever RowStateFilter the caller left in
			// place, all inside one transaction, so one failure rolls back every row.
			bool bSucc = false;//是否执行成功的标志
			try
			{
				//创建最后需要插入的字段名称
				ArrayList alCol = new ArrayList();
				for(int i=0;i<UIObjectEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[UIObjectEnColumn.Columns[i]]!=null)
						alCol.Add(UIObjectEnColumn.Columns[i]);
				}

				//开始执行事务
				DBAccessFactory.GetDBAccess().BeginTransaction();
				
				for(int i=0;i<dv.Count;i++)
				{
					//首先创建要执行插入记录的SQL语句
					string strSql = "INSERT INTO s_uiobject (";
					for(int j=0;j<alCol.Count;j++)
					{
						if(j>0)
							strSql += ",";
						strSql += alCol[j];
					}
					strSql += ") VALUES (";
					//给主键的值赋值
					if(dv[i]["uiobjectid"] == null || dv[i]["uiobjectid"].ToString().Length==0)
						dv[i]["uiobjectid"] = this.NewID;

					// Keys that were null or empty were just filled from NewID and written into
					// the row, so the caller's view shows the keys that were stored.
					for(int j=0;j<alCol.Count;j++)
					{
						if(j>0)
							strSql += ",";
						if(dv[i][alCol[j].ToString()].ToString().Trim().Length==0)
							strSql += "null";
						else
							strSql += "'"+StringConvert.ToSqlString(dv[i][alCol[j].ToString()].ToString())+"'";
					}
					strSql += ")";

					//执行该条插入语句
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				//如果到了这一行说明该事务执行成功
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bSucc = true;
			}
			catch(Exception e)
			{
				//出错的话要回滚事务
				DBAccessFactory.GetDBAccess().EndTransaction(false);

				//处理错误信息
				this.ProcessException("新增多条记录失败",e.Message);
			}
			return bSucc;
		}

	}
}
