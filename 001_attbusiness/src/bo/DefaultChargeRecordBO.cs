/*
 * Maps one charge record to and from the t_chargerecord table, holding each column as a string and
 * building SQL text for every read and write. Single-record methods (Retrieve, Insert, Update,
 * Delete) work from the instance fields, with CHARGERECORDID or its alias IDValue as the key.
 * Set-based methods take a DataView or a WHERE fragment instead. The multi-row methods wrap their
 * statements in one transaction and call AcceptChanges only after it commits. Every failure is
 * caught and routed through ProcessException to the FireBusinessError event, which logs by
 * default, so callers see only a false, null or -1 result.
 */
namespace att.business.bo
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.OleDb;
	using att.business.bi;

	/// <summary>
	/// DefaultChargeRecordBO 用于访问表 't_chargerecord' 的实现类
	/// </summary>
	public class DefaultChargeRecordBO : DefaultChargeRecordBI
	{
		/// <summary>
		/// Every column is kept as a string. Null means "not set": Insert and Update leave a null
		/// field out of the statement instead of writing it.
		/// </summary>
		private String chargerecordid;
		private String chargedate;
		private String employeeid;
		private String cardno;
		private String chargetype;
		private String oldbalance;
		private String chargeamount;
		private String newbalance;
		private String machineid;
		private String description;
		// 用于产生新的IHSVALUE
		private String				newid = null;
		/// <summary>
		/// 错误处理事件
		/// </summary>
		public event etier.business.BusinessErrorEventHandler  FireBusinessError;

		// 是否用中文显示表列名
		private bool bChinese = true;
		/// <summary>
		/// DefaultChargeRecordBO的构造方法
		/// </summary>
		public DefaultChargeRecordBO()
		{
			// 设置事件处理函数
			FireBusinessError += new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);

		}
		/// <summary>
		/// 触发本类的一个错误处理事件
		/// </summary>
		/// <param name="strOperateInfo">标识出错的代码部分的文本信息</param>
		/// <param name="strErrMsg">系统的异常消息</param>
		protected void ProcessException( String strOperateInfo, String strErrMsg) 
		{ 
			// The constructor subscribes OnFireBusinessError, so this invocation has a handler
			// even when no caller subscribed.
			FireBusinessError( this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo)); 
		}

		/// <summary>
		/// 默认按照记录日志方式处理错误
		/// </summary>
		/// <param name="sender">发送者</param>
		/// <param name="e">错误信息</param>
		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// Only the exception message is logged; the operation text passed to ProcessException
			// travels in the event args but is not written here.
			etier.business.Log.AddLog(e.ErrMsg);
		}

		#region 成员属性定义
		/// <summary>
		/// 充值编号
		/// 
		/// </summary>
		public String CHARGERECORDID
		{
			get {	return chargerecordid;	}
			set {	this.chargerecordid = value;	}
		}

		/// <summary>
		/// 充值日期
		/// 
		/// </summary>
		public String CHARGEDATE
		{
			get {	return chargedate;	}
			set {	this.chargedate = value;	}
		}

		/// <summary>
		/// 员工编号
		/// 
		/// </summary>
		public String EMPLOYEEID
		{
			get {	return employeeid;	}
			set {	this.employeeid = value;	}
		}

		/// <summary>
		/// 卡号
		/// 
		/// </summary>
		public String CARDNO
		{
			get {	return cardno;	}
			set {	this.cardno = value;	}
		}

		/// <summary>
		/// 充值类型
		/// 充值类型: 0-充值; 1-退款; 2-修改余额
		/// </summary>
		public String CHARGETYPE
		{
			get {	return chargetype;	}
			set {	this.chargetype = value;	}
		}

		/// <summary>
		/// 充值前金额
		/// 
		/// </summary>
		public String OLDBALANCE
		{
			get {	return oldbalance;	}
			set {	this.oldbalance = value;	}
		}

		/// <summary>
		/// 充值额
		/// 
		/// </summary>
		public String CHARGEAMOUNT
		{
			get {	return chargeamount;	}
			set {	this.chargeamount = value;	}
		}

		/// <summary>
		/// 充值后金额
		/// 
		/// </summary>
		public String NEWBALANCE
		{
			get {	return newbalance;	}
			set {	this.newbalance = value;	}
		}

		/// <summary>
		/// 消费机编号
		/// 
		/// </summary>
		public String MACHINEID
		{
			get {	return machineid;	}
			set {	this.machineid = value;	}
		}

		/// <summary>
		/// 备注
		/// 
		/// </summary>
		public String DESCRIPTION
		{
			get {	return description;	}
			set {	this.description = value;	}
		}
		#endregion

		#region 公共属性定义
		/// <summary>
		/// 表列名是否用中文显示
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get { return bChinese; }
			set { this.bChinese = value; }
		}
		#endregion

		#region BusinessInterface 成员


		/// <summary>
		/// 对象标识值
		/// </summary>
		public String IDValue
		{
			// IDValue shares its field with CHARGERECORDID, so setting either one changes the key
			// used by Retrieve, Delete and Update.
			get{ return this.chargerecordid; }
			set{ this.chargerecordid = value; }
		}

		#endregion
		#region 基本的CRUD接口方法的实现

		// 用于产生新的IHSVALUE
		/// <summary>
		/// 产生主键
		/// </summary>
		public virtual String NewID
		{
			// A key assigned through the setter is handed out once and then cleared; later reads
			// ask the database layer for a fresh key. Example: NewID = "A"; the first read returns
			// "A" and the second read calls GetNewId("t_chargerecord").
			get
			{
				// 结果, 为空标识主键表达式
				if (newid == null)
				{
					// 生成主键
					return etier.db.DBAccessFactory.GetDBAccess().GetNewId("t_chargerecord");
				}
				else
				{
					// 返回主键
					string result = newid;
					// 清空
					newid = null;

					return result;
				}
			}
			set
			{
				newid = value;
			}
		}
		/// <summary>
		/// 根据条件检索得到数据集
		/// </summary>
		/// <param name="strWhere">WHERE 子句</param>
		public virtual DataView QueryByCondition( String strWhere)
		{
			DataView dv = null;
			try
			{
				// strWhere is appended as raw SQL after " WHERE ". A null or empty value selects
				// the whole table.
				String strCmd = "SELECT chargerecordid,chargedate,employeeid,cardno,chargetype,oldbalance,chargeamount,newbalance,machineid,description FROM t_chargerecord";
				if (strWhere != null && strWhere.Length != 0)
				{
					strCmd += " WHERE " + strWhere;
				}
				
				// Only the Captions are replaced below; the ColumnNames stay as in the SELECT, so
				// code that indexes columns by name keeps working.
				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView( strCmd , "t_chargerecord" );
				
				// 是否用中文
				if (IsShowChineseColumnName == true)
				{
					dv.Table.Columns["chargerecordid"].Caption = "充值编号";
					dv.Table.Columns["chargedate"].Caption = "充值日期";
					dv.Table.Columns["employeeid"].Caption = "员工编号";
					dv.Table.Columns["cardno"].Caption = "卡号";
					dv.Table.Columns["chargetype"].Caption = "充值类型";
					dv.Table.Columns["oldbalance"].Caption = "充值前金额";
					dv.Table.Columns["chargeamount"].Caption = "充值额";
					dv.Table.Columns["newbalance"].Caption = "充值后金额";
					dv.Table.Columns["machineid"].Caption = "消费机编号";
					dv.Table.Columns["description"].Caption = "备注";
					
				}
			}
			catch ( Exception ex ) 
			{  
				// If the query itself fails, dv is still null when returned. If a caption step
				// fails, the already loaded view is returned.
				ProcessException( "检索数据集失败" , ex.Message );
			}
			return dv;
		}

		/// <summary>
		/// 根据对象标识检索自身
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bResult = false;
			try
			{
				// The key is read from CHARGERECORDID, which must be set before the call.
				String strCmd = "SELECT chargerecordid,chargedate,employeeid,cardno,chargetype,oldbalance,chargeamount,newbalance,machineid,description " + 
					"FROM t_chargerecord WHERE chargerecordid='" + etier.util.StringConvert.ToSqlString(CHARGERECORDID) + "'";

				// A null result is treated as "no row", and the method returns false without
				// touching the fields.
				Object[] aobjResult = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strCmd);
				if (aobjResult != null)
				{
					// The indexes 0 to 9 follow the column order of the SELECT list above, so the
					// list and these assignments must change together.
					CHARGERECORDID = aobjResult[0].ToString();
					CHARGEDATE = aobjResult[1].ToString();
					EMPLOYEEID = aobjResult[2].ToString();
					CARDNO = aobjResult[3].ToString();
					CHARGETYPE = aobjResult[4].ToString();
					OLDBALANCE = aobjResult[5].ToString();
					CHARGEAMOUNT = aobjResult[6].ToString();
					NEWBALANCE = aobjResult[7].ToString();
					MACHINEID = aobjResult[8].ToString();
					DESCRIPTION = aobjResult[9].ToString();

					bResult = true;
				}
			}
			catch ( Exception ex ) 
			{  
				ProcessException( "检索单条记录失败" , ex.Message );
			}

			return bResult;
		}
		/// <summary>
		/// 根据条件查询得到记录数
		/// </summary>
		/// <param name="strWhere">查询条件,即WHERE字句的条件表达式</param>
		public virtual int GetCountByCondition( String strWhere )
		{
			try
			{
				String strCmd = "SELECT COUNT(*) FROM t_chargerecord";
				if (strWhere != null && strWhere.Length != 0)
				{
					strCmd += " WHERE " + strWhere;
				}
				
				Object[] aobjResult = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strCmd);
				if (aobjResult != null)
				{
					// The count comes back as the first field of the single record and is parsed
					// through its string form.
					return Convert.ToInt32(aobjResult[0].ToString());
				}
			}
			catch( Exception ex )
			{
				ProcessException( "根据条件查询记录数失败" , ex.Message );
			}
			// -1 means the query failed or returned nothing, which keeps it distinct from a real
			// count of 0.
			return -1;
		}

		/// <summary>
		/// 根据对象标识删除表中的记录
		/// </summary>
		public virtual bool Delete()
		{
			// A null or empty key makes this return false without running SQL. UpdateRows depends
			// on that result to tell skipped rows from failed ones.
			bool bResult = false;
			// 删除一行
			if( CHARGERECORDID != null && CHARGERECORDID.Length > 0 )
			{
				try
				{
					String strCmd = "DELETE FROM t_chargerecord WHERE chargerecordid='" + etier.util.StringConvert.ToSqlString(CHARGERECORDID) + "'";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strCmd);
					bResult = true;
				}
				catch( Exception ex )
				{
					ProcessException( "删除记录失败" , ex.Message );
				}
			}
			return bResult;
		}

		/// <summary>
		/// 根据条件删除表中的记录
		/// </summary>
		/// <param name="strWhere">删除条件,即WHERE子句中的条件表达式</param>
		public virtual bool DeleteByCondition( String strWhere )
		{
			bool bResult = false;
			try
			{
				// With a null or empty strWhere, no WHERE clause is added, so every row of the
				// table is deleted.
				String strCmd = "DELETE FROM t_chargerecord";
				if (strWhere != null && strWhere.Length != 0)
				{
					strCmd += " WHERE " + strWhere;
				}
				
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strCmd);
				bResult = true;
			}
			catch( Exception ex )
			{
				ProcessException( "根据条件删除记录失败" , ex.Message );
			}
			return bResult;
		}

		/// <summary>
		/// 更新表中的一条记录，对象的标识值必须是一个数据库中已有的有效标识值
		/// </summary>
		public virtual bool Update()
		{
			// A blank key (null or whitespace only) sends the call to Insert, which assigns a new
			// key; any other key produces an UPDATE.
			bool bResult = false;
			// 更新一行
			if( CHARGERECORDID != null && CHARGERECORDID.Trim().Length > 0 )
			{
				String strCmd = "UPDATE t_chargerecord SET ";
				
				
				// The key is always written first, set to its own value, so every later column can
				// be prefixed with a comma.
				if (CHARGERECORDID != null && CHARGERECORDID.Trim().Length > 0)
				{
					strCmd += "chargerecordid='"+etier.util.StringConvert.ToSqlString(CHARGERECORDID)+"'";
				}
				// Null fields are skipped, so only set fields change. Date, employee, card, type
				// and description write an empty string as '', while the balance, amount and
				// machine fields are skipped when blank. Example: OLDBALANCE = " " leaves
				// oldbalance as it is, but DESCRIPTION = "" writes description=''.
				if (CHARGEDATE != null)
				{
					strCmd += ",";
					strCmd += "chargedate='"+etier.util.StringConvert.ToSqlString(CHARGEDATE)+"'";
				}
				if (EMPLOYEEID != null)
				{
					strCmd += ",";
					strCmd += "employeeid='"+etier.util.StringConvert.ToSqlString(EMPLOYEEID)+"'";
				}
				if (CARDNO != null)
				{
					strCmd += ",";
					strCmd += "cardno='"+etier.util.StringConvert.ToSqlString(CARDNO)+"'";
				}
				if (CHARGETYPE != null)
				{
					strCmd += ",";
					strCmd += "chargetype='"+etier.util.StringConvert.ToSqlString(CHARGETYPE)+"'";
				}
				if (OLDBALANCE != null && OLDBALANCE.Trim().Length > 0)
				{
					strCmd += ",";
					strCmd += "oldbalance='"+etier.util.StringConvert.ToSqlString(OLDBALANCE)+"'";
				}
				if (CHARGEAMOUNT != null && CHARGEAMOUNT.Trim().Length > 0)
				{
					strCmd += ",";
					strCmd += "chargeamount='"+etier.util.StringConvert.ToSqlString(CHARGEAMOUNT)+"'";
				}
				if (NEWBALANCE != null && NEWBALANCE.Trim().Length > 0)
				{
					strCmd += ",";
					strCmd += "newbalance='"+etier.util.StringConvert.ToSqlString(NEWBALANCE)+"'";
				}
				if (MACHINEID != null && MACHINEID.Trim().Length > 0)
				{
					strCmd += ",";
					strCmd += "machineid='"+etier.util.StringConvert.ToSqlString(MACHINEID)+"'";
				}
				if (DESCRIPTION != null)
				{
					strCmd += ",";
					strCmd += "description='"+etier.util.StringConvert.ToSqlString(DESCRIPTION)+"'";
				}

				strCmd += " WHERE chargerecordid='" + etier.util.StringConvert.ToSqlString(CHARGERECORDID) + "'" ;
				
				try
				{
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strCmd);
					bResult = true;
				}
				catch( Exception ex )
				{
					// The caller only gets false here; the detail goes to the error event.
					ProcessException( "更新记录失败" , ex.Message );
				}
			}
			else
			{
				bResult = this.Insert();
			}
			return bResult;
		}

		/// <summary>
		/// 更新表中的多条条记录，执行此操作后，DataView中的数据将全部被更新到数据库
		/// </summary>
		/// <param name="dv">数据集，与数据库的数据结构（元数据结构）应该完全一致</param>
		public virtual bool UpdateRows( DataView dv )
		{
			bool bResult = false;
			try
			{
				// 取得可以允许了更新的列名
				ArrayList arrList = new ArrayList();
				// ChargeRecordEnColumn.Columns gives the candidate names. A name is kept only if
				// the view's table has that column, since the DataColumnCollection indexer returns
				// null for unknown names. The key is left out because it identifies the row in the
				// WHERE clause.
				for (int iCol = 0; iCol < ChargeRecordEnColumn.Columns.Length; iCol++)
				{
					if (ChargeRecordEnColumn.Columns[iCol] != "chargerecordid" && dv.Table.Columns[ChargeRecordEnColumn.Columns[iCol]] != null)
					{
						arrList.Add( ChargeRecordEnColumn.Columns[iCol]);
					}
				}
			
				// 开始事务
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();

				// 检查可能发生变化的行
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				
				// 更新所有变化的行
				for (int iRowIndex = 0; iRowIndex < dv.Count; iRowIndex++)
				{
					// A modified row whose key is blank is skipped, because it has no row to match
					// in the table.
					if (dv[iRowIndex]["chargerecordid"].ToString().Trim().Length != 0)
					{
						// 开始SQL命令字符串
						String strCmd="UPDATE t_chargerecord SET ";
				
						// 字段赋值
						for (int i = 0; i < arrList.Count; i++)
						{
							if (i > 0)
							{
								strCmd += ",";
							}
							
							// A value that is blank after trimming becomes SQL null. Any other
							// value is written trimmed.
							if (dv[iRowIndex][arrList[i].ToString()].ToString().Trim().Length == 0)
							{
								strCmd += arrList[i].ToString() + "=null";
							}
							else
							{
								strCmd += arrList[i].ToString() + "='" + etier.util.StringConvert.ToSqlString(dv[iRowIndex][arrList[i].ToString()].ToString().Trim()) + "'";
							}
						}
				
						strCmd += " WHERE chargerecordid='" + etier.util.StringConvert.ToSqlString(dv[iRowIndex]["chargerecordid"].ToString()) + "'";

						// 执行sql
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strCmd);
					}
				}
					

				// 检查可能新加入的行
				dv.RowStateFilter = DataViewRowState.Added;
								
				// 插入所有新加入的行
				for (int iRowIndex = 0; iRowIndex < dv.Count; iRowIndex++)
				{
					// 开始插入记录的 SQL 字符串
					String strInsSql="INSERT INTO t_chargerecord (chargerecordid";
					
					// 增加列名
					for (int i = 0; i < arrList.Count; i++)
					{
						strInsSql += ",";
						strInsSql += arrList[i];
					}
					

					// 设置主键值
					if (dv[iRowIndex]["chargerecordid"].ToString().Length == 0)
					{
						// Reading NewID here uses up any key preset through its setter, so only
						// the first blank-key added row gets that key. The key is written back
						// into the row, so the caller can see it.
						dv[iRowIndex]["chargerecordid"] = NewID;
					}
					strInsSql += ") VALUES ('" + etier.util.StringConvert.ToSqlString(dv[iRowIndex]["chargerecordid"].ToString()) + "'";
					
					// 增加列的值
					for (int i = 0; i < arrList.Count; i++)
					{
						strInsSql += ",";
						if (dv[iRowIndex][arrList[i].ToString()].ToString().Trim().Length == 0)
						{
							strInsSql += "null";
						}
						else
						{
							// The blank test trims, but the value stored is the untrimmed string,
							// unlike the update branch above.
							strInsSql += "'" + etier.util.StringConvert.ToSqlString(dv[iRowIndex][arrList[i].ToString()].ToString()) + "'";
						}
					}
					strInsSql += ")";
					// 执行插入
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strInsSql);
				}

				// 检查可能删除的行
				dv.RowStateFilter = DataViewRowState.Deleted;

				// 删除所有删除行
				for (int iRowIndex = 0; iRowIndex < dv.Count; iRowIndex++)
				{
					// This replaces the object's own key. After the call, CHARGERECORDID holds the
					// key of the last deleted row.
					IDValue = dv[iRowIndex]["chargerecordid"].ToString();
					// Delete returns false for a blank key as well as for a failure. The IDValue
					// length check separates the two: blank keys are skipped, while a real failure
					// throws and rolls back everything. The failure is reported twice, once by
					// Delete and once by the catch below.
					if (!this.Delete() && IDValue.Length > 0)
					{
						throw new Exception("删除记录失败");
					}
				}
				
				// 提交事务
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);

				// 最后才设置DataView状态
				dv.Table.AcceptChanges();

				bResult = true;
			}
			catch( Exception ex )
			{
				// 回滚事务
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException( "更新多条记录失败" , ex.Message );
			}

			// 恢复默认的数组行模式
			dv.RowStateFilter = 	DataViewRowState.CurrentRows;

			return bResult;
		}
		/// <summary>
		/// 插入一条记录
		/// </summary>
		public virtual bool Insert()
		{
			bool bResult = false;

			// Any key already in CHARGERECORDID is overwritten; to insert with a chosen key,
			// assign it to NewID first.
			this.CHARGERECORDID = NewID;
			String strCmd="INSERT INTO t_chargerecord(";
			String strTempCmd=") VALUES (";

			

			
			// The key column opens both the column list and the value list, so each later column
			// is added with a leading comma.
			if (CHARGERECORDID != null && CHARGERECORDID.Trim().Length > 0)
			{
				strCmd += "chargerecordid";
				strTempCmd += "'"+etier.util.StringConvert.ToSqlString(CHARGERECORDID)+"'";
			}
			if (CHARGEDATE != null)
			{
				strCmd += ",";
				strTempCmd += ",";
				strCmd += "chargedate";
				strTempCmd += "'"+etier.util.StringConvert.ToSqlString(CHARGEDATE)+"'";
			}
			if (EMPLOYEEID != null)
			{
				strCmd += ",";
				strTempCmd += ",";
				strCmd += "employeeid";
				strTempCmd += "'"+etier.util.StringConvert.ToSqlString(EMPLOYEEID)+"'";
			}
			if (CARDNO != null)
			{
				strCmd += ",";
				strTempCmd += ",";
				strCmd += "cardno";
				strTempCmd += "'"+etier.util.StringConvert.ToSqlString(CARDNO)+"'";
			}
			if (CHARGETYPE != null)
			{
				strCmd += ",";
				strTempCmd += ",";
				strCmd += "chargetype";
				strTempCmd += "'"+etier.util.StringConvert.ToSqlString(CHARGETYPE)+"'";
			}
			// Same null and blank rules as in Update: balances, amount and machine are left out
			// when blank, while the other fields insert '' for an empty string.
			if (OLDBALANCE != null && OLDBALANCE.Trim().Length > 0)
			{
				strCmd += ",";
				strTempCmd += ",";
				strCmd += "oldbalance";
				strTempCmd += "'"+etier.util.StringConvert.ToSqlString(OLDBALANCE)+"'";
			}
			if (CHARGEAMOUNT != null && CHARGEAMOUNT.Trim().Length > 0)
			{
				strCmd += ",";
				strTempCmd += ",";
				strCmd += "chargeamount";
				strTempCmd += "'"+etier.util.StringConvert.ToSqlString(CHARGEAMOUNT)+"'";
			}
			if (NEWBALANCE != null && NEWBALANCE.Trim().Length > 0)
			{
				strCmd += ",";
				strTempCmd += ",";
				strCmd += "newbalance";
				strTempCmd += "'"+etier.util.StringConvert.ToSqlString(NEWBALANCE)+"'";
			}
			if (MACHINEID != null && MACHINEID.Trim().Length > 0)
			{
				strCmd += ",";
				strTempCmd += ",";
				strCmd += "machineid";
				strTempCmd += "'"+etier.util.StringConvert.ToSqlString(MACHINEID)+"'";
			}
			if (DESCRIPTION != null)
			{
				strCmd += ",";
				strTempCmd += ",";
				strCmd += "description";
				strTempCmd += "'"+etier.util.StringConvert.ToSqlString(DESCRIPTION)+"'";
			}

			// The two lists are joined into one statement: the column names, then ") VALUES (",
			// then the values.
			strCmd = strCmd + strTempCmd + ")";

			try
			{
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strCmd);
				bResult = true;
			}
			catch( Exception ex )
			{
				ProcessException( "插入记录失败" , ex.Message );
			}

			return bResult;
		}
		/// <summary>
		/// 插入多条记录， 执行此操作后，DataView中的数据将全部被增加到数据库表中
		/// </summary>
		/// <param name="dv">数据集，与数据库的数据结构（元数据结构）应该完全一致</param>
		public virtual bool InsertRows( DataView dv )
		{
			bool bResult = false;
			try
			{
				// 取得可以允许了增加的列名
				ArrayList arrList = new ArrayList();
				// Unlike UpdateRows, the key column stays in the list, since every row here needs
				// its key inserted.
				for (int iCol = 0; iCol < ChargeRecordEnColumn.Columns.Length; iCol++)
				{
					if (dv.Table.Columns[ChargeRecordEnColumn.Columns[iCol]] != null)
					{
						arrList.Add( ChargeRecordEnColumn.Columns[iCol]);
					}
				}


				// 开始事务
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				{
					// Every row visible through the view's current filter is inserted, whatever
					// its RowState.
					for (int iRowIndex = 0; iRowIndex < dv.Count; iRowIndex++)
					{
						// 开始插入记录的 SQL 字符串
						String strInsSql="INSERT INTO t_chargerecord (";
					
						// 增加列名
						for (int i = 0; i < arrList.Count; i++)
						{
							if (i > 0)
							{
								strInsSql += ",";
							}
							strInsSql += arrList[i];
						}
					
						// 设置主键值
						strInsSql += ") VALUES (";
						// A missing key is filled from NewID before the value loop, so the
						// generated key is the one inserted. Because it is written back into the
						// row, the caller learns which keys were assigned.
						if (dv[iRowIndex]["chargerecordid"] == null || dv[iRowIndex]["chargerecordid"].ToString().Length == 0)
						{
							dv[iRowIndex]["chargerecordid"] = NewID;
						}

						for (int i = 0; i < arrList.Count; i++)
						{
							if (i > 0)
							{
								strInsSql += ",";
							}
							// Values that are blank after trimming are inserted as SQL null. Other
							// values keep their original spacing.
							if (dv[iRowIndex][arrList[i].ToString()].ToString().Trim().Length == 0)
							{
								strInsSql += "null";
							}
							else
							{
								strInsSql += "'" + etier.util.StringConvert.ToSqlString(dv[iRowIndex][arrList[i].ToString()].ToString()) + "'";
							}
						}
						strInsSql += ")";

						// 执行插入
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strInsSql);
					}
				}

				// 提交事务
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);

				// 最后才设置DataView状态
				dv.Table.AcceptChanges();

				// True is reached only after every insert ran and the transaction committed. On
				// failure, the catch rolls back all inserts together.
				bResult = true;
			}
			catch( Exception ex )
			{
				// 回滚事务
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException( "新增多条记录失败" , ex.Message );
			}

			return bResult;
		}
		#endregion
	}
}
