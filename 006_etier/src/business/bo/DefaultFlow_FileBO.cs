/*
 * Maps the u_flow_file table, whose rows hold flow_fileid, flowid and fileid, onto an object with
 * one string property per column, and builds SQL text for querying, counting, inserting, updating
 * and deleting through DBAccessFactory.GetDBAccess(null). Single-row methods are keyed by
 * FLOW_FILEID, while batch methods walk a DataView by row state inside a transaction. New keys
 * come from NewID, which returns a preset value once or else asks the database layer for an id for
 * u_flow_file. Caught exceptions are raised through FireBusinessError, which the constructor wires
 * to logging, and reach callers as false, -1 or null.
 */
using System;
using System.Data;
using System.Collections;

using etier.db;
using etier.util;
using etier.business.bi;

namespace etier.business.bo
{
    /// <summary>
    ///DefaultFlow_FileBO 的摘要说明
    /// </summary>
    public class DefaultFlow_FileBO: DefaultFlow_FileBI, BusinessInterface
    {
		#region 数据列
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public DefaultFlow_FileBO():base()
		{
			// Self-subscription keeps FireBusinessError non-null while it stays, so
			// ProcessException can invoke it directly.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion
		
		#region 业务异常事件
		public event BusinessErrorEventHandler FireBusinessError;

		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// The event args take the message first and the operation text second, the reverse of
			// this method's parameters.
			this.FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Only ErrMsg is logged; the operation text is left for other subscribers.
			Log.AddLog(e.ErrMsg);
		}
		#endregion

		#region 属性列
        private string flow_fileid;
        private string flowid;
        private string fileid;
        /// <summary>
        /// Pending key set by a caller; the first read of NewID returns and clears it.
        /// </summary>
        private string newid;

		/// <summary>
		/// 流程附件编号
		/// </summary>
		public string FLOW_FILEID
		{
			get
			{ 
				return flow_fileid;
			}
			set
			{ 
				flow_fileid = value;
			}
		}
		
		/// <summary>
		/// 流程编号
		/// </summary>
		public string FLOWID
		{
			get
			{ 
				return flowid;
			}
			set
			{ 
				flowid = value;
			}
		}
		
		/// <summary>
		/// 文件编号
		/// </summary>
		public string FILEID
		{
			get
			{ 
				return fileid;
			}
			set
			{ 
				fileid = value;
			}
		}

		#endregion

		#region 其他属性列

		/// <summary>
		/// True by default, so queries get Chinese captions unless a caller switches this off.
		/// </summary>
		private bool bChinese = true;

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

		#endregion

		#region 基础接口属性

		/// <summary>
		/// Alias of FLOW_FILEID; UpdateRows sets it before each Delete.
		/// </summary>
		public string IDValue
		{
			// 为何在此处加入此属性，这是因为index属性是透明属性，
			// 在ASP.NET中使用的话，对对象索引时还是把index属性
			// 当成另一个独立的对象属性。
			get
			{
				return flow_fileid;
			}
			set
			{
				flow_fileid = value;
			}
		}

		public string NewID
		{	// 建议只用于BusinessProcess层，用于记录刚刚被新增记录的ID值
			get 
			{ 
				// With newid null every read calls GetNewId("u_flow_file"); after NewID = "X", one
				// read returns "X" and the next goes back to the database layer.
				if (newid == null)
					return DBAccessFactory.GetDBAccess(null).GetNewId("u_flow_file");
				string strId = newid;
				newid = null;
				return strId;
			}
			set
			{
				newid = value;
			}
		}
		#endregion

		#region 写数据库操作方法集
		
		/// <summary>
		/// strWhere is appended verbatim after WHERE; null or empty returns the whole table, and
		/// null is returned if the query throws.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strSql = "SELECT flow_fileid,flowid,fileid FROM u_flow_file";
				if (strWhere!=null && strWhere.Length!=0)
					strSql += " WHERE " + strWhere;
			
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql, "u_flow_file");
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["flow_fileid"].Caption = "流程附件编号";
					dv.Table.Columns["flowid"].Caption = "流程编号";
					dv.Table.Columns["fileid"].Caption = "文件编号";
				}
			}
			catch (Exception ex)
			{
				this.ProcessException("检索数据集失败", ex.Message);
			}
			return dv;			
		}
		
		/// <summary>
		/// When a row matches FLOW_FILEID all three properties are overwritten, DBNull columns
		/// becoming "" through ToString; no row leaves them untouched and returns false.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool objRet = false;
			try
			{
				string strSql = "SELECT flow_fileid,flowid,fileid FROM u_flow_file WHERE flow_fileid='" + StringConvert.ToSqlString(FLOW_FILEID) + "'";
				
				object[] objRow = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if (objRow!=null)
				{
						FLOW_FILEID = objRow[0].ToString();
						FLOWID = objRow[1].ToString();
						FILEID = objRow[2].ToString();
						objRet = true;
				}
			}
			catch (Exception ex)
			{
				this.ProcessException("检索单条记录失败", ex.Message);
			}

			return objRet;
		}

		/// <summary>
		/// -1 covers both a failed query and a missing record; a condition matching nothing returns
		/// 0.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM u_flow_file";
				if (strWhere!=null && strWhere.Length!=0)
					strSql += " WHERE " + strWhere;
				object[] obj = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if (obj != null)
				{
					return Convert.ToInt32(obj[0].ToString());
				}
			}
			catch (Exception ex)
			{
				this.ProcessException("根据条件删除记录失败", ex.Message);
			}
			return -1;
		}
		
		public virtual bool Delete()
		{
			bool objRet = false;

			// An empty key sends nothing and returns false.
			if (FLOW_FILEID!=null && FLOW_FILEID.Length!=0)
			{
				try
				{
					String strSql = "DELETE FROM u_flow_file WHERE flow_fileid='" + StringConvert.ToSqlString(FLOW_FILEID) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					objRet = true;
				}
				catch (Exception ex)
				{
					this.ProcessException("删除记录失败", ex.Message);
				}
			}
			return objRet;
		}
		
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool objRet = false;
			try
			{
				// No condition means the DELETE has no WHERE and clears the table.
				string strSql = "DELETE FROM u_flow_file";
				if (strWhere!=null && strWhere.Length!=0)
				{
					strSql += " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				objRet = true;
			}
			catch (Exception ex)
			{
				this.ProcessException("根据条件删除记录失败", ex.Message);
			}
			return objRet;
		}

		/// <summary>
		/// Updates by FLOW_FILEID when it is non-blank; otherwise inserts under a new key.
		/// </summary>
		public virtual bool Update()
		{
			bool objRet = false;
			if (FLOW_FILEID!=null && FLOW_FILEID.Trim().Length!=0)
			{
				String strSql = "UPDATE u_flow_file SET ";
				if (FLOW_FILEID != null && FLOW_FILEID.Trim().Length != 0) 
				{
					strSql = strSql + "flow_fileid='" + StringConvert.ToSqlString(FLOW_FILEID) + "'";
				}
				// Blank strings are skipped here as well as nulls, so flowid or fileid cannot be
				// cleared through Update; skipped columns keep their stored values.
				if (FLOWID != null && FLOWID.Trim().Length != 0) 
				{
					strSql +=","; 
					strSql = strSql + "flowid='" + StringConvert.ToSqlString(FLOWID) + "'";
				}
				if (FILEID != null && FILEID.Trim().Length != 0) 
				{
					strSql +=","; 
					strSql = strSql + "fileid='" + StringConvert.ToSqlString(FILEID) + "'";
				}
	
				strSql += " WHERE flow_fileid='" + StringConvert.ToSqlString(FLOW_FILEID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					objRet = true;
				}
				catch (Exception ex)
				{
					this.ProcessException("更新记录失败", ex.Message);
				}
			}
			else
			{
				//主键为空则插入
				objRet = this.Insert();
			}
			return objRet;
		}
		/// <summary>
		/// Applies dv's pending edits inside one transaction: modified rows updated, added rows
		/// inserted, deleted rows removed via Delete; an exception ends the transaction with false
		/// and returns false.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bRet = false;
			try
			{
				System.Collections.ArrayList arrEnColumn = new System.Collections.ArrayList();
				int i;
				// Writes only names from Flow_FileEnColumn.Columns that exist in the view, in that
				// array's order.
				for (i=0; i<Flow_FileEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[Flow_FileEnColumn.Columns[i]]!=null)
						arrEnColumn.Add(Flow_FileEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strSql;
				for (int j=0; j<dv.Count; j++)
				{
					if (dv[j]["flow_fileid"].ToString().Trim().Length!=0)
					{
						strSql = "UPDATE u_flow_file SET ";
						for (i=0; i<arrEnColumn.Count; i++)
						{
							if (i>0)
								strSql += ",";
							// Blank cells become null; others are trimmed and quoted.
							if (dv[j][arrEnColumn[i].ToString()].ToString().Trim().Length==0)
								strSql += arrEnColumn[i] + "=null";
							else
								strSql += arrEnColumn[i] + "='" + StringConvert.ToSqlString(dv[j][arrEnColumn[i].ToString()].ToString().Trim()) + "'";
						}
						// Matches on the current flow_fileid, so if the key itself was edited the
						// WHERE looks for the new value, not the stored one.
						strSql += " WHERE flow_fileid='" + StringConvert.ToSqlString(dv[j]["flow_fileid"].ToString()) +  "'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}
				
				dv.RowStateFilter = DataViewRowState.Added;
				for (int j=0; j<dv.Count; j++)
				{
					strSql = "INSERT INTO u_flow_file (";
					
					for (i=0; i<arrEnColumn.Count; i++)
					{
						if (i>0)
							strSql += ",";
						strSql += arrEnColumn[i];
					}
					strSql += ") VALUES (";
				
					//AUTO_ID_INSERT
					if (dv[j]["flow_fileid"].ToString().Length==0)
					{
						// A blank key is filled from NewID and stored in the row, so the caller's
						// view keeps the assigned id.
						dv[j]["flow_fileid"] = this.NewID;
					}
					for (i=0; i<arrEnColumn.Count; i++)
					{
						if (i>0)
							strSql += ",";
						if (dv[j][arrEnColumn[i].ToString()].ToString().Trim().Length==0)
							strSql += "null";
						else
							strSql += "'" + StringConvert.ToSqlString(dv[j][arrEnColumn[i].ToString()].ToString()) + "'";
					}
					strSql += ")";
					
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
			
				dv.RowStateFilter = DataViewRowState.Deleted;
				for (int j=0; j<dv.Count; j++)
				{
					// Setting IDValue overwrites this object's FLOW_FILEID. Delete swallows its
					// own errors and returns false, so the throw is needed to reach the rollback.
					this.IDValue = dv[j]["flow_fileid"].ToString();
					if (!Delete())
						throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				bRet = true;
			}
			catch (Exception ex)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				this.ProcessException("更新多条记录失败", ex.Message);
			}
			// Runs after success or rollback, restoring the view to current rows.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bRet;
		}
		/// <summary>
		/// FLOW_FILEID is replaced by NewID before the SQL is built, so a preset key survives only
		/// when supplied through NewID; null or blank flowid and fileid are left out of the column
		/// list.
		/// </summary>
		public virtual bool Insert()
		{
			bool objRet = false;
			
				//自动生成关键列值
				FLOW_FILEID = this.NewID;
				String strSql = "INSERT INTO u_flow_file(";
				String strSqlValues =") VALUES (";
			
				if (FLOW_FILEID != null && FLOW_FILEID.Trim().Length != 0) 
				{
					strSql += "flow_fileid";
					strSqlValues += "'" + StringConvert.ToSqlString(FLOW_FILEID) + "'";
				}
				if (FLOWID != null && FLOWID.Trim().Length != 0) 
				{
					strSql +=","; 
					strSqlValues +=",";
					strSql += "flowid";
					strSqlValues += "'" + StringConvert.ToSqlString(FLOWID) + "'";
				}
				if (FILEID != null && FILEID.Trim().Length != 0) 
				{
					strSql +=","; 
					strSqlValues +=",";
					strSql += "fileid";
					strSqlValues += "'" + StringConvert.ToSqlString(FILEID) + "'";
				}
	
				// The two lists are built in step and joined here; for plain values with FILEID
				// blank the result is INSERT INTO u_flow_file(flow_fileid,flowid) VALUES
				// ('k','f').
				strSql += (strSqlValues + ")");
				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					objRet = true;
				}
				catch (Exception ex)
				{
					this.ProcessException("插入记录失败", ex.Message);
				}
			
			return objRet;
		}
		/// <summary>
		/// Inserts every row visible under dv's current RowStateFilter, which this method leaves as
		/// it is, all in one transaction.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bRet = false;
			try
			{
				System.Collections.ArrayList arrEnColumn = new System.Collections.ArrayList();
				for (int i=0; i<Flow_FileEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[Flow_FileEnColumn.Columns[i]]!=null)
						arrEnColumn.Add(Flow_FileEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
			
				string strSql;
				for (int i=0; i<dv.Count; i++)
				{
					strSql = "INSERT INTO u_flow_file (";
					
					for (int j=0; j<arrEnColumn.Count; j++)
					{
						if (j>0)
							strSql += ",";
						strSql += arrEnColumn[j];
					}
					strSql += ") VALUES (";
				
					//AUTO_ID_INSERT
					if (dv[i]["flow_fileid"]==null || dv[i]["flow_fileid"].ToString().Length==0)
					{
						// Null or blank keys get a new id written back into the row before the
						// values are read.
						dv[i]["flow_fileid"] = this.NewID;
					}
					for (int j=0; j<arrEnColumn.Count; j++)
					{
						if (j>0)
							strSql += ",";
						if (dv[i][arrEnColumn[j].ToString()].ToString().Trim().Length==0)
							strSql += "null";
						else
							strSql += "'" + StringConvert.ToSqlString(dv[i][arrEnColumn[j].ToString()].ToString()) + "'";
					}
					strSql += ")";
					
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
			
				// Commits only once every INSERT has run; any exception skips to the rollback
				// below.
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				bRet = true;
			}
			catch (Exception ex)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				this.ProcessException("新增多条记录失败", ex.Message);
			}
			return bRet;
		}
		
		#endregion
    }
}
