/*
 * Maps one row of t_WorkProcedure onto four string fields and reads or writes it with SQL text
 * built by string concatenation, run through the object returned by DBAccessFactory.GetDBAccess().
 * Retrieve and Delete need WORKPROCEDUREID set first. Update switches to Insert when that id is
 * empty, and Insert takes its id from NewID. Before going into SQL, text values have their single
 * quotes doubled by SqlText and id values are checked as numbers by SqlNumber. Errors are caught
 * and passed to ProcessException, which raises FireBusinessError; the methods then return false,
 * null or -1.
 */
namespace humanresource.business.bo
{
	using System;
	using System.Data;
	using System.Globalization;
	using humanresource.business.bi;
	using etier.db;

	/// <summary>
	///	workProcedure
	/// </summary>
	/// 
	public class DefaultWorkProcedureBO : humanresource.business.bi.WorkProcedureBI
	{
		#region Private Fields

		/// <summary>
		/// Key of the record, kept as text; it is written into both the SET list and the WHERE
		/// clause of Update.
		/// </summary>
		private string workprocedureid;

		private string workprocedureno;

		private string workprocedurename;

		private string description;

		#endregion

		#region Private Fields
		/// <summary>
		/// One-shot id for NewID: once set, the next read of NewID returns it and clears it.
		/// </summary>
		private string newid;
		#endregion

		#region Events

		public event etier.business.BusinessErrorEventHandler FireBusinessError;

		#endregion

		#region Constructors

		/// <summary>
		/// default constructor
		/// </summary>
		/// 
		public DefaultWorkProcedureBO()
		{
			// Subscribing here means each instance starts with a logging handler, so
			// ProcessException does not invoke an empty event.
			this.FireBusinessError += new etier.business.BusinessErrorEventHandler( OnFireBusinessError);
		}

		#endregion

		#region Error Processing

		/// <summary>
		///	响应业务操纵发生的错误事件，并封装为BusinessErrorEventArgs事件
		/// </summary>
		///	<param name="strOperateInfo"> 在操作数据库时的操作信息</param>
		///	<param name="strErrMsg"> 错误信息</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// BusinessErrorEventArgs takes the message first and the operation info second, the
			// reverse of this method's parameters.
			this.FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		/// <summary>
		///	默认的错误处理函数
		/// </summary>
		///	<param name="sender"> 事件的发送者</param>
		///	<param name="e"> BusinessErrorEventArgs事件的类型</param>
		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// Only the error message is logged; the operation info in the event args is dropped.
			etier.business.Log.AddLog(e.ErrMsg);
		}

		#endregion

		#region Public Properties

		public string WORKPROCEDUREID
		{
			get {return workprocedureid; }
			set {this.workprocedureid = value; }
		}

		public string WORKPROCEDURENO
		{
			get {return workprocedureno; }
			set {this.workprocedureno = value; }
		}

		public string WORKPROCEDURENAME
		{
			get {return workprocedurename; }
			set {this.workprocedurename = value; }
		}

		public string DESCRIPTION
		{
			get {return description; }
			set {this.description = value; }
		}

		

		/// <summary>
		/// 是否显示中文列名
		/// </summary>
		private bool bChinese = true;
		/// <summary>
		/// When true, QueryByCondition sets Chinese captions on the returned columns. Column names
		/// stay unchanged, so code indexing by name still works.
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get {return bChinese; }
			set {this.bChinese = value; }
		}

		#endregion
		
		#region SP Varchar Wrapper

		
		//交换SP参数用
		public  string IDValue
		{
			// IDValue shares the same field as WORKPROCEDUREID.
			get{ return workprocedureid; }
			set{ workprocedureid=value; }
		}
		
		public string NewID
		{
			get
			{
				// If NewID was set to "42", the first read returns "42" and the second read asks
				// the database again. Each read with nothing stored gets a fresh id from GetNewId.
				if(newid==null)
					return DBAccessFactory.GetDBAccess().GetNewId("t_WorkProcedure");
				else
				{
					string temp = this.newid;
					this.newid = null;
					return temp;
				}
			}
			set
			{
				this.newid = value;
			}
		}
		#endregion

		#region Data Access Functions

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string SqlText(string value)
		{
			// Null passes through unchanged. "O'Brien" becomes "O''Brien", so the value stays
			// inside its quoted SQL literal.
			return value==null ? value : value.Replace("'","''");
		}

		/// <summary>
		/// 检查SQL数值文本的格式
		/// </summary>
		private static string SqlNumber(string value)
		{
			decimal number;
			// Accepts an optional sign, surrounding white space and one decimal point, parsed with
			// the invariant culture. "12" and "-3.5" pass; null, "1,000" or "12;" throw
			// FormatException. The caller's catch block turns that exception into a business
			// error. The original text is returned, not the parsed number.
			if(!decimal.TryParse(value, NumberStyles.Integer | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
				throw new FormatException("无效的数值: " + value);
			return value;
		}

		/// <summary>
		/// 取得全部记录的DataView
		/// </summary>
		public virtual DataView WorkProcedureDataView
		{
			get 
			{
				// A null condition adds no WHERE clause, so every row is returned.
				return QueryByCondition(null);
			}
		}

    /// <summary>
    /// 根据条件，检索数据集(字段由BO提供)
    /// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dataview=null;
			try
			{
				string strSql;
				// The caption lookups below rely on the result columns being named by the bare
				// field names.
				strSql = "SELECT workprocedureid,t_WorkProcedure.workprocedureno,t_WorkProcedure.workprocedurename,t_WorkProcedure.description FROM t_WorkProcedure";
				// strWhere is appended verbatim after WHERE, so it must be a complete SQL
				// condition such as "workprocedureno='A1'".
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}

				dataview = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_WorkProcedure");
				if(this.IsShowChineseColumnName)
				{
					dataview.Table.Columns["workprocedureid"].Caption="工序编号";
					dataview.Table.Columns["workprocedureno"].Caption="工序号";
					dataview.Table.Columns["workprocedurename"].Caption="工序名称";
					dataview.Table.Columns["description"].Caption="描述";
				}
			}
			catch(Exception e)
			{
				// If the query itself fails, null is returned. If only a caption lookup fails, the
				// already loaded view is still returned.
				this.ProcessException("检索数据集失败",e.Message);
			}
			return dataview;
		}

    /// <summary>
    /// 根据主键，检索对象,如果成功则返回true
    /// </summary>
		public virtual bool Retrieve()
		{
			bool retValue=false;
			try
			{
				string strSql;
				// A null or non-numeric id makes SqlNumber throw, and the method then returns
				// false.
				strSql = "SELECT workprocedureid,workprocedureno,workprocedurename,description FROM t_WorkProcedure WHERE workprocedureid="+SqlNumber(WORKPROCEDUREID);
				object[] objvalues = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// A null result means no matching row: the fields keep their values and false is
				// returned. Database NULLs come back as DBNull, whose ToString gives "", so those
				// properties become empty strings rather than null.
				if(objvalues!=null)
				{
					WORKPROCEDUREID = objvalues[0].ToString();
					WORKPROCEDURENO = objvalues[1].ToString();
					WORKPROCEDURENAME = objvalues[2].ToString();
					DESCRIPTION = objvalues[3].ToString();
					retValue = true;
				}
			}
			catch(Exception e)
			{
				this.ProcessException("检索单条记录失败",e.Message);
			}

			return retValue;
		}

    /// <summary>
    /// 根据条件，检索对象,如果成功则返回对象的个数
    /// </summary>
    public virtual int GetCountByCondition(string strWhere)
    {
      // -1 signals a failure or no result, as distinct from a real count of 0.
      try
      {
        string strSql;
        strSql = "SELECT COUNT(*) FROM t_WorkProcedure";
        if (strWhere != null && strWhere.Length > 0)
        {
          strSql = strSql + " WHERE " + strWhere;
        }
        object[] objvalues =
          DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
        if (objvalues != null)
        {
          return System.Convert.ToInt32(objvalues[0].ToString());
        }
      }
      catch (Exception e)
      {
        this.ProcessException("根据条件删除记录失败", e.Message);
      }

      return -1;
    }

    /// <summary>
    /// 根据主键，删除对象(单条记录),如果成功则返回true
    /// </summary>
		public virtual bool Delete()
		{
			bool retValue=false;
			// An empty id returns false without touching the database or raising an error.
			if(WORKPROCEDUREID==null || WORKPROCEDUREID.Length==0)
			{
				return retValue;
			}

			try
			{
				string strSql;
				strSql = "DELETE FROM t_WorkProcedure WHERE workprocedureid="+SqlNumber(WORKPROCEDUREID);
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				// True means the statement ran, even if no row matched the id.
				retValue = true;
			}
			catch(Exception e)
			{
				this.ProcessException("删除记录失败",e.Message);
			}
			return retValue;
		}

    /// <summary>
    /// 根据条件删除记录
    /// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool retValue=false;
			try
			{
				string strSql;
				strSql = "DELETE FROM t_WorkProcedure";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				retValue = true;
			}
			catch(Exception e)
			{
				this.ProcessException("根据条件删除记录失败",e.Message);
			}
			return retValue;
		}

    /// <summary>
    /// 执行记录更改或插入,如果成功则返回true
    /// </summary>
		public virtual bool Update()
		{
			bool retValue=false;
			// A non-empty id means update. Otherwise the record is inserted with a newly assigned
			// id.
			if(WORKPROCEDUREID!=null && WORKPROCEDUREID.Length>0)
			{
				try
				{
					string strSql;
					strSql = "UPDATE t_WorkProcedure SET ";

					// The id column comes first with no leading comma, and each later non-null
					// field adds ",col='value'". Null properties are left out, so their columns
					// keep the stored values; setting a property to "" clears it instead. Example:
					// id "5", name "Cut", others null gives UPDATE t_WorkProcedure SET
					// workprocedureid=5,workprocedurename='Cut' WHERE workprocedureid=5.
					if(WORKPROCEDUREID!=null)
					strSql = strSql+ "workprocedureid="+SqlNumber(WORKPROCEDUREID);
					if(WORKPROCEDURENO!=null)
					{
						strSql = strSql+ ",";
						strSql = strSql+ "workprocedureno='" + SqlText(WORKPROCEDURENO)+"'";
					}
					if(WORKPROCEDURENAME!=null)
					{
						strSql = strSql+ ",";
						strSql = strSql+ "workprocedurename='" + SqlText(WORKPROCEDURENAME)+"'";
					}
					if(DESCRIPTION!=null)
					{
						strSql = strSql+ ",";
						strSql = strSql+ "description='" + SqlText(DESCRIPTION)+"'";
					}
					strSql = strSql + " WHERE workprocedureid="+SqlNumber(WORKPROCEDUREID);
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					retValue = true;
				}
				catch(Exception e)
				{
					this.ProcessException("更新记录失败",e.Message);
				}
			} else {
				retValue = Insert();
			}
			return retValue;
		}

    /// <summary>
    /// 更新多行记录
    /// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool retValue = false;
			try
			{
				// Every column of the view's table goes into the SET list. The table's column
				// names must therefore match t_WorkProcedure and include workprocedureid.
				string[] colName = new string[dv.Table.Columns.Count];
				for(int i=0;i<dv.Table.Columns.Count;i++)
					colName[i] = dv.Table.Columns[i].ColumnName;

				// All rows share one transaction. Any exception ends it with false before the
				// error is reported.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				for(int j=0;j<dv.Count;j++)
				{
					string strSql="UPDATE t_WorkProcedure SET ";
					for(int i=0;i<colName.Length;i++)
					{
						if(i>0)
							strSql+=",";
						// String columns are quoted and escaped. Other types are written unquoted
						// as their ToString() text.
						if(dv.Table.Columns[colName[i]].DataType.Equals(typeof(string)))
							strSql+=colName[i]+"='"+SqlText(dv[j][colName[i]].ToString())+"'";
						else
						{
							// An empty value, such as DBNull, is replaced by 0 in the caller's
							// view itself, not only in the SQL.
							if(dv[j][colName[i]].ToString().Length==0)
								dv[j][colName[i]]=0;
							strSql+=colName[i]+"="+dv[j][colName[i]].ToString();
						}
					}
					// Each row's workprocedureid must be numeric or the whole batch fails.
					strSql+= " WHERE workprocedureid="+SqlNumber(dv[j]["workprocedureid"].ToString())+"";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				retValue = true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("更新多条记录失败",e.Message);
			}
			return retValue;
		}

    /// <summary>
    /// 插入一条记录到数据库表中
    /// </summary>
		public virtual bool Insert()
		{
			bool retValue = false;
			// Any id the caller set before Insert is overwritten. To choose the id, assign NewID
			// instead; for example, NewID="7" inserts with id 7.
			WORKPROCEDUREID=NewID;

			try
			{
				string columnName = "INSERT INTO t_WorkProcedure(";
				string columnValue = ") VALUES (";
				// Column names and values are built in parallel, in the same order, and joined
				// with ")" at the end. Example: id "7", no "A1", others null gives INSERT INTO
				// t_WorkProcedure(workprocedureid,workprocedureno) VALUES (7,'A1').
				if(WORKPROCEDUREID!=null)
				{
					columnName +="workprocedureid";
					columnValue+=SqlNumber(WORKPROCEDUREID);
				}
				if(WORKPROCEDURENO!=null)
				{
					columnName +=",";
					columnValue+=",";
					columnName +="workprocedureno";
					columnValue+="'"+SqlText(WORKPROCEDURENO)+"'";
				}
				if(WORKPROCEDURENAME!=null)
				{
					columnName +=",";
					columnValue+=",";
					columnName +="workprocedurename";
					columnValue+="'"+SqlText(WORKPROCEDURENAME)+"'";
				}
				if(DESCRIPTION!=null)
				{
					columnName +=",";
					columnValue+=",";
					columnName +="description";
					columnValue+="'"+SqlText(DESCRIPTION)+"'";
				}

				string strSql = columnName + columnValue + ")";
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				retValue = true;
			}
			catch(Exception e)
			{
				this.ProcessException("插入记录失败",e.Message);
			}

			// WORKPROCEDUREID keeps the new id whether or not the statement succeeded.
			return retValue;
		}

    /// <summary>
    /// 插入多行记录
    /// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool retValue = false;
			try
			{
				string[] colName = new string[dv.Table.Columns.Count];
				for(int i=0;i<dv.Table.Columns.Count;i++)
					colName[i] = dv.Table.Columns[i].ColumnName;

				string strSql;
				DBAccessFactory.GetDBAccess().BeginTransaction();
				for(int j=0;j<dv.Count;j++)
				{
					strSql ="INSERT INTO t_WorkProcedure (";
					for(int i=0;i<colName.Length;i++)
					{
						if(i>0)
							strSql+=",";
						strSql+=colName[i];
					}
					strSql+=") VALUES (";
					// A row with an empty or DBNull key gets its own NewID, written back into the
					// view so the caller sees the assigned ids.
					if(dv[j]["workprocedureid"]==null || dv[j]["workprocedureid"].ToString().Length==0)
					{
						dv[j]["workprocedureid"] = NewID;
					}
					for(int i=0;i<colName.Length;i++)
					{
						if(i>0)
							strSql+=",";
						if(dv.Table.Columns[colName[i]].DataType.Equals(typeof(string)))
							strSql+="'"+SqlText(dv[j][colName[i]].ToString())+"'";
						else
						{
							// Same rule as in UpdateRows: empty non-string values become 0 in the
							// view before being written.
							if(dv[j][colName[i]].ToString().Length==0)
								dv[j][colName[i]]=0;
							strSql+=dv[j][colName[i]].ToString();
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				// Commit happens only after every row has run. A failure on any row ends the
				// transaction with false, covering the earlier rows too.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				retValue = true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("新增多条记录失败",e.Message);
			}
			return retValue;
		}
		#endregion
	}

}
