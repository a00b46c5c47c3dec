/*
 * Maps the u_flow table (flowid, flowname, description, flowtype) onto an object whose four string
 * properties mirror one row, and builds SQL text for querying, counting, inserting, updating and
 * deleting through DBAccessFactory.GetDBAccess(null). Single-row methods read or write the
 * properties and are keyed by FLOWID, while the batch methods walk a DataView by row state inside
 * a transaction. Keys for new rows come from NewID, which hands out a preset value once or
 * otherwise asks the database layer for an id. Exceptions caught by the methods are raised through
 * FireBusinessError, which the constructor wires to logging, and reach callers as false, -1 or
 * null.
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
    ///DefaultFlowBO 的摘要说明
    /// </summary>
    public class DefaultFlowBO: DefaultFlowBI, BusinessInterface
    {
		#region 数据列
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public DefaultFlowBO():base()
		{
			// Subscribing its own handler here keeps FireBusinessError non-null while this
			// subscription stays, so ProcessException can invoke it without a null check.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion
		
		#region 业务异常事件
		/// <summary>
		/// Raised for each caught database error; the args carry the exception message and a short
		/// text naming the failed operation.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// The operation text comes first here but is passed second to BusinessErrorEventArgs,
		/// after the message.
		/// </summary>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			this.FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Only the message is logged; the operation text in the args is not written by this
			// handler.
			Log.AddLog(e.ErrMsg);
		}
		#endregion

		#region 属性列
        private string flowid;
        private string flowname;
        private string description;
        private string flowtype;
        /// <summary>
        /// One-shot key override: set by a caller, then returned and cleared by the first read of
        /// NewID.
        /// </summary>
        private string newid;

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
		/// 流程名称
		/// </summary>
		public string FLOWNAME
		{
			get
			{ 
				return flowname;
			}
			set
			{ 
				flowname = value;
			}
		}
		
		/// <summary>
		/// 备注
		/// </summary>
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
		
		/// <summary>
		/// 流程类型
		/// </summary>
		public string FLOWTYPE
		{
			get
			{ 
				return flowtype;
			}
			set
			{ 
				flowtype = value;
			}
		}

		#endregion

		#region 其他属性列

		/// <summary>
		/// True by default, so QueryByCondition sets Chinese captions unless a caller turns this
		/// off.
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
		/// Alias of FLOWID; UpdateRows sets it before calling Delete, which reads the key through
		/// FLOWID.
		/// </summary>
		public string IDValue
		{
			// 为何在此处加入此属性，这是因为index属性是透明属性，
			// 在ASP.NET中使用的话，对对象索引时还是把index属性
			// 当成另一个独立的对象属性。
			get
			{
				return flowid;
			}
			set
			{
				flowid = value;
			}
		}

		public string NewID
		{	// 建议只用于BusinessProcess层，用于记录刚刚被新增记录的ID值
			get 
			{ 
				// Example: after NewID = "A1", the first read returns "A1" and clears it; the next
				// read falls through to GetNewId("u_flow").
				if (newid == null)
					return DBAccessFactory.GetDBAccess(null).GetNewId("u_flow");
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
		/// strWhere is appended verbatim after WHERE; null or empty returns the whole table. If the
		/// query throws, the error is raised and null is returned, so callers must check the view.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strSql = "SELECT flowid,flowname,description,flowtype FROM u_flow";
				if (strWhere!=null && strWhere.Length!=0)
					strSql += " WHERE " + strWhere;
			
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql, "u_flow");
				// Captions change only display labels; column names stay as selected, so code that
				// reads dv by name is unaffected.
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["flowid"].Caption = "流程编号";
					dv.Table.Columns["flowname"].Caption = "流程名称";
					dv.Table.Columns["description"].Caption = "备注";
					dv.Table.Columns["flowtype"].Caption = "流程类型";
				}
			}
			catch (Exception ex)
			{
				this.ProcessException("检索数据集失败", ex.Message);
			}
			return dv;			
		}
		
		/// <summary>
		/// Loads the row matching FLOWID into the four properties; with no row the properties stay
		/// unchanged and false is returned.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool objRet = false;
			try
			{
				string strSql = "SELECT flowid,flowname,description,flowtype FROM u_flow WHERE flowid='" + StringConvert.ToSqlString(FLOWID) + "'";
				
				object[] objRow = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if (objRow!=null)
				{
						// A database null arrives as DBNull, whose ToString is empty, so the
						// property becomes "" rather than null.
						FLOWID = objRow[0].ToString();
						FLOWNAME = objRow[1].ToString();
						DESCRIPTION = objRow[2].ToString();
						FLOWTYPE = objRow[3].ToString();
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
		/// -1 means the query failed or returned no record; a condition matching nothing yields 0.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM u_flow";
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

			// Without a key nothing is sent and false is returned.
			if (FLOWID!=null && FLOWID.Length!=0)
			{
				try
				{
					String strSql = "DELETE FROM u_flow WHERE flowid='" + StringConvert.ToSqlString(FLOWID) + "'";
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
		
		/// <summary>
		/// A null or empty strWhere leaves the DELETE without a WHERE, removing every row of
		/// u_flow.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool objRet = false;
			try
			{
				string strSql = "DELETE FROM u_flow";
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
		/// Acts as save: a non-blank FLOWID updates that row, and a null or whitespace key falls
		/// through to Insert, which assigns a new id.
		/// </summary>
		public virtual bool Update()
		{
			bool objRet = false;
			if (FLOWID!=null && FLOWID.Trim().Length!=0)
			{
				String strSql = "UPDATE u_flow SET ";
				// flowid always opens the SET list, set to its own value, so each later column can
				// prefix a comma. Null properties are omitted and keep their stored values, while
				// an empty string writes ''.
				if (FLOWID != null && FLOWID.Trim().Length != 0) 
				{
					strSql = strSql + "flowid='" + StringConvert.ToSqlString(FLOWID) + "'";
				}
				if (FLOWNAME != null) 
				{
					strSql +=","; 
					strSql = strSql + "flowname='" + StringConvert.ToSqlString(FLOWNAME) + "'";
				}
				if (DESCRIPTION != null) 
				{
					strSql +=","; 
					strSql = strSql + "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				if (FLOWTYPE != null) 
				{
					strSql +=","; 
					strSql = strSql + "flowtype='" + StringConvert.ToSqlString(FLOWTYPE) + "'";
				}
	
				strSql += " WHERE flowid='" + StringConvert.ToSqlString(FLOWID) + "'";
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
		/// Saves a DataView's pending changes in three passes between BeginTransaction and
		/// EndTransaction: modified rows as UPDATE, added rows as INSERT, deleted rows through
		/// Delete. Any exception ends the transaction with false and returns false.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bRet = false;
			try
			{
				System.Collections.ArrayList arrEnColumn = new System.Collections.ArrayList();
				int i;
				// Only names in FlowEnColumn.Columns that also exist in dv's table are written, so
				// extra columns in the view are ignored.
				for (i=0; i<FlowEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[FlowEnColumn.Columns[i]]!=null)
						arrEnColumn.Add(FlowEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strSql;
				for (int j=0; j<dv.Count; j++)
				{
					// Modified rows whose current flowid is blank are skipped.
					if (dv[j]["flowid"].ToString().Trim().Length!=0)
					{
						strSql = "UPDATE u_flow SET ";
						for (i=0; i<arrEnColumn.Count; i++)
						{
							if (i>0)
								strSql += ",";
							// Blank or whitespace cells become SQL null; other values are trimmed
							// before quoting.
							if (dv[j][arrEnColumn[i].ToString()].ToString().Trim().Length==0)
								strSql += arrEnColumn[i] + "=null";
							else
								strSql += arrEnColumn[i] + "='" + StringConvert.ToSqlString(dv[j][arrEnColumn[i].ToString()].ToString().Trim()) + "'";
						}
						// The original flowid selects the row, so a row whose key was edited is
						// still found and its flowid changed to the new value.
						strSql += " WHERE flowid='" + StringConvert.ToSqlString(dv[j].Row["flowid", DataRowVersion.Original].ToString()) +  "'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}
				
				dv.RowStateFilter = DataViewRowState.Added;
				for (int j=0; j<dv.Count; j++)
				{
					strSql = "INSERT INTO u_flow (";
					
					for (i=0; i<arrEnColumn.Count; i++)
					{
						if (i>0)
							strSql += ",";
						strSql += arrEnColumn[i];
					}
					strSql += ") VALUES (";
				
					//AUTO_ID_INSERT
					if (dv[j]["flowid"].ToString().Length==0)
					{
						// The new id is stored into the row first, so the value loop reads it and
						// the caller's view keeps the assigned key.
						dv[j]["flowid"] = this.NewID;
					}
					for (i=0; i<arrEnColumn.Count; i++)
					{
						if (i>0)
							strSql += ",";
						// Unlike the update pass, non-blank values are quoted here without
						// trimming.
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
					// This also overwrites the object's own FLOWID. Delete catches its own errors
					// and returns false, so the throw is what reaches the rollback.
					this.IDValue = dv[j]["flowid"].ToString();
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
			// Runs after commit or rollback, returning the caller's view to current rows.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bRet;
		}
		/// <summary>
		/// FLOWID is replaced by NewID before the SQL is built, so a key survives only if supplied
		/// through NewID; afterwards FLOWID holds the inserted key.
		/// </summary>
		public virtual bool Insert()
		{
			bool objRet = false;
			
				//自动生成关键列值
				FLOWID = this.NewID;
				String strSql = "INSERT INTO u_flow(";
				String strSqlValues =") VALUES (";
			
				// flowid opens the column list, so each later column starts with a comma; null
				// properties are left out.
				if (FLOWID != null && FLOWID.Trim().Length != 0) 
				{
					strSql += "flowid";
					strSqlValues += "'" + StringConvert.ToSqlString(FLOWID) + "'";
				}
				if (FLOWNAME != null) 
				{
					strSql +=","; 
					strSqlValues +=",";
					strSql += "flowname";
					strSqlValues += "'" + StringConvert.ToSqlString(FLOWNAME) + "'";
				}
				if (DESCRIPTION != null) 
				{
					strSql +=","; 
					strSqlValues +=",";
					strSql += "description";
					strSqlValues += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				if (FLOWTYPE != null) 
				{
					strSql +=","; 
					strSqlValues +=",";
					strSql += "flowtype";
					strSqlValues += "'" + StringConvert.ToSqlString(FLOWTYPE) + "'";
				}
	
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
		/// Inserts every row visible under dv's current RowStateFilter, which this method does not
		/// change; column choice, null handling and id assignment match the insert pass of
		/// UpdateRows.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bRet = false;
			try
			{
				System.Collections.ArrayList arrEnColumn = new System.Collections.ArrayList();
				for (int i=0; i<FlowEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[FlowEnColumn.Columns[i]]!=null)
						arrEnColumn.Add(FlowEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
			
				string strSql;
				for (int i=0; i<dv.Count; i++)
				{
					strSql = "INSERT INTO u_flow (";
					
					for (int j=0; j<arrEnColumn.Count; j++)
					{
						if (j>0)
							strSql += ",";
						strSql += arrEnColumn[j];
					}
					strSql += ") VALUES (";
				
					//AUTO_ID_INSERT
					if (dv[i]["flowid"]==null || dv[i]["flowid"].ToString().Length==0)
					{
						dv[i]["flowid"] = this.NewID;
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
			
				// Commit happens only after every INSERT has run; the first failing statement
				// skips it and lands in the rollback.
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
