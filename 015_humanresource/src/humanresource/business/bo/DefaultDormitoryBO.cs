/*
 * Maps the t_dormitory table onto one in-memory record and runs its reads and writes as SQL text
 * built by string concatenation and sent through DBAccessFactory.GetDBAccess(). Retrieve, Update,
 * Insert and Delete work on the five field values held on the instance, while UpdateRows and
 * InsertRows walk a DataView and send their statements inside one transaction. New keys come from
 * NewID, which hands out a preset value once or else asks the data layer for a fresh one.
 * Exceptions caught in the try blocks go to ProcessException, which raises FireBusinessError so
 * the error text is logged, and the caller only sees false, -1 or null.
 */
using System;
using System.Data;
using System.Collections;
using etier.db;
using etier.util;
using etier.business;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	///<summary>
	/// 业务接口实现类:类 DefaultDormitoryBO 的摘要说明。
	///</summary>
	public class DefaultDormitoryBO:DefaultDormitoryBI
	{
		
		//字段变量定义
		private string dormitoryid;		//宿舍编号
		private string dormitoryname;		//宿舍名称
		private string dormitoryaddress;		//宿舍地址
		private string telephone;		//电话
		private string description;		//描述
		//----------End ------------

		private string newid = null;//新的ID标识
		/************************************ EVENT 事件处理 ************************************/
		private BusinessErrorEventHandler _FireBusinessError = null;
		/// <summary>
		/// The custom accessors forward to the private delegate, so outside subscribers share one
		/// invocation list with the logging handler added in the constructor, and ProcessException
		/// raises that list.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError
		{
			add
			{
				_FireBusinessError += value;
			}
			remove
			{
				_FireBusinessError -= value;
			}
		}
		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless a caller turns it
		/// off.
		/// </summary>
		private bool bChinese = true;
		public DefaultDormitoryBO()
		{		
			// Subscribing the logging handler here gives _FireBusinessError a target from
			// construction on, which ProcessException relies on because it invokes the delegate
			// without a null check.
			_FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The error text is passed first and the operation description second; the handler
			// added in the constructor logs only the error text.
			_FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		/// <summary>
		/// 执行事件处理 OnFireBusinessError 的摘要说明。
		/// 
		/// </summary>
		/// <param name="sender">触发对象</param>
		/// <param name="e">触发参数</param>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{		
			Log.AddLog(e.ErrMsg);		
		}


		/************************ 属性定义 ******************************************/
		
		
		/// <summary>
		/// 宿舍编号 的属性
		/// </summary>
		public string DORMITORYID
		{
			get
			{
				return dormitoryid;
			}
			set
			{
				dormitoryid = value;
			}
		}
		
		/// <summary>
		/// 宿舍名称 的属性
		/// </summary>
		public string DORMITORYNAME
		{
			get
			{
				return dormitoryname;
			}
			set
			{
				dormitoryname = value;
			}
		}
		
		/// <summary>
		/// 宿舍地址 的属性
		/// </summary>
		public string DORMITORYADDRESS
		{
			get
			{
				return dormitoryaddress;
			}
			set
			{
				dormitoryaddress = value;
			}
		}
		
		/// <summary>
		/// 电话 的属性
		/// </summary>
		public string TELEPHONE
		{
			get
			{
				return telephone;
			}
			set
			{
				telephone = value;
			}
		}
		
		/// <summary>
		/// 描述 的属性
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
		/// 指示是否显示列的中文名称 的属性
		/// </summary>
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
		/// 接口IDValue的实现
		/// </summary>
		public string IDValue
		{
			get
			{
				// IDValue reads and writes the same field as DORMITORYID, so UpdateRows can set it
				// to aim Delete at each deleted row.
				return dormitoryid;
			}
			set
			{
				dormitoryid = value;
			}
		}

		/// <summary>
		/// 产生并返回新的标识ID属性
		/// </summary>
		public string NewID
		{
			get
			{
				// A value stored through the setter is returned once and then cleared, so only the
				// next read uses it; for example, after NewID is set, the following Insert takes
				// that value and the Insert after that gets a key from GetNewId.
				if(newid == null)
					return DBAccessFactory.GetDBAccess().GetNewId("t_dormitory");
				else
				{
					string ret_val = newid;
					newid = null;
					return ret_val;
				}
			}
			set
			{
				newid = value;
			}
		}
			
		
		/// <summary>
		///  接口BaseBI的实现
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			
			try
			{
				string strSQL = "SELECT dormitoryid,dormitoryname,dormitoryaddress,telephone,description FROM t_dormitory";
				// A null or empty condition adds no WHERE clause, so every row is returned;
				// strWhere is inserted as raw SQL text.
				if(strWhere != null && strWhere.Length != 0)
					strSQL += " WHERE " + strWhere;						
				
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"t_dormitory");

				// Captions are set after the query, so if one of these columns is absent the
				// exception is caught and the already loaded dv is still returned; dv stays null
				// only when the query itself throws.
				if( IsShowChineseColumnName )
				{
					dv.Table.Columns["dormitoryid"].Caption = "宿舍编号"; 
					dv.Table.Columns["dormitoryname"].Caption = "宿舍名称"; 
					dv.Table.Columns["dormitoryaddress"].Caption = "宿舍地址"; 
					dv.Table.Columns["telephone"].Caption = "联系电话"; 
					dv.Table.Columns["description"].Caption = "描述"; 
				}

			}
			catch(Exception ex)
			{			
				ProcessException("检索数据集失败",ex.Message);						
			}
			return dv;
		}

		/// <summary>
		///  接口BaseBI的实现 
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bSuccess = false;

			try
			{
				// A null DORMITORYID is sent as an empty key instead of causing an exception.
				string strSQL = "SELECT dormitoryid,dormitoryname,dormitoryaddress,telephone,description FROM t_dormitory" 
					+ " WHERE dormitoryid='" + StringConvert.ToSqlString(DORMITORYID == null ? "" : DORMITORYID) + "'";
				object[] objRet = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if(objRet != null)
				{
					// The array is read by position, so these indexes must stay in the same order
					// as the SELECT column list.
					DORMITORYID = objRet[0].ToString();
					DORMITORYNAME = objRet[1].ToString();
					DORMITORYADDRESS = objRet[2].ToString();
					TELEPHONE = objRet[3].ToString();
					DESCRIPTION = objRet[4].ToString();
					
					
					// Only a returned record sets success; a missing row and a caught exception
					// both leave false.
					bSuccess = true;
				}

			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);	
			}
			return bSuccess;

		}
		
		/// <summary>
		/// 接口BaseBI的实现
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{		
			try
			{
				string strSQL = "SELECT COUNT(*) FROM t_dormitory";
				if(strWhere != null && strWhere.Length != 0)
					strSQL += " WHERE " + strWhere;						
				object[] objRet = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if(objRet != null)
					return Convert.ToInt32(objRet[0].ToString());
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			// -1 comes back both when no record is returned and when the query throws, which keeps
			// failure apart from a real count of 0.
			return -1;
		}

		/// <summary>
		///  接口BaseBI的实现
		/// </summary>
		public virtual bool Delete()
		{
			bool bSuccess = false;

			// Without a key, false is returned and no statement is sent; a true result means the
			// DELETE ran, not that a row matched.
			if(DORMITORYID != null && DORMITORYID.Length != 0)
			{
				try
				{
					string strSQL = "DELETE FROM t_dormitory WHERE dormitoryid='" + StringConvert.ToSqlString(DORMITORYID) + "'" ;

					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bSuccess = true;

				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bSuccess;
			

		}

		/// <summary>
		///  接口BaseBI的实现
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bSuccess = false;

			try
			{
				string strSQL = "DELETE FROM t_dormitory";
				
				// With a null or empty condition there is no WHERE, so the statement removes every
				// row in t_dormitory.
				if(strWhere != null && strWhere.Length != 0)
					strSQL += " WHERE " + strWhere;

				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bSuccess = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bSuccess;
		}
		
		/// <summary>
		/// 接口BaseBI的实现
		/// </summary>
		public virtual bool Update()
		{
			bool bSuccess = false;
			// A null or whitespace key sends the call to Insert instead, so Update acts as
			// save-or-create.
			if(DORMITORYID != null && DORMITORYID.Trim().Length != 0)
			{
				string strSQL = "UPDATE t_dormitory SET ";

				// Inside this branch the test is always true, so the key assignment always comes
				// first and each later column can start with a comma; with only a name set the
				// statement reads SET dormitoryid='…',dormitoryname='…' WHERE dormitoryid='…'.
				// Null properties are left out and keep their stored values, while empty strings
				// are still written.
				if(DORMITORYID != null)
					strSQL = strSQL + "dormitoryid='" + StringConvert.ToSqlString(DORMITORYID) + "'";
				if(DORMITORYNAME != null)
				{
					strSQL +=",";
					strSQL = strSQL + "dormitoryname='" + StringConvert.ToSqlString(DORMITORYNAME) + "'";
				}
				if(DORMITORYADDRESS != null)
				{
					strSQL +=",";
					strSQL = strSQL + "dormitoryaddress='" + StringConvert.ToSqlString(DORMITORYADDRESS) + "'";
				}
				if(TELEPHONE != null)
				{
					strSQL +=",";
					strSQL = strSQL + "telephone='" + StringConvert.ToSqlString(TELEPHONE) + "'";
				}
				if(DESCRIPTION != null)
				{
					strSQL +=",";
					strSQL = strSQL + "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				
				strSQL = strSQL + " WHERE dormitoryid='" + StringConvert.ToSqlString(DORMITORYID) + "'";


				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bSuccess = true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				bSuccess = Insert();
			}
			
			return bSuccess;
		}
		/// <summary>
		/// 接口BaseBI的实现
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bSuccess = false;
			try
			{
				ArrayList enList = new ArrayList();
				int i;
				// enList keeps, in DormitoryEnColumn.Columns order, only the names that exist in
				// the view's table (the DataColumnCollection indexer returns null for an absent
				// name); it drives both the SET list and the INSERT column list.
				for( i = 0;i < DormitoryEnColumn.Columns.Length;i++ )
				{
					if(dv.Table.Columns[DormitoryEnColumn.Columns[i]] != null)
						enList.Add(DormitoryEnColumn.Columns[i]);
				}

				// Everything up to EndTransaction(true) belongs to one transaction; any exception,
				// including the one thrown for a failed delete, reaches EndTransaction(false) in
				// the catch.
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//以下代码模式用来进行DataView的事务处理：
				//---------------------------------------------
				//-修改记录循环开始-------------------
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strSQL;
				// Modified rows are sent first, then added rows, then deleted rows, each pass
				// selected by switching RowStateFilter on the same view.
				for(i=0;i < dv.Count;i++)
				{
					// Modified rows with a blank key are skipped and send no statement.
					if(dv[i]["dormitoryid"].ToString().Trim().Length != 0 )
					{
						strSQL = "UPDATE t_dormitory SET ";

						int k;
						for(k=0;k<enList.Count;k++)
						{
							if(k>0)
								strSQL += ",";
							// Every listed column is written, not only changed ones; a value that
							// is blank after trimming becomes SQL null, otherwise the trimmed text
							// is sent.
							if(dv[i][enList[k].ToString()].ToString().Trim().Length == 0)
								strSQL += enList[k] + "=null";
							else
								strSQL += enList[k] +  "='" + StringConvert.ToSqlString(dv[i][enList[k].ToString()].ToString().Trim()) + "'";
						}	
						strSQL = strSQL + " WHERE dormitoryid='" + StringConvert.ToSqlString(dv[i]["dormitoryid"].ToString()) + "'";

						DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}

				//-修改记录循环结束-------------------			
				
				//-新增记录循环开始-------------------			
				dv.RowStateFilter = DataViewRowState.Added;

				for(i=0;i < dv.Count;i++)
				{
					strSQL = "INSERT INTO t_dormitory (";			
					int j,k;					
					for(j=0;j<enList.Count;j++)
					{
						if(j > 0)
							strSQL += ",";
						strSQL += (string)enList[j];
					}
					strSQL += ") VALUES (";
					// A missing key is filled from NewID and written back into the row, so the
					// caller's view holds the key the database received.
					if(dv[i]["dormitoryid"].ToString().Length == 0)
						dv[i]["dormitoryid"] = NewID;
					for(k=0;k<enList.Count;k++)
					{
						if(k>0)
							strSQL += ",";
						// Unlike the update pass, non-blank values are sent untrimmed; blank ones
						// still become null.
						if(dv[i][enList[k].ToString()].ToString().Trim().Length == 0)
							strSQL += "null";
						else
							strSQL +=  "'" + StringConvert.ToSqlString(dv[i][enList[k].ToString()].ToString()) + "'";
					}
				
					strSQL += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);

				}
				//-新增记录循环结束-------------------

				//-删除记录循环开始-------------------
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(i=0;i < dv.Count;i++)
				{
					// Under the Deleted filter the row view exposes the original values, which is
					// where the key is read. Reusing Delete changes this instance's key as a side
					// effect, and a false result becomes an exception so the whole batch rolls
					// back.
					this.IDValue = dv[i]["dormitoryid"].ToString();
					if(!this.Delete()) throw new Exception("删除记录失败");
				}

				//-删除记录循环结束-------------------

				
				//提交事务处理
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				
				bSuccess = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			//--------------------------------------------------
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			
			// The filter is set back to CurrentRows after both success and failure; row states are
			// left as they were, since no changes are accepted here.
			return bSuccess;
		}
		
		/// <summary>
		/// 接口BaseBI的实现
		/// </summary>
		public virtual bool Insert()
		{
			bool bSuccess = false;
			
			// Any key already in DORMITORYID is replaced, either by a value preset through NewID
			// or by one from GetNewId.
			DORMITORYID = NewID;

			string strSQL = "INSERT INTO t_dormitory(";
			string strValues = ") VALUES (";
			// The column list and the VALUES list grow in step, each non-null property adding a
			// name and a quoted value; null properties are left out of the statement.
			if(DORMITORYID != null)
			{
				strSQL += "dormitoryid";
				strValues = strValues + "'" + StringConvert.ToSqlString(DORMITORYID) + "'";
			}
			if(DORMITORYNAME != null)
			{
				strSQL +=",";
				strValues +=",";
				strSQL += "dormitoryname";
				strValues = strValues + "'" + StringConvert.ToSqlString(DORMITORYNAME) + "'";
			}
			if(DORMITORYADDRESS != null)
			{
				strSQL +=",";
				strValues +=",";
				strSQL += "dormitoryaddress";
				strValues = strValues + "'" + StringConvert.ToSqlString(DORMITORYADDRESS) + "'";
			}
			if(TELEPHONE != null)
			{
				strSQL +=",";
				strValues +=",";
				strSQL += "telephone";
				strValues = strValues + "'" + StringConvert.ToSqlString(TELEPHONE) + "'";
			}
			if(DESCRIPTION != null)
			{
				strSQL +=",";
				strValues +=",";
				strSQL += "description";
				strValues = strValues + "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			
			// strValues begins with the bracket that closes the column list, so joining the two
			// strings and adding ')' completes the statement.
			strSQL = strSQL + strValues + ")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);								
				bSuccess = true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}
		
			return bSuccess;

		}
		/// <summary>
		/// 接口BaseBI的实现
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bSuccess = false;
			try
			{
				ArrayList enList = new ArrayList();
				// Unlike UpdateRows, every row visible through the view's current RowStateFilter
				// is inserted whatever its row state, and the filter is not changed.
				for(int i = 0;i < DormitoryEnColumn.Columns.Length;i++ )
				{
					if(dv.Table.Columns[DormitoryEnColumn.Columns[i]] != null)
						enList.Add(DormitoryEnColumn.Columns[i]);
				}

				DBAccessFactory.GetDBAccess().BeginTransaction();
				{
					string strSQL;
					//-新增记录循环开始-------------------
					for(int i=0;i < dv.Count;i++)
					{
						strSQL = "INSERT INTO t_dormitory (";			
						int j,k;					
						for(j=0;j<enList.Count;j++)
						{
							if(j > 0)
								strSQL += ",";
							strSQL += (string)enList[j];
						}
						strSQL += ") VALUES (";
						// An empty key, including a DBNull cell whose text is empty, is replaced
						// by a NewID value that is also written back into the row.
						if(dv[i]["dormitoryid"] == null || dv[i]["dormitoryid"].ToString().Length == 0)
							dv[i]["dormitoryid"] = NewID;
						for(k=0;k<enList.Count;k++)
						{
							if(k>0)
								strSQL += ",";
							if(dv[i][enList[k].ToString()].ToString().Trim().Length == 0)
								strSQL += "null";
							else
								strSQL +=  "'" + StringConvert.ToSqlString(dv[i][enList[k].ToString()].ToString()) + "'";
						}
				
						strSQL += ")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}
				//-新增记录循环结束-------------------
								
				//提交事务处理
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				
				bSuccess = true;
			}
			catch(Exception ex)
			{
				// A failure on any row rolls back all inserts made by this call, and false is
				// returned.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			
			return bSuccess;
		}
	}
}
