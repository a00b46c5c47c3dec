/*
 * Maps rows of t_overtimetype onto four string properties, and reads and writes them by building
 * SQL text that runs through DBAccessFactory.GetDBAccess(). Retrieve fills the properties from the
 * row keyed by OVERTIMETYPEID, Update writes them back or calls Insert when the key is blank, and
 * Insert takes its key from NewID. UpdateRows and InsertRows replay a DataView's pending changes
 * inside one transaction. Caught exceptions reach a logging handler through ProcessException and
 * the FireBusinessError event, so callers get false, -1 or null rather than an exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using etier.db;
using etier.util;
using etier.business;
using att.business.bi;
namespace att.business.bo
{
	/// <summary>
	/// 业务逻辑实体类。该类对应数据库表 t_overtimetype 的字段，请勿自行修改！
	/// </summary>
	public class DefaultOvertimeTypeBO : DefaultOvertimeTypeBI
	{
		#region "变量声明"
	    /// <summary>
	    /// Each column is held as a string. A null value leaves the column out of Update and
	    /// Insert, and TIMERATIO is also left out when blank.
	    /// </summary>
	    private   string overtimetypeid;
	    private   string overtimetype;
	    private   string timeratio;
	    private   string description;
	    #endregion

		#region "属性访问实现"

		public string OVERTIMETYPEID
		{
			get
			{
				return overtimetypeid;
			}
			set
			{
				overtimetypeid=value;
			}
		} 
		public string OVERTIMETYPE
		{
			get
			{
				return overtimetype;
			}
			set
			{
				overtimetype=value;
			}
		} 
		public string TIMERATIO
		{
			get
			{
				return timeratio;
			}
			set
			{
				timeratio=value;
			}
		} 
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

		#endregion

		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless a caller turns this
		/// off first. Column names stay unchanged.
		/// </summary>
		private bool bChinese=true;
		public bool IsShowChineseColumnName
		{
			get
			{
				return bChinese;
			}
			set
			{
				bChinese=value;
			}
		} 

		#region "基础处理方法"
	
		public DefaultOvertimeTypeBO()
		{
			// Gives FireBusinessError a handler, so raising it in ProcessException does not invoke
			// a null delegate.
			this.FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}  

		#region "异常处理方法"

		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The error message goes first and the operation description second into
			// BusinessErrorEventArgs.
			this.FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}  

		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			// Only the error message is logged; the operation description is not written.
			etier.business.Log.AddLog(e.ErrMsg);
		} 

		#endregion

		#region "数据访问方法"

		/// <summary> 
		/// 根据条件查询数据集 
		/// @access public
		/// @param String strWhere查询条件
		/// @return DataView 
		/// </summary> 
		public virtual DataView QueryByCondition(String strWhere)
		{ 
			// Stays null if the query throws, so callers must check the result.
			DataView dv=null;
			string strSql="SELECT overtimetypeid,overtimetype,timeratio,description " +
				"FROM t_overtimetype";
			// The condition is appended verbatim after WHERE; a null or empty condition returns
			// the whole table.
			if (strWhere!=null && strWhere.Length>0)
			{
				strSql+=" WHERE "+strWhere;
			}
			try
			{
                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_overtimetype");

				if (this.IsShowChineseColumnName) 
				{
					dv.Table.Columns["overtimetypeid"].Caption="加班类型编号";
					dv.Table.Columns["overtimetype"].Caption="加班类型";
					dv.Table.Columns["timeratio"].Caption="工时比率";
					dv.Table.Columns["description"].Caption="备注";
				}
			}
			catch(Exception exp)
			{
				this.ProcessException("检索数据集失败",exp.Message);
			}
			return dv;
		}

		/// <summary> 
		/// 根据ID检索单条记录到实体类 
		/// @access public
		/// @return bool 操作成功返回true，否则返回false
		/// </summary> 
		public virtual bool Retrieve()
		{
			bool retour=false;
			try
			{
				// OVERTIMETYPEID must be set before calling; it is passed through
				// StringConvert.ToSqlString and quoted.
				String strSql="SELECT overtimetypeid,overtimetype,timeratio,description " +
					"FROM t_overtimetype WHERE overtimetypeid='"+StringConvert.ToSqlString(OVERTIMETYPEID)+"'";
                object[] values = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// A null result means no row came back, and the properties are left unchanged with
				// false returned.
				if (values!=null) 
				{
					// Indexes follow the SELECT column order. A database NULL becomes an empty
					// string through DBNull.ToString(), so a later Update writes it back as ''.
					this.OVERTIMETYPEID=values[0].ToString();
					this.OVERTIMETYPE=values[1].ToString();
					this.TIMERATIO=values[2].ToString();
					this.DESCRIPTION=values[3].ToString();
					retour=true;
				}
			}
			catch(Exception exp)
			{
				this.ProcessException("检索单条记录失败",exp.Message);
			}
			return retour;
		}

		/// <summary> 
		/// 根据条件查询记录数 
		/// @access public
		/// @param String strWhere查询条件
		/// @return int 记录总数,操作失败则返回-1
		/// </summary> 
		public virtual int GetCountByCondition(String strWhere)
		{
			try
			{
				string strSql="SELECT COUNT(*) FROM t_overtimetype";
				if (strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
                object[] values = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// Returns -1 on failure or when no record comes back, keeping that apart from a
				// count of 0.
				if (values != null) 
				{
					return Convert.ToInt32(values[0].ToString());
				}
			}
			catch(Exception exp)
			{
				this.ProcessException("根据条件删除记录失败",exp.Message);
			}
			return -1;
		}

		/// <summary> 
		/// 根据ID删除单条记录 
		/// @access public
		/// @return bool 操作成功返回true，否则返回false
		/// </summary> 
		public virtual bool Delete() 
		{
			bool retour = false;
			// A null or empty key skips the database and returns false without raising an error.
			if ((OVERTIMETYPEID != null && OVERTIMETYPEID.Length > 0))
			{
				String strSql = "DELETE FROM t_overtimetype WHERE overtimetypeid='" + StringConvert.ToSqlString(OVERTIMETYPEID) + "'";
				try 
				{
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					retour = true;
				}
				catch(Exception exp)
				{
					this.ProcessException("删除记录失败",exp.Message);
				}
			}
			return retour;
		}

		/// <summary> 
		/// 根据条件删除记录 
		/// @access public
		/// @param String strWhere删除条件
		/// @return bool 操作成功返回true，否则返回false
		/// </summary> 
		public virtual bool DeleteByCondition(String strWhere) 
		{
			bool retour=false;
			try
			{
				// With a null or empty condition there is no WHERE clause, so every row of the
				// table is removed.
				string strSql="DELETE FROM t_overtimetype";
				if (strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				retour=true;
			}
			catch(Exception exp)
			{
				this.ProcessException("根据条件删除记录失败",exp.Message);
			}
			return retour;
		}

		/// <summary> 
		/// 更新单条记录 
		/// @access public
		/// @return bool 操作成功返回true，否则返回false
		/// @see class DBAccess
		/// </summary> 
		public virtual bool Update()
		{
			bool retour=false;
			//若未传入主键值，则调用insert方法插入记录
			if (!(OVERTIMETYPEID ==null || OVERTIMETYPEID.Trim().Length==0)) 
			{
				string strSql="UPDATE t_overtimetype SET ";
				// The outer check guarantees a key, so the SET list starts with the key assignment
				// and each later field can prepend its comma.
				if (!(OVERTIMETYPEID == null || OVERTIMETYPEID.Trim().Length==0)) 
				{ 
					strSql=strSql+"overtimetypeid='"+StringConvert.ToSqlString(OVERTIMETYPEID)+"'";
				} 
				if (!(OVERTIMETYPE == null)) 
				{ 
					strSql=strSql+","; 
					strSql=strSql+"overtimetype='"+StringConvert.ToSqlString(OVERTIMETYPE)+"'";
				} 
				// TIMERATIO is skipped when blank, while OVERTIMETYPE and DESCRIPTION are written
				// whenever not null. With key "3", OVERTIMETYPE "B" and the rest null, this builds
				// UPDATE t_overtimetype SET overtimetypeid='3',overtimetype='B' WHERE
				// overtimetypeid='3'.
				if (!(TIMERATIO == null || TIMERATIO.Trim().Length==0)) 
				{ 
					strSql=strSql+","; 
					strSql=strSql+"timeratio='"+StringConvert.ToSqlString(TIMERATIO)+"'";
				} 
				if (!(DESCRIPTION == null)) 
				{ 
					strSql=strSql+","; 
					strSql=strSql+"description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				} 
				strSql=strSql+" WHERE overtimetypeid='"+StringConvert.ToSqlString(OVERTIMETYPEID)+"'";
				try
				{
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					retour=true;
				}
				catch(Exception exp)
				{
					this.ProcessException("更新记录失败",exp.Message);
				}
			} 
			else 
			{
				//若未传入主键值，则调用insert方法插入记录
				retour=this.Insert();
			}
			return retour;
		}

		/// <summary> 
		/// 事务处理更新DataSet里的多条记录
		/// @access public
		/// @param dv 要修改的数据集
		/// @return bool 操作是否成功
		/// @see class DBAccess
		/// </summary> 
		public virtual bool UpdateRows(DataView dv) 
		{
			bool retour=false;
			try 
			{
				//取得有效的字段
				ArrayList lstColumn=new ArrayList();
				// The key column is not excluded here, so each UPDATE also sets overtimetypeid to
				// its own value, and each INSERT takes the key from this list.
				for (int i=0;i<OvertimeTypeEnColumn.Columns.Length;i++) 
				{
					if (dv.Table.Columns[OvertimeTypeEnColumn.Columns[i]]!=null) 
					{
						lstColumn.Add(OvertimeTypeEnColumn.Columns[i]);
					}
				} 
				// All statements below share one transaction. Any exception rolls it back in the
				// catch and leaves the DataView's row states untouched.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				//修改数据源
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for (int i = 0; i < dv.Count; i++) 
				{
					if (!(dv[i]["overtimetypeid"].ToString().Trim().Length==0)) 
					{
						string strSql="UPDATE t_overtimetype SET ";
						for (int j=0;j<lstColumn.Count;j++) 
						{
							if (j>0) 
							{
								strSql+=",";
							} 
							// Blank values become SQL null, and others are trimmed before quoting.
							if (dv[i][(string)lstColumn[j]].ToString().Trim().Length==0) 
							{
								strSql+=(string)lstColumn[j]+"=null";
							} 
							else 
							{
								strSql+=(string)lstColumn[j]+"='"+StringConvert.ToSqlString(dv[i][(string)lstColumn[j]].ToString().Trim())+"'";
							}
						} 
						strSql=strSql+" WHERE overtimetypeid='"+StringConvert.ToSqlString(dv[i]["overtimetypeid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				//插入新的数据记录
				dv.RowStateFilter=DataViewRowState.Added;
				for (int i = 0; i < dv.Count; i++) 
				{
					string strSql="INSERT INTO t_overtimetype (";
					for (int j=0;j<lstColumn.Count;j++) 
					{
						if (j>0) 
						{
							strSql+=",";
						}
						strSql+=(string)lstColumn[j];
					} 
					strSql+=") VALUES (";
					if (dv[i]["overtimetypeid"].ToString().Length==0) 
					{
						// The generated key is written into the row before the value loop, so it
						// is the key that gets inserted.
						dv[i]["overtimetypeid"]=NewID;
					}
					for (int j=0;j<lstColumn.Count;j++) 
					{
						if (j>0) 
						{
							strSql+=",";
						} 
						if (dv[i][(string)lstColumn[j]].ToString().Trim().Length==0) 
						{
							strSql+="null";
						} 
						else 
						{
							strSql+="'"+StringConvert.ToSqlString(dv[i][(string)lstColumn[j]].ToString())+"'";
						}
					} 
					strSql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				} 
				//删除相关的记录
				dv.RowStateFilter=DataViewRowState.Deleted;
				for (int i = 0; i < dv.Count; i++) 
				{
					IDValue=dv[i]["overtimetypeid"].ToString();
					// Delete swallows its own errors and returns false, so this throw is needed to
					// roll back the whole batch.
					if (!this.Delete()) throw new Exception("删除记录失败");
				} 
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges(); //表示新增、修改和删除等必须都提交后才能调用
				retour=true;
			}
			catch(Exception exp)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("更新多条记录失败",exp.Message);
			}
			// Reset after both success and failure, so callers see the current rows again.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return retour;
		}

		/// <summary> 
		/// 新增单条记录 
		/// @access public
		/// @return bool 操作是否成功
		/// @see class DBAccess
		/// </summary> 
		public virtual bool Insert()
		{
			bool retour=false;
			// Any key already set is replaced from NewID; set NewID beforehand to choose it.
			OVERTIMETYPEID=NewID;
			string strSql="INSERT INTO t_overtimetype(";
			string strSqlValue=") VALUES (";
			if (!(OVERTIMETYPEID == null || OVERTIMETYPEID.Trim().Length==0)) 
			{ 
				strSql+="overtimetypeid"; 
				strSqlValue+="'"+StringConvert.ToSqlString(OVERTIMETYPEID)+"'"; 
			}
			if (!(OVERTIMETYPE == null)) 
			{ 
				strSql+=","; 
				strSqlValue+=","; 
				strSql+="overtimetype";
				strSqlValue+="'"+StringConvert.ToSqlString(OVERTIMETYPE)+"'";
			}
			// A blank TIMERATIO is left out of the INSERT entirely instead of being written as ''.
			if (!(TIMERATIO == null || TIMERATIO.Trim().Length==0)) 
			{ 
				strSql+=","; 
				strSqlValue+=","; 
				strSql+="timeratio"; 
				strSqlValue+="'"+StringConvert.ToSqlString(TIMERATIO)+"'"; 
			}
			if (!(DESCRIPTION == null)) 
			{ 
				strSql+=","; 
				strSqlValue+=","; 
				strSql+="description";
				strSqlValue+="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			strSql+=strSqlValue+")";
			try
			{
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				retour=true;
			}
			catch(Exception exp)
			{
				this.ProcessException("插入记录失败",exp.Message);
			}
			return retour;
		}

		/// <summary> 
		/// 事务处理插入DataSet里的多条记录
		/// @access public
		/// @param dv 要插入的数据
		/// @return bool 操作是否成功
		/// @see class DBAccess
		/// </summary> 
		public virtual bool InsertRows(DataView dv) 
		{
			bool retour=false;
			try
			{
				//取得有效的字段
				ArrayList lstColumn=new ArrayList();
				// Keeps every listed column present in the table, key included, so the key value
				// comes from the row.
				for (int i=0;i<OvertimeTypeEnColumn.Columns.Length;i++) 
				{
					if (dv.Table.Columns[OvertimeTypeEnColumn.Columns[i]]!=null) 
					{
						lstColumn.Add(OvertimeTypeEnColumn.Columns[i]);
					}
				} 
				DBAccessFactory.GetDBAccess().BeginTransaction();
				string strSql;
				for (int i = 0; i < dv.Count; i++) 
				{
					strSql="INSERT INTO t_overtimetype (";
					for (int j=0;j<lstColumn.Count;j++) 
					{
						if (j>0) 
						{
							strSql+=",";
						}
						strSql+=(string)lstColumn[j];
					} 
					strSql+=") VALUES (";
					// The key is filled before the value loop, so the generated key is what gets
					// inserted and what the row keeps.
					if (dv[i]["overtimetypeid"]==null || dv[i]["overtimetypeid"].ToString().Length==0) 
					{
						dv[i]["overtimetypeid"]=NewID;
					}
					for (int j=0;j<lstColumn.Count;j++) 
					{
						if (j>0) 
						{
							strSql+=",";
						} 
						// Blank values are inserted as null, and others go in untrimmed.
						if (dv[i][(string)lstColumn[j]].ToString().Trim().Length==0) 
						{
							strSql+="null";
						} 
						else 
						{
							strSql+="'"+StringConvert.ToSqlString(dv[i][(string)lstColumn[j]].ToString())+"'";
						}
					} 
					strSql=strSql+")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				} 
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges(); //表示新增、修改和删除等必须都提交后才能调用
				retour=true;
			}
			catch(Exception exp)
			{
				// Rolls back all inserts in the batch and leaves the DataView unaccepted.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("新增多条记录失败",exp.Message);
			}
			return retour;
		}

		#endregion

		#region "IDValue的实现"

		public string IDValue
		{
			get
			{
				// Alias of OVERTIMETYPEID; UpdateRows sets it before each Delete call.
				return this.OVERTIMETYPEID;
			}
			set
			{
				this.OVERTIMETYPEID=value;
			}
		}

		#endregion

		#region "NewID的实现"

		private string newid;
		public virtual string NewID
		{
			get
			{
				// A value set through the setter is returned once and then cleared; otherwise each
				// read asks GetNewId for t_overtimetype.
				if (newid==null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_overtimetype");
				}
				else
				{
					string id=newid;
					newid=null;
					return id;
				}
			}
			set
			{
				newid=value;
			}
		}

		#endregion
		#endregion


		#region "事件"
		/// <summary>
		/// Raised only by ProcessException; the constructor adds the logging handler.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		#endregion
	}
}
