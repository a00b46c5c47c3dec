/*
 * Maps rows of the u_flow table onto four string properties and reads, counts, inserts, updates
 * and deletes them by building SQL text and sending it through the object returned by
 * DBAccessFactory.GetDBAccess(null). The single-record methods work on the properties: Retrieve
 * fills them from the row whose flowid equals FLOWID, Update writes them back or falls through to
 * Insert when FLOWID is blank, and Delete removes by FLOWID. The batch methods take a DataView,
 * keep the names from FlowEnColumn.Columns that the view's table actually has, and run one
 * statement per row between BeginTransaction and EndTransaction. Exceptions caught in the try
 * blocks go to ProcessException, which raises FireBusinessError so the message is logged, and the
 * caller sees only false, null or -1.
 */
namespace etier.business.bo
{
	using System;
	using etier.business.bi;
	using System.Data;
	using System.Collections;
	using etier.util;
	using etier.db;
	using etier.business.common;

	/// <summary>
	/// 类，FlowBO 管理数据库表“u_flow”的数据交互。
	/// </summary>
	public class DefaultFlowBO : DefaultFlowBI
	{
		/// <summary>
		/// Backs both FLOWID and IDValue, so setting either one changes the key that Retrieve,
		/// Update and Delete use.
		/// </summary>
		private string flowid;
		private string flowname;
		private string description;
		private string flowtype;
		/// <summary>
		/// One-shot preset for NewID: when set, the next read of NewID returns it and resets it to
		/// null; otherwise NewID asks the database for a fresh id.
		/// </summary>
		private string newid = null;

		public event BusinessErrorEventHandler FireBusinessError;
		private bool bChinese = true;
	
		/// <summary>
		/// 构造函数。
		/// </summary>
		public DefaultFlowBO()
		{
			// Subscribing here means FireBusinessError has a handler when ProcessException invokes
			// it; with no subscriber the event field would be null and the invocation would throw
			// NullReferenceException.
			this.FireBusinessError += new BusinessErrorEventHandler(this.OnFireBusinessError);
		}

		/// <summary>
		/// 捕获异常的方法。
		/// </summary>
		/// <param name="strOperateInfo">发生异常时的操作。</param>
		/// <param name="strErrMsg">发生异常时的错误信息。</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		/// <summary>
		/// 捕获处理异常事件的方法。
		/// </summary>
		/// <param name="sender">A parameter.</param>
		/// <param name="e">异常事件参数。</param>
		protected void OnFireBusinessError(Object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

		/// <summary>
		/// 属性，对应字段 'u_flow' 'FLOWID'，数据类型 'LONG'。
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
		/// 属性，对应字段 'u_flow' 'FLOWNAME'，数据类型 'USHORT STRING'。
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
		/// 属性，对应字段 'u_flow' 'DESCRIPTION'，数据类型 'SHORT STRING'。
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
		/// 属性，对应字段 'u_flow' 'FLOWTYPE'，数据类型 'SHORT STRING'。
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

		/// <summary>
		/// 属性，对应是否显示中文字段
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
		/// Same field as FLOWID; UpdateRows sets it before each Delete call so that Delete acts on
		/// the id of the deleted row.
		/// </summary>
		public string IDValue
		{
			get
			{
				return this.flowid;
			}
			set
			{
				this.flowid = value;
			}
		}

		public string NewID
		{
			get
			{
				// A read consumes the preset: after NewID = "7", the first read returns "7" and
				// the next read goes back to GetNewId("u_flow").
				if(newid == null)
					return DBAccessFactory.GetDBAccess(null).GetNewId("u_flow");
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
		
		/// <summary>
		/// Method for querying data with condition.
		/// </summary>
		/// <param name="strWhere">查询条件语句。</param>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			string strSql = "";

			try
			{
				strSql = "SELECT flowid,flowname,description,flowtype FROM u_flow";
				// A null or empty strWhere leaves out the WHERE clause, so every row of u_flow is
				// returned; otherwise the text is appended as given, e.g. "flowtype='A'" gives
				// "... FROM u_flow WHERE flowtype='A'".
				if (strWhere != null && strWhere.Length > 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"u_flow");
				// Captions change only the display text; the column names stay the English field
				// names that the other methods index by.
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["flowid"].Caption = "流程编号" ;
					dv.Table.Columns["flowname"].Caption = "流程名称" ;
					dv.Table.Columns["description"].Caption = "备注" ;
					dv.Table.Columns["flowtype"].Caption = "流程类型" ;
				}
			}
			catch (Exception ex)
			{
				// After a failure the result may be null, so callers should test it before use.
				ProcessException("检索数据集失败",ex.Message);
			}
			return dv;
		}

		public virtual bool Retrieve()
		{
			bool bRet=false;
			string strSql="";
			try
			{
				// FLOWID goes through StringConvert.ToSqlString before it is placed between the
				// quotes of the literal.
				strSql="SELECT flowid,flowname,description,flowtype FROM u_flow WHERE flowid='" + StringConvert.ToSqlString(this.FLOWID) + "'";
				object[] arrObj = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				// A null array means no matching row: the properties keep their old values and the
				// method returns false. Slots follow the SELECT column order, and a database NULL
				// becomes an empty string through DBNull.ToString.
				if(arrObj!=null)
				{
					this.FLOWID =(arrObj[0]).ToString();
					this.FLOWNAME =(arrObj[1]).ToString();
					this.DESCRIPTION =(arrObj[2]).ToString();
					this.FLOWTYPE =(arrObj[3]).ToString();
					bRet=true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			return bRet;
		}

		public virtual int GetCountByCondition(string strWhere)
		{
			string strSql="";
			try
			{
				strSql="SELECT COUNT(*) FROM u_flow";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql=strSql + " WHERE " +  strWhere;
				}
				object[] arrObj=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(arrObj!=null)
				{
					// Reads the single COUNT(*) value; the -1 below means no row or a caught
					// error, which callers can tell apart from a real count of 0.
					return (System.Convert.ToInt32((arrObj[0]).ToString()));
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return -1;
		}

		public virtual bool Delete()
		{
			bool bRet=false;
			// A null or empty FLOWID returns false without touching the database; this test does
			// not trim, so a FLOWID of spaces still sends a DELETE.
			if(this.FLOWID != null && this.FLOWID.Length > 0)
			{
				string strSql="";
				try
				{
					strSql="DELETE FROM u_flow WHERE flowid='" + StringConvert.ToSqlString(this.FLOWID) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					bRet=true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bRet;
		}

		/// <summary>
		/// With a null or empty strWhere the statement has no WHERE clause and removes every row of
		/// u_flow.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bRet=false;
			string strSql="";
			try
			{
				strSql="DELETE FROM u_flow";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql=strSql + " WHERE " +  strWhere;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bRet=true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bRet;
		}

		public virtual bool Update()
		{
			bool bRet=false;
			// A non-blank FLOWID is treated as an existing row and updated; a null or all-space
			// FLOWID goes to Insert, which assigns a new id.
			if(this.FLOWID != null && this.FLOWID.Trim().Length > 0)
			{
				string strSql="" ;
				strSql="UPDATE u_flow SET ";

				// This repeats the outer test, so it always holds here: SET always opens with
				// flowid, and each later column can safely be prefixed with a comma.
				if (this.FLOWID != null && this.FLOWID.Trim().Length > 0)
				{
					strSql = strSql + "flowid='" + StringConvert.ToSqlString(this.FLOWID) + "'";
				}

				// Null properties are left out of SET so their columns keep their stored values,
				// while an empty string is written. Example: FLOWID "5", FLOWNAME "x", the rest
				// null gives UPDATE u_flow SET flowid='5',flowname='x' WHERE flowid='5'.
				if (this.FLOWNAME != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "flowname='" + StringConvert.ToSqlString(this.FLOWNAME) + "'";
				}

				if (this.DESCRIPTION != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "description='" + StringConvert.ToSqlString(this.DESCRIPTION) + "'";
				}

				if (this.FLOWTYPE != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "flowtype='" + StringConvert.ToSqlString(this.FLOWTYPE) + "'";
				}
				strSql = strSql + " WHERE flowid='" + StringConvert.ToSqlString(this.FLOWID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					bRet=true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				bRet= Insert();
			}
			return bRet;
		}

		/// <summary>
		/// Applies a view's pending changes in one transaction: edited rows as UPDATEs, added rows
		/// as INSERTs and deleted rows through Delete; any exception rolls everything back with
		/// EndTransaction(false).
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bRet=false;
			try
			{
				ArrayList arrAllCol=new ArrayList();

				// Only names that appear both in FlowEnColumn.Columns and in the view's table are
				// written, so a view built with fewer columns touches just those columns.
				for (int i=0;i<FlowEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[FlowEnColumn.Columns[i]]!=null)
					{
						arrAllCol.Add(FlowEnColumn.Columns[i]);
					}
				}

				DBAccessFactory.GetDBAccess(null).BeginTransaction();

				//更改的数据集
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strSql;
				// With the ModifiedCurrent filter the view shows the current values of edited rows
				// only; rows whose flowid is blank are skipped.
				for(int i=0;i<dv.Count;i++)
				{	
					if (dv[i]["flowid"].ToString().Trim().Length>0) 
					{
						strSql="UPDATE u_flow SET ";	
						for(int j=0;j<arrAllCol.Count;j++)
						{
							if(j>0)
								strSql+=",";
							// Blank or whitespace-only cells are written as SQL null; all other
							// values are trimmed before quoting.
							if(dv[i][arrAllCol[j].ToString()].ToString().Trim().Length==0) 
							{
								strSql+=arrAllCol[j] + "=null";
							}
							else
							{
								strSql+=arrAllCol[j] + "='" + StringConvert.ToSqlString(dv[i][arrAllCol[j].ToString()].ToString().Trim()) + "'";
							}
						}
						strSql+=" WHERE flowid='"+StringConvert.ToSqlString(dv[i]["flowid"].ToString())+"'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}
			
				//新增的数据集
				dv.RowStateFilter = DataViewRowState.Added ;
				for(int i=0; i<dv.Count; i++)
				{
					strSql="INSERT INTO u_flow (";
					for(int j=0;j<arrAllCol.Count;j++)
					{
						if(j>0)
							strSql+=",";
						strSql+=arrAllCol[j];
					}
					strSql+=") VALUES (";
	
					// An added row with an empty flowid takes an id from NewID, which calls
					// GetNewId once per row unless a preset is pending, and the id is written back
					// into the row.
					if(dv[i]["flowid"].ToString().Length==0)
					{
						dv[i]["flowid"]=NewID;
					}
					for(int j=0;j<arrAllCol.Count;j++)
					{
						if(j>0)
							strSql+=",";
					
						if(dv[i][arrAllCol[j].ToString()].ToString().Trim().Length==0) 
						{
							strSql+="null" ;
						}
						else
						{
							// Blank detection trims the value, but the quoted value itself is
							// written untrimmed, unlike in the update branch.
							strSql+="'" + StringConvert.ToSqlString(dv[i][arrAllCol[j].ToString()].ToString()) + "'";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}

				//删除的数据集
				dv.RowStateFilter = DataViewRowState.Deleted ;
				// Under the Deleted filter, rows expose their original values. Each id goes
				// through IDValue to Delete, and a false result is turned into an exception so the
				// whole batch rolls back.
				for(int i=0; i<dv.Count; i++)
				{
					IDValue = dv[i]["flowid"].ToString();
					if(!Delete())
						throw new Exception("删除记录失败");
				}

				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				bRet = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			// Runs on both success and failure, so the caller's view is back on its normal current
			// rows either way.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bRet;
		}

		/// <summary>
		/// 新增记录。
		/// </summary>
		public virtual bool Insert()
		{
			bool bRet=false;
	
			// FLOWID is replaced by NewID before anything else, so a key the caller set through
			// FLOWID is overwritten unless it was supplied through the NewID preset.
			this.FLOWID = NewID;

			string strSqlField="INSERT INTO u_flow(";
			string strSqlValue=") VALUES (";
		

			// flowid opens both lists, and each later column adds its own leading comma.
			if (this.FLOWID != null && this.FLOWID.Trim().Length > 0)
			{
				strSqlField = strSqlField + "flowid";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(this.FLOWID) + "'";
			}

			// Null properties are left out, so the database fills those columns itself; e.g.
			// FLOWNAME "x" alone gives INSERT INTO u_flow(flowid,flowname) VALUES ('9','x').
			if (this.FLOWNAME != null)
			{
				strSqlField = strSqlField + ",";
				strSqlValue = strSqlValue + ",";
				strSqlField = strSqlField + "flowname";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(this.FLOWNAME) + "'";
			}

			if (this.DESCRIPTION != null)
			{
				strSqlField = strSqlField + ",";
				strSqlValue = strSqlValue + ",";
				strSqlField = strSqlField + "description";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(this.DESCRIPTION) + "'";
			}

			if (this.FLOWTYPE != null)
			{
				strSqlField = strSqlField + ",";
				strSqlValue = strSqlValue + ",";
				strSqlField = strSqlField + "flowtype";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(this.FLOWTYPE) + "'";
			}

			// Joins the column list and the value list into one statement; strSqlValue already
			// starts with ") VALUES (".
			strSqlField = strSqlField + strSqlValue + ")";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSqlField);
				bRet=true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}
			return bRet;
		}

		/// <summary>
		/// Inserts every row the view currently shows, whatever its row state, in one transaction;
		/// blank flowid cells get an id from NewID.
		/// </summary>
		public virtual bool InsertRows(DataView dv) 
		{
			bool bRet=false;
			try
			{
				ArrayList arrAllCol=new ArrayList();

				for (int i=0;i<FlowEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[FlowEnColumn.Columns[i]]!=null)
					{
						arrAllCol.Add(FlowEnColumn.Columns[i]);
					}
				}

				DBAccessFactory.GetDBAccess(null).BeginTransaction();

				string strSql;
				for(int i=0; i<dv.Count; i++)
				{
					strSql="INSERT INTO u_flow (";
					for(int j=0;j<arrAllCol.Count;j++)
					{
						if(j>0)
							strSql+=",";
						strSql+=arrAllCol[j];
					}
					strSql+=") VALUES (";

					// The == null test catches only a C# null; a database NULL cell is DBNull,
					// whose ToString is empty, so the length test catches it.
					if(dv[i]["flowid"] == null || dv[i]["flowid"].ToString().Length==0)
					{
						dv[i]["flowid"]=NewID;
					}
					for(int j=0;j<arrAllCol.Count;j++)
					{
						if(j>0)
							strSql+=",";
						
						if(dv[i][arrAllCol[j].ToString()].ToString().Trim().Length==0) 
						{
							strSql+="null" ;
						}
						else
						{
							strSql+="'" + StringConvert.ToSqlString(dv[i][arrAllCol[j].ToString()].ToString()) + "'";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}			
				// Commits without calling AcceptChanges, so the rows keep their current row states
				// after a successful insert.
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				bRet = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			return bRet;
		}
	}
}
