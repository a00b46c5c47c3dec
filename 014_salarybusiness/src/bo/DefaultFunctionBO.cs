/*
 * Maps rows of the t_function table to and from an object with five string properties, one per
 * column. Each method builds SQL text by concatenation and runs it through the object returned by
 * DBAccessFactory.GetDBAccess(). The single-record methods are keyed on FUNCTIONID, and Update
 * falls back to Insert when that key is blank. UpdateRows and InsertRows apply a DataView's
 * changes inside one transaction. Each method catches its own exceptions and passes the message to
 * ProcessException, which raises FireBusinessError; the handler subscribed in the constructor
 * writes the message to the log.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using etier.business;
using etier.util;
using salary.business.bi;
using etier.db;
using etier.business.common;
namespace salary.business.bo{
	#region DefaultFunctionBO 的业务逻辑实现
	/// <summary>
	/// 类DefaultFunctionBO封装了数据表 t_function的基本的增、查、删、改 业务逻辑。
	/// 继承：DefaultFunctionBI
	/// </summary>
	public class DefaultFunctionBO : DefaultFunctionBI
	{
		#region 私有成员变量
		private string functionid;
		private string functionname;
		private string functiontype;
		private string functionformula;
		private string description;
		/// <summary>
		/// One-shot key set through NewID; the NewID getter clears it after handing it out once.
		/// </summary>
		private string newid;
		#endregion
		#region 定义操作错误的业务事件
		/// <summary>
		/// 对象网关异常处理事件
		/// 类型：BusinessErrorEventHandler（委托）
		/// 类型的定义参见：etier.business.common.BusinessErrorEvent
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		#endregion

		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions on the returned columns
		/// unless a caller turns this off.
		/// </summary>
		private bool bChinese=true;
		/// <summary>
		/// 构造函数
		/// </summary>
		public DefaultFunctionBO()
		{
			// Subscribing here gives the event a handler before any method can raise it, so
			// ProcessException reaches the log instead of invoking an empty delegate.
			FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		#region 本类使用的私有方法
		/// <summary>
		/// 处理异常,抛出业务事件
		/// </summary>
		///<param name="strOperateInfo">操作信息</param>
		///<param name="strErrMsg">操作异常信息</param>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
        // BusinessErrorEventArgs receives the error message first and the operation text second,
        // the reverse of this method's parameter order.
        this.FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
        // Only the exception message is logged; the operation text carried in the args is dropped.
        Log.AddLog(e.ErrMsg) ;
		}

		#endregion

		#region 属性

		/// <summary>
		/// 属性：FUNCTIONID
		///函数编号
		/// </summary>
		public string FUNCTIONID
		{
			get
			{
				return functionid;
			}
			set
			{
				functionid=value;
			}
		}
		/// <summary>
		/// 属性：FUNCTIONNAME
		///函数名称
		/// </summary>
		public string FUNCTIONNAME
		{
			get
			{
				return functionname;
			}
			set
			{
				functionname=value;
			}
		}
		/// <summary>
		/// 属性：FUNCTIONTYPE
		///函数类型
		/// </summary>
		public string FUNCTIONTYPE
		{
			get
			{
				return functiontype;
			}
			set
			{
				functiontype=value;
			}
		}
		/// <summary>
		/// 属性：FUNCTIONFORMULA
		///函数公式
		/// </summary>
		public string FUNCTIONFORMULA
		{
			get
			{
				return functionformula;
			}
			set
			{
				functionformula=value;
			}
		}
		/// <summary>
		/// 属性：DESCRIPTION
		///备注
		/// </summary>
		public string DESCRIPTION
		{
			get
			{
				return description;
			}
			set
			{
				description=value;
			}
		}
		public bool IsShowChineseColumnName
		{
			get
			{
				return this.bChinese;
			}
			set
			{
				this.bChinese=value;
			}
		}
		/// <summary>
		/// 标识符
		/// </summary>
		public string IDValue
		{
			get
			{
				// Alias for FUNCTIONID; UpdateRows sets it for each deleted row so that Delete can
				// read the key.
				return this.FUNCTIONID ;
			}
			set
			{
				this.FUNCTIONID =value ;
			}
		}

		/// <summary>
		/// 返回新的标识
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// A preset value is returned once and then cleared; otherwise each read asks the
				// data layer for a new t_function id. Example: after NewID = "F", reads return "F"
				// first and then a generated id.
				if ( newid==null)
					return DBAccessFactory.GetDBAccess().GetNewId("t_function") ;
				string str = newid;
				newid=null;
				return str ;
			}
			set
			{
				newid=value;
			}
		}
		#endregion
		#region DefaultFunctionBI 成员

		/// <summary>
		/// 根据条件检所数据
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <returns>数据集</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{          
			DataView dv = null;
			try
			{
				string strSql = "SELECT functionid,functionname,functiontype,functionformula,description FROM t_function";
				// strWhere is appended verbatim after WHERE; null or empty returns all rows.
				if (strWhere!=null && strWhere.Length>0)
					strSql +=" WHERE "+strWhere;                 
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_function") ;
				if (IsShowChineseColumnName)
				{
					// Captions are looked up by the FunctionEnColumn names, which must match the
					// column names returned by the SELECT.
					dv.Table.Columns[FunctionEnColumn.FUNCTIONID].Caption="函数编号";
					dv.Table.Columns[FunctionEnColumn.FUNCTIONNAME].Caption="函数名称";
					dv.Table.Columns[FunctionEnColumn.FUNCTIONTYPE].Caption="函数类型";
					dv.Table.Columns[FunctionEnColumn.FUNCTIONFORMULA].Caption="函数公式";
					dv.Table.Columns[FunctionEnColumn.DESCRIPTION].Caption="备注";
				}
			}
			catch(Exception exp)
			{
				ProcessException("检索数据集失败",exp.Message);
			}
			// Stays null when the query or the caption step throws, so callers must check for
			// null.
			return dv ;
		}

		/// <summary>
		/// 查询单条记录
		/// </summary>
		/// <returns>是否成功标志</returns>
		public virtual bool Retrieve()
		{
			bool bln = false ;
			try
			{
				// The current FUNCTIONID is the lookup key, so set it or IDValue before calling.
				string strSql = "SELECT functionid,functionname,functiontype,functionformula,description FROM t_function WHERE functionid='"+StringConvert.ToSqlString(this.FUNCTIONID)+"'";
				object[] objs = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// A null result leaves the properties unchanged and returns false. On a match
				// every property is overwritten, with database nulls becoming empty strings.
				if (objs!=null)
				{
					this.FUNCTIONID = objs[0].ToString() ;
					this.FUNCTIONNAME = objs[1].ToString() ;
					this.FUNCTIONTYPE = objs[2].ToString() ;
					this.FUNCTIONFORMULA = objs[3].ToString() ;
					this.DESCRIPTION = objs[4].ToString() ;
					bln = true ;
				}
			}
			catch(Exception exp)
			{
				ProcessException("检索单条记录失败",exp.Message);
			}
			return bln ;
		}

		/// <summary>
		/// 查询数据集的记录条数
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <returns>数据表的记录条数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			// -1 marks a failure or a missing result, distinct from a real count of 0.
			int intRc=-1 ;
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_function";
				if (strWhere!=null && strWhere.Length>0)
					strSql +=" WHERE "+strWhere;                 
				object[] objs = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (objs!=null)
				{
					intRc = Convert.ToInt32(objs[0].ToString());
				}
			}
			catch(Exception exp)
			{
				ProcessException("根据条件删除记录失败",exp.Message);
			}
			return intRc;
		
		}

		/// <summary>
		/// 删除单条记录
		/// </summary>
		/// <returns>是否成功标志</returns>
		public virtual bool Delete()
		{
			bool bln = false ;
			// A null or empty key returns false without running SQL or raising the error event.
			if (this.FUNCTIONID!=null && this.FUNCTIONID.Length>0)
			{
				try
				{
					string strSql = "DELETE FROM t_function WHERE functionid='"+StringConvert.ToSqlString(this.FUNCTIONID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);                 
					bln = true ;
				}
				catch(Exception exp)
				{
					ProcessException("删除记录失败",exp.Message);
				}
			}
			return bln;
		}

		/// <summary>
		/// 根据条件删除记录
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <returns>是否成功标志</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bln = false ;
			try
			{
				string strSql = "DELETE FROM t_function";
				// With no condition the DELETE has no WHERE clause and removes every row of
				// t_function.
				if (strWhere!=null && strWhere.Length>0)
					strSql +=" WHERE "+strWhere;                 
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);                 
				bln = true ;
			}
			catch(Exception exp)
			{
				ProcessException("根据条件删除记录失败",exp.Message);
			}
			return bln;
		}

		/// <summary>
		/// 更新数据库记录
		/// </summary>
		/// <returns>是否成功标志</returns>
		public virtual bool Update()
		{
			bool bln = false ;
			// A blank key sends the object to Insert, which assigns a fresh key from NewID.
			if (this.FUNCTIONID!=null && this.FUNCTIONID.Trim().Length>0)
			{
				string strSql = "UPDATE t_function SET ";
				if (this.FUNCTIONID!=null && this.FUNCTIONID.Trim().Length>0)
				{
					// The key is assigned to itself first so that every following field can be
					// appended with a leading comma.
					strSql+="functionid='"+StringConvert.ToSqlString(this.FUNCTIONID)+"'";
				}
				// Null properties are left out and keep their stored values; an empty string is
				// written as an empty value.
				if (this.FUNCTIONNAME!=null)
				{
					strSql+=",";
					strSql+="functionname='"+ StringConvert.ToSqlString(this.FUNCTIONNAME)+"'";                
				}
				if (this.FUNCTIONTYPE!=null)
				{
					strSql+=",";
					strSql+="functiontype='"+ StringConvert.ToSqlString(this.FUNCTIONTYPE)+"'";                
				}
				if (this.FUNCTIONFORMULA!=null)
				{
					strSql+=",";
					strSql+="functionformula='"+ StringConvert.ToSqlString(this.FUNCTIONFORMULA)+"'";                
				}
				if (this.DESCRIPTION!=null)
				{
					strSql+=",";
					strSql+="description='"+ StringConvert.ToSqlString(this.DESCRIPTION)+"'";                
				}
				strSql += " WHERE functionid='"+StringConvert.ToSqlString(this.FUNCTIONID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);     
					bln = true ;
				}
				catch(Exception exp)
				{
					ProcessException("更新记录失败",exp.Message);
				}
			}
			else
			{
				bln=Insert();
			}
			return bln;
		}

		/// <summary>
		/// 更新多行数据，更新完后接受全部行的修改
		/// </summary>
		/// <returns>是否成功标志</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bln = false ;
			try
			{
				ArrayList arlCol = new ArrayList() ;
				for (int i=0;i<FunctionEnColumn.Columns.Length;i++)
				{
					// Here the key column stays in the list, so each UPDATE also sets functionid
					// to its own value and each INSERT lists it in table order.
					if ( dv.Table.Columns[FunctionEnColumn.Columns[i]]!=null)
					{
						arlCol.Add(FunctionEnColumn.Columns[i]) ;
					}
				}
				// All statements share one transaction; an exception anywhere rolls everything
				// back in the catch.
				DBAccessFactory.GetDBAccess().BeginTransaction() ;
				// Three passes over the same view, switching RowStateFilter between them: modified
				// rows, then added rows, then deleted rows.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent ;
				for (int i=0;i < dv.Count;i++)
				{
					// Modified rows with a blank key are skipped because the WHERE clause could
					// not match them.
					if (dv[i][FunctionEnColumn.FUNCTIONID].ToString().Trim().Length>0)
					{
						string strSql = "UPDATE t_function SET ";
						for (int j=0;j<arlCol.Count;j++)
						{
							if (j>0)
							{
								strSql+=",";
							}
							// Blank values become SQL null; any other value is trimmed and quoted.
							if (dv[i][arlCol[j].ToString()].ToString().Trim().Length==0)
								strSql+=arlCol[j] +"=null";
							else
								strSql+=arlCol[j] +"='"+StringConvert.ToSqlString(dv[i][arlCol[j].ToString()].ToString().Trim())+"'";
						}
						strSql+=" WHERE functionid='"+StringConvert.ToSqlString(dv[i][FunctionEnColumn.FUNCTIONID].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				dv.RowStateFilter = DataViewRowState.Added ;
				for (int i=0;i < dv.Count;i++)
				{
					string strSql="INSERT INTO t_function (";

					for (int j=0;j<arlCol.Count;j++)
					{
						if (j>0)
						{
							strSql+=",";
						}
						strSql+=arlCol[j];
					}
					strSql+=") VALUES (";
					// The key is filled before the value loop reads it, so the generated id is
					// inserted and also kept in the row.
					if (dv[i][ FunctionEnColumn.FUNCTIONID ].ToString().Length==0)
					{
						dv[i][ FunctionEnColumn.FUNCTIONID ] = this.NewID;
					}
					

					for (int j=0;j<arlCol.Count;j++)
					{
						if (j>0)
						{
							strSql+=",";
						}
						if (dv[i][arlCol[j].ToString()].ToString().Trim().Length==0)
							strSql+="null";
						else
							strSql+="'"+ StringConvert.ToSqlString(dv[i][arlCol[j].ToString()].ToString())+"'";
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				// Under the Deleted filter the view exposes the original values, so the key is
				// still readable. Delete reports failure by returning false, so the throw is what
				// triggers the rollback.
				dv.RowStateFilter = DataViewRowState.Deleted ;
				for (int k=0;k<dv.Count;k++)
				{
					this.IDValue = dv[k][FunctionEnColumn.FUNCTIONID].ToString() ;
					if (!this.Delete()) throw new Exception("删除记录失败") ;
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Accepting only after the commit clears the row states, so a repeat call does not
				// resend the same rows.
				dv.Table.AcceptChanges() ;
				bln = true ;
			}
			catch(Exception exp)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",exp.Message);
			}
			// Restores the default filter whether or not the batch succeeded.
			dv.RowStateFilter = DataViewRowState.CurrentRows; 
			return bln ;
		}

		/// <summary>
		/// 插入单条记录
		/// </summary>
		/// <returns>是否成功标志</returns>
		public virtual bool Insert()
		{
			bool bln = false ;
			// The key is always replaced from NewID, so a FUNCTIONID set directly is discarded;
			// only a value preset through NewID is kept.
			this.FUNCTIONID=this.NewID ;
			string strSql = "INSERT INTO t_function(";
			string strValues=") VALUES (";
			if (this.FUNCTIONID!=null && this.FUNCTIONID.Trim().Length>0)
			{
				strSql+="functionid";
				strValues+="'"+StringConvert.ToSqlString(this.FUNCTIONID)+"'";
			}
			if (this.FUNCTIONNAME!=null)
			{
				strSql+=",";
				strValues+=",";
				strSql+="functionname";
				strValues+="'"+StringConvert.ToSqlString(this.FUNCTIONNAME)+"'";             
			}
			if (this.FUNCTIONTYPE!=null)
			{
				strSql+=",";
				strValues+=",";
				strSql+="functiontype";
				strValues+="'"+StringConvert.ToSqlString(this.FUNCTIONTYPE)+"'";             
			}
			if (this.FUNCTIONFORMULA!=null)
			{
				strSql+=",";
				strValues+=",";
				strSql+="functionformula";
				strValues+="'"+StringConvert.ToSqlString(this.FUNCTIONFORMULA)+"'";             
			}
			if (this.DESCRIPTION!=null)
			{
				strSql+=",";
				strValues+=",";
				strSql+="description";
				strValues+="'"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";             
			}
			// Example shape with only FUNCTIONNAME set: INSERT INTO
			// t_function(functionid,functionname) VALUES ('id','name').
			strSql+=strValues+")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bln = true ;
			}
			catch(Exception exp)
			{
				ProcessException("插入记录失败",exp.Message);
			}
			return bln;
		}

		/// <summary>
		/// 插入多行数据
		/// </summary>
		/// <returns>是否成功标志</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bln = false ;
			try
			{
				ArrayList arlCol = new ArrayList() ;
				for (int i=0;i<FunctionEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[FunctionEnColumn.Columns[i]]!=null)
					{
						arlCol.Add(FunctionEnColumn.Columns[i]) ;
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction() ;
				// Inserts every row the view's current filter shows, not only rows whose state is
				// Added.
				for (int i=0;i < dv.Count;i++)
				{
					string strSql="INSERT INTO t_function (";
					for (int j=0;j<arlCol.Count;j++)
					{
						if (j>0)
						{
							strSql+=",";
						}
						strSql+=arlCol[j];
					}
					strSql+=") VALUES (";
					// A missing key is replaced from NewID and written back into the row before
					// its values are read.
					if (dv[i][FunctionEnColumn.FUNCTIONID]==null ||dv[i][ FunctionEnColumn.FUNCTIONID ].ToString().Length==0)
					{
						dv[i][ FunctionEnColumn.FUNCTIONID ] = this.NewID;
					}
					

					for (int j=0;j<arlCol.Count;j++)
					{
						if (j>0)
						{
							strSql+=",";
						}
						// Blank values are inserted as null; any other value is quoted without
						// trimming.
						if (dv[i][arlCol[j].ToString()].ToString().Trim().Length==0)
							strSql+="null";
						else
							strSql+="'"+ StringConvert.ToSqlString(dv[i][arlCol[j].ToString()].ToString())+"'";
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Row states are accepted only after a successful commit; after a rollback they
				// keep their states, so the call can be retried.
				dv.Table.AcceptChanges() ;
				bln = true ;
			}
			catch(Exception exp)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",exp.Message);
			}
			return bln;
		}
		#endregion
	}	
	#endregion
}
