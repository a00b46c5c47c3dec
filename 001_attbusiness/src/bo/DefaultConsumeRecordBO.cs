/*
 * Provides create, read, update and delete access to the t_consumerecord table through a single
 * business object whose eleven string fields mirror the table's columns. Single-record calls
 * (Retrieve, Delete, Update, Insert) read or write those fields and key on CONSUMERECORDID, while
 * the DataView calls build SQL per row and run it inside one transaction. SQL text is assembled by
 * concatenation, with values passed through StringConvert.ToSqlString and caller conditions
 * appended after WHERE as given. Failures are caught and routed through ProcessException to the
 * FireBusinessError event. They then come back as false, null or -1 rather than as exceptions.
 */
namespace att.business.bo
{
	using System;
	using System.Data;
	using System.Collections;

	using etier.db;
	using etier.util;
	using etier.business;
	using etier.business.common;
	using att.business.bi;

	/// <summary>
	/// t_consumerecord信息管理业务逻辑类
	/// </summary>
	public class DefaultConsumeRecordBO : DefaultConsumeRecordBI, BusinessInterface, BaseBI
	{
		/// <summary>
		/// Column values are held as strings, whatever their database type. Null means "not set" to
		/// Update and Insert, which then leave the column out of the statement.
		/// </summary>
		private string consumerecordid;		// 消费记录编号
		private string employeeid;		// 员工编号
		private string cardno;		// 卡号
		private string consumedate;		// 消费日期
		private string consumetime;		// 消费时间
		private string consumeamount;		// 消费金额
		private string balance;		// 余额
		private string machineid;		// 机器编号
		private string description;		// 备注
		private string auditor;		// 审核人
		private string consumetype;		// 消费类型

		/// <summary>
		/// One-shot key supplied through the NewID setter. The next NewID read returns it and
		/// clears it.
		/// </summary>
		private string newid;

		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// Raises FireBusinessError, which the constructor wires to logging. Every catch block in
		/// this class ends here, so errors are logged instead of rethrown.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

		public DefaultConsumeRecordBO()
		{
			// Subscribing here means FireBusinessError always has at least this handler when
			// ProcessException invokes it.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// 获取或设置属性CONSUMERECORDID
		/// </summary>
		public string CONSUMERECORDID 
		{
			get{ return consumerecordid; }
			set{ consumerecordid = value; } 
		}
	

		/// <summary>
		/// 获取或设置属性EMPLOYEEID
		/// </summary>
		public string EMPLOYEEID 
		{
			get{ return employeeid; }
			set{ employeeid = value; } 
		}
	

		/// <summary>
		/// 获取或设置属性CARDNO
		/// </summary>
		public string CARDNO 
		{
			get{ return cardno; }
			set{ cardno = value; } 
		}
	

		/// <summary>
		/// 获取或设置属性CONSUMEDATE
		/// </summary>
		public string CONSUMEDATE 
		{
			get{ return consumedate; }
			set{ consumedate = value; } 
		}
	

		/// <summary>
		/// 获取或设置属性CONSUMETIME
		/// </summary>
		public string CONSUMETIME 
		{
			get{ return consumetime; }
			set{ consumetime = value; } 
		}
	

		/// <summary>
		/// 获取或设置属性CONSUMEAMOUNT
		/// </summary>
		public string CONSUMEAMOUNT 
		{
			get{ return consumeamount; }
			set{ consumeamount = value; } 
		}
	

		/// <summary>
		/// 获取或设置属性BALANCE
		/// </summary>
		public string BALANCE 
		{
			get{ return balance; }
			set{ balance = value; } 
		}
	

		/// <summary>
		/// 获取或设置属性MACHINEID
		/// </summary>
		public string MACHINEID 
		{
			get{ return machineid; }
			set{ machineid = value; } 
		}
	

		/// <summary>
		/// 获取或设置属性DESCRIPTION
		/// </summary>
		public string DESCRIPTION 
		{
			get{ return description; }
			set{ description = value; } 
		}
	

		/// <summary>
		/// 获取或设置属性AUDITOR
		/// </summary>
		public string AUDITOR 
		{
			get{ return auditor; }
			set{ auditor = value; } 
		}
	

		/// <summary>
		/// 获取或设置属性CONSUMETYPE
		/// </summary>
		public string CONSUMETYPE 
		{
			get{ return consumetype; }
			set{ consumetype = value; } 
		}
	

		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless a caller turns it
		/// off.
		/// </summary>
		private bool bChinese = true;

		public bool IsShowChineseColumnName
		{
			get { return bChinese; }
			set { bChinese = value; }
		}	

		/// <summary>
		/// Alias for the same field as CONSUMERECORDID. UpdateRows sets it before calling Delete,
		/// and Insert clears it on failure.
		/// </summary>
		public string IDValue
		{
			get { return consumerecordid; }
			set { consumerecordid = value; }
		}	

		/// <summary>
		/// 获取新增记录编号
		/// </summary>
		public virtual string NewID
		{
			get 
			{
				// With no preset key, a fresh one is asked for from the data access layer on every
				// read. Otherwise the preset value is handed out once and cleared, so a second
				// read falls back to the database.
				if( newid == null )
					return DBAccessFactory.GetDBAccess().GetNewId("t_consumerecord");
				else
				{
					string sTemp = newid;
					newid = null;
					return sTemp;
				}
			}
			set { newid = value; }
		}

		/// <summary>
		/// 返回数据集
		/// </summary>
		/// <param name="strWhere">查询条件(如:1=1 and attribute1="aaa" and attribute1="bbb"等)</param>
		/// <returns>返回数据集</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;

			try
			{				
				string strSql = "SELECT consumerecordid,employeeid,cardno,consumedate,consumetime,consumeamount,balance,machineid,description,auditor,consumetype FROM t_consumerecord";
				// A null or empty condition selects every row. Any other text is used verbatim
				// after WHERE.
				if( strWhere != null && strWhere.Length > 0 )
					strSql = strSql + " WHERE " + strWhere;
				
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_consumerecord");

				
				// Only captions change; column names stay the lowercase table names, so code
				// indexing the view by name is unaffected.
				if(IsShowChineseColumnName)
				{
					dv.Table .Columns["consumerecordid"].Caption="消费记录编号";
					dv.Table .Columns["employeeid"].Caption="员工编号";
					dv.Table .Columns["cardno"].Caption="卡号";
					dv.Table .Columns["consumedate"].Caption="消费日期";
					dv.Table .Columns["consumetime"].Caption="消费时间";
					dv.Table .Columns["consumeamount"].Caption="消费金额";
					dv.Table .Columns["balance"].Caption="余额";
					dv.Table .Columns["machineid"].Caption="机器编号";
					dv.Table .Columns["description"].Caption="备注";
					dv.Table .Columns["auditor"].Caption="审核人";
					dv.Table .Columns["consumetype"].Caption="消费类型";
				}

			}
			catch(Exception ex)
			{
				ProcessException("检索数据集失败", ex.Message);
			}
					
			return dv;
		}

		/// <summary>
		/// 根据属性CONSUMERECORDID,检索单条记录.
		/// </summary>
		/// <returns>如果成功返回是(true),否则返回否(false).</returns>
		/// <remarks>检索后可通过获取每个属性的值来获取属性的记录.</remarks>
		public virtual bool Retrieve()
		{
			bool bResult = false;

			try
			{			
				string strSql = "SELECT consumerecordid,employeeid,cardno,consumedate,consumetime,consumeamount,balance,machineid,description,auditor,consumetype FROM t_consumerecord WHERE consumerecordid='" + StringConvert.ToSqlString(CONSUMERECORDID) + "'";
				object[] result = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// A null result means no row matched. The fields keep their previous values and
				// false is returned.
				if( result != null )
				{
					// Values are read by position, so this order must match the SELECT column list
					// above.
					CONSUMERECORDID = result[0].ToString();
					EMPLOYEEID = result[1].ToString();
					CARDNO = result[2].ToString();
					CONSUMEDATE = result[3].ToString();
					CONSUMETIME = result[4].ToString();
					CONSUMEAMOUNT = result[5].ToString();
					BALANCE = result[6].ToString();
					MACHINEID = result[7].ToString();
					DESCRIPTION = result[8].ToString();
					AUDITOR = result[9].ToString();
					CONSUMETYPE = result[10].ToString();
					

					bResult = true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败", ex.Message);
			}

			return bResult;
		}

		/// <summary>
		/// 查询得到记录数
		/// </summary>
		/// <param name="strWhere">查询条件(如:1=1 and attribute1="aaa" and attribute1="bbb"等)</param>
		/// <returns>如果成功返回满足记录, 否则返回（-1）.</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_consumerecord";
				if( strWhere != null && strWhere.Length > 0 )
					strSql = strSql + " WHERE " + strWhere;
				object[] result = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// Both a query failure and a null result fall through to -1, which callers cannot
				// tell apart from each other.
				if( result != null )
					return Convert.ToInt32( result[0].ToString() );
			}
			catch(Exception ex)
			{
				ProcessException("根据条件查询记录数失败", ex.Message);
			}
			return -1;	
		}

		/// <summary>
		/// 根据属性CONSUMERECORDID,删除记录.
		/// </summary>
		/// <returns>如果成功返回是(true),否则返回否(false).</returns>
		public virtual bool Delete()
		{
			bool bResult = false;
			
			// A null or empty key returns false without reaching the database.
			if( CONSUMERECORDID != null && CONSUMERECORDID.Length > 0 )
			{
				try
				{	
					string strSql = "DELETE FROM t_consumerecord WHERE consumerecordid='" + StringConvert.ToSqlString(CONSUMERECORDID) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bResult = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败", ex.Message);
					return bResult;
				}
			}	
			return bResult;
		}

		/// <summary>
		/// 根据SQL查询语句删除记录
		/// </summary>
		/// <param name="strWhere">查询条件(如:1=1 and attribute1="aaa" and attribute1="bbb"等)</param>
		/// <returns>如果成功返回是(true),否则返回否(false).</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult = false;
			
			try
			{	
				// With an empty or null condition no WHERE is added and every row in the table is
				// deleted.
				string strSql = "DELETE FROM t_consumerecord";
				if( strWhere != null && strWhere.Length > 0 )
					strSql = strSql + " WHERE " + strWhere;
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bResult = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
				return bResult;
			}
				
			return bResult;
		}

		/// <summary>
		/// 更新一条记录
		/// </summary>
		public virtual bool Update()
		{									
			bool bResult = false;

			// A blank key is treated as a new record and handed to Insert, which assigns a key
			// from NewID.
			if (CONSUMERECORDID != null && CONSUMERECORDID.Trim().Length > 0)
			{
				string strSql = "UPDATE t_consumerecord SET ";

				// The key always opens the SET list, so each later column can safely prepend its
				// comma.
				if( CONSUMERECORDID != null && CONSUMERECORDID.Trim().Length > 0) 
					strSql += "consumerecordid='" + StringConvert.ToSqlString(CONSUMERECORDID) + "'";

				// Plain text columns are written whenever not null, so "" stores an empty string.
				// Null leaves the column unchanged.
				if( EMPLOYEEID != null)
				{
					strSql +=",";
					strSql += "employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
				}
				if( CARDNO != null)
				{
					strSql +=",";
					strSql += "cardno='" + StringConvert.ToSqlString(CARDNO) + "'";
				}
				if( CONSUMEDATE != null)
				{
					strSql +=",";
					strSql += "consumedate='" + StringConvert.ToSqlString(CONSUMEDATE) + "'";
				}
				if( CONSUMETIME != null)
				{
					strSql +=",";
					strSql += "consumetime='" + StringConvert.ToSqlString(CONSUMETIME) + "'";
				}
				// Amount, balance and machine id are skipped when blank as well as when null. For
				// example, CONSUMEAMOUNT = " " leaves the stored amount untouched.
				if( CONSUMEAMOUNT != null && CONSUMEAMOUNT.Trim().Length > 0) 
				{
					strSql +=",";
					strSql += "consumeamount='" + StringConvert.ToSqlString(CONSUMEAMOUNT) + "'";
				}
				if( BALANCE != null && BALANCE.Trim().Length > 0) 
				{
					strSql +=",";
					strSql += "balance='" + StringConvert.ToSqlString(BALANCE) + "'";
				}
				if( MACHINEID != null && MACHINEID.Trim().Length > 0) 
				{
					strSql +=",";
					strSql += "machineid='" + StringConvert.ToSqlString(MACHINEID) + "'";
				}
				if( DESCRIPTION != null)
				{
					strSql +=",";
					strSql += "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				if( AUDITOR != null)
				{
					strSql +=",";
					strSql += "auditor='" + StringConvert.ToSqlString(AUDITOR) + "'";
				}
				if( CONSUMETYPE != null)
				{
					strSql +=",";
					strSql += "consumetype='" + StringConvert.ToSqlString(CONSUMETYPE) + "'";
				}

				strSql += " WHERE consumerecordid='" + StringConvert.ToSqlString(CONSUMERECORDID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bResult = true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败", ex.Message);
				}
			}
			else
			{
				bResult = Insert();	
			}
			return bResult;
		}


		/// <summary>
		/// 更新多条记录
		/// </summary>
		/// <param name="dv">数据集</param>
		public virtual bool UpdateRows(DataView dv)
		{			
			bool bResult = false;

			try
			{
				ArrayList al = new ArrayList();

				// Collects the known column names present in the view's table, excluding the key.
				// The key is used only in the WHERE clause and for inserts is written separately.
				for( int j= 0 ; j < ConsumeRecordEnColumn.Columns.Length ; j++ )
				{
					if( ConsumeRecordEnColumn.Columns[j] != "consumerecordid" && dv.Table.Columns[ConsumeRecordEnColumn.Columns[j]] != null)
						al.Add(ConsumeRecordEnColumn.Columns[j]);
				}
				
				// Updates, inserts and deletes below share one transaction. It is committed after
				// the last delete or rolled back in the catch.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// First pass: only rows edited since the last AcceptChanges, seen with their
				// current values.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;

				for( int i=0; i<dv.Count; i++ )
				{
					// Modified rows with a blank key are skipped, since there is nothing to match
					// in WHERE.
					if(dv[i]["consumerecordid"].ToString().Trim()!="")
					{
						string sqlString="UPDATE t_consumerecord SET ";
						for(int j=0; j < al.Count; j++)
						{
							if(j>0)
								sqlString+=",";
							// Blank cells become SQL null here rather than empty strings, unlike
							// the single-record Update.
							if(dv[i][al[j].ToString()].ToString().Trim()=="")
								sqlString+=al[j]+"=null";
							else
								sqlString+=al[j]+"='"+StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString().Trim())+"'";
						}
						sqlString+=" WHERE consumerecordid='"+StringConvert.ToSqlString(dv[i]["consumerecordid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(sqlString);
					}
				}

				// Second pass: newly added rows. Keys for all of them are fetched in one call, one
				// per row.
				dv.RowStateFilter = DataViewRowState.Added;
				if(dv.Count > 0)
				{
					string[] newIDs = DBAccessFactory.GetDBAccess().GetNewIds("t_consumerecord",dv.Count);
					for( int i=0; i<dv.Count; i++ )
					{
						string sqlString="INSERT INTO t_consumerecord (consumerecordid";

						for(int j=0; j < al.Count; j++)
						{
							sqlString+=",";
							sqlString+=al[j];
						}

						// A row that already carries a key keeps it. Its pre-fetched newIDs entry
						// is simply unused.
						if(dv[i]["consumerecordid"].ToString().Length == 0)
						{dv[i]["consumerecordid"]=newIDs[i];}

						sqlString+=") VALUES ('"+StringConvert.ToSqlString(dv[i]["consumerecordid"].ToString())+"'";
						for(int j=0; j < al.Count; j++)
						{
							sqlString+=",";
							if(dv[i][al[j].ToString()].ToString().Trim().Length == 0)
								sqlString+="null";
							else
								sqlString+="'"+StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString())+"'";
						}
						sqlString+=")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(sqlString);
					}
				}

				// Third pass: deleted rows. Through this filter the view exposes their original
				// values, so the key can still be read.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for( int i=0;i<dv.Count; i++ )
				{
					// Setting IDValue overwrites this object's CONSUMERECORDID. After the call it
					// holds the last deleted key.
					IDValue=dv[i]["consumerecordid"].ToString();
					// Delete logs and swallows its own errors and returns false. Throwing here
					// turns that into a rollback of the whole batch, so the failure is reported
					// twice.
					if(!this.Delete())
						throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Runs only after commit, resetting row states so the same edits are not replayed.
				// After a rollback the row states are kept for a retry.
				dv.Table.AcceptChanges();
				bResult = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", ex.Message);
			}
			// Reached on both success and failure, so callers always get the view back showing
			// current rows.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bResult;
		}

		/// <summary>
		/// 新增一条记录
		/// </summary>
		/// <returns>如果成功返回是(true),否则返回否(false).</returns>
		public virtual bool Insert()
		{
			bool bResult = false;

			// Any key set earlier through CONSUMERECORDID is replaced. Only a value given via the
			// NewID setter survives, otherwise the database supplies one.
			CONSUMERECORDID=NewID;
			string strSql = "INSERT INTO t_consumerecord(";
			string strTemp = ") VALUES (";

			if( CONSUMERECORDID != null && CONSUMERECORDID.Trim().Length > 0 )
			{
				strSql += "consumerecordid";
				strTemp += "'" + StringConvert.ToSqlString(CONSUMERECORDID) + "'";
			}
			// Each optional column adds a comma to both the column list and the value list,
			// keeping the two aligned. The null and blank rules match Update.
			if( EMPLOYEEID != null )
			{
				strSql += ",";
				strTemp += ",";
				strSql += "employeeid";
				strTemp += "'" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			if( CARDNO != null )
			{
				strSql += ",";
				strTemp += ",";
				strSql += "cardno";
				strTemp += "'" + StringConvert.ToSqlString(CARDNO) + "'";
			}
			if( CONSUMEDATE != null )
			{
				strSql += ",";
				strTemp += ",";
				strSql += "consumedate";
				strTemp += "'" + StringConvert.ToSqlString(CONSUMEDATE) + "'";
			}
			if( CONSUMETIME != null )
			{
				strSql += ",";
				strTemp += ",";
				strSql += "consumetime";
				strTemp += "'" + StringConvert.ToSqlString(CONSUMETIME) + "'";
			}
			if( CONSUMEAMOUNT != null && CONSUMEAMOUNT.Trim().Length > 0 )
			{
				strSql += ",";
				strTemp += ",";
				strSql += "consumeamount";
				strTemp += "'" + StringConvert.ToSqlString(CONSUMEAMOUNT) + "'";
			}
			if( BALANCE != null && BALANCE.Trim().Length > 0 )
			{
				strSql += ",";
				strTemp += ",";
				strSql += "balance";
				strTemp += "'" + StringConvert.ToSqlString(BALANCE) + "'";
			}
			if( MACHINEID != null && MACHINEID.Trim().Length > 0 )
			{
				strSql += ",";
				strTemp += ",";
				strSql += "machineid";
				strTemp += "'" + StringConvert.ToSqlString(MACHINEID) + "'";
			}
			if( DESCRIPTION != null )
			{
				strSql += ",";
				strTemp += ",";
				strSql += "description";
				strTemp += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			if( AUDITOR != null )
			{
				strSql += ",";
				strTemp += ",";
				strSql += "auditor";
				strTemp += "'" + StringConvert.ToSqlString(AUDITOR) + "'";
			}
			if( CONSUMETYPE != null )
			{
				strSql += ",";
				strTemp += ",";
				strSql += "consumetype";
				strTemp += "'" + StringConvert.ToSqlString(CONSUMETYPE) + "'";
			}
			
			strSql = strSql + strTemp + ")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bResult = true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败", ex.Message);
			}
		
			// On failure the key is cleared, so callers do not mistake the generated key for a
			// stored record.
			if(!bResult)
			{
				IDValue=null;
			}
			
			return bResult;
		}

		/// <summary>
		/// 新增多条记录
		/// </summary>
		/// <param name="dv">数据集</param>
		/// <returns>如果成功返回是(true),否则返回否(false).</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bResult = false;
			// An empty or null view returns false before any key is fetched or any transaction is
			// opened.
			if( dv == null || dv.Count == 0)
				return false;

			try
			{
				ArrayList al = new ArrayList();
				// Keys are fetched before the transaction begins, one per visible row. Row i uses
				// newIDs[i] only when its own key is blank.
				string[] newIDs = DBAccessFactory.GetDBAccess().GetNewIds("t_consumerecord",dv.Count);
				for( int j=0 ; j < ConsumeRecordEnColumn.Columns.Length ; j++ )
				{
					// Unlike UpdateRows, the key column is kept in this list, so it is written by
					// the same loop as the other values.
					if( dv.Table.Columns[ConsumeRecordEnColumn.Columns[j]] != null)
						al.Add(ConsumeRecordEnColumn.Columns[j]);
				}

				DBAccessFactory.GetDBAccess().BeginTransaction();
				for( int i=0; i<dv.Count; i++ )
				{
					string sqlString="INSERT INTO t_consumerecord (";	
					for(int j=0; j < al.Count; j++)
					{
						if(j > 0) 
							sqlString+=",";
						sqlString+=al[j];
					}
					sqlString+=") VALUES (";

					if(dv[i]["consumerecordid"] == null || dv[i]["consumerecordid"].ToString().Length == 0)
					{dv[i]["consumerecordid"]=newIDs[i];}

					for(int j=0; j < al.Count; j++)
					{
						if(j > 0) 
							sqlString+=",";
						// Blank cells are written as SQL null. For example, a row with cardno ""
						// inserts cardno=null.
						if(dv[i][al[j].ToString()].ToString().Trim().Length == 0)
							sqlString+="null";
						else
							sqlString+="'"+StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString())+"'";
					}
					sqlString+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sqlString);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Marks all rows unchanged after commit. On rollback the rows keep their Added
				// state, along with any keys filled in above.
				dv.Table.AcceptChanges();
				bResult = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", ex.Message);
			}
			
			return bResult;
		}

	}
}
