/*
 * Reads and writes rows of the t_changebeforedetail table, with the same methods and rules as
 * DefaultChangeAfterDetailBO but keyed by changebeforedetailid. Single-record work goes through
 * the seven string properties: Retrieve fills them, Update writes them back or falls through to
 * Insert, and Delete removes the record named by the key. UpdateRows applies a DataView's
 * modified, added and deleted rows in one transaction, while InsertRows inserts every visible row.
 * NewID gives a preset key once and otherwise asks the database layer. Failures are logged through
 * the FireBusinessError event and returned as false, -1 or null.
 */
using System;
using System.Data;
using System.Collections;

using etier;
using etier.business;
using etier.db;
using etier.util;
using att.business.bi;

namespace att.business.bo
{
	/// <summary>
	/// DefaultChangeBeforeDetailBO
	/// </summary>
	public class DefaultChangeBeforeDetailBO : DefaultChangeBeforeDetailBI
	{
		/// <summary>
		/// Every caught failure raises this event; the constructor's own handler writes it to the
		/// log.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Defaults to true, so captions are applied by QueryByCondition until a caller clears
		/// IsShowChineseColumnName.
		/// </summary>
		private bool bChinese = true;

		#region Private Members
		private string changebeforedetailid;
		private string attchangebillid;
		private string startdate;
		private string enddate;
		private string attclassid;
		private string countovertime;
		private string description;
		/// <summary>
		/// One-shot key override consumed by the next read of NewID.
		/// </summary>
		private string newid;
		#endregion

		#region Constructor
		public DefaultChangeBeforeDetailBO()
		{
			// Attaching the logging handler here means ProcessException never raises an event
			// without subscribers.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion

		#region Protected Methods
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// BusinessErrorEventArgs takes the error message first and the operation description
			// second.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Logs the message text only, not the operation description.
			Log.AddLog(e.ErrMsg);
		}
		#endregion

		#region Public Property
		/// <summary>
		///  明细编号.  
		/// </summary>
		public string CHANGEBEFOREDETAILID
		{
			get {return changebeforedetailid;}
			set {changebeforedetailid = value;}
		}
		/// <summary>
		///  调班登记编号.  
		/// </summary>
		public string ATTCHANGEBILLID
		{
			get {return attchangebillid;}
			set {attchangebillid = value;}
		}
		/// <summary>
		///  开始日期.  
		/// </summary>
		public string STARTDATE
		{
			get {return startdate;}
			set {startdate = value;}
		}
		/// <summary>
		///  结束日期.  
		/// </summary>
		public string ENDDATE
		{
			get {return enddate;}
			set {enddate = value;}
		}
		/// <summary>
		///  时段编号.  
		/// </summary>
		public string ATTCLASSID
		{
			get {return attclassid;}
			set {attclassid = value;}
		}
		/// <summary>
		///  加班分数.  
		/// </summary>
		public string COUNTOVERTIME
		{
			get {return countovertime;}
			set {countovertime = value;}
		}
		/// <summary>
		///  备注.  
		/// </summary>
		public string DESCRIPTION
		{
			get {return description;}
			set {description = value;}
		}

		/// <summary>
		/// Controls caption assignment only; column names stay in English.
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get {return bChinese;}
			set {bChinese = value;}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// 数据记录的ID属性
		/// </summary>
		public string IDValue
		{
			// Alias of CHANGEBEFOREDETAILID; UpdateRows sets the key through it before calling
			// Delete.
			get
			{
				return changebeforedetailid;
			}
			set
			{
				changebeforedetailid = value;
			}
		}
		/// <summary>
		/// 数据记录的ID的取值
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// Without a preset value each read produces a new database id, so read NewID once
				// per row. With NewID = "B7", the next read yields "B7" and the following one
				// queries the database again.
				if (newid == null)
					return DBAccessFactory.GetDBAccess().GetNewId("t_changebeforedetail");
				else
				{
					string ReturnField = newid;
					// Clearing the field stops one preset key from being handed to two inserts.
					newid = null;
					return ReturnField;
				}
			}
			set
			{
				newid = value;
			}
		}

		/// <summary>
		///  检索表数据.
		/// </summary>
		/// <returns> 返回记录的DataView</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string commandText = "SELECT changebeforedetailid,attchangebillid,startdate,enddate,attclassid,countovertime,description FROM t_changebeforedetail";
				// strWhere goes in after WHERE exactly as given; null or empty returns every row.
				if (strWhere != null && strWhere.Length > 0)
					commandText += " WHERE " + strWhere;
				// dv stays null when the query throws, so callers get null in that case.
				dv = DBAccessFactory.GetDBAccess().QueryDataView(commandText,"t_changebeforedetail");
				// Captions are display labels; code keeps addressing columns by their English
				// names.
				if (IsShowChineseColumnName) {
					dv.Table.Columns["changebeforedetailid"].Caption = "明细编号";
					dv.Table.Columns["attchangebillid"].Caption = "调班登记编号";
					dv.Table.Columns["startdate"].Caption = "开始日期";
					dv.Table.Columns["enddate"].Caption = "结束日期";
					dv.Table.Columns["attclassid"].Caption = "时段编号";
					dv.Table.Columns["countovertime"].Caption = "加班分数";
					dv.Table.Columns["description"].Caption = "备注";
				}
			}
			catch (Exception objEx)
			{
				ProcessException("检索数据集失败", objEx.Message);
			}
			return dv;
		}

		/// <summary>
		///  检索数据记录.
		/// </summary>
		/// <returns> 是否读取成功，true/false</returns>
		public virtual bool Retrieve()
		{
			bool returnValue = false;
			try
			{
				// Uses the current CHANGEBEFOREDETAILID as the key, so set it before calling.
				string commandText = "SELECT changebeforedetailid,attchangebillid,startdate,enddate,attclassid,countovertime,description FROM t_changebeforedetail WHERE changebeforedetailid='" + StringConvert.ToSqlString(CHANGEBEFOREDETAILID) + "'";
				object[] row = DBAccessFactory.GetDBAccess().QueryOneRecord(commandText);
				// No matching row leaves the properties as they were and returns false.
				if (row != null)
				{
					// DBNull columns become "" through ToString, never null.
					CHANGEBEFOREDETAILID = row[0].ToString();
					ATTCHANGEBILLID = row[1].ToString();
					STARTDATE = row[2].ToString();
					ENDDATE = row[3].ToString();
					ATTCLASSID = row[4].ToString();
					COUNTOVERTIME = row[5].ToString();
					DESCRIPTION = row[6].ToString();
					returnValue = true;
				}
			}
			catch (Exception objEx)
			{
				ProcessException("检索单条记录失败", objEx.Message);
			}
			return returnValue;
		}

		/// <summary>
		/// 根据条件检索记录数目
		/// </summary>
		/// <param name="strWhere">检索条件</param>
		/// <returns> 记录数目(Int)</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string commandText = "SELECT COUNT(*) FROM t_changebeforedetail";
				// An empty condition counts all rows.
				if (strWhere != null && strWhere.Length > 0)
					commandText += " WHERE " + strWhere;
				object[] returnValue=DBAccessFactory.GetDBAccess().QueryOneRecord(commandText);
				// -1 comes back both when no row is returned and when the query throws.
				if (returnValue != null)
					return Convert.ToInt32(returnValue[0].ToString());
			}
			catch(Exception objEx)
			{
				ProcessException("根据条件删除记录失败", objEx.Message);
			}
			return -1;
		}

		/// <summary>
		/// 删除单条数据
		/// </summary>
		/// <returns> 是否删除成功，true/false</returns>
		public virtual bool Delete()
		{
			bool returnValue = false;
			// A missing key makes this return false silently: no SQL runs and no event is raised.
			if (CHANGEBEFOREDETAILID != null && CHANGEBEFOREDETAILID.Length>0)
			{
				try
				{
					string commandText = "DELETE FROM t_changebeforedetail WHERE changebeforedetailid='" + StringConvert.ToSqlString(CHANGEBEFOREDETAILID) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(commandText);
					returnValue=true;
				}
				catch(Exception objEx)
				{
					ProcessException("删除记录失败", objEx.Message);
				}
			}

			return returnValue;
		}

		/// <summary>
		///  根据条件删除数据.
		/// </summary>
		/// <returns> 操作失败返回false</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool returnValue = false;
			try
			{
				string commandText = "DELETE FROM t_changebeforedetail";
				// An empty condition deletes the entire t_changebeforedetail table.
				if (strWhere != null && strWhere.Length > 0)
					commandText += " WHERE " + strWhere;
				DBAccessFactory.GetDBAccess().ExecNonQuery(commandText);
				returnValue = true;
			}
			catch(Exception objEx)
			{
				ProcessException("根据条件删除记录失败", objEx.Message);
			}
			return returnValue;
		}
	
		/// <summary>
		/// 更新记录
		/// </summary>
		/// <returns> 是否更新成功，true/false</returns>
		public virtual bool Update()
		{
			bool returnValue = false;
			// A blank key turns the update into an Insert with a generated key.
			if (CHANGEBEFOREDETAILID!=null && CHANGEBEFOREDETAILID.Trim().Length>0)
			{
				string commandText = "UPDATE t_changebeforedetail SET ";
				if(CHANGEBEFOREDETAILID!=null && CHANGEBEFOREDETAILID.Trim().Length>0)
					commandText +="changebeforedetailid='" + StringConvert.ToSqlString(CHANGEBEFOREDETAILID) + "'";
				if(ATTCHANGEBILLID!=null && ATTCHANGEBILLID.Trim().Length>0)
				{
					commandText +=",";
					commandText +="attchangebillid='" + StringConvert.ToSqlString(ATTCHANGEBILLID) + "'";
				}
				// The start date, end date and DESCRIPTION are written whenever non-null, even if
				// empty; ATTCHANGEBILLID, ATTCLASSID and COUNTOVERTIME are written only when
				// non-blank. So COUNTOVERTIME "" keeps the stored value, while ENDDATE "" writes
				// ''.
				if(STARTDATE!=null)
				{
					commandText +=",";
					commandText += "startdate='" + StringConvert.ToSqlString(STARTDATE) + "'";
				}
				if(ENDDATE!=null)
				{
					commandText +=",";
					commandText += "enddate='" + StringConvert.ToSqlString(ENDDATE) + "'";
				}
				if(ATTCLASSID!=null && ATTCLASSID.Trim().Length>0)
				{
					commandText +=",";
					commandText +="attclassid='" + StringConvert.ToSqlString(ATTCLASSID) + "'";
				}
				if(COUNTOVERTIME!=null && COUNTOVERTIME.Trim().Length>0)
				{
					commandText +=",";
					commandText +="countovertime='" + StringConvert.ToSqlString(COUNTOVERTIME) + "'";
				}
				if(DESCRIPTION!=null)
				{
					commandText +=",";
					commandText += "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}

				commandText += " WHERE changebeforedetailid='" + StringConvert.ToSqlString(CHANGEBEFOREDETAILID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(commandText);
					returnValue = true;
				}
				catch(Exception objEx)
				{
					ProcessException("更新记录失败", objEx.Message);
				}
			}
			else
			{
				returnValue = Insert();
			}
			return returnValue;
		}

		/// <summary>
		/// 根据DataView更改记录
		/// </summary>
		/// <returns> 是否更新成功，true/false</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool returnValue = false;
			try
			{
				ArrayList alColumn = new ArrayList();///用来记录比对成功后的列名称
				// The columns written are the names from ChangeBeforeDetailEnColumn.Columns that
				// also exist in the view's table.
				for (int i = 0; i < ChangeBeforeDetailEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[ChangeBeforeDetailEnColumn.Columns[i]] != null)
						alColumn.Add(ChangeBeforeDetailEnColumn.Columns[i]);
				}
				//开始处理事务
				DBAccessFactory.GetDBAccess().BeginTransaction();
				//update 
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				// Modified rows are updated, added rows inserted and deleted rows removed, in that
				// order and within the transaction begun above.
				string commandText;
				for(int k=0;k<dv.Count;k++)
				{
					//如果DataView存在这个ID，那么就不需要增加
					if (dv[k]["changebeforedetailid"].ToString().Trim().Length > 0)
					{
						commandText = "UPDATE t_changebeforedetail SET ";
						for (int i = 0; i < alColumn.Count; i++)
						{
							if(i>0)
								commandText += ",";
							// Whitespace-only cells are written as null; other values are trimmed
							// first.
							if (dv[k][alColumn[i].ToString()].ToString().Trim().Length == 0)
								commandText += alColumn[i] + "=null";
							else
								commandText += alColumn[i] + "='" + StringConvert.ToSqlString(dv[k][alColumn[i].ToString()].ToString().Trim()) + "'";
						}
						commandText = commandText + " WHERE changebeforedetailid='" + StringConvert.ToSqlString(dv[k]["changebeforedetailid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(commandText);
					}
				}
				//insert
				dv.RowStateFilter = DataViewRowState.Added;
				// Selects rows added since the table's last AcceptChanges.
				for(int k=0;k<dv.Count;k++)
				{
					commandText = "INSERT INTO t_changebeforedetail (";
					for (int i = 0; i < alColumn.Count; i++)
					{
						if(i>0)
							commandText += ",";
						commandText = commandText + alColumn[i];
					}
					commandText += ") VALUES (";
					if (dv[k]["changebeforedetailid"].ToString().Length==0)
					{
						// The new key is stored in the row before the value loop reads it, so it
						// is inserted and remains visible to the caller.
						dv[k]["changebeforedetailid"] = NewID;
					}
					for (int i = 0; i < alColumn.Count; i++)
					{
						if(i>0)
							commandText += ",";
						if (dv[k][alColumn[i].ToString()].ToString().Trim().Length == 0)
							commandText += "null";
						else
							commandText += "'" + StringConvert.ToSqlString(dv[k][alColumn[i].ToString()].ToString()) + "'";
					}
					commandText += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(commandText);
				}
				//delete
				dv.RowStateFilter = DataViewRowState.Deleted;
				// With the Deleted filter, reading a row gives its original values, so the key is
				// available.
				for(int k=0;k<dv.Count;k++)
				{
					this.IDValue = dv[k]["changebeforedetailid"].ToString();
					// Delete swallows its own exception, so a false result is turned into a throw
					// to force the rollback.
					if (!this.Delete())
						throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Only a committed batch clears row states; after a rollback the rows stay
				// pending.
				dv.Table.AcceptChanges();
				returnValue = true;
			}
			catch(Exception objEx)
			{
				// Rolls back all updates, inserts and deletes of the batch.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", objEx.Message);
			}
			// Restores the current-rows view whatever the outcome.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return returnValue;
		}		
		
		/// <summary>
		///  插入一条记录.
		/// </summary>
		/// <returns> </returns>
		public virtual bool Insert()
		{
			bool returnValue = false;
			//获取主键的值
			CHANGEBEFOREDETAILID = NewID;
			string commandText1 = "INSERT INTO t_changebeforedetail(";
			string commandText2 = ") VALUES (";
			// The key leads both the column list and the value list, so every later column adds a
			// comma to each.
			if(CHANGEBEFOREDETAILID!=null && CHANGEBEFOREDETAILID.Trim().Length>0)
			{
				commandText1+="changebeforedetailid";
				commandText2+="'" + StringConvert.ToSqlString(CHANGEBEFOREDETAILID) + "'";
			}
			if(ATTCHANGEBILLID!=null && ATTCHANGEBILLID.Trim().Length>0)
			{
				commandText1+=",";
				commandText2+=",";
				commandText1+="attchangebillid";
				commandText2+="'" + StringConvert.ToSqlString(ATTCHANGEBILLID) + "'";
			}
			// Inclusion follows the Update rules: non-null for dates and DESCRIPTION, non-blank
			// for the other fields.
			if(STARTDATE!=null)
			{
				commandText1+=",";
				commandText2+=",";
				commandText1+="startdate";
				commandText2+="'" + StringConvert.ToSqlString(STARTDATE) + "'" ;
			}
			if(ENDDATE!=null)
			{
				commandText1+=",";
				commandText2+=",";
				commandText1+="enddate";
				commandText2+="'" + StringConvert.ToSqlString(ENDDATE) + "'" ;
			}
			if(ATTCLASSID!=null && ATTCLASSID.Trim().Length>0)
			{
				commandText1+=",";
				commandText2+=",";
				commandText1+="attclassid";
				commandText2+="'" + StringConvert.ToSqlString(ATTCLASSID) + "'";
			}
			if(COUNTOVERTIME!=null && COUNTOVERTIME.Trim().Length>0)
			{
				commandText1+=",";
				commandText2+=",";
				commandText1+="countovertime";
				commandText2+="'" + StringConvert.ToSqlString(COUNTOVERTIME) + "'";
			}
			if(DESCRIPTION!=null)
			{
				commandText1+=",";
				commandText2+=",";
				commandText1+="description";
				commandText2+="'" + StringConvert.ToSqlString(DESCRIPTION) + "'" ;
			}

			// Column list and value list are joined into the final statement.
			commandText1 = commandText1 + commandText2 + ")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(commandText1);
				returnValue = true;
			}
			catch(Exception objEx)
			{
				ProcessException("插入记录失败", objEx.Message);
			}
			return returnValue;
		}

		/// <summary>
		///  插入数据集的多行记录，如果记录已存在，则返回false.
		/// </summary>
		/// <param name="dv">要插入的DataView数据集</param>
		/// <returns> </returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool returnValue = false;
			try
			{
				ArrayList alColumn = new ArrayList();
				// Same column matching as UpdateRows.
				for (int i = 0; i < ChangeBeforeDetailEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[ChangeBeforeDetailEnColumn.Columns[i]] != null)
						alColumn.Add(ChangeBeforeDetailEnColumn.Columns[i]);
				}

				DBAccessFactory.GetDBAccess().BeginTransaction();
			
				// Inserts every row the view currently shows, regardless of row state.
				for(int k=0;k<dv.Count;k++)
				{
					string commandText = "INSERT INTO t_changebeforedetail (";
					for (int i = 0; i < alColumn.Count; i++)
					{
						if(i>0)
							commandText += ",";
						commandText = commandText + alColumn[i];
					}
					commandText += ") VALUES (";
					// Rows lacking a key receive one from NewID, written back to the row.
					if (dv[k]["changebeforedetailid"] == null || dv[k]["changebeforedetailid"].ToString().Length == 0)
					{
						dv[k]["changebeforedetailid"] = NewID;
					}
					for (int i = 0; i < alColumn.Count; i++)
					{
						if(i>0)
							commandText += ",";
						// Blank cells are inserted as SQL null.
						if (dv[k][alColumn[i].ToString()].ToString().Trim().Length == 0)
							commandText += "null";
						else
							commandText += "'" + StringConvert.ToSqlString(dv[k][alColumn[i].ToString()].ToString()) + "'";
					}
					commandText += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(commandText);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// AcceptChanges runs after the commit only; a failure rolls back every insert of
				// the batch.
				dv.Table.AcceptChanges();
				returnValue = true;
			}
			catch(Exception objEx)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", objEx.Message);
			}
			return returnValue;
		}
		#endregion
	}
}
