/*
 * Maps rows of the u_kind table to and from an object whose seven string properties mirror the
 * table's columns, building SQL text for each operation and running it on the DBAccess instance
 * from DBAccessFactory. The single-row methods Retrieve, Update, Insert and Delete read or write
 * the current property values and key them on the kindid field, which KINDID and IDValue share.
 * UpdateRows and InsertRows instead walk a DataView inside one transaction, and UpdateRows reuses
 * Delete by loading each deleted row's key into IDValue. Failures are caught, passed through
 * ProcessException to the FireBusinessError event and logged, and show up to callers as a false,
 * null or -1 return.
 */
using System;
using System.Collections;
using System.Data;

namespace etier.business.bo
{
	/// <summary>
	/// u_kind业务操作接口的默认实现类
	/// </summary>
	public class DefaultKindBO : etier.business.bi.DefaultKindBI, BusinessInterface, etier.business.common.BaseBI
	{
		#region private Fields

		/// <summary>
		/// Backing field for both KINDID and IDValue; Delete and Update treat null or empty here as
		/// having no row to act on, and Insert overwrites it with NewID.
		/// </summary>
		private string kindid = null;
		private string kindname = null;
		private string parentkindid = null;
		private string attr1 = null;
		private string attr2 = null;
		private string attr3 = null;
		private string description = null;
		/// <summary>
		/// One-shot key handed out by the next NewID read and then cleared; while it is null, each
		/// read asks the database for a fresh id.
		/// </summary>
		private string newid = null;

		#endregion

		#region public Events

		/// <summary>
		/// Raised by ProcessException; the constructor attaches the logging handler, so any handler
		/// a caller adds runs alongside it.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;

		#endregion

		/// <summary>
		///采用中文表头还是英文表头
		/// </summary>
		private bool bChinese = true;

		#region Constructor

		/// <summary>
		/// DefaultKindBO 的默认构造函数.
		/// </summary>
		public DefaultKindBO()
		{
			// Subscribing here gives the event at least one handler, so ProcessException can
			// invoke FireBusinessError without checking for null.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// 操作失败是出现的异常处理.
		/// </summary>
		/// <param name="strOperateInfo">当前出现的操作名称</param>
		/// <param name="strErrMsg">操作中获得的消息</param>
		protected void ProcessException(string strOperateInfo , string strErrMsg)
		{
			// The event arguments take the message first and the operation name second, the
			// reverse of this method's parameter order.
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

		public string KINDID
		{
			get
			{
				return this.kindid;
			}
			set
			{
				this.kindid = value;
			}
		}
		
		public string KINDNAME
		{
			get
			{
				return this.kindname;
			}
			set
			{
				this.kindname = value;
			}
		}
		
		public string PARENTKINDID
		{
			get
			{
				return this.parentkindid;
			}
			set
			{
				this.parentkindid = value;
			}
		}
		
		public string ATTR1
		{
			get
			{
				return this.attr1;
			}
			set
			{
				this.attr1 = value;
			}
		}
		
		public string ATTR2
		{
			get
			{
				return this.attr2;
			}
			set
			{
				this.attr2 = value;
			}
		}
		
		public string ATTR3
		{
			get
			{
				return this.attr3;
			}
			set
			{
				this.attr3 = value;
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
			// IDValue reads and writes the same kindid field as KINDID, which lets UpdateRows set
			// the key before calling Delete.
			get
			{
				return kindid;
			}
			set
			{
				kindid = value;
			}
		}
    
		/// <summary>
		/// 从数据库获得新ID值供入库使用。
		/// </summary>
		public string NewID // 将方法属性化
		{
			get
			{
				// A value stored through the setter wins once: after NewID = "K9", the first read
				// returns "K9" and clears it, and the next read goes back to GetNewId for u_kind.
				if (this.newid == null)
				{
					return etier.db.DBAccessFactory.GetDBAccess().GetNewId("u_kind");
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
			// Stays null if the query or the caption step throws, so callers must check for null.
			DataView dv = null;
			try
			{
				string strSql = "SELECT kindid,kindname,parentkindid,attr1,attr2,attr3,description FROM u_kind";
				// strWhere is appended verbatim after WHERE; null or empty selects every row.
				if(strWhere != null && strWhere.Length != 0)
				{
					strSql += " WHERE " + strWhere;
				}

				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSql , "u_kind");

				// Only Caption changes, so the column names the other methods index by, such as
				// "kindid", stay the same.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["kindid"].Caption = "大类编号";
					dv.Table.Columns["kindname"].Caption = "大类名称";
					dv.Table.Columns["parentkindid"].Caption = "上级大类编号";
					dv.Table.Columns["attr1"].Caption = "自定义属性一";
					dv.Table.Columns["attr2"].Caption = "自定义属性二";
					dv.Table.Columns["attr3"].Caption = "自定义属性三";
					dv.Table.Columns["description"].Caption = "描述";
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
		  		string strSql="SELECT kindid,kindname,parentkindid,attr1,attr2,attr3,description FROM u_kind WHERE kindid='" + etier.util.StringConvert.ToSqlString(KINDID) + "'";

				// 获取单个记录的---实际数据值
				object [] record = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);

				// 将数据值赋给类的属性
				if(record != null)
				{
					// A database NULL arrives as DBNull, whose ToString is an empty string, so
					// after a retrieve these properties hold "" rather than null and a later
					// Update writes them back as ''.
					KINDID = record[0].ToString();

					KINDNAME = record[1].ToString();

					PARENTKINDID = record[2].ToString();

					ATTR1 = record[3].ToString();

					ATTR2 = record[4].ToString();

					ATTR3 = record[5].ToString();

					DESCRIPTION = record[6].ToString();

					bRet = true;
				}
			}
			catch(Exception ee)
			{
				ProcessException("检索单条记录失败" , ee.Message);
			}

			// false covers both no matching row (record is null and the properties stay as they
			// were) and a caught exception.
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
				string strSql = "SELECT COUNT(*) FROM u_kind";
				
				if(strWhere != null && strWhere.Length != 0)
				{
					strSql += " WHERE " + strWhere;
				}

				object [] data = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);

				if(data != null)
				{
					// The first column holds the COUNT(*) result; converting through its string
					// form turns it into an int.
					return Convert.ToInt32(data[0].ToString());
				}

			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败" , e.Message);
			}	

			// -1 marks failure, either a caught exception or no record returned, since a real
			// count is never negative.
			return -1;
		}

		/// <summary>
		/// 根据主键值，删除当前对象代表的一行数据
		/// </summary>
		/// <returns>false=失败，true=成功</returns>
		public virtual bool Delete()
		{
			bool bRet = false;

			// A null or empty key skips the statement and returns false without raising the error
			// event; a key made only of spaces still passes this test.
			if(KINDID != null && KINDID.Length != 0)
			{
				try
				{
					// 获得当前对象要删除数据的Sql语句
					string strSql = "DELETE FROM u_kind WHERE kindid='" + etier.util.StringConvert.ToSqlString(KINDID) + "'";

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
				string strSql = "DELETE FROM u_kind";
				
				// With null or empty strWhere the statement has no WHERE clause and removes every
				// row in u_kind.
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

			// A blank key means there is no stored row, so the else branch falls through to
			// Insert, which assigns a new key.
			if(KINDID != null && KINDID.Trim().Length != 0) // 数据已经存在
			{
				// 只读取属性中存在的部分进行更新
				string strSql = "UPDATE u_kind SET ";

				// The outer test already guarantees this branch, and setting kindid to itself
				// gives the SET list a first item so every later field can start with a comma;
				// with KINDID "5", KINDNAME "A" and the rest null, the result is SET
				// kindid='5',kindname='A' WHERE kindid='5'.
				if(KINDID != null && KINDID.Trim().Length != 0)
				{
					strSql = strSql + "kindid='" + etier.util.StringConvert.ToSqlString(KINDID) + "'";

				}
				// Null properties are left out of the SET list and keep their stored value, while
				// an empty string is written as ''.
				if(KINDNAME != null)
				{
					strSql += ",";
					strSql = strSql + "kindname='" + etier.util.StringConvert.ToSqlString(KINDNAME) + "'" ;

				}
				// Unlike the other fields, a blank PARENTKINDID is also skipped, so Update cannot
				// clear it.
				if(PARENTKINDID != null && PARENTKINDID.Trim().Length != 0)
				{
					strSql += ",";
					strSql = strSql + "parentkindid='" + etier.util.StringConvert.ToSqlString(PARENTKINDID) + "'";

				}
				if(ATTR1 != null)
				{
					strSql += ",";
					strSql = strSql + "attr1='" + etier.util.StringConvert.ToSqlString(ATTR1) + "'" ;

				}
				if(ATTR2 != null)
				{
					strSql += ",";
					strSql = strSql + "attr2='" + etier.util.StringConvert.ToSqlString(ATTR2) + "'" ;

				}
				if(ATTR3 != null)
				{
					strSql += ",";
					strSql = strSql + "attr3='" + etier.util.StringConvert.ToSqlString(ATTR3) + "'" ;

				}
				if(DESCRIPTION != null)
				{
					strSql += ",";
					strSql = strSql + "description='" + etier.util.StringConvert.ToSqlString(DESCRIPTION) + "'" ;

				}

				// 增加Where条件
				strSql = strSql + " WHERE kindid='" + etier.util.StringConvert.ToSqlString(KINDID) + "'";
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


			// Returns Insert's result on the insert path, otherwise whether the UPDATE ran without
			// throwing.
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
				// Only names from KindEnColumn.Columns that exist in the view's table are used, in
				// that list's order, so a view carrying just some columns touches only those.
				for(int i = 0 ; i < etier.business.bi.KindEnColumn.Columns.Length ; i ++)
				{
					if(dv.Table.Columns[etier.business.bi.KindEnColumn.Columns[i]] != null)
					{
						arrCols.Add(etier.business.bi.KindEnColumn.Columns[i]);
					}
				}

				// The updates, inserts and deletes below all run between BeginTransaction and
				// EndTransaction, so one failure ends it with false for the whole batch.
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();

				// 修改
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				// Under the ModifiedCurrent filter the view shows only edited rows, with their
				// current values.
				for(int i = 0 ; i < dv.Count ; i ++)
				{
					// An edited row whose key is blank has no stored row to match and is skipped.
					if(dv[i]["kindid"].ToString().Trim().Length != 0) //内码为空，则为新增行，不能修改
					{
						// 生成UPDATE SQL
						string strSql = "UPDATE u_kind SET ";

						for(int j = 0 ; j < arrCols.Count ; j ++)
						{					
							if(j > 0) strSql += ",";
							// 只读取属性中存在的部分进行更新
							if(dv[i][arrCols[j].ToString()].ToString().Trim().Length == 0)
							{
								// A blank or whitespace value becomes SQL null; any other value is
								// trimmed before quoting, so " a " is written as 'a'.
								strSql += arrCols[j] + "=null";
							}
							else
							{
								strSql = strSql + arrCols[j] + "='" + etier.util.StringConvert.ToSqlString(dv[i][arrCols[j].ToString()].ToString().Trim()) + "'" ;
							}
						}

						// 增加Where条件
						strSql += " WHERE kindid='" + etier.util.StringConvert.ToSqlString(dv[i]["kindid"].ToString()) + "'";

						// 执行
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}

				// 新增
				dv.RowStateFilter = DataViewRowState.Added;
				// Each added row becomes an INSERT listing the columns in arrCols order.
				for(int i = 0 ; i < dv.Count ; i ++)
				{
					// 生成insert SQL
					string strSql = "INSERT INTO u_kind (";

					// 增加插入字段名
					for(int j = 0 ; j < arrCols.Count ; j ++)
					{					
						if(j > 0) strSql += ",";
						strSql += arrCols[j];
					}

					strSql += ") VALUES (";

					// An added row with an empty key takes a value from NewID, and the value is
					// written into the row itself so the caller sees the assigned key.
					if(dv[i]["kindid"].ToString().Length == 0)
					{
						dv[i]["kindid"] = NewID; // 使用一个新的记录号
					}

					// 增加插入字段的值
					for(int j = 0 ; j < arrCols.Count ; j ++)
					{					
						if(j > 0) strSql += ",";

						// The emptiness test trims, but the inserted value is not trimmed: " a "
						// goes in as ' a '.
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
				
				// Under the Deleted filter the view exposes removed rows through their original
				// values, which is why the key can still be read here.
				for(int i = 0 ; i < dv.Count ; i ++)
				{
					// Loading the key into IDValue overwrites this object's kindid; Delete reports
					// failure only as false, so the throw turns it into an exception that rolls
					// the batch back.
					IDValue = dv[i]["kindid"].ToString();
					if(!Delete())
					{
						throw new Exception("删除记录失败");
					}
				}

				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);

				bRet = true;
			}
			catch(Exception e)
			{
				// The rollback runs for any exception in the try, including the one thrown for a
				// failed Delete.
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败" , e.Message);
			}

			// Restores the default filter after both success and failure, so the caller's view
			// shows current rows again.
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
			KINDID = NewID; //使用id自动管理器得到一个新的主键值
			
			//生成插入记录的sql语句
			string strSql = "INSERT INTO u_kind(";
			string strCols = ") VALUES (";

			// KINDID was just replaced by NewID, so a key set on the object before Insert is
			// discarded; to choose the key, assign NewID instead. kindid comes first so that each
			// later column and value can start with a comma.
			if(KINDID != null && KINDID.Trim().Length != 0)
			{
				strSql += "kindid";
				strCols = strCols + "'" + etier.util.StringConvert.ToSqlString(KINDID) + "'";

			}
			// Null properties are left out of the column list, and a blank PARENTKINDID is left
			// out too.
			if(KINDNAME != null)
			{
				strSql += ",";
				strCols += ",";

				strSql += "kindname";
				strCols = strCols + "'" + etier.util.StringConvert.ToSqlString(KINDNAME) + "'" ;

			}
			if(PARENTKINDID != null && PARENTKINDID.Trim().Length != 0)
			{
				strSql += ",";
				strCols += ",";

				strSql += "parentkindid";
				strCols = strCols + "'" + etier.util.StringConvert.ToSqlString(PARENTKINDID) + "'";

			}
			if(ATTR1 != null)
			{
				strSql += ",";
				strCols += ",";

				strSql += "attr1";
				strCols = strCols + "'" + etier.util.StringConvert.ToSqlString(ATTR1) + "'" ;

			}
			if(ATTR2 != null)
			{
				strSql += ",";
				strCols += ",";

				strSql += "attr2";
				strCols = strCols + "'" + etier.util.StringConvert.ToSqlString(ATTR2) + "'" ;

			}
			if(ATTR3 != null)
			{
				strSql += ",";
				strCols += ",";

				strSql += "attr3";
				strCols = strCols + "'" + etier.util.StringConvert.ToSqlString(ATTR3) + "'" ;

			}
			if(DESCRIPTION != null)
			{
				strSql += ",";
				strCols += ",";

				strSql += "description";
				strCols = strCols + "'" + etier.util.StringConvert.ToSqlString(DESCRIPTION) + "'" ;

			}

			// strCols already starts with ") VALUES (", so two set fields give INSERT INTO
			// u_kind(kindid,kindname) VALUES ('7','X').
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
				// Builds the same column list as UpdateRows, from the names that exist in the
				// view's table.
				for(int i = 0 ; i < etier.business.bi.KindEnColumn.Columns.Length ; i ++)
				{
					if(dv.Table.Columns[etier.business.bi.KindEnColumn.Columns[i]] != null)
					{
						arrCols.Add(etier.business.bi.KindEnColumn.Columns[i]);
					}
				}

				// Every row the view currently shows is inserted, whatever its RowState, inside
				// one transaction.
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();

				// 新增
				for(int i = 0 ; i < dv.Count ; i ++)
				{
					// 生成insert SQL
					string strSql = "INSERT INTO u_kind (";

					// 增加插入字段名
					for(int j = 0 ; j < arrCols.Count ; j ++)
					{					
						if(j > 0) strSql += ",";
						strSql += arrCols[j];
					}

					strSql += ") VALUES (";

					// A DataRowView returns DBNull rather than null for an empty cell, and
					// DBNull's ToString is empty, so the length test catches that case.
					if(dv[i]["kindid"] == null || dv[i]["kindid"].ToString().Length == 0)
					{
						dv[i]["kindid"] = NewID; // 使用一个新的记录号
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

				bRet = true;
			}
			catch(Exception e)
			{
				// Any failed INSERT ends the transaction with false, so none of the batch's rows
				// are kept.
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败" , e.Message);
			}

			return bRet;
		}

		#endregion
	}
}
