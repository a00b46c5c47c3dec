/*
 * Maps rows of the u_flowlog table onto eight string properties and reads, counts, inserts,
 * updates and deletes them by building SQL text and running it through
 * DBAccessFactory.GetDBAccess(null). The single-record methods use the properties, keyed by
 * FLOWLOGID: Retrieve loads them, Update writes them or falls back to Insert, and Delete removes
 * the row. The batch methods walk a DataView inside BeginTransaction and EndTransaction, fetch ids
 * for new rows in one GetNewIds call, and call AcceptChanges on the table after a successful
 * commit. Exceptions caught in the try blocks are passed to ProcessException, which raises
 * FireBusinessError so the message is logged, and the caller sees false, null or -1.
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
	/// 类，FlowlogBO 管理数据库表“u_flowlog”的数据交互。
	/// </summary>
	public class DefaultFlowlogBO : DefaultFlowlogBI
	{
		/// <summary>
		/// Backs both FLOWLOGID and IDValue, so setting either one changes the key used by
		/// Retrieve, Update and Delete.
		/// </summary>
		private string flowlogid;
		private string flowid;
		private string userid;
		private string activityid;
		private string statusid;
		private string activitydate;
		private string flowobjectid;
		private string description;
		/// <summary>
		/// One-shot preset read by NewID: used once and then reset to null, after which NewID falls
		/// back to GetNewId("u_flowlog").
		/// </summary>
		private string newid = null;

		public event BusinessErrorEventHandler FireBusinessError;

		private bool bChinese = true;
	
		/// <summary>
		/// 构造函数。
		/// </summary>
		public DefaultFlowlogBO()
		{
			// Subscribing here means FireBusinessError has a handler when ProcessException invokes
			// it; without one the event field is null and the call throws NullReferenceException.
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
		/// 属性，对应字段 'u_flowlog' 'FLOWLOGID'，数据类型 'LONG'。
		/// </summary>
		public string FLOWLOGID
		{
			get
			{
				return flowlogid;
			}
			set
			{
				flowlogid = value;
			}
		}

		/// <summary>
		/// 属性，对应字段 'u_flowlog' 'FLOWID'，数据类型 'LONG'。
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
		/// 属性，对应字段 'u_flowlog' 'USERID'，数据类型 'SHORT STRING'。
		/// </summary>
		public string USERID
		{
			get
			{
				return userid;
			}
			set
			{
				userid = value;
			}
		}

		/// <summary>
		/// 属性，对应字段 'u_flowlog' 'ACTIVITYID'，数据类型 'LONG'。
		/// </summary>
		public string ACTIVITYID
		{
			get
			{
				return activityid;
			}
			set
			{
				activityid = value;
			}
		}

		/// <summary>
		/// 属性，对应字段 'u_flowlog' 'STATUSID'，数据类型 'LONG'。
		/// </summary>
		public string STATUSID
		{
			get
			{
				return statusid;
			}
			set
			{
				statusid = value;
			}
		}

		/// <summary>
		/// 属性，对应字段 'u_flowlog' 'ACTIVITYDATE'，数据类型 'SHORT STRING'。
		/// </summary>
		public string ACTIVITYDATE
		{
			get
			{
				return activitydate;
			}
			set
			{
				activitydate = value;
			}
		}

		/// <summary>
		/// 属性，对应字段 'u_flowlog' 'FLOWOBJECTID'，数据类型 'SHORT STRING'。
		/// </summary>
		public string FLOWOBJECTID
		{
			get
			{
				return flowobjectid;
			}
			set
			{
				flowobjectid = value;
			}
		}

		/// <summary>
		/// 属性，对应字段 'u_flowlog' 'DESCRIPTION'，数据类型 'SHORT STRING'。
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
		/// Same field as FLOWLOGID; UpdateRows sets it before each Delete call so that Delete
		/// targets the deleted row's key.
		/// </summary>
		public string IDValue
		{
			get
			{
				return this.flowlogid;
			}
			set
			{
				this.flowlogid = value;
			}
		}

		/// <summary>
		/// Virtual, so a subclass can change where Insert gets new keys; the batch methods call
		/// GetNewIds directly instead.
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// Example: after NewID = "12", the first read returns "12" and clears the preset,
				// and the next read asks the database again.
				if(newid == null)
					return DBAccessFactory.GetDBAccess(null).GetNewId("u_flowlog");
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
				strSql = "SELECT flowlogid,flowid,userid,activityid,statusid,activitydate,flowobjectid,description FROM u_flowlog";
				// A null or empty strWhere returns every row of u_flowlog; otherwise the text is
				// appended after WHERE as given.
				if (strWhere != null && strWhere.Length > 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"u_flowlog");
				// Only the captions change; the other methods still index the columns by their
				// English names.
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["flowlogid"].Caption = "流程日志编号" ;
					dv.Table.Columns["flowid"].Caption = "流程编号" ;
					dv.Table.Columns["userid"].Caption = "用户编号" ;
					dv.Table.Columns["activityid"].Caption = "动作编号" ;
					dv.Table.Columns["statusid"].Caption = "状态编号" ;
					dv.Table.Columns["activitydate"].Caption = "动作日期" ;
					dv.Table.Columns["flowobjectid"].Caption = "流程对象编号" ;
					dv.Table.Columns["description"].Caption = "备注" ;
				}
			}
			catch (Exception ex)
			{
				// After a failure the result may be null, so callers should check it before use.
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
				// Looks the row up by FLOWLOGID, which passes through StringConvert.ToSqlString
				// before being quoted.
				strSql="SELECT flowlogid,flowid,userid,activityid,statusid,activitydate,flowobjectid,description FROM u_flowlog WHERE flowlogid='" + StringConvert.ToSqlString(this.FLOWLOGID) + "'";
				object[] arrObj = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				// A null array means no matching row and leaves every property unchanged. The
				// eight slots follow the SELECT order, and database NULLs become empty strings
				// through DBNull.ToString.
				if(arrObj!=null)
				{
					this.FLOWLOGID =(arrObj[0]).ToString();
					this.FLOWID =(arrObj[1]).ToString();
					this.USERID =(arrObj[2]).ToString();
					this.ACTIVITYID =(arrObj[3]).ToString();
					this.STATUSID =(arrObj[4]).ToString();
					this.ACTIVITYDATE =(arrObj[5]).ToString();
					this.FLOWOBJECTID =(arrObj[6]).ToString();
					this.DESCRIPTION =(arrObj[7]).ToString();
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
				strSql="SELECT COUNT(*) FROM u_flowlog";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql=strSql + " WHERE " +  strWhere;
				}
				object[] arrObj=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(arrObj!=null)
				{
					// Reads the single COUNT(*) value; the -1 below stands for no row or a caught
					// error, never a real count.
					return (System.Convert.ToInt32((arrObj[0]).ToString()));
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件查询记录数失败",ex.Message);
			}
			return -1;
		}

		public virtual bool Delete()
		{
			bool bRet=false;
			// A null or empty FLOWLOGID returns false without touching the database; the test does
			// not trim, so a key of spaces still sends a DELETE.
			if(this.FLOWLOGID != null && this.FLOWLOGID.Length > 0)
			{
				string strSql="";
				try
				{
					strSql="DELETE FROM u_flowlog WHERE flowlogid='" + StringConvert.ToSqlString(this.FLOWLOGID) + "'";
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
		/// u_flowlog.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bRet=false;
			string strSql="";
			try
			{
				strSql="DELETE FROM u_flowlog";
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
			// A non-blank FLOWLOGID means update; a null or all-space key goes to Insert, which
			// replaces the key with NewID.
			if(this.FLOWLOGID != null && this.FLOWLOGID.Trim().Length > 0)
			{
				string strSql="" ;
				strSql="UPDATE u_flowlog SET ";

				// Repeats the outer test, so it always holds here and SET always opens with
				// flowlogid, which lets every later column start with a comma.
				if (this.FLOWLOGID != null && this.FLOWLOGID.Trim().Length > 0)
				{
					strSql = strSql + "flowlogid='" + StringConvert.ToSqlString(this.FLOWLOGID) + "'";
				}

				// flowid, activityid and statusid are skipped when null or blank, while userid,
				// activitydate, flowobjectid and description are skipped only when null. So an
				// empty string overwrites those four text columns but leaves the three id columns
				// untouched.
				if (this.FLOWID != null && this.FLOWID.Trim().Length > 0)
				{
					strSql = strSql + ",";
					strSql = strSql + "flowid='" + StringConvert.ToSqlString(this.FLOWID) + "'";
				}

				if (this.USERID != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "userid='" + StringConvert.ToSqlString(this.USERID) + "'";
				}

				if (this.ACTIVITYID != null && this.ACTIVITYID.Trim().Length > 0)
				{
					strSql = strSql + ",";
					strSql = strSql + "activityid='" + StringConvert.ToSqlString(this.ACTIVITYID) + "'";
				}

				if (this.STATUSID != null && this.STATUSID.Trim().Length > 0)
				{
					strSql = strSql + ",";
					strSql = strSql + "statusid='" + StringConvert.ToSqlString(this.STATUSID) + "'";
				}

				if (this.ACTIVITYDATE != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "activitydate='" + StringConvert.ToSqlString(this.ACTIVITYDATE) + "'";
				}

				if (this.FLOWOBJECTID != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "flowobjectid='" + StringConvert.ToSqlString(this.FLOWOBJECTID) + "'";
				}

				if (this.DESCRIPTION != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "description='" + StringConvert.ToSqlString(this.DESCRIPTION) + "'";
				}
				// The WHERE matches on the same FLOWLOGID that opens the SET list.
				strSql = strSql + " WHERE flowlogid='" + StringConvert.ToSqlString(this.FLOWLOGID) + "'";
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
		/// as INSERTs with keys from one GetNewIds call, and deleted rows through Delete. Any
		/// exception rolls back, and the row states are left pending.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bRet=false;
			try
			{
				ArrayList arrAllCol=new ArrayList();

				for (int i=0;i<FlowlogEnColumn.Columns.Length;i++)
				{
					// flowlogid is kept out of the column list, so UPDATE never rewrites the key
					// and INSERT adds it by hand as the first column. E.g. a view with flowlogid,
					// flowid and description yields flowid and description, in FlowlogEnColumn
					// order.
					if (FlowlogEnColumn.Columns[i]!="flowlogid" && dv.Table.Columns[FlowlogEnColumn.Columns[i]]!=null)
					{
						arrAllCol.Add(FlowlogEnColumn.Columns[i]);
					}
				}

				DBAccessFactory.GetDBAccess(null).BeginTransaction();

				//更改的数据集
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strSql;
				for(int i=0;i<dv.Count;i++)
				{	
					// The ModifiedCurrent filter shows only edited rows at their current values; a
					// row with a blank flowlogid is skipped.
					if (dv[i]["flowlogid"].ToString().Trim().Length>0) 
					{
						strSql="UPDATE u_flowlog SET ";	
						for(int j=0;j<arrAllCol.Count;j++)
						{
							if(j>0)
								strSql+=",";
							// Blank or whitespace-only cells become SQL null; other values are
							// trimmed and quoted.
							if(dv[i][arrAllCol[j].ToString()].ToString().Trim().Length==0) 
							{
								strSql+=arrAllCol[j] + "=null";
							}
							else
							{
								strSql+=arrAllCol[j] + "='" + StringConvert.ToSqlString(dv[i][arrAllCol[j].ToString()].ToString().Trim()) + "'";
							}
						}
						strSql+=" WHERE flowlogid='"+StringConvert.ToSqlString(dv[i]["flowlogid"].ToString())+"'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}
			
				//新增的数据集
				dv.RowStateFilter = DataViewRowState.Added ;
				// One GetNewIds call fetches a key for every added row, indexed by the row's
				// position in the filtered view. A row that already has a flowlogid leaves its
				// ids[i] unused, and no call is made when there are no added rows.
				if (dv.Count > 0)
				{
					string[] ids = DBAccessFactory.GetDBAccess(null).GetNewIds("u_flowlog",dv.Count);
					for(int i=0; i<dv.Count; i++)
					{
						// flowlogid leads both lists and each chosen column adds its own leading
						// comma, so an empty column list still gives a complete INSERT of just the
						// key.
						strSql="INSERT INTO u_flowlog (flowlogid";
						for(int j=0;j<arrAllCol.Count;j++)
						{
							strSql+=",";
							strSql+=arrAllCol[j];
						}
	
						// The assigned key is also written back into the row, so the caller's view
						// holds the id that was inserted.
						if(dv[i]["flowlogid"].ToString().Length==0)
						{
							dv[i]["flowlogid"]= ids[i];
						}
						// The key is always quoted here, since it was filled in just above when it
						// was empty.
						strSql+=") VALUES ('" + StringConvert.ToSqlString(dv[i]["flowlogid"].ToString()) + "'";
						for(int j=0;j<arrAllCol.Count;j++)
						{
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
				}

				//删除的数据集
				dv.RowStateFilter = DataViewRowState.Deleted ;
				// Under the Deleted filter, rows expose their original values, so the key read
				// here is the one stored in the database.
				for(int i=0; i<dv.Count; i++)
				{
					IDValue = dv[i]["flowlogid"].ToString();
					// A failed Delete aborts the batch only when the key is non-empty; a deleted
					// row with a blank key makes Delete return false without touching the database
					// and is simply passed over.
					if(!Delete() && IDValue.Length > 0)
						throw new Exception("删除记录失败");
				}

				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Runs only after the commit, so added and modified rows become unchanged and
				// deleted rows are removed from the table; on failure this is skipped and the
				// changes stay pending for another try.
				dv.Table.AcceptChanges();
				bRet = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			// Runs on both success and failure, so the caller's view is back on CurrentRows either
			// way.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bRet;
		}

		/// <summary>
		/// 新增记录。
		/// </summary>
		public virtual bool Insert()
		{
			bool bRet=false;
	
			// The key is replaced first by NewID, so a FLOWLOGID set by the caller is lost unless
			// it was given as the NewID preset.
			this.FLOWLOGID = NewID;

			string strSqlField="INSERT INTO u_flowlog(";
			string strSqlValue=") VALUES (";
		

			// flowlogid opens both lists, and each later column adds its own leading comma.
			if (this.FLOWLOGID != null && this.FLOWLOGID.Trim().Length > 0)
			{
				strSqlField = strSqlField + "flowlogid";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(this.FLOWLOGID) + "'";
			}

			// flowid, activityid and statusid are left out when null or blank, while the four text
			// properties are left out only when null.
			if (this.FLOWID != null && this.FLOWID.Trim().Length > 0)
			{
				strSqlField = strSqlField + ",";
				strSqlValue = strSqlValue + ",";
				strSqlField = strSqlField + "flowid";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(this.FLOWID) + "'";
			}

			if (this.USERID != null)
			{
				strSqlField = strSqlField + ",";
				strSqlValue = strSqlValue + ",";
				strSqlField = strSqlField + "userid";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(this.USERID) + "'";
			}

			if (this.ACTIVITYID != null && this.ACTIVITYID.Trim().Length > 0)
			{
				strSqlField = strSqlField + ",";
				strSqlValue = strSqlValue + ",";
				strSqlField = strSqlField + "activityid";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(this.ACTIVITYID) + "'";
			}

			if (this.STATUSID != null && this.STATUSID.Trim().Length > 0)
			{
				strSqlField = strSqlField + ",";
				strSqlValue = strSqlValue + ",";
				strSqlField = strSqlField + "statusid";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(this.STATUSID) + "'";
			}

			if (this.ACTIVITYDATE != null)
			{
				strSqlField = strSqlField + ",";
				strSqlValue = strSqlValue + ",";
				strSqlField = strSqlField + "activitydate";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(this.ACTIVITYDATE) + "'";
			}

			if (this.FLOWOBJECTID != null)
			{
				strSqlField = strSqlField + ",";
				strSqlValue = strSqlValue + ",";
				strSqlField = strSqlField + "flowobjectid";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(this.FLOWOBJECTID) + "'";
			}

			if (this.DESCRIPTION != null)
			{
				strSqlField = strSqlField + ",";
				strSqlValue = strSqlValue + ",";
				strSqlField = strSqlField + "description";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(this.DESCRIPTION) + "'";
			}

			// Joins the column list and the value list; strSqlValue already begins with ") VALUES
			// (".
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
		/// Inserts every row the view currently shows in one transaction, filling blank keys from a
		/// batch of ids, then accepts the changes on the table.
		/// </summary>
		public virtual bool InsertRows(DataView dv) 
		{
			bool bRet=false;

			// A null or empty view returns false at once: nothing is logged and no transaction is
			// opened.
			if (dv==null || dv.Count==0) 
				return false;

			try
			{
				ArrayList arrAllCol=new ArrayList();

				// One id per visible row is fetched before the transaction starts. flowlogid stays
				// in the column list here, so a row's existing key, or the fresh id assigned
				// below, is inserted in its column position.
				string[] ids = DBAccessFactory.GetDBAccess(null).GetNewIds("u_flowlog",dv.Count);

				for (int i=0;i<FlowlogEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[FlowlogEnColumn.Columns[i]]!=null)
					{
						arrAllCol.Add(FlowlogEnColumn.Columns[i]);
					}
				}

				DBAccessFactory.GetDBAccess(null).BeginTransaction();

				string strSql;
				for(int i=0; i<dv.Count; i++)
				{
					strSql="INSERT INTO u_flowlog (";
					for(int j=0;j<arrAllCol.Count;j++)
					{
						if(j>0)
							strSql+=",";
						strSql+=arrAllCol[j];
					}
					strSql+=") VALUES (";

					// The == null test catches only a C# null; a DBNull cell has an empty
					// ToString, so the length test catches it.
					if(dv[i]["flowlogid"] == null || dv[i]["flowlogid"].ToString().Length==0)
					{
						dv[i]["flowlogid"]=ids[i];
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
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Runs only after the commit, so the inserted rows become unchanged and are not
				// sent again by a later UpdateRows call.
				dv.Table.AcceptChanges();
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
