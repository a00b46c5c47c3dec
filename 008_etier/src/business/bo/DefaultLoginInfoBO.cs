/*
 * Reads and writes rows of the u_logininfo table through SQL text built from seven string
 * properties and run on the DBAccess instance from DBAccessFactory, keyed on the logininfoid field
 * that LOGININFOID and IDValue share. Retrieve, Update, Insert and Delete act on the current
 * property values, and Update falls back to Insert when the key is blank. UpdateRows and
 * InsertRows apply a whole DataView in one transaction and, after a commit, accept the table's
 * changes so its rows read as unchanged. Failures are caught, passed to FireBusinessError through
 * ProcessException and logged, and reach callers only as false, null or -1.
 */
using System;
using System.Collections;
using System.Data;

namespace etier.business.bo
{
	/// <summary>
	/// u_logininfo业务操作接口的默认实现类
	/// </summary>
	public class DefaultLoginInfoBO : etier.business.bi.DefaultLoginInfoBI, BusinessInterface, etier.business.common.BaseBI
	{
		#region private Fields

		/// <summary>
		/// Backing field for both LOGININFOID and IDValue; the single-row methods treat null or
		/// blank here as having no stored row.
		/// </summary>
		private string logininfoid = null;
		private string userid = null;
		private string username = null;
		private string versionno = null;
		private string logintime = null;
		private string updatetime = null;
		private string description = null;
		/// <summary>
		/// Pending key returned by the next NewID read only, then cleared back to null.
		/// </summary>
		private string newid = null;

		#endregion

		#region public Events

		/// <summary>
		/// Public, so callers can add their own handlers; the logging handler attached in the
		/// constructor always runs too.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;

		#endregion

		/// <summary>
		///采用中文表头还是英文表头
		/// </summary>
		private bool bChinese = true;

		#region Constructor

		/// <summary>
		/// DefaultLoginInfoBO 的默认构造函数.
		/// </summary>
		public DefaultLoginInfoBO()
		{
			// Attaching the handler here lets ProcessException invoke the event without a null
			// check.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// 操作失败是出现的异常处理.
		/// </summary>
		/// <param name="strOperateInfo">当前出现的操作名称</param>
		/// <param name="strErrMsg">操作中获得的消息</param>
		protected void ProcessException(string strOperateInfo , string strErrMsg)
		{
			// The message goes into the event arguments first and the operation name second.
			FireBusinessError(this , new BusinessErrorEventArgs(strErrMsg , strOperateInfo));
		}

		/// <summary>
		/// 业务错误事件的处理
		/// </summary>
		protected void OnFireBusinessError(object sender , BusinessErrorEventArgs e)
		{
			// 输出到后台日志中
			Log.AddLog(e.ErrMsg);
		}

		#endregion

		#region Public Properties

		public string LOGININFOID
		{
			get
			{
				return this.logininfoid;
			}
			set
			{
				this.logininfoid = value;
			}
		}
		
		public string USERID
		{
			get
			{
				return this.userid;
			}
			set
			{
				this.userid = value;
			}
		}
		
		public string USERNAME
		{
			get
			{
				return this.username;
			}
			set
			{
				this.username = value;
			}
		}
		
		public string VERSIONNO
		{
			get
			{
				return this.versionno;
			}
			set
			{
				this.versionno = value;
			}
		}
		
		public string LOGINTIME
		{
			get
			{
				return this.logintime;
			}
			set
			{
				this.logintime = value;
			}
		}
		
		public string UPDATETIME
		{
			get
			{
				return this.updatetime;
			}
			set
			{
				this.updatetime = value;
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
				this.description = value;
			}
		}
		
		/// <summary>
		/// 判断取数据集时是否采用中文表头
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get
			{
				return this.bChinese;
			}
			set
			{
				this.bChinese = value;
			}
		}


		/// <summary>
		/// 主键值
		/// </summary>
		public string IDValue
		{
			get
			{
				// Same field as LOGININFOID, so setting IDValue before Delete chooses which row is
				// removed.
				return logininfoid;
			}
			set
			{
				logininfoid = value;
			}
		}
    
		/// <summary>
		/// 从数据库获得新ID值供入库使用。
		/// </summary>
		public virtual string NewID // 将方法属性化
		{
			// NewID is virtual here, so a subclass can change how keys are issued; Insert,
			// UpdateRows and InsertRows all take new keys through it.
			get
			{
				// With no pending value each read asks GetNewId for u_logininfo; after NewID =
				// "L1", one read returns "L1" and the following read goes back to the database.
				if (this.newid == null)
				{
					return etier.db.DBAccessFactory.GetDBAccess().GetNewId("u_logininfo");
				}
				else
				{
					string id = newid;
					newid = null;
					return id;
				}
			}
			set
			{
				this.newid = value;
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// 根据条件获取数据集。
		/// </summary>
		/// <param name="strWhere">SQL查询条件字符串。</param>
		/// <returns>系统中定义的代表数据集的类对象（DataSet、DataTable、ArrayList、DataView等）</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			// Returned as null when the query or the caption step throws.
			DataView dv = null;
			try
			{
				string strSql = "SELECT logininfoid,userid,username,versionno,logintime,updatetime,description FROM u_logininfo";
				// strWhere is inserted verbatim after WHERE; null or empty returns the whole
				// table.
				if(strWhere != null && strWhere.Length != 0)
				{
					strSql += " WHERE " + strWhere;
				}

				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSql , "u_logininfo");

				// Here the captions are set to the same text as the column names.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["logininfoid"].Caption = "logininfoid";
					dv.Table.Columns["userid"].Caption = "userid";
					dv.Table.Columns["username"].Caption = "username";
					dv.Table.Columns["versionno"].Caption = "versionno";
					dv.Table.Columns["logintime"].Caption = "logintime";
					dv.Table.Columns["updatetime"].Caption = "updatetime";
					dv.Table.Columns["description"].Caption = "description";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败" , e.Message);
			}

			return dv;
		}

		/// <summary>
		/// 根据主键值获取数据
		/// </summary>
		/// <returns>false=失败 , true=成功</returns>
		public virtual bool Retrieve()
		{
			bool bRet = false;

			try
			{
				// 获得当前对象要检索数据集的Sql语句
		  		string strSql="SELECT logininfoid,userid,username,versionno,logintime,updatetime,description FROM u_logininfo WHERE logininfoid='" + etier.util.StringConvert.ToSqlString(LOGININFOID) + "'";

				// 获取单个记录的---实际数据值
				object [] record = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);

				// 将数据值赋给类的属性
				if(record != null)
				{
					// DBNull values become "" through ToString, so retrieved properties are never
					// null and all of them are written by a later Update.
					LOGININFOID = record[0].ToString();

					USERID = record[1].ToString();

					USERNAME = record[2].ToString();

					VERSIONNO = record[3].ToString();

					LOGINTIME = record[4].ToString();

					UPDATETIME = record[5].ToString();

					DESCRIPTION = record[6].ToString();

					bRet = true;
				}
			}
			catch(Exception ee)
			{
				ProcessException("检索单条记录失败" , ee.Message);
			}

			// false means either no matching row, with the properties untouched, or a caught
			// exception.
			return bRet;
		}

		/// <summary>
		/// 根据条件查询数据表中的记录条数。
		/// </summary>
		/// <param name="strWhere">SQL查询条件字符串。</param>
		/// <returns>返回记录条数。</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM u_logininfo";
				
				if(strWhere != null && strWhere.Length != 0)
				{
					strSql += " WHERE " + strWhere;
				}

				object [] data = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);

				if(data != null)
				{
					// Converts the COUNT(*) value through its string form into an int.
					return Convert.ToInt32(data[0].ToString());
				}

			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败" , e.Message);
			}	

			// -1 is returned when the query throws or yields no record.
			return -1;
		}

		/// <summary>
		/// 根据主键值，删除当前对象代表的一行数据
		/// </summary>
		/// <returns>false=失败，true=成功</returns>
		public virtual bool Delete()
		{
			bool bRet = false;

			// A null or empty key returns false without running anything or raising the error
			// event.
			if(LOGININFOID != null && LOGININFOID.Length != 0)
			{
				try
				{
					// 获得当前对象要删除数据的Sql语句
					string strSql = "DELETE FROM u_logininfo WHERE logininfoid='" + etier.util.StringConvert.ToSqlString(LOGININFOID) + "'";

					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bRet = true;

				}
				catch(Exception e)
				{
					ProcessException("删除记录失败" , e.Message);
				}
			}

			return bRet;
		}

		/// <summary>
		/// 根据条件删除表中的记录。
		/// </summary>
		/// <param name="strWhere">SQL查询条件字符串。</param>
		/// <returns>false=失败 , true=成功</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bRet = false;
			try
			{
				string strSql = "DELETE FROM u_logininfo";
				
				// Without a condition the DELETE has no WHERE and empties u_logininfo.
				if(strWhere != null && strWhere.Length != 0)
				{
					strSql += " WHERE " + strWhere;
				}

				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);

				bRet = true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败" , e.Message);
			}

			return bRet;
		}

		/// <summary>
		/// 将当前实体属性值更新到表中。
		/// </summary>
		/// <returns>false=失败 , true=成功</returns>
		public virtual bool Update()
		{
			bool bRet=false;

			// A blank key sends the call to Insert, which replaces the key with one from NewID.
			if(LOGININFOID != null && LOGININFOID.Trim().Length != 0) // 数据已经存在
			{
				// 只读取属性中存在的部分进行更新
				string strSql = "UPDATE u_logininfo SET ";

				// Always true here; it puts logininfoid first in the SET list so every later field
				// can be prefixed with a comma.
				if(LOGININFOID != null && LOGININFOID.Trim().Length != 0)
				{
					strSql = strSql + "logininfoid='" + etier.util.StringConvert.ToSqlString(LOGININFOID) + "'";

				}
				// Each non-null property is written, blank or not, and each null one keeps its
				// stored value.
				if(USERID != null)
				{
					strSql += ",";
					strSql = strSql + "userid='" + etier.util.StringConvert.ToSqlString(USERID) + "'" ;

				}
				if(USERNAME != null)
				{
					strSql += ",";
					strSql = strSql + "username='" + etier.util.StringConvert.ToSqlString(USERNAME) + "'" ;

				}
				if(VERSIONNO != null)
				{
					strSql += ",";
					strSql = strSql + "versionno='" + etier.util.StringConvert.ToSqlString(VERSIONNO) + "'" ;

				}
				if(LOGINTIME != null)
				{
					strSql += ",";
					strSql = strSql + "logintime='" + etier.util.StringConvert.ToSqlString(LOGINTIME) + "'" ;

				}
				if(UPDATETIME != null)
				{
					strSql += ",";
					strSql = strSql + "updatetime='" + etier.util.StringConvert.ToSqlString(UPDATETIME) + "'" ;

				}
				if(DESCRIPTION != null)
				{
					strSql += ",";
					strSql = strSql + "description='" + etier.util.StringConvert.ToSqlString(DESCRIPTION) + "'" ;

				}

				// 增加Where条件
				strSql = strSql + " WHERE logininfoid='" + etier.util.StringConvert.ToSqlString(LOGININFOID) + "'";
				try
				{
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bRet = true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败" , e.Message);
				}

			}
			else // 数据不存在
			{
				// 进行insert操作
				bRet = Insert();
			}


			// Either Insert's result or whether the UPDATE ran without an exception.
			return bRet;
		}

		/// <summary>
		/// 批量更新一个数据集中的记录到表中，根据RowState标志来决定是新增、编辑还是删除记录
		/// </summary>
		/// <param name="dv">数据集</param>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bRet=false;

			try
			{
				// 得到数据集表中实际包含的属性集
				ArrayList arrCols = new ArrayList();
				// Keeps only the LoginInfoEnColumn.Columns names that exist in the view's table,
				// in that order, and uses them for both UPDATE and INSERT.
				for(int i = 0 ; i < etier.business.bi.LoginInfoEnColumn.Columns.Length ; i ++)
				{
					if(dv.Table.Columns[etier.business.bi.LoginInfoEnColumn.Columns[i]] != null)
					{
						arrCols.Add(etier.business.bi.LoginInfoEnColumn.Columns[i]);
					}
				}

				// All statements up to EndTransaction form one batch that is committed or rolled
				// back together.
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();

				// 修改
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int i = 0 ; i < dv.Count ; i ++)
				{
					// Modified rows without a key are skipped, since no stored row has a blank
					// logininfoid to match.
					if(dv[i]["logininfoid"].ToString().Trim().Length != 0) //内码为空，则为新增行，不能修改
					{
						// 生成UPDATE SQL
						string strSql = "UPDATE u_logininfo SET ";

						for(int j = 0 ; j < arrCols.Count ; j ++)
						{					
							if(j > 0) strSql += ",";
							// 只读取属性中存在的部分进行更新
							if(dv[i][arrCols[j].ToString()].ToString().Trim().Length == 0)
							{
								// Blank values are written as SQL null, and other values are
								// trimmed, so " x " is stored as 'x'.
								strSql += arrCols[j] + "=null";
							}
							else
							{
								strSql = strSql + arrCols[j] + "='" + etier.util.StringConvert.ToSqlString(dv[i][arrCols[j].ToString()].ToString().Trim()) + "'" ;
							}
						}

						// 增加Where条件
						strSql += " WHERE logininfoid='" + etier.util.StringConvert.ToSqlString(dv[i]["logininfoid"].ToString()) + "'";

						// 执行
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}

				// 新增
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i = 0 ; i < dv.Count ; i ++)
				{
					// 生成insert SQL
					string strSql = "INSERT INTO u_logininfo (";

					// 增加插入字段名
					for(int j = 0 ; j < arrCols.Count ; j ++)
					{					
						if(j > 0) strSql += ",";
						strSql += arrCols[j];
					}

					strSql += ") VALUES (";

					// A missing key is taken from NewID and written back into the added row.
					if(dv[i]["logininfoid"].ToString().Length == 0)
					{
						dv[i]["logininfoid"] = NewID; // 使用一个新的记录号
					}

					// 增加插入字段的值
					for(int j = 0 ; j < arrCols.Count ; j ++)
					{					
						if(j > 0) strSql += ",";

						// A blank value is sent as null; other values are quoted without trimming.
						if(dv[i][arrCols[j].ToString()].ToString().Trim().Length == 0)
						{
							strSql += "null";
						}
						else
						{
							strSql = strSql + "'" + etier.util.StringConvert.ToSqlString(dv[i][arrCols[j].ToString()].ToString()) + "'" ;
						}
					}

					strSql += ")";

					// 执行
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}

				// 删除
				dv.RowStateFilter = DataViewRowState.Deleted;
				
				// The Deleted filter shows removed rows with their original values, so each key is
				// still readable.
				for(int i = 0 ; i < dv.Count ; i ++)
				{
					// Reuses the single-row Delete by loading the key into this object, which
					// replaces its logininfoid; a false result is rethrown so the batch rolls
					// back.
					IDValue = dv[i]["logininfoid"].ToString();
					if(!Delete())
					{
						throw new Exception("删除记录失败");
					}
				}

				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				// AcceptChanges runs only after the commit: it drops deleted rows and marks added
				// and modified rows unchanged, so calling UpdateRows again with the same view
				// sends nothing. After a failure it is skipped and the row states remain for
				// another attempt.
				dv.Table.AcceptChanges(); 

				bRet = true;
			}
			catch(Exception e)
			{
				// Reached by any exception in the try, including the one thrown for a failed
				// Delete.
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败" , e.Message);
			}

			// Puts the view back to current rows whether or not the batch succeeded.
			dv.RowStateFilter = DataViewRowState.CurrentRows;

			return bRet;
		}

		/// <summary>
		/// 将当前实体属性值插入到表中
		/// </summary>
		/// <returns>false=失败 , true=成功</returns>
		public virtual bool Insert()
		{
			bool bRet=false;
			
  
			// 介入点，可对当前需要插入记录的情况进行设置，如设置主键的值
			LOGININFOID = NewID; //使用id自动管理器得到一个新的主键值
			
			//生成插入记录的sql语句
			string strSql = "INSERT INTO u_logininfo(";
			string strCols = ") VALUES (";

			// LOGININFOID has just been taken from NewID, so any earlier key is lost; logininfoid
			// goes first so the later columns and values can each start with a comma.
			if(LOGININFOID != null && LOGININFOID.Trim().Length != 0)
			{
				strSql += "logininfoid";
				strCols = strCols + "'" + etier.util.StringConvert.ToSqlString(LOGININFOID) + "'";

			}
			// Null properties are left out; blank strings are inserted as ''.
			if(USERID != null)
			{
				strSql += ",";
				strCols += ",";

				strSql += "userid";
				strCols = strCols + "'" + etier.util.StringConvert.ToSqlString(USERID) + "'" ;

			}
			if(USERNAME != null)
			{
				strSql += ",";
				strCols += ",";

				strSql += "username";
				strCols = strCols + "'" + etier.util.StringConvert.ToSqlString(USERNAME) + "'" ;

			}
			if(VERSIONNO != null)
			{
				strSql += ",";
				strCols += ",";

				strSql += "versionno";
				strCols = strCols + "'" + etier.util.StringConvert.ToSqlString(VERSIONNO) + "'" ;

			}
			if(LOGINTIME != null)
			{
				strSql += ",";
				strCols += ",";

				strSql += "logintime";
				strCols = strCols + "'" + etier.util.StringConvert.ToSqlString(LOGINTIME) + "'" ;

			}
			if(UPDATETIME != null)
			{
				strSql += ",";
				strCols += ",";

				strSql += "updatetime";
				strCols = strCols + "'" + etier.util.StringConvert.ToSqlString(UPDATETIME) + "'" ;

			}
			if(DESCRIPTION != null)
			{
				strSql += ",";
				strCols += ",";

				strSql += "description";
				strCols = strCols + "'" + etier.util.StringConvert.ToSqlString(DESCRIPTION) + "'" ;

			}

			// Joins the column list with the values, e.g. INSERT INTO
			// u_logininfo(logininfoid,userid) VALUES ('3','u').
			strSql = strSql + strCols + ")";

			try
			{
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bRet = true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败" , e.Message);
			}	
		
			return bRet;
		}

		/// <summary>
		/// 批量插入一个数据集的记录到表中
		/// </summary>
		/// <param name="dv">数据集</param>
		public virtual bool InsertRows(DataView dv)
		{
			bool bRet=false;

			try
			{
				// 得到数据集表中实际包含的属性集
				ArrayList arrCols = new ArrayList();
				// Same column selection as UpdateRows.
				for(int i = 0 ; i < etier.business.bi.LoginInfoEnColumn.Columns.Length ; i ++)
				{
					if(dv.Table.Columns[etier.business.bi.LoginInfoEnColumn.Columns[i]] != null)
					{
						arrCols.Add(etier.business.bi.LoginInfoEnColumn.Columns[i]);
					}
				}

				// Every row the view shows is inserted regardless of its RowState, inside one
				// transaction.
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();

				// 新增
				for(int i = 0 ; i < dv.Count ; i ++)
				{
					// 生成insert SQL
					string strSql = "INSERT INTO u_logininfo (";

					// 增加插入字段名
					for(int j = 0 ; j < arrCols.Count ; j ++)
					{					
						if(j > 0) strSql += ",";
						strSql += arrCols[j];
					}

					strSql += ") VALUES (";

					// An empty cell reads as DBNull, not null, and its ToString is empty, so the
					// length test catches it and NewID fills the key.
					if(dv[i]["logininfoid"] == null || dv[i]["logininfoid"].ToString().Length == 0)
					{
						dv[i]["logininfoid"] = NewID; // 使用一个新的记录号
					}

					// 增加插入字段的值
					for(int j = 0 ; j < arrCols.Count ; j ++)
					{					
						if(j > 0) strSql += ",";

						if(dv[i][arrCols[j].ToString()].ToString().Trim().Length == 0)
						{
							strSql += "null";
						}
						else
						{
							strSql = strSql + "'" + etier.util.StringConvert.ToSqlString(dv[i][arrCols[j].ToString()].ToString()) + "'" ;
						}
					}

					strSql += ")";

					// 执行
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				// After the commit the inserted rows, including any keys NewID put into them, are
				// marked unchanged.
				dv.Table.AcceptChanges(); 

				bRet = true;
			}
			catch(Exception e)
			{
				// A failed INSERT rolls back the whole batch, and AcceptChanges is not reached, so
				// the rows stay marked as they were.
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败" , e.Message);
			}

			return bRet;
		}

		#endregion
	}
}
