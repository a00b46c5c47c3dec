/*
 * Maps one row of the u_operatelog table onto six string properties keyed by OPERATELOGID. It
 * builds SELECT, COUNT, DELETE, UPDATE and INSERT text for that table and runs it through
 * DBAccessFactory.GetDBAccess(). Retrieve loads the properties from the key, Update writes
 * non-null properties back or falls through to Insert, and Insert always takes its key from NewID.
 * The DataView methods work out the shared columns, then send each row within one transaction.
 * Errors caught in the try blocks are logged through ProcessException and reported as false, -1 or
 * null.
 */
using System;
using System.Data;
using etier.util;
using etier.db;

namespace etier.business.bo
{
	//MainTable:u_operatelog ,Prokey:OPERATELOGID
	//ClassName:DefaultOperateLogBO
	public class DefaultOperateLogBO : etier.business.bi.DefaultOperateLogBI, BusinessInterface
	{
		#region ●定义的私有字段
		private string operatelogid;
		private string modulename;
		private string processname;
		private string idvalue;
		private string operatedate;
		private string operateuser;
		/// <summary>
		/// A value set through NewID is consumed by the next NewID read and then reset to null.
		/// </summary>
		private string newid = null;
		#endregion ●定义的私有字段
		#region ●提供错误事件的声明
		public event BusinessErrorEventHandler FireBusinessError;
		#endregion ●提供错误事件的声明
		#region ●私有属性的声明
		/// <summary>
		/// True by default, so QueryByCondition labels columns with Chinese captions unless told
		/// otherwise.
		/// </summary>
		private bool bChinese = true;
		#endregion ●私有属性的声明
		/// <summary>
		/// Subscribing here, before anyone else can, means each error reported through
		/// ProcessException is logged first.
		/// </summary>
		public DefaultOperateLogBO()
		{		
			//添加错误处理的函数
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);	
		}

		/// <summary>
		/// The message goes into the event args first and the operation text second, the reverse of
		/// this method's parameters.
		/// </summary>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			//触发事件,供业务层的界面程序接口 和 业务逻辑组件的调用程序接收
			this.FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));			
		}
		
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// The log receives only the error message, not the operation text.
			etier.business.Log.AddLog(e.ErrMsg);
		}		
		#region ●属性的声明
		public string OPERATELOGID
		{
			get{return operatelogid;}
			set{operatelogid = value;}
		}
		public string MODULENAME
		{
			get{return modulename;}
			set{modulename = value;}
		}
		public string PROCESSNAME
		{
			get{return processname;}
			set{processname = value;}
		}
		public string IDVALUE
		{
			get{return idvalue;}
			set{idvalue = value;}
		}
		public string OPERATEDATE
		{
			get{return operatedate;}
			set{operatedate = value;}
		}
		public string OPERATEUSER
		{
			get{return operateuser;}
			set{operateuser = value;}
		}
		public bool IsShowChineseColumnName
		{
			get{return bChinese;}
			set{bChinese = value;}
		}		
		#endregion ●属性的声明
		#region ●BusinessInterface 成员
		/// <summary>
		/// Shares the operatelogid field with OPERATELOGID; UpdateRows assigns it before each
		/// Delete.
		/// </summary>
		public string IDValue
		{
			get
			{
				return operatelogid;
			}
			set
			{
				operatelogid = value;
			}
		}
		public string NewID
		{
			get
			{
				// Without a pending override, every read calls GetNewId for u_operatelog
				// separately.
				if(newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("u_operatelog");
				}
				else
				{
					string rtnid = newid;
					// Reset so the override is handed out for a single record only.
					newid = null;
					return rtnid;
				}				
			}
			set { newid = value; }
		}		
		#endregion
		#region ●检索函数,返回DataView数据集合

		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView rtn = null;
			try
			{
				string strSql = "SELECT operatelogid,modulename,processname,idvalue,operatedate,operateuser FROM u_operatelog";
				// The condition text is appended unchanged after WHERE; a null or empty one
				// selects the whole table.
				if(strWhere != null && strWhere.Length > 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				// On an exception, rtn stays null and the caught error is logged, so callers must
				// test the result.
				rtn = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"u_operatelog");
				if(IsShowChineseColumnName)
				{ 
					// Captions change display text only; the lower-case ColumnName values used
					// elsewhere stay as they are.
					rtn.Table.Columns["operatelogid"].Caption = "操作日志编号logid";
					rtn.Table.Columns["modulename"].Caption = "模块名称";
					rtn.Table.Columns["processname"].Caption = "操作名称";
					rtn.Table.Columns["idvalue"].Caption = "操作主键";
					rtn.Table.Columns["operatedate"].Caption = "操作日期";
					rtn.Table.Columns["operateuser"].Caption = "用户";
				}
			}
			catch (Exception ex)
			{
				ProcessException("检索数据集失败", ex.Message);				
			}
			return rtn;
		}
		#endregion ●检索函数,返回DataView数据集合
		#region ●检索单条记录函数

		public virtual bool Retrieve()
		{ 
			bool Retrieved = false;
			try
			{
				// OPERATELOGID must hold the key before this call.
				string strSql = "SELECT operatelogid,modulename,processname,idvalue,operatedate,operateuser FROM u_operatelog WHERE operatelogid='" + StringConvert.ToSqlString(OPERATELOGID) + "'";
				object[] arrFields = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// No row gives null here, and the properties keep whatever values they had.
				if(arrFields != null)
				{ 
					// Indexes match the SELECT order; NULL columns become "" through
					// DBNull.ToString(), not null.
					OPERATELOGID = arrFields[0].ToString();			
					MODULENAME = arrFields[1].ToString();			
					PROCESSNAME = arrFields[2].ToString();			
					IDVALUE = arrFields[3].ToString();			
					OPERATEDATE = arrFields[4].ToString();			
					OPERATEUSER = arrFields[5].ToString();			
					Retrieved = true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败", ex.Message);
			}
			return Retrieved;
		}
		#endregion ●检索单条记录函数
		#region ●据条件记录函数,返回记录条数

		public virtual int GetCountByCondition(string strWhere)
		{ 
			try
			{
				string strSql = "SELECT COUNT(*) FROM u_operatelog";
				if(strWhere != null && strWhere.Length > 0)
				{
					strSql = strSql + " WHERE " + strWhere ;
				}
				object[] arrFields = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(arrFields != null)
				{							
					// The first field holds the count, for example 0 when nothing matches; the -1
					// below means no row came back or an error was caught.
					return Convert.ToInt32(arrFields[0].ToString());
				}					
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}
			return -1;
		}
		#endregion ●据条件记录函数,返回记录条数

		#region ●删除记录

		public virtual bool Delete()
		{ 
			bool Deleted = false;
			// Nothing is sent for a null or empty key, and the result is false.
			if(OPERATELOGID != null && OPERATELOGID.Length > 0)
			{ 
				try
				{
					string strSql = "DELETE FROM u_operatelog WHERE operatelogid='" + StringConvert.ToSqlString(OPERATELOGID) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					Deleted = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败", ex.Message);				
				}
			}
			return Deleted;
		}
		#endregion ●删除记录

		#region ●根据条件删除记录

		public virtual bool DeleteByCondition(string strWhere)
		{
			bool DeletedByCondition = false;
			try
			{
				// A null or empty strWhere leaves out the WHERE clause, so every u_operatelog row
				// is removed.
				string strSql = "DELETE FROM u_operatelog";
				if(strWhere != null && strWhere.Length > 0)
				{ 
					strSql = strSql + " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				DeletedByCondition = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);				
			}
			return DeletedByCondition;
		}
		#endregion ●根据条件删除记录
		#region ●更新记录

		public virtual bool Update()
		{
			bool Updated = false;
			// A blank key sends the call to Insert instead, which supplies a fresh id.
			if(OPERATELOGID != null && OPERATELOGID.Trim().Length > 0)
			{ 
				string strSql = "UPDATE u_operatelog SET ";
				// This test always passes inside the outer check, so operatelogid is always the
				// first SET item and the later fields can start with a comma. For example,
				// OPERATELOGID "L1" and PROCESSNAME "p" with the rest null give UPDATE
				// u_operatelog SET operatelogid='L1',processname='p' WHERE operatelogid='L1'.
				if(OPERATELOGID != null && OPERATELOGID.Trim().Length > 0)
				{
					strSql = strSql + "operatelogid='" + StringConvert.ToSqlString(OPERATELOGID) + "'";
				}
				// Null properties are omitted and keep their stored values; empty strings are
				// written as ''.
				if(MODULENAME != null)
				{ 
					strSql += ",";
					strSql = strSql + "modulename='" + StringConvert.ToSqlString(MODULENAME) + "'";
				}
				if(PROCESSNAME != null)
				{ 
					strSql += ",";
					strSql = strSql + "processname='" + StringConvert.ToSqlString(PROCESSNAME) + "'";
				}
				if(IDVALUE != null)
				{ 
					strSql += ",";
					strSql = strSql + "idvalue='" + StringConvert.ToSqlString(IDVALUE) + "'";
				}
				// operatedate is sent as the quoted string held in the property, with no date
				// conversion here.
				if(OPERATEDATE != null)
				{ 
					strSql += ",";
					strSql = strSql + "operatedate='" + StringConvert.ToSqlString(OPERATEDATE) + "'";
				}
				if(OPERATEUSER != null)
				{ 
					strSql += ",";
					strSql = strSql + "operateuser='" + StringConvert.ToSqlString(OPERATEUSER) + "'";
				}
				strSql = strSql + " WHERE operatelogid='" + StringConvert.ToSqlString(OPERATELOGID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					Updated = true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败", ex.Message);				
				}
			}
			else
			{
				Updated = Insert();
			}
			return Updated;
		}
		#endregion ●更新记录

		#region ●遍历DataView,更新多条记录

		public virtual bool UpdateRows(DataView dv)
		{
			bool RowsUpdated = false;
			try
			{
				//得到数据库中该表可以提交的字段名
				System.Collections.ArrayList AcceptFields = new System.Collections.ArrayList();
				// Only names from OperateLogEnColumn.Columns that also exist in the view's table
				// are kept, in the array's order.
				for(int i = 0; i < etier.business.bi.OperateLogEnColumn.Columns.Length; i++)
				{				
					//仅获得在绑定的DataView中存在的字段
					if(dv.Table.Columns[etier.business.bi.OperateLogEnColumn.Columns[i]] != null)
					{
						AcceptFields.Add(etier.business.bi.OperateLogEnColumn.Columns[i]);
					}
				}

				// The modify, add and delete passes all run inside this transaction, which the
				// catch ends with false on any exception.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				
				//修改
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				// The view now holds only modified rows; those with a blank operatelogid are
				// skipped.
				for(int i = 0; i < dv.Count; i++)
				{
					if(dv[i]["operatelogid"].ToString().Trim().Length > 0)
					{
						string strSql = "UPDATE u_operatelog SET ";
						for(int j = 0; j < AcceptFields.Count; j++)
						{
							if(j > 0)
							{
								strSql = strSql + ",";
							}
							//将值为空的字符串转化为null提交
							if(dv[i][AcceptFields[j].ToString()].ToString().Trim().Length == 0)
							{
								// Empty or whitespace-only cells become NULL; other values are
								// trimmed and quoted.
								strSql = strSql + AcceptFields[j] + "=null";
							}
							else
							{
								strSql = strSql + AcceptFields[j] + "='" +
									StringConvert.ToSqlString(dv[i][AcceptFields[j].ToString()].ToString().Trim()) + "'";
							}
						}
						// The row is matched on its current operatelogid value.
						strSql = strSql + " WHERE operatelogid='" + StringConvert.ToSqlString(dv[i]["operatelogid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				//新增
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i = 0; i < dv.Count; i++)
				{
					string strSql = "INSERT INTO u_operatelog (";
					for(int j = 0; j < AcceptFields.Count; j++)
					{
						if(j > 0)
						{
							strSql = strSql + ",";
						}
						strSql = strSql + AcceptFields[j];
					}
					strSql = strSql + ") VALUES (";
					//新增时主键如果为空则生成新编号赋值给主键
					if(dv[i]["operatelogid"].ToString().Length == 0)
					{
						// The new id is stored in the DataRow itself, so the caller sees it, and
						// the values loop reads it when operatelogid is in AcceptFields.
						dv[i]["operatelogid"] = NewID;
					}
					for(int j = 0; j < AcceptFields.Count; j++)
					{ 
						if(j > 0)
						{
							strSql = strSql + ",";
						}	
						//将值为空的字符串转化为null提交
						if(dv[i][AcceptFields[j].ToString()].ToString().Trim().Length == 0)
						{
							// Non-blank insert values are quoted untrimmed, unlike in the update
							// pass.
							strSql = strSql + "null";
						}
						else
						{ 	strSql = strSql + "'" + StringConvert.ToSqlString(dv[i][AcceptFields[j].ToString()].ToString()) + "'";
						}				
					}
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				//删除
				dv.RowStateFilter = DataViewRowState.Deleted;
				// Under the Deleted filter, the view reads each row's original values, so the key
				// is still available.
				for(int i = 0; i < dv.Count; i++)
				{					
					// Leaves this object's OPERATELOGID set to the last deleted key.
					IDValue = dv[i]["operatelogid"].ToString();				
					if(!Delete())
					{
						// Delete swallows its own exceptions and returns false, so this throw is
						// needed to reach the catch and end the transaction with false.
						throw new Exception("删除记录失败");
					}
				}				
				
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				RowsUpdated = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);				
				ProcessException("更新多条记录失败", ex.Message);				
			}
			// This runs whether the batch succeeded or failed and always leaves the view on
			// CurrentRows.
			dv.RowStateFilter = DataViewRowState.CurrentRows;						
			return RowsUpdated;			
		}
		#endregion ●遍历DataView,更新多条记录
		#region ●新增记录

		public virtual bool Insert()
		{
			bool Inserted = false;
			// Any key the caller set is replaced by NewID: a preset override if one is pending,
			// otherwise a new id from the database.
			OPERATELOGID = NewID;
			string strSql = "INSERT INTO u_operatelog(";
			string strSql2 = ") VALUES (";
			// Unlike the update path, a blank key is tested with Trim here as well as null.
			if(OPERATELOGID != null && OPERATELOGID.Trim().Length > 0)
			{
				strSql = strSql + "operatelogid"; 
				strSql2 = strSql2 + "'" + StringConvert.ToSqlString(OPERATELOGID) + "'";
			}
			if(MODULENAME != null)
			{
				strSql = strSql + ","; 
				strSql2 = strSql2 + ","; 
				strSql = strSql + "modulename"; 
				strSql2 = strSql2 + "'" + StringConvert.ToSqlString(MODULENAME) + "'";
			}
			if(PROCESSNAME != null)
			{
				strSql = strSql + ","; 
				strSql2 = strSql2 + ","; 
				strSql = strSql + "processname"; 
				strSql2 = strSql2 + "'" + StringConvert.ToSqlString(PROCESSNAME) + "'";
			}
			if(IDVALUE != null)
			{
				strSql = strSql + ","; 
				strSql2 = strSql2 + ","; 
				strSql = strSql + "idvalue"; 
				strSql2 = strSql2 + "'" + StringConvert.ToSqlString(IDVALUE) + "'";
			}
			if(OPERATEDATE != null)
			{
				strSql = strSql + ","; 
				strSql2 = strSql2 + ","; 
				strSql = strSql + "operatedate"; 
				strSql2 = strSql2 + "'" + StringConvert.ToSqlString(OPERATEDATE) + "'";
			}
			if(OPERATEUSER != null)
			{
				strSql = strSql + ","; 
				strSql2 = strSql2 + ","; 
				strSql = strSql + "operateuser"; 
				strSql2 = strSql2 + "'" + StringConvert.ToSqlString(OPERATEUSER) + "'";
			}
			// For example, id "9" with MODULENAME "m" and OPERATEUSER "u" gives INSERT INTO
			// u_operatelog(operatelogid,modulename,operateuser) VALUES ('9','m','u').
			strSql = strSql + strSql2 + ")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				Inserted = true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败", ex.Message);
			}
			return Inserted;
		}
		#endregion ●新增记录
		#region ●遍历DataView,批量新增记录

		public virtual bool InsertRows(DataView dv)
		{
			bool RowsInserted = false;
			try
			{
				//得到数据库中该表可以提交的字段名
				System.Collections.ArrayList AcceptFields = new System.Collections.ArrayList();
				for(int i = 0; i < etier.business.bi.OperateLogEnColumn.Columns.Length; i++)
				{				
					//仅获得在绑定的DataView中存在的字段
					if(dv.Table.Columns[etier.business.bi.OperateLogEnColumn.Columns[i]] != null)
					{
						AcceptFields.Add(etier.business.bi.OperateLogEnColumn.Columns[i]);
					}
				}

				DBAccessFactory.GetDBAccess().BeginTransaction();
				
				// All rows visible under the view's current filter are inserted; no RowStateFilter
				// is set here.
				for(int i = 0; i < dv.Count; i++)
				{ 
					string strSql = "INSERT INTO u_operatelog (";				
					for(int j = 0; j < AcceptFields.Count; j++)
					{
						if(j > 0)
						{
							strSql = strSql + ",";
						}
						strSql = strSql + AcceptFields[j];
					}
					strSql = strSql + ") VALUES (";
					//新增时主键如果为空则生成新编号赋值给主键
					if(dv[i]["operatelogid"] == null || dv[i]["operatelogid"].ToString().Length == 0)
					{
						// A DBNull key reads as "" through ToString(), so it also gets a new id
						// written back into the row.
						dv[i]["operatelogid"] = NewID;
					}
					for(int j = 0; j < AcceptFields.Count; j++)
					{ 
						if(j > 0)
						{
							strSql = strSql + ",";
						}	
						//将值为空的字符串转化为null提交
						if(dv[i][AcceptFields[j].ToString()].ToString().Trim().Length == 0)
						{
							strSql = strSql + "null";
						}
						else
						{ 	strSql = strSql + "'" + StringConvert.ToSqlString(dv[i][AcceptFields[j].ToString()].ToString()) + "'";
						}				
					}
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				RowsInserted = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", ex.Message);				
			}
			return RowsInserted;			
		}
		#endregion ●遍历DataView,批量新增记录
	}
}
