/*
 * Maps one row of table t_insuranceeffect onto nine string fields and builds SQL text to query,
 * count, insert, update and delete rows through DBAccessFactory.GetDBAccess(). Retrieve, Delete,
 * Update and Insert work on the current property values, keyed by INSURANCEEFFECTID. UpdateRows
 * and InsertRows walk a DataView inside one transaction. When a database call fails, the exception
 * is caught and passed to ProcessException, which raises FireBusinessError, and the handler
 * registered in the constructor logs it. Callers then get only a null view, false or -1. NewID
 * supplies keys, either a preset value used once or a fresh id from the database.
 */
using System;
using System.Collections;
using System.Data;
using etier.db;
using etier.util;
using etier.business;
using etier.business.common;
using salary.business.bi;

namespace salary.business.bo
{
	//Desc:投保表DefaultInsuranceEffectBO业务实体类
	public class DefaultInsuranceEffectBO : DefaultInsuranceEffectBI , BusinessInterface, BaseBI 
	{
		/// <summary>
		/// 投保编号
		/// </summary>
		private string insuranceeffectid;
		/// <summary>
		/// 登记编号
		/// </summary>
		private string insuranceregisterid;
		/// <summary>
		/// 投保日期
		/// </summary>
		private string effectdate;
		/// <summary>
		/// 失效日期
		/// </summary>
		private string expirationdate;
		/// <summary>
		/// 投保基数
		/// </summary>
		private string amount;
		/// <summary>
		/// 个人支付金额
		/// </summary>
		private string personalamount;
		/// <summary>
		/// 公司支付金额
		/// </summary>
		private string companyamount;
		/// <summary>
		/// 工资月份
		/// </summary>
		private string salarymonth;
		/// <summary>
		/// 备注
		/// </summary>
		private string description;
		
		/// <summary>
		/// Holds a key preset through NewID. It is read once and then cleared, so later reads fall
		/// back to the database generator.
		/// </summary>
		private string newid;

		//此事件供给UI调用者订阅，在发生的错误的时候，用来通知UI为用户显示错误消息
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Starts true, so QueryByCondition labels columns with Chinese captions unless a caller
		/// turns this off.
		/// </summary>
		private bool bChinese = true;

		/// <summary>
		/// Because the class subscribes its own handler, FireBusinessError always has a subscriber,
		/// so invoking it directly in ProcessException does not hit a null delegate.
		/// </summary>
		public DefaultInsuranceEffectBO()
		{
			//注册事件，这样当业务逻辑类中发生错误时，通知manager类响应
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// Every subscriber receives the error message and the text of the failed operation,
		/// including OnFireBusinessError and any UI handler added later.
		/// </summary>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			//发生错误，激发错误事件，传递出去交给Manager去处理
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		#region "处理其他线程错误的方法"
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			
			// Only the error message is logged here; the operation text carried in e is not
			// written.
			Log.AddLog(e.ErrMsg);

		}
		#endregion
		public string INSURANCEEFFECTID
		{
        	get 
			{
            	return insuranceeffectid;
			}
        	set 
			{
            	insuranceeffectid = value;
			}
		}
		public string INSURANCEREGISTERID
		{
        	get 
			{
            	return insuranceregisterid;
			}
        	set 
			{
            	insuranceregisterid = value;
			}
		}
		public string EFFECTDATE
		{
        	get 
			{
            	return effectdate;
			}
        	set 
			{
            	effectdate = value;
			}
		}
		public string EXPIRATIONDATE
		{
        	get 
			{
            	return expirationdate;
			}
        	set 
			{
            	expirationdate = value;
			}
		}
		public string AMOUNT
		{
        	get 
			{
            	return amount;
			}
        	set 
			{
            	amount = value;
			}
		}
		public string PERSONALAMOUNT
		{
        	get 
			{
            	return personalamount;
			}
        	set 
			{
            	personalamount = value;
			}
		}
		public string COMPANYAMOUNT
		{
        	get 
			{
            	return companyamount;
			}
        	set 
			{
            	companyamount = value;
			}
		}
		public string SALARYMONTH
		{
        	get 
			{
            	return salarymonth;
			}
        	set 
			{
            	salarymonth = value;
			}
		}
		public string DESCRIPTION
		{
        	get 
			{
            	return description;
			}
        	set 
			{
            	description = value;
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
		/// <summary>
		/// Reads and writes the same field as INSURANCEEFFECTID, so setting either one changes
		/// which row Retrieve, Delete and Update target. UpdateRows sets it before each Delete
		/// call.
		/// </summary>
		public string IDValue
		{
			get
			{
				return insuranceeffectid;
			}
			set
			{
				insuranceeffectid = value;
			}
		}
		/// <summary>
		/// A key preset through the setter is returned once and then cleared. Otherwise each read
		/// asks the database for a new id.
		/// </summary>
		public virtual string NewID
		{
        	get 
			{
				// For example, after NewID = "A", the first read returns "A" and the second read
				// calls GetNewId("t_insuranceeffect").
				if (newid == null)
					return DBAccessFactory.GetDBAccess().GetNewId("t_insuranceeffect");
				else
				{
					string tmp = newid;
					newid = null;
					return tmp;
				}
			}
        	set 
			{
            	newid = value;
			}
		}
		//根据条件来检索数据集
		public virtual DataView QueryByCondition(string strWhere)
		{
			// Stays null if the query throws, so a null result tells the caller the query failed.
			DataView dvRet = null;
			try
			{
				string strSql = "SELECT insuranceeffectid,insuranceregisterid,effectdate,expirationdate,amount,personalamount,companyamount,salarymonth,description FROM t_insuranceeffect";
				// A null or empty condition returns every row; any other text is appended verbatim
				// after WHERE.
				if (strWhere!=null && strWhere.Length>0)
				{
					strSql += " WHERE " + strWhere;
				}
				dvRet= DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_insuranceeffect");
				// Only the captions change; column names stay lower-case English, so code that
				// indexes columns by name keeps working.
				if (IsShowChineseColumnName)
				{
					dvRet.Table.Columns["insuranceeffectid"].Caption = "投保编号";
					dvRet.Table.Columns["insuranceregisterid"].Caption = "登记编号";
					dvRet.Table.Columns["effectdate"].Caption = "投保日期";
					dvRet.Table.Columns["expirationdate"].Caption = "失效日期";
					dvRet.Table.Columns["amount"].Caption = "投保基数";
					dvRet.Table.Columns["personalamount"].Caption = "个人支付金额";
					dvRet.Table.Columns["companyamount"].Caption = "公司支付金额";
					dvRet.Table.Columns["salarymonth"].Caption = "工资月份";
					dvRet.Table.Columns["description"].Caption = "备注";
				}
			}
			catch(Exception exp)
			{
				ProcessException("检索数据集失败",exp.Message);
			}
			return dvRet;
		}
		//根据ID来检索对象
		public virtual bool Retrieve()
		{
			bool bRet = false;
			try
			{
				// The key is passed through StringConvert.ToSqlString and placed inside single
				// quotes.
				string strSql = "SELECT insuranceeffectid,insuranceregisterid,effectdate,expirationdate,amount,personalamount,companyamount,salarymonth,description FROM t_insuranceeffect WHERE insuranceeffectid='" 
+ StringConvert.ToSqlString(INSURANCEEFFECTID) + "'";
				Object[] objRet = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// A null result means no row matched; the properties keep their earlier values and
				// false is returned.
				if (objRet != null)
				{
		    		// The indexes 0 to 8 follow the SELECT column order, so adding a column means
		    		// changing both. A database null becomes an empty string through
		    		// DBNull.ToString().
		    		INSURANCEEFFECTID = objRet[0].ToString();
		    		INSURANCEREGISTERID = objRet[1].ToString();
		    		EFFECTDATE = objRet[2].ToString();
		    		EXPIRATIONDATE = objRet[3].ToString();
		    		AMOUNT = objRet[4].ToString();
		    		PERSONALAMOUNT = objRet[5].ToString();
		    		COMPANYAMOUNT = objRet[6].ToString();
		    		SALARYMONTH = objRet[7].ToString();
		    		DESCRIPTION = objRet[8].ToString();
					
					bRet = true;
				}
			}
			catch(Exception exp)
			{
				ProcessException("检索单条记录失败",exp.Message);
			}
			return bRet;
		}
		//根据条件返回满足条件的记录个数
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_insuranceeffect";
				if (strWhere!=null && strWhere.Length>0)
				{
					strSql += " WHERE " + strWhere;
				}
				Object[] objRet = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (objRet != null)
				{
					// The count comes back as the first field of the single record. The -1
					// returned below on failure or no record is distinct from a real count of 0.
					return Convert.ToInt32(objRet[0].ToString());
				}
			}
			catch(Exception exp)
			{
				ProcessException("根据条件删除记录失败",exp.Message);
			}
			return -1;
		}
		//根据ID来删除记录
		public virtual bool Delete()
		{
			bool bRet = false;
			// A null or empty key sends no SQL and returns false.
			if (INSURANCEEFFECTID != null && INSURANCEEFFECTID.Length>0)
			{
				try
				{
					string strSql = "DELETE FROM t_insuranceeffect WHERE insuranceeffectid='" + StringConvert.ToSqlString(INSURANCEEFFECTID) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					// Success means the statement ran, not that a row was removed, because the
					// affected-row count is not checked.
					bRet = true;
				}
				catch(Exception exp)
				{
					ProcessException("删除记录失败",exp.Message);
				}
			}
			return bRet;
		}
		//根据条件来删除记录
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bRet = false;
			try
			{
				string strSql = "DELETE FROM t_insuranceeffect";
				// A null or empty condition produces a DELETE with no WHERE, which removes every
				// row in the table.
				if (strWhere!=null && strWhere.Length>0)
				{
					strSql += " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bRet = true;
			}
			catch(Exception exp)
			{
				ProcessException("根据条件删除记录失败",exp.Message);
			}
			return bRet;
		}
		//根据ID来更新记录，如果ID为空，则执行插入，如果不为空则执行更新
		public virtual bool Update()
		{
			bool bRet = false;
			// A non-blank key chooses UPDATE; a blank or null key goes to Insert, which takes its
			// key from NewID.
			if (INSURANCEEFFECTID != null && INSURANCEEFFECTID.Trim().Length>0)
			{
				string strSql = "UPDATE t_insuranceeffect SET ";
				// The key is written as the first assignment, so every later field can start with
				// a comma and the SET list never begins with one.
				if (INSURANCEEFFECTID != null && INSURANCEEFFECTID.Trim().Length>0)
				{
					strSql += "insuranceeffectid='" + StringConvert.ToSqlString(INSURANCEEFFECTID) + "'";
				}
				// The register id and the three amounts are skipped when blank. The two dates,
				// salary month and description are skipped only when null, so DESCRIPTION = ""
				// writes description=''.
				if (INSURANCEREGISTERID != null && INSURANCEREGISTERID.Trim().Length>0)
				{
					strSql += ",";
					strSql += "insuranceregisterid='" + StringConvert.ToSqlString(INSURANCEREGISTERID) + "'";
				}
				if (EFFECTDATE != null)
				{
					strSql += ",";
					strSql += "effectdate='" + StringConvert.ToSqlString(EFFECTDATE) + "'";
				}
				if (EXPIRATIONDATE != null)
				{
					strSql += ",";
					strSql += "expirationdate='" + StringConvert.ToSqlString(EXPIRATIONDATE) + "'";
				}
				if (AMOUNT != null && AMOUNT.Trim().Length>0)
				{
					strSql += ",";
					strSql += "amount='" + StringConvert.ToSqlString(AMOUNT) + "'";
				}
				if (PERSONALAMOUNT != null && PERSONALAMOUNT.Trim().Length>0)
				{
					strSql += ",";
					strSql += "personalamount='" + StringConvert.ToSqlString(PERSONALAMOUNT) + "'";
				}
				if (COMPANYAMOUNT != null && COMPANYAMOUNT.Trim().Length>0)
				{
					strSql += ",";
					strSql += "companyamount='" + StringConvert.ToSqlString(COMPANYAMOUNT) + "'";
				}
				if (SALARYMONTH != null)
				{
					strSql += ",";
					strSql += "salarymonth='" + StringConvert.ToSqlString(SALARYMONTH) + "'";
				}
				if (DESCRIPTION != null)
				{
					strSql += ",";
					strSql += "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				strSql		+= " WHERE insuranceeffectid='" + StringConvert.ToSqlString(INSURANCEEFFECTID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bRet = true;
				}
				catch(Exception exp)
				{
					ProcessException("更新记录失败",exp.Message);
				}
			}
			else //执行插入操作
			{
				bRet = Insert();
			}
			return bRet;
		}
		
		//修改的方式：先执行修改的记录，再执行新增的记录，再执行删除的记录
		public virtual bool UpdateRows(DataView dv)
		{
			bool bRet=false;
			try
			{
				// Keeps the names from InsuranceEffectEnColumn.Columns that also exist in the
				// view, in that list's order. Any extra view columns are ignored in the SQL.
				ArrayList arrCol = new ArrayList();
				for (int i=0; i<InsuranceEffectEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[InsuranceEffectEnColumn.Columns[i]] != null)
					{
						arrCol.Add(InsuranceEffectEnColumn.Columns[i]);
					}
				}
				//开始事务
				DBAccessFactory.GetDBAccess().BeginTransaction();

				// Each change of RowStateFilter re-filters the view, so dv.Count and dv[i] then
				// refer only to rows in that state.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strSql;
				for (int i=0; i<dv.Count; i++)
				{
					// Modified rows with a blank key are skipped because their WHERE clause could
					// match nothing.
					if( dv[i]["insuranceeffectid"].ToString().Trim().Length>0)
					{
						strSql = "UPDATE t_insuranceeffect SET ";
						for (int j=0; j<arrCol.Count; j++)
						{
							if (j>0)
								strSql += ",";
							
							// A blank cell is written as SQL null. Non-blank values are trimmed
							// here, while the insert loop below writes them untrimmed.
							if (dv[i][arrCol[j].ToString()].ToString().Trim().Length == 0)
							{
								strSql += arrCol[j] + "=null";
							}
							else
							{
								strSql += arrCol[j] + "='" + StringConvert.ToSqlString(dv[i][arrCol[j].ToString()].ToString().Trim()) + "'";
							}
						}
						strSql		+= " WHERE insuranceeffectid='" + StringConvert.ToSqlString(dv[i]["insuranceeffectid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				
				dv.RowStateFilter = DataViewRowState.Added;
				for (int i=0; i<dv.Count; i++)
				{
					strSql = "INSERT INTO t_insuranceeffect (";
					for (int j=0; j<arrCol.Count; j++)
					{
						if (j>0)
							strSql += ",";

						strSql += arrCol[j];
					}
					strSql += ") VALUES (";
					// An added row with an empty key gets NewID written into the row itself, so
					// the table holds the generated key after AcceptChanges.
					if (dv[i]["insuranceeffectid"].ToString().Length ==0)
					{
						dv[i]["insuranceeffectid"] = NewID;
					}
					for (int j=0; j<arrCol.Count; j++)
					{
						if (j>0)
							strSql += ",";

						if (dv[i][arrCol[j].ToString()].ToString().Trim().Length == 0)
						{
							strSql += "null";
						}
						else
						{
							strSql += "'" + StringConvert.ToSqlString(dv[i][arrCol[j].ToString()].ToString()) + "'";
						}
					}
					strSql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}

				// Rows in the Deleted state expose their original values through the view, so the
				// key read below is the one stored before deletion.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for (int i=0; i<dv.Count; i++)
				{
					IDValue = dv[i]["insuranceeffectid"].ToString();
					// Delete has already called ProcessException and returned false. Throwing here
					// moves control to the catch block, which rolls back every update and insert
					// done above.
					if (!Delete()) throw new Exception("删除记录失败");
				}
				
				//提交事务
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Changes are accepted only after the commit, so if anything fails the row states
				// stay pending and the same view can be submitted again.
				dv.Table.AcceptChanges();
				bRet=true;
			}
			catch(Exception exp)
			{
				// Rolls back the whole batch; the error is then reported once for the batch.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",exp.Message);
			}
			// Runs whether or not the batch succeeded, so the view shows current and added rows
			// again instead of the last filter used.
			dv.RowStateFilter = DataViewRowState.Added | DataViewRowState.CurrentRows | DataViewRowState.ModifiedCurrent;
			return bRet;
		}
		//插入新的记录
		public virtual bool Insert()
		{
			bool bRet = false;
			// Any key already in INSURANCEEFFECTID is replaced; a caller wanting a specific key
			// must assign it through NewID before calling. For example, NewID = "K"; Insert()
			// writes "K".
			INSURANCEEFFECTID = NewID;
			string strSql = "INSERT INTO t_insuranceeffect(";
			string strValues = ") VALUES (";
			// The key opens the column list, and each later field adds a comma to both the column
			// list and the value list, keeping the two aligned.
			if (INSURANCEEFFECTID != null && INSURANCEEFFECTID.Trim().Length>0)
			{
				strSql += "insuranceeffectid";
				strValues += "'" + StringConvert.ToSqlString(INSURANCEEFFECTID) + "'";
			}
			if (INSURANCEREGISTERID != null && INSURANCEREGISTERID.Trim().Length>0)
			{
				strSql += ",";
				strValues += ",";
				strSql += "insuranceregisterid";
				strValues += "'" + StringConvert.ToSqlString(INSURANCEREGISTERID) + "'";
			}
			// As in Update, dates, salary month and description are included when they are empty
			// strings, while the register id and amounts need non-blank text.
			if (EFFECTDATE != null)
			{
				strSql += ",";
				strValues += ",";
				strSql += "effectdate";
				strValues += "'" + StringConvert.ToSqlString(EFFECTDATE) + "'";
			}
			if (EXPIRATIONDATE != null)
			{
				strSql += ",";
				strValues += ",";
				strSql += "expirationdate";
				strValues += "'" + StringConvert.ToSqlString(EXPIRATIONDATE) + "'";
			}
			if (AMOUNT != null && AMOUNT.Trim().Length>0)
			{
				strSql += ",";
				strValues += ",";
				strSql += "amount";
				strValues += "'" + StringConvert.ToSqlString(AMOUNT) + "'";
			}
			if (PERSONALAMOUNT != null && PERSONALAMOUNT.Trim().Length>0)
			{
				strSql += ",";
				strValues += ",";
				strSql += "personalamount";
				strValues += "'" + StringConvert.ToSqlString(PERSONALAMOUNT) + "'";
			}
			if (COMPANYAMOUNT != null && COMPANYAMOUNT.Trim().Length>0)
			{
				strSql += ",";
				strValues += ",";
				strSql += "companyamount";
				strValues += "'" + StringConvert.ToSqlString(COMPANYAMOUNT) + "'";
			}
			if (SALARYMONTH != null)
			{
				strSql += ",";
				strValues += ",";
				strSql += "salarymonth";
				strValues += "'" + StringConvert.ToSqlString(SALARYMONTH) + "'";
			}
			if (DESCRIPTION != null)
			{
				strSql += ",";
				strValues += ",";
				strSql += "description";
				strValues += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			// Joins the two lists, for example "INSERT INTO
			// t_insuranceeffect(insuranceeffectid,description) VALUES ('K','')".
			strSql += strValues + ")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bRet = true;
			}
			catch(Exception exp)
			{
				ProcessException("插入记录失败",exp.Message);
			}
			return bRet;
		}
		//插入多条新的记录
		public virtual bool InsertRows(DataView dv)
		{
			bool bRet=false;
			try
			{
				ArrayList arrCol = new ArrayList();
				for (int i=0; i<InsuranceEffectEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[InsuranceEffectEnColumn.Columns[i]] != null)
					{
						arrCol.Add(InsuranceEffectEnColumn.Columns[i]);
					}
				}
				//开始事务
				DBAccessFactory.GetDBAccess().BeginTransaction();
				{
					string strSql;
					for (int i=0; i<dv.Count; i++)
					{
						strSql = "INSERT INTO t_insuranceeffect (";
						for (int j=0; j<arrCol.Count; j++)
						{
							if (j>0)
								strSql += ",";
							
							strSql += arrCol[j];
						}
						strSql += ") VALUES (";
						// Both null and empty keys are treated as missing, and a fresh key is
						// written back into the row before its values are read.
						if (dv[i]["insuranceeffectid"] == null || dv[i]["insuranceeffectid"].ToString().Length == 0)
						{
							dv[i]["insuranceeffectid"] = NewID;
						}
						for (int j=0; j<arrCol.Count; j++)
						{
							if (j>0)
								strSql += ",";

							// A blank cell becomes SQL null, so an empty key cell would not reach
							// here because it was filled just above.
							if (dv[i][arrCol[j].ToString()].ToString().Trim().Length == 0)
							{
								strSql += "null";
							}
							else
							{
								strSql += "'" + StringConvert.ToSqlString(dv[i][arrCol[j].ToString()].ToString()) + "'";
							}
						}
						strSql += ")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
					
				}
				//提交事务
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Accepting after the commit clears the Added state of the inserted rows, so the
				// same view is not inserted twice by a later call.
				dv.Table.AcceptChanges();
				bRet=true;
			}
			catch(Exception exp)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",exp.Message);
			}
			return bRet;
		}
	}
}
