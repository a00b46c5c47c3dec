/*
 * Maps the u_kind table, a set of kind records with a name, a parent kind key, three free
 * attributes and a description, to a business object. Single-record methods work on the object's
 * properties, so callers set KINDID (or IDValue) before Retrieve, Update or Delete. UpdateRows and
 * InsertRows run a DataView's rows as statements inside one transaction. Keys for new records come
 * from NewID, which either returns a preset value once or asks the database through
 * GetNewId("u_kind"). Database errors are caught inside the methods, sent to FireBusinessError and
 * turned into null, false or -1 results.
 */
using System;
using System.Data;
using System.Collections;

namespace etier.business.bo
{
	public class DefaultKindBO:etier.business.bi.DefaultKindBI, BusinessInterface{
		#region class member
		
	//大类编号
		private string kindid;
	//大类名称
		private string kindname;
	//上级大类编号
		private string parentkindid;
	//自定义属性一
		private string attr1;
	//自定义属性二
		private string attr2;
	//自定义属性三
		private string attr3;
	//描述
		private string description;
		
		#endregion
		#region	异常处理
		
		/// <summary>
		/// Preset key for the next NewID read only. While it is null, NewID fetches a key from the
		/// database instead.
		/// </summary>
		private string newid = null;
		/// <summary>
		/// 触发异常
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Controls whether QueryByCondition sets Chinese captions on its columns; true unless
		/// changed.
		/// </summary>
		private bool bChinese = true;
		public DefaultKindBO()
		{
			// Because ProcessException raises the event without checking for null, this
			// subscription must stay in place for error reporting to work.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		/// <summary>
		/// 调用触发异常
		/// </summary>
		/// <param name="strOperateInfo">出错操作描述</param>
		/// <param name="strErrMsg">出错消息</param>
		protected void ProcessException( string strOperateInfo, string strErrMsg )
		{
			// Handlers run synchronously here, before the calling method continues to its failure
			// return value.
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
		///大类编号
		///</summary>
		public string KINDID {
			set {
			 kindid = value;
			}
			get {
				return kindid;
			}
		}

	///<summary>
		///大类名称
		///</summary>
		public string KINDNAME {
			set {
			 kindname = value;
			}
			get {
				return kindname;
			}
		}

	///<summary>
		///上级大类编号
		///</summary>
		public string PARENTKINDID {
			set {
			 parentkindid = value;
			}
			get {
				return parentkindid;
			}
		}

	///<summary>
		///自定义属性一
		///</summary>
		public string ATTR1 {
			set {
			 attr1 = value;
			}
			get {
				return attr1;
			}
		}

	///<summary>
		///自定义属性二
		///</summary>
		public string ATTR2 {
			set {
			 attr2 = value;
			}
			get {
				return attr2;
			}
		}

	///<summary>
		///自定义属性三
		///</summary>
		public string ATTR3 {
			set {
			 attr3 = value;
			}
			get {
				return attr3;
			}
		}

	///<summary>
		///描述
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
				// The same field as KINDID under the name the batch delete pass uses.
				return kindid;
			}
			set 
			{
				kindid = value;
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
					// Each read with no preset value costs a database call and returns a new key,
					// so store the result instead of reading NewID again.
					return etier.db.DBAccessFactory.GetDBAccess().GetNewId("u_kind");
				}
				else//采用手工生成编号
				{
					string tmp = newid;
					// Reset after one use. For example, if NewID is set to "K9", the first read
					// gives "K9" and the second read falls back to GetNewId.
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
			// Returned as null when the query throws.
			DataView dv = null;
			string strSql;
			try
			{
				strSql = "SELECT kindid,kindname,parentkindid,attr1,attr2,attr3,description FROM u_kind";
				// Without a condition the query has no WHERE clause and returns all of u_kind; a
				// condition is pasted after " WHERE " unchanged.
				if( strWhere != null && strWhere.Length!=0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView( strSql, "u_kind" );
				// Captions affect display only; code must still index columns by their English
				// names.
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
				// Uses the current KINDID as the lookup key.
				strSql = "SELECT kindid,kindname,parentkindid,attr1,attr2,attr3,description FROM u_kind WHERE kindid='" + etier.util.StringConvert.ToSqlString( KINDID ) + "'";
				objects = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord( strSql );
				// A null result, meaning no row was found, returns false and leaves all seven
				// properties untouched.
				if( objects != null )
				{
					// Values are read by position in the SELECT list, 0 for kindid through 6 for
					// description.
					KINDID= objects[0].ToString();
					KINDNAME= objects[1].ToString();
					PARENTKINDID= objects[2].ToString();
					ATTR1= objects[3].ToString();
					ATTR2= objects[4].ToString();
					ATTR3= objects[5].ToString();
					DESCRIPTION= objects[6].ToString();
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
				strSql = "SELECT COUNT(*) FROM u_kind";
				if( strWhere != null && strWhere.Length!=0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				objects = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord( strSql );
				if( objects != null )
				{
					// The single COUNT(*) value arrives in the first slot of the record.
					return System.Convert.ToInt32( objects[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			// -1 signals either an error or no returned record, which a non-negative count can
			// never be confused with.
			return -1;
		}
		/// <summary>
		/// 根据大类编号删除一条记录
		/// </summary>
		/// <returns>成功标志,true为成功，false为失败</returns>
		public virtual bool Delete()
		{
			bool bSuccess = false;
			// Without a key no statement runs and no error is reported; the method just returns
			// false.
			if( KINDID != null && KINDID.Length != 0 )
			{
				string strSql;
				try
				{
					strSql = "DELETE FROM u_kind WHERE kindid='" + etier.util.StringConvert.ToSqlString( KINDID ) + "'";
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
		/// 根据条件删除u_kind记录
		/// </summary>
		/// <returns>成功标志,true为成功，false为失败</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bSuccess = false;
			string strSql;
			try
			{
				strSql = "DELETE FROM u_kind";
				// A null or empty condition produces a bare DELETE FROM u_kind, which removes
				// every row.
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
		/// 将对象的属性插入或更新到u_kind表，关键字或
		/// ID属性不为空则为更新，否则为新增
		/// </summary>
		/// <returns>成功标志,true为成功，false为失败</returns>
		public virtual bool Update()
		{
			bool bSuccess = false;
			// Update becomes Insert when the key is null or only whitespace.
			if(KINDID == null || KINDID.Trim().Length == 0)
			{
				return Insert();
			}
			string strSql;
			strSql = "UPDATE u_kind SET ";
			// This branch is always taken once Insert has been ruled out, so kindid=... leads the
			// SET list and each later field begins with a comma.
			if( KINDID != null  && KINDID.Trim().Length != 0)
			{
				strSql = strSql + "kindid='" + etier.util.StringConvert.ToSqlString( KINDID ) + "'";
			}
			if( KINDNAME != null )
			{
				strSql += ",";
				strSql = strSql + "kindname='" + etier.util.StringConvert.ToSqlString( KINDNAME ) + "'";
			}
			// PARENTKINDID is set only when it has non-blank text, so Update cannot blank it.
			// KINDNAME, the attributes and the description are set whenever they are non-null,
			// even if empty.
			if( PARENTKINDID != null  && PARENTKINDID.Trim().Length != 0)
			{
				strSql += ",";
				strSql = strSql + "parentkindid='" + etier.util.StringConvert.ToSqlString( PARENTKINDID ) + "'";
			}
			if( ATTR1 != null )
			{
				strSql += ",";
				strSql = strSql + "attr1='" + etier.util.StringConvert.ToSqlString( ATTR1 ) + "'";
			}
			if( ATTR2 != null )
			{
				strSql += ",";
				strSql = strSql + "attr2='" + etier.util.StringConvert.ToSqlString( ATTR2 ) + "'";
			}
			if( ATTR3 != null )
			{
				strSql += ",";
				strSql = strSql + "attr3='" + etier.util.StringConvert.ToSqlString( ATTR3 ) + "'";
			}
			if( DESCRIPTION != null )
			{
				strSql += ",";
				strSql = strSql + "description='" + etier.util.StringConvert.ToSqlString( DESCRIPTION ) + "'";
			}
			// Example: with KINDID "K1", KINDNAME "Tools", PARENTKINDID "" and the rest null, this
			// gives UPDATE u_kind SET kindid='K1',kindname='Tools' WHERE kindid='K1'.
			strSql = strSql + " WHERE kindid='" + etier.util.StringConvert.ToSqlString( KINDID ) + "'";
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
				// Only columns listed in KindEnColumn.Columns that the view's table also has are
				// used, in that list's order.
				for(i=0; i<etier.business.bi.KindEnColumn.Columns.Length; i++)
				{
					if( dv.Table.Columns[etier.business.bi.KindEnColumn.Columns[i]] != null)
					{
						strColumns.Add(etier.business.bi.KindEnColumn.Columns[i]) ;
					}
				}
				// The three passes below share one transaction. Any exception sends control to the
				// catch, which ends the transaction with false.
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				//对修改过的记录更新
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strSql;
				// With the ModifiedCurrent filter, dv.Count and dv[i] cover just the edited rows
				// in their current values.
				for(i=0 ; i<dv.Count; i++)
				{
					// Rows whose current key is blank are skipped.
					if(dv[i]["kindid"].ToString().Trim().Length == 0)
					{
						continue;
					}
					strSql = "UPDATE u_kind SET ";
					for(int j=0; j<strColumns.Count;j++)
					{
						if(j>0)
						{
							strSql = strSql + ",";
						}
						// Blank or whitespace-only cells are set to SQL null; other cells are
						// trimmed before quoting.
						if(dv[i][strColumns[j].ToString()].ToString().Trim().Length == 0)
						{
						strSql = strSql + strColumns[j] +"=null";
						}
						else
						{
						strSql = strSql + strColumns[j] + "='" + etier.util.StringConvert.ToSqlString(dv[i][strColumns[j].ToString()].ToString().Trim()) + "'";
						}
					}
					// The WHERE clause uses the key's original version. If the key itself was
					// edited from "K1" to "K2", the statement still finds the record stored as
					// "K1" and its SET list writes "K2".
					strSql = strSql + " WHERE kindid='" + etier.util.StringConvert.ToSqlString(dv[i].Row["kindid", DataRowVersion.Original].ToString()) + "'";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery( strSql );
				}
				//新增的记录插入表
				dv.RowStateFilter = DataViewRowState.Added;
				for(i=0 ; i<dv.Count; i++)
				{
					strSql = "INSERT INTO u_kind (";
					for(int j=0; j<strColumns.Count;j++)
					{
						if(j>0)
						{
							strSql = strSql + ",";
						}
						strSql = strSql + strColumns[j];
					}
					strSql = strSql + ") VALUES (";
					// An added row without a key gets one from NewID, written into the row before
					// its values are read. The new key is therefore part of the INSERT and stays
					// in the row afterwards.
					if(dv[i]["kindid"].ToString().Length == 0)
					{
						dv[i]["kindid"] = NewID;
					}
					for(int j=0; j<strColumns.Count;j++)
					{
						if(j>0)
						{
							strSql = strSql + ",";
						}
						// Blank cells become SQL null here too, but non-blank values keep their
						// surrounding spaces.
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
				// Deleted rows are visible only through this filter, and their cells return the
				// values from before deletion.
				for(i=0 ; i<dv.Count; i++)
				{
					// Overwrites this object's KINDID with each deleted row's key; after the call
					// it holds the last one processed.
					IDValue = dv[i]["kindid"].ToString();
					// Any false from Delete throws, including a row whose key is empty, so the
					// whole batch ends the transaction with false in that case.
					if(!Delete())
					{
						throw new Exception("删除记录失败");
					}
				}
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				bSuccess = true;
			}
			catch(Exception e)
			{
				// The transaction is ended with false before FireBusinessError is raised.
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Runs after both paths and switches the view back to all current rows, whatever
			// filter it had on entry.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bSuccess;
		}
		
		/// <summary>
		/// 将对象的属性插入u_kind表
		/// </summary>
		/// <returns>成功标志,true为成功，false为失败</returns>
		public virtual bool Insert()
		{
			bool bSuccess = false;
			// Any existing KINDID is replaced by NewID, so a preset value is consumed or a new key
			// is fetched.
			KINDID = NewID;
			string strSql;
			strSql = "INSERT INTO u_kind(";
			string strSqlValue = ") VALUES (";
			if( KINDID != null  && KINDID.Trim().Length != 0)
			{
				strSql = strSql + "kindid";
				strSqlValue = strSqlValue + "'" + etier.util.StringConvert.ToSqlString( KINDID ) + "'";
			}
			if( KINDNAME != null )
			{
				strSql += ",";
				strSqlValue += ",";
				strSql = strSql + "kindname" ;
				strSqlValue = strSqlValue + "'" + etier.util.StringConvert.ToSqlString( KINDNAME ) + "'";
			}
			// PARENTKINDID is left out of the statement when blank, so the column takes whatever
			// the database gives it for a missing value.
			if( PARENTKINDID != null  && PARENTKINDID.Trim().Length != 0)
			{
				strSql += ",";
				strSqlValue += ",";
				strSql = strSql + "parentkindid";
				strSqlValue = strSqlValue + "'" + etier.util.StringConvert.ToSqlString( PARENTKINDID ) + "'";
			}
			if( ATTR1 != null )
			{
				strSql += ",";
				strSqlValue += ",";
				strSql = strSql + "attr1" ;
				strSqlValue = strSqlValue + "'" + etier.util.StringConvert.ToSqlString( ATTR1 ) + "'";
			}
			if( ATTR2 != null )
			{
				strSql += ",";
				strSqlValue += ",";
				strSql = strSql + "attr2" ;
				strSqlValue = strSqlValue + "'" + etier.util.StringConvert.ToSqlString( ATTR2 ) + "'";
			}
			if( ATTR3 != null )
			{
				strSql += ",";
				strSqlValue += ",";
				strSql = strSql + "attr3" ;
				strSqlValue = strSqlValue + "'" + etier.util.StringConvert.ToSqlString( ATTR3 ) + "'";
			}
			if( DESCRIPTION != null )
			{
				strSql += ",";
				strSqlValue += ",";
				strSql = strSql + "description" ;
				strSqlValue = strSqlValue + "'" + etier.util.StringConvert.ToSqlString( DESCRIPTION ) + "'";
			}
			// Example: with new key "K2", KINDNAME "Tools", ATTR1 "" and the rest null, this gives
			// INSERT INTO u_kind(kindid,kindname,attr1) VALUES ('K2','Tools','').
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
		/// 将传进来的DataView数据集的数据插入u_kind
		/// </summary>
		/// <param name="dv">DataView数据集</param>
		/// <returns>成功标志,true为成功，false为失败</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bSuccess = false;
			try
			{
				ArrayList strColumns = new ArrayList();
				// Same column intersection as UpdateRows, in the order of KindEnColumn.Columns.
				for(int i=0; i<etier.business.bi.KindEnColumn.Columns.Length; i++)
				{
					if( dv.Table.Columns[etier.business.bi.KindEnColumn.Columns[i]] != null)
					{
						strColumns.Add(etier.business.bi.KindEnColumn.Columns[i]) ;
					}
				}
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				{
					string strSql;
					// Every row the view currently shows is inserted, regardless of its row state.
					for(int i=0; i<dv.Count; i++)
					{
						strSql = "INSERT INTO u_kind (";
						for(int j=0; j<strColumns.Count;j++)
						{
							if(j>0)
							{
								strSql = strSql + ",";
							}
							strSql = strSql + strColumns[j];
						}
						strSql = strSql + ") VALUES (";
						// An empty cell comes back as DBNull, whose ToString() is empty, so the
						// second test is what fills in a key for it.
						if( dv[i]["kindid"] == null || dv[i]["kindid"].ToString().Length == 0)
						{
							dv[i]["kindid"] = NewID;
						}
						for(int j=0; j<strColumns.Count;j++)
						{
							if(j>0)
							{
								strSql = strSql + ",";
							}
							// Blank cells go in as SQL null; other values are quoted as they are,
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
				// All inserted rows commit together. If any INSERT throws, the catch ends the
				// transaction with false.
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
