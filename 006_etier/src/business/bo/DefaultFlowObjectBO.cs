/*
 * Maps the u_flowobject table to a business object. Five string properties hold one record, and
 * the methods turn those properties, or the rows of a DataView, into SQL text run through the
 * database access object returned by DBAccessFactory. The single-record methods (Retrieve, Update,
 * Insert, Delete) read and write the object's own properties, so callers set FLOWOBJECTID or the
 * other fields before calling. UpdateRows and InsertRows walk a DataView inside one transaction.
 * The database calls sit in try blocks that report errors through FireBusinessError and return
 * null, false or -1 instead of rethrowing.
 */
using System;
using System.Data;
using System.Collections;

namespace etier.business.bo
{
	public class DefaultFlowObjectBO:etier.business.bi.DefaultFlowObjectBI, BusinessInterface{
		#region class member
		
	//流程对象编号
		private string flowobjectid;
	//流程编号
		private string flowid;
	//流程对象主键
		private string flowobjectkey;
	//状态
		private string status;
	//备注
		private string description;
		
		#endregion
		#region	异常处理
		
		/// <summary>
		/// One-shot key override for NewID. While it is null, NewID asks the database for a key.
		/// Once it is set, the next read returns it and resets it to null.
		/// </summary>
		private string newid = null;
		/// <summary>
		/// 触发异常
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Read by QueryByCondition to decide whether the result columns get Chinese captions;
		/// starts as true.
		/// </summary>
		private bool bChinese = true;
		public DefaultFlowObjectBO()
		{
			// ProcessException invokes the event with no null check, so at least one handler must
			// stay attached; this default logger provides it from construction on.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		/// <summary>
		/// 调用触发异常
		/// </summary>
		/// <param name="strOperateInfo">出错操作描述</param>
		/// <param name="strErrMsg">出错消息</param>
		protected void ProcessException( string strOperateInfo, string strErrMsg )
		{
			// Raises the event synchronously, so every subscriber runs before the failing method
			// returns its null, false or -1 result.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg, strOperateInfo)	) ;
		}
		/// <summary>
		/// 出现异常的默认打印方法
		/// </summary>
		protected void OnFireBusinessError( object sender, BusinessErrorEventArgs e )
		{
			//写入错误日志
			Log.AddLog(e.ErrMsg);
		}
		#endregion
		#region class public function

	///<summary>
		///流程对象编号
		///</summary>
		public string FLOWOBJECTID {
			set {
			 flowobjectid = value;
			}
			get {
				return flowobjectid;
			}
		}

	///<summary>
		///流程编号
		///</summary>
		public string FLOWID {
			set {
			 flowid = value;
			}
			get {
				return flowid;
			}
		}

	///<summary>
		///流程对象主键
		///</summary>
		public string FLOWOBJECTKEY {
			set {
			 flowobjectkey = value;
			}
			get {
				return flowobjectkey;
			}
		}

	///<summary>
		///状态
		///</summary>
		public string STATUS {
			set {
			 status = value;
			}
			get {
				return status;
			}
		}

	///<summary>
		///备注
		///</summary>
		public string DESCRIPTION {
			set {
			 description = value;
			}
			get {
				return description;
			}
		}
		/// <summary>
		/// 是否返回中文版属性名Caption,默认为true
		/// </summary>
		/// <returns>无</returns>
		public bool IsShowChineseColumnName
		{
			set{
				bChinese = value;
			}
			get{
				return bChinese;
			}
		}
		
		/// <summary>
		/// 主键
		/// </summary>
		public string IDValue
		{
			get 
			{
				// Another name for the same field behind FLOWOBJECTID; UpdateRows sets it before
				// each Delete call.
				return flowobjectid;
			}
			set 
			{
				flowobjectid = value;
			}
		}
		
		/// <summary>
		/// 获取新生成的编号
		/// </summary>
		public string NewID
		{
			get
			{
				if(newid == null)//调用数据库自动生成
				{
					// With no preset value, each read makes a new database call, so read NewID
					// once and keep the result rather than reading it twice.
					return etier.db.DBAccessFactory.GetDBAccess().GetNewId("u_flowobject");
				}
				else//采用手工生成编号
				{
					string tmp = newid;
					// Clearing the field makes a preset key single-use: after NewID is set to
					// "A1", the first read returns "A1" and the next read goes back to GetNewId.
					newid = null;
					return tmp;
				}
			}
			set{ newid = value; }
		}
		
		/// <summary>
		/// 根据条件检索数据集
		/// </summary>
		/// <param name="strWhere">检索条件,如果是null或空串，则无条件检索</param>
		/// <returns>DataView数据集</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			// Stays null if anything below throws, so on error callers get null rather than an
			// empty view.
			DataView dv = null;
			string strSql;
			try
			{
				strSql = "SELECT flowobjectid,flowid,flowobjectkey,status,description FROM u_flowobject";
				// A null or empty strWhere leaves the statement without a WHERE clause and returns
				// the whole table; any other text is appended as-is after " WHERE ".
				if( strWhere != null && strWhere.Length!=0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView( strSql, "u_flowobject" );
				// Only the display captions change; the column names used by code and SQL stay the
				// same.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["flowobjectid"].Caption = "流程对象编号";
					dv.Table.Columns["flowid"].Caption = "流程编号";
					dv.Table.Columns["flowobjectkey"].Caption = "流程对象主键";
					dv.Table.Columns["status"].Caption = "状态";
					dv.Table.Columns["description"].Caption = "备注";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}
		/// <summary>
		/// 检索某个ID对应的记录,主键的值由对象的属性传入
		/// </summary>
		/// <returns>成功标志,true为成功，false为失败</returns>
		public virtual bool Retrieve()
		{
			bool bSuccess = false;
			string strSql;
			object[] objects;
			try
			{
				// Looks the row up by the current FLOWOBJECTID, so set that property (or IDValue)
				// before calling.
				strSql = "SELECT flowobjectid,flowid,flowobjectkey,status,description FROM u_flowobject WHERE flowobjectid='" + etier.util.StringConvert.ToSqlString( FLOWOBJECTID ) + "'";
				objects = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord( strSql );
				// When no row comes back, the properties keep their previous values and the method
				// returns false.
				if( objects != null )
				{
					// The indexes follow the SELECT list order, from 0 for flowobjectid to 4 for
					// description.
					FLOWOBJECTID= objects[0].ToString();
					FLOWID= objects[1].ToString();
					FLOWOBJECTKEY= objects[2].ToString();
					STATUS= objects[3].ToString();
					DESCRIPTION= objects[4].ToString();
					bSuccess = true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bSuccess;
		}
		
		/// <summary>
		/// 根据条件返回满足条件的记录数
		/// </summary>
		/// <param name="strWhere">检索条件,如果是null或空串，则无条件检索</param>
		/// <returns>条数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			string strSql;
			object[] objects;
			try
			{
				strSql = "SELECT COUNT(*) FROM u_flowobject";
				if( strWhere != null && strWhere.Length!=0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				objects = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord( strSql );
				if( objects != null )
				{
					// COUNT(*) yields a single value, read from the first column of the one
					// returned record.
					return System.Convert.ToInt32( objects[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			// -1 is returned both after an error and when no record comes back; a real count is
			// never negative.
			return -1;
		}
		/// <summary>
		/// 根据流程对象编号删除一条记录
		/// </summary>
		/// <returns>成功标志,true为成功，false为失败</returns>
		public virtual bool Delete()
		{
			bool bSuccess = false;
			// A null or empty key skips the database and returns false without raising
			// FireBusinessError; UpdateRows depends on this for rows without a key.
			if( FLOWOBJECTID != null && FLOWOBJECTID.Length != 0 )
			{
				string strSql;
				try
				{
					strSql = "DELETE FROM u_flowobject WHERE flowobjectid='" + etier.util.StringConvert.ToSqlString( FLOWOBJECTID ) + "'";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery( strSql );
					bSuccess = true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bSuccess;
		}
		/// <summary>
		/// 根据条件删除u_flowobject记录
		/// </summary>
		/// <returns>成功标志,true为成功，false为失败</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bSuccess = false;
			string strSql;
			try
			{
				strSql = "DELETE FROM u_flowobject";
				// With a null or empty strWhere the statement has no WHERE clause and removes
				// every row in u_flowobject.
				if( strWhere != null && strWhere.Length!=0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery( strSql );
				bSuccess = true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bSuccess;
		}
		/// <summary>
		/// 将对象的属性插入或更新到u_flowobject表，关键字或
		/// ID属性不为空则为更新，否则为新增
		/// </summary>
		/// <returns>成功标志,true为成功，false为失败</returns>
		public virtual bool Update()
		{
			bool bSuccess = false;
			// A null, empty or whitespace-only key turns the call into Insert, which assigns a new
			// key.
			if(FLOWOBJECTID == null || FLOWOBJECTID.Trim().Length == 0)
			{
				return Insert();
			}
			string strSql;
			strSql = "UPDATE u_flowobject SET ";
			// Past the Insert branch this test always holds, so the SET list starts with
			// flowobjectid assigned to itself and each later field can begin with a comma.
			if( FLOWOBJECTID != null  && FLOWOBJECTID.Trim().Length != 0)
			{
				strSql = strSql + "flowobjectid='" + etier.util.StringConvert.ToSqlString( FLOWOBJECTID ) + "'";
			}
			// FLOWID is written only when it holds non-blank text, so Update cannot clear it. The
			// next three fields are written whenever they are non-null, including empty strings.
			if( FLOWID != null  && FLOWID.Trim().Length != 0)
			{
				strSql += ",";
				strSql = strSql + "flowid='" + etier.util.StringConvert.ToSqlString( FLOWID ) + "'";
			}
			if( FLOWOBJECTKEY != null )
			{
				strSql += ",";
				strSql = strSql + "flowobjectkey='" + etier.util.StringConvert.ToSqlString( FLOWOBJECTKEY ) + "'";
			}
			if( STATUS != null )
			{
				strSql += ",";
				strSql = strSql + "status='" + etier.util.StringConvert.ToSqlString( STATUS ) + "'";
			}
			if( DESCRIPTION != null )
			{
				strSql += ",";
				strSql = strSql + "description='" + etier.util.StringConvert.ToSqlString( DESCRIPTION ) + "'";
			}
			// Example: with FLOWOBJECTID "X", FLOWID "F1", STATUS "" and the rest null, this
			// builds UPDATE u_flowobject SET flowobjectid='X',flowid='F1',status='' WHERE
			// flowobjectid='X'.
			strSql = strSql + " WHERE flowobjectid='" + etier.util.StringConvert.ToSqlString( FLOWOBJECTID ) + "'";
			try
			{
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery( strSql );
				bSuccess = true;
			}
			catch(Exception e)
			{
				ProcessException("更新记录失败",e.Message);
			}
			return bSuccess;
		}
		/// <summary>
		/// 根据表的rowstate状态属性，将传进来的DataView数据集的数据更新至数据库
		/// </summary>
		/// <param name="dv">DataView数据集</param>
		/// <returns>成功标志,true为成功，false为失败</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bSuccess = false;
			try
			{
				ArrayList strColumns = new ArrayList();
				int i;
				// Keeps the names from FlowObjectEnColumn.Columns that also exist in the view's
				// table, in that list's order. The UPDATE and INSERT statements below use only
				// these columns.
				for(i=0; i<etier.business.bi.FlowObjectEnColumn.Columns.Length; i++)
				{
					if( dv.Table.Columns[etier.business.bi.FlowObjectEnColumn.Columns[i]] != null)
					{
						strColumns.Add(etier.business.bi.FlowObjectEnColumn.Columns[i]) ;
					}
				}
				// Everything up to EndTransaction(true) runs in one transaction. The catch ends it
				// with false, so a failure in any of the three passes ends the transaction that
				// way.
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				//对修改过的记录更新
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strSql;
				// The view now shows only modified rows in their current version, so dv.Count and
				// dv[i] walk just those rows.
				for(i=0 ; i<dv.Count; i++)
				{
					// Modified rows with a blank key are skipped, because the WHERE clause needs a
					// key to find the record.
					if(dv[i]["flowobjectid"].ToString().Trim().Length == 0)
					{
						continue;
					}
					strSql = "UPDATE u_flowobject SET ";
					for(int j=0; j<strColumns.Count;j++)
					{
						if(j>0)
						{
							strSql = strSql + ",";
						}
						// A blank or whitespace-only cell is written as SQL null; other values are
						// trimmed and then quoted.
						if(dv[i][strColumns[j].ToString()].ToString().Trim().Length == 0)
						{
						strSql = strSql + strColumns[j] +"=null";
						}
						else
						{
						strSql = strSql + strColumns[j] + "='" + etier.util.StringConvert.ToSqlString(dv[i][strColumns[j].ToString()].ToString().Trim()) + "'";
						}
					}
					// The key comes from the row's current version, so the statement targets the
					// record whose key equals the value now in the row.
					strSql = strSql + " WHERE flowobjectid='" + etier.util.StringConvert.ToSqlString(dv[i]["flowobjectid"].ToString()) + "'";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery( strSql );
				}
				//新增的记录插入表
				dv.RowStateFilter = DataViewRowState.Added;
				for(i=0 ; i<dv.Count; i++)
				{
					strSql = "INSERT INTO u_flowobject (";
					for(int j=0; j<strColumns.Count;j++)
					{
						if(j>0)
						{
							strSql = strSql + ",";
						}
						strSql = strSql + strColumns[j];
					}
					strSql = strSql + ") VALUES (";
					// The generated key is written back into the row before its values are read.
					// It is then both inserted and visible to the caller afterwards.
					if(dv[i]["flowobjectid"].ToString().Length == 0)
					{
						dv[i]["flowobjectid"] = NewID;
					}
					for(int j=0; j<strColumns.Count;j++)
					{
						if(j>0)
						{
							strSql = strSql + ",";
						}
						// Blank cells become SQL null as in the update pass, but non-blank values
						// are inserted without trimming.
						if(dv[i][strColumns[j].ToString()].ToString().Trim().Length == 0)
						{
						strSql = strSql + "null";
						}
						else
						{
						strSql = strSql + "'" + etier.util.StringConvert.ToSqlString(dv[i][strColumns[j].ToString()].ToString()) + "'";
						}
					}
					strSql = strSql + ")";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery( strSql );
				}
				//删除的记录处理
				dv.RowStateFilter = DataViewRowState.Deleted ;
				// Under the Deleted filter the view exposes each removed row's original values,
				// which is where the key is read from.
				for(i=0 ; i<dv.Count; i++)
				{
					// Setting IDValue overwrites this object's FLOWOBJECTID, so after the call it
					// holds the last key processed here.
					IDValue = dv[i]["flowobjectid"].ToString();
					// Delete catches its own errors and returns false, so a false is turned back
					// into an exception to reach the rollback path. A row with an empty key also
					// makes Delete return false, but the length test lets it through.
					if(!Delete() && IDValue.Length != 0)
					{
						throw new Exception("删除记录失败");
					}
				}
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				bSuccess = true;
			}
			catch(Exception e)
			{
				// The transaction is ended with false before the error is reported to
				// FireBusinessError handlers.
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Runs on both success and failure and leaves the view showing all current rows; a
			// filter the caller had set before the call is not restored.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bSuccess;
		}
		
		/// <summary>
		/// 将对象的属性插入u_flowobject表
		/// </summary>
		/// <returns>成功标志,true为成功，false为失败</returns>
		public virtual bool Insert()
		{
			bool bSuccess = false;
			// Always replaces FLOWOBJECTID with NewID, which uses a preset value or fetches a
			// fresh key, so any key already on the object is discarded.
			FLOWOBJECTID = NewID;
			string strSql;
			strSql = "INSERT INTO u_flowobject(";
			string strSqlValue = ") VALUES (";
			// The column list and the value list are built in step. Each field after the first
			// adds a leading comma to both.
			if( FLOWOBJECTID != null  && FLOWOBJECTID.Trim().Length != 0)
			{
				strSql = strSql + "flowobjectid";
				strSqlValue = strSqlValue + "'" + etier.util.StringConvert.ToSqlString( FLOWOBJECTID ) + "'";
			}
			if( FLOWID != null  && FLOWID.Trim().Length != 0)
			{
				strSql += ",";
				strSqlValue += ",";
				strSql = strSql + "flowid";
				strSqlValue = strSqlValue + "'" + etier.util.StringConvert.ToSqlString( FLOWID ) + "'";
			}
			if( FLOWOBJECTKEY != null )
			{
				strSql += ",";
				strSqlValue += ",";
				strSql = strSql + "flowobjectkey" ;
				strSqlValue = strSqlValue + "'" + etier.util.StringConvert.ToSqlString( FLOWOBJECTKEY ) + "'";
			}
			if( STATUS != null )
			{
				strSql += ",";
				strSqlValue += ",";
				strSql = strSql + "status" ;
				strSqlValue = strSqlValue + "'" + etier.util.StringConvert.ToSqlString( STATUS ) + "'";
			}
			if( DESCRIPTION != null )
			{
				strSql += ",";
				strSqlValue += ",";
				strSql = strSql + "description" ;
				strSqlValue = strSqlValue + "'" + etier.util.StringConvert.ToSqlString( DESCRIPTION ) + "'";
			}
			// Example: with new key "K", FLOWID "F1", STATUS "" and the rest null, this builds
			// INSERT INTO u_flowobject(flowobjectid,flowid,status) VALUES ('K','F1','').
			strSql = strSql + strSqlValue + ")";
			try
			{
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery( strSql );
				bSuccess = true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return bSuccess;
		}
		/// <summary>
		/// 将传进来的DataView数据集的数据插入u_flowobject
		/// </summary>
		/// <param name="dv">DataView数据集</param>
		/// <returns>成功标志,true为成功，false为失败</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bSuccess = false;
			try
			{
				ArrayList strColumns = new ArrayList();
				// Builds the same column intersection as UpdateRows, in the order of
				// FlowObjectEnColumn.Columns.
				for(int i=0; i<etier.business.bi.FlowObjectEnColumn.Columns.Length; i++)
				{
					if( dv.Table.Columns[etier.business.bi.FlowObjectEnColumn.Columns[i]] != null)
					{
						strColumns.Add(etier.business.bi.FlowObjectEnColumn.Columns[i]) ;
					}
				}
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				{
					string strSql;
					// Inserts each row visible under the view's current RowStateFilter, whatever
					// its row state, so unchanged rows shown by the view are inserted too.
					for(int i=0; i<dv.Count; i++)
					{
						strSql = "INSERT INTO u_flowobject (";
						for(int j=0; j<strColumns.Count;j++)
						{
							if(j>0)
							{
								strSql = strSql + ",";
							}
							strSql = strSql + strColumns[j];
						}
						strSql = strSql + ") VALUES (";
						// The row view returns DBNull rather than null for an empty cell.
						// DBNull.ToString() is empty, so the length test is what catches that
						// case.
						if( dv[i]["flowobjectid"] == null || dv[i]["flowobjectid"].ToString().Length == 0)
						{
							dv[i]["flowobjectid"] = NewID;
						}
						for(int j=0; j<strColumns.Count;j++)
						{
							if(j>0)
							{
								strSql = strSql + ",";
							}
							// Blank cells are inserted as SQL null; other values are quoted
							// without trimming.
							if(dv[i][strColumns[j].ToString()].ToString().Trim().Length == 0)
							{
							strSql = strSql + "null";
							}
							else
							{
							strSql = strSql + "'" + etier.util.StringConvert.ToSqlString(dv[i][strColumns[j].ToString()].ToString()) + "'";
							}
						}
						strSql = strSql + ")";
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery( strSql );
					}
				}
				// The rows are committed together. If any INSERT throws, the catch ends the
				// transaction with false instead.
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				bSuccess = true;
			}
			catch(Exception e)
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bSuccess;
		}
		#endregion
	}
}
