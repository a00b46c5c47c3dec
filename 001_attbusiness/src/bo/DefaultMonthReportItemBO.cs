/*
 * Maps rows of t_monthreportitem onto string properties, and reads and writes them by building SQL
 * text that runs through DBAccessFactory.GetDBAccess(). The single-record methods work on the
 * current property values. Retrieve fills them from the row whose key is MONTHREPORTITEMID, Update
 * writes them back or calls Insert when the key is blank, and Insert takes its key from NewID.
 * UpdateRows and InsertRows replay a DataView's pending changes inside one transaction and accept
 * them only after the commit. Caught exceptions go through ProcessException to the
 * FireBusinessError event, which the constructor wires to a logging handler, so callers see false,
 * -1 or null rather than an exception.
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
	/// 业务逻辑实体类。该类对应数据库表 t_monthreportitem 的字段，请勿自行修改！
	/// </summary>
	public class DefaultMonthReportItemBO : DefaultMonthReportItemBI
	{
		#region "变量声明"
	    /// <summary>
	    /// Each column is held as a string, numeric-looking ones included. A null value means
	    /// Update and Insert leave that column out of their SQL, while an empty string is written
	    /// as ''.
	    /// </summary>
	    private   string monthreportitemid;
	    private   string itemname;
	    private   string displayformular;
	    private   string dbformular;
	    private   string description;
	    private   string orderid;
	    private   string digit;
	    private   string itemtype;
	    private   string hascolor;
	    private   string comparation;
	    private   string comparevalue;
	    #endregion

		#region "属性访问实现"

		public string MONTHREPORTITEMID
		{
			get
			{
				return monthreportitemid;
			}
			set
			{
				monthreportitemid=value;
			}
		} 
		public string ITEMNAME
		{
			get
			{
				return itemname;
			}
			set
			{
				itemname=value;
			}
		} 
		public string DISPLAYFORMULAR
		{
			get
			{
				return displayformular;
			}
			set
			{
				displayformular=value;
			}
		} 
		public string DBFORMULAR
		{
			get
			{
				return dbformular;
			}
			set
			{
				dbformular=value;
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
		public string ORDERID
		{
			get
			{
				return orderid;
			}
			set
			{
				orderid=value;
			}
		} 
		public string DIGIT
		{
			get
			{
				return digit;
			}
			set
			{
				digit=value;
			}
		} 
		public string ITEMTYPE
		{
			get
			{
				return itemtype;
			}
			set
			{
				itemtype=value;
			}
		} 
		public string HASCOLOR
		{
			get
			{
				return hascolor;
			}
			set
			{
				hascolor=value;
			}
		} 
		public string COMPARATION
		{
			get
			{
				return comparation;
			}
			set
			{
				comparation=value;
			}
		} 
		public string COMPAREVALUE
		{
			get
			{
				return comparevalue;
			}
			set
			{
				comparevalue=value;
			}
		} 

		#endregion

		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese display captions unless a caller
		/// turns this off first. Only Caption changes; the column names used in SQL and for row
		/// indexing stay the same.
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

		public DefaultMonthReportItemBO()
		{
			// Subscribing here gives FireBusinessError at least one handler, so raising it in
			// ProcessException does not invoke a null delegate.
			this.FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}  

		#region "异常处理方法"

		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// Mind the argument order: the error message goes first and the operation description
			// second into BusinessErrorEventArgs.
			this.FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}  

		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			// Only the error message is logged; the operation description carried in the event
			// args is not written.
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
			// Stays null if the query throws, so callers must check the result before using it.
			DataView dv=null;
			string strSql="SELECT monthreportitemid,itemname,displayformular,dbformular,description,orderid,digit,itemtype,hascolor,comparation,comparevalue " +
				"FROM t_monthreportitem";
			// The condition is appended verbatim after WHERE. For example "itemtype='1'" gives
			// "... FROM t_monthreportitem WHERE itemtype='1'", and a null or empty condition
			// returns the whole table.
			if (strWhere!=null && strWhere.Length>0)
			{
				strSql+=" WHERE "+strWhere;
			}
			try
			{
                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_monthreportitem");

				if (this.IsShowChineseColumnName) 
				{
					dv.Table.Columns["monthreportitemid"].Caption="项目编号";
					dv.Table.Columns["itemname"].Caption="项目名称";
					dv.Table.Columns["displayformular"].Caption="显示公式";
					dv.Table.Columns["dbformular"].Caption="数据库公式";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["orderid"].Caption="序号";
					dv.Table.Columns["digit"].Caption="小数位数";
					dv.Table.Columns["itemtype"].Caption="项目类型";
					dv.Table.Columns["hascolor"].Caption="异常提示";
					dv.Table.Columns["comparation"].Caption="比较符号";
					dv.Table.Columns["comparevalue"].Caption="比较值";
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
				// The key must already be set on MONTHREPORTITEMID; it is passed through
				// StringConvert.ToSqlString and wrapped in quotes.
				String strSql="SELECT monthreportitemid,itemname,displayformular,dbformular,description,orderid,digit,itemtype,hascolor,comparation,comparevalue " +
					"FROM t_monthreportitem WHERE monthreportitemid='"+StringConvert.ToSqlString(MONTHREPORTITEMID)+"'";
                object[] values = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// A null result means no matching row came back, and the method returns false
				// without touching the properties.
				if (values!=null) 
				{
					// Indexes follow the SELECT column order, so a new column must be added to
					// both places. A database NULL comes back through DBNull.ToString() as an
					// empty string, not null, so a later Update writes it back as ''.
					this.MONTHREPORTITEMID=values[0].ToString();
					this.ITEMNAME=values[1].ToString();
					this.DISPLAYFORMULAR=values[2].ToString();
					this.DBFORMULAR=values[3].ToString();
					this.DESCRIPTION=values[4].ToString();
					this.ORDERID=values[5].ToString();
					this.DIGIT=values[6].ToString();
					this.ITEMTYPE=values[7].ToString();
					this.HASCOLOR=values[8].ToString();
					this.COMPARATION=values[9].ToString();
					this.COMPAREVALUE=values[10].ToString();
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
				string strSql="SELECT COUNT(*) FROM t_monthreportitem";
				if (strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
                object[] values = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// Returns -1 when the query fails or no record comes back, which keeps failure
				// apart from a real count of 0.
				if (values != null) 
				{
					return Convert.ToInt32(values[0].ToString());
				}
			}
			catch(Exception exp)
			{
				this.ProcessException("根据条件查询记录数失败",exp.Message);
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
			// A null or empty key skips the database entirely and returns false without raising an
			// error.
			if ((MONTHREPORTITEMID != null && MONTHREPORTITEMID.Length > 0))
			{
				String strSql = "DELETE FROM t_monthreportitem WHERE monthreportitemid='" + StringConvert.ToSqlString(MONTHREPORTITEMID) + "'";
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
				// With a null or empty condition the statement has no WHERE clause and removes
				// every row of the table.
				string strSql="DELETE FROM t_monthreportitem";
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
			if (!(MONTHREPORTITEMID ==null || MONTHREPORTITEMID.Trim().Length==0)) 
			{
				string strSql="UPDATE t_monthreportitem SET ";
				// The outer check already guarantees a key, so the SET list always starts with the
				// key assignment and every later field can prepend its comma.
				if (!(MONTHREPORTITEMID == null || MONTHREPORTITEMID.Trim().Length==0)) 
				{ 
					strSql=strSql+"monthreportitemid='"+StringConvert.ToSqlString(MONTHREPORTITEMID)+"'";
				} 
				// Fields are written whenever they are not null, even as empty strings, while
				// ORDERID and COMPAREVALUE below are skipped when blank or whitespace. With key
				// "5", ITEMNAME "A" and every other field null, this builds UPDATE
				// t_monthreportitem SET monthreportitemid='5',itemname='A' WHERE
				// monthreportitemid='5'.
				if (!(ITEMNAME == null)) 
				{ 
					strSql=strSql+","; 
					strSql=strSql+"itemname='"+StringConvert.ToSqlString(ITEMNAME)+"'";
				} 
				if (!(DISPLAYFORMULAR == null)) 
				{ 
					strSql=strSql+","; 
					strSql=strSql+"displayformular='"+StringConvert.ToSqlString(DISPLAYFORMULAR)+"'";
				} 
				if (!(DBFORMULAR == null)) 
				{ 
					strSql=strSql+","; 
					strSql=strSql+"dbformular='"+StringConvert.ToSqlString(DBFORMULAR)+"'";
				} 
				if (!(DESCRIPTION == null)) 
				{ 
					strSql=strSql+","; 
					strSql=strSql+"description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				} 
				if (!(ORDERID == null || ORDERID.Trim().Length==0)) 
				{ 
					strSql=strSql+","; 
					strSql=strSql+"orderid='"+StringConvert.ToSqlString(ORDERID)+"'";
				} 
				if (!(DIGIT == null)) 
				{ 
					strSql=strSql+","; 
					strSql=strSql+"digit='"+StringConvert.ToSqlString(DIGIT)+"'";
				} 
				if (!(ITEMTYPE == null)) 
				{ 
					strSql=strSql+","; 
					strSql=strSql+"itemtype='"+StringConvert.ToSqlString(ITEMTYPE)+"'";
				} 
				if (!(HASCOLOR == null)) 
				{ 
					strSql=strSql+","; 
					strSql=strSql+"hascolor='"+StringConvert.ToSqlString(HASCOLOR)+"'";
				} 
				if (!(COMPARATION == null)) 
				{ 
					strSql=strSql+","; 
					strSql=strSql+"comparation='"+StringConvert.ToSqlString(COMPARATION)+"'";
				} 
				if (!(COMPAREVALUE == null || COMPAREVALUE.Trim().Length==0)) 
				{ 
					strSql=strSql+","; 
					strSql=strSql+"comparevalue='"+StringConvert.ToSqlString(COMPAREVALUE)+"'";
				} 
				strSql=strSql+" WHERE monthreportitemid='"+StringConvert.ToSqlString(MONTHREPORTITEMID)+"'";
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
				// Builds the column list from MonthReportItemEnColumn.Columns. It keeps only names
				// present in the DataView's table and leaves out the key, which the UPDATE uses
				// only in WHERE and the INSERT adds on its own.
				for (int i=0;i<MonthReportItemEnColumn.Columns.Length;i++) 
				{
					if (!(MonthReportItemEnColumn.Columns[i] == "monthreportitemid") && dv.Table.Columns[MonthReportItemEnColumn.Columns[i]]!=null) 
					{
						lstColumn.Add(MonthReportItemEnColumn.Columns[i]);
					}
				} 
				// Every statement from here on runs inside one transaction. Any exception jumps to
				// the catch, which rolls back and leaves the DataView's changes unaccepted, so the
				// rows keep their Added, Modified and Deleted states.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				//修改数据源
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for (int i = 0; i < dv.Count; i++) 
				{
					// Modified rows with a blank key are skipped rather than treated as errors.
					if (!(dv[i]["monthreportitemid"].ToString().Trim().Length==0)) 
					{
						string strSql="UPDATE t_monthreportitem SET ";
						for (int j=0;j<lstColumn.Count;j++) 
						{
							if (j>0) 
							{
								strSql+=",";
							} 
							// Blank or whitespace values become SQL null, and other values are
							// trimmed first, so "  7 " is stored as '7'.
							if (dv[i][(string)lstColumn[j]].ToString().Trim().Length==0) 
							{
								strSql+=(string)lstColumn[j]+"=null";
							} 
							else 
							{
								strSql+=(string)lstColumn[j]+"='"+StringConvert.ToSqlString(dv[i][(string)lstColumn[j]].ToString().Trim())+"'";
							}
						} 
						strSql=strSql+" WHERE monthreportitemid='"+StringConvert.ToSqlString(dv[i]["monthreportitemid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				//插入新的数据记录
				dv.RowStateFilter=DataViewRowState.Added;
				for (int i = 0; i < dv.Count; i++) 
				{
					string strSql="INSERT INTO t_monthreportitem (monthreportitemid";
					for (int j=0;j<lstColumn.Count;j++) 
					{
						strSql+=",";
						strSql+=(string)lstColumn[j];
					} 
					// A new row without a key gets one from NewID, written back into the row so
					// the INSERT and the DataView hold the same key.
					if (dv[i]["monthreportitemid"].ToString().Length==0) 
					{
						dv[i]["monthreportitemid"]=NewID;
					} 
					strSql=strSql+") VALUES ('"+StringConvert.ToSqlString(dv[i]["monthreportitemid"].ToString())+"'";
					for (int j=0;j<lstColumn.Count;j++) 
					{
						strSql+=",";
						// Unlike the update loop, non-blank values are inserted without trimming.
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
					// Delete works from IDValue, so the key of the deleted row is loaded into this
					// object first.
					IDValue=dv[i]["monthreportitemid"].ToString();
					if (!this.Delete())
					{
						// Delete catches its own errors and only returns false, so this throw is
						// what turns a failed delete into a rollback of the whole batch.
						throw new Exception("删除记录失败");
					}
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
			// The filter is reset after both success and failure, so callers see the current rows
			// again.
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
			// The key is always replaced from NewID before the statement is built, so a value
			// already in MONTHREPORTITEMID is not used. Set NewID beforehand to choose the key.
			MONTHREPORTITEMID=NewID;
			string strSql="INSERT INTO t_monthreportitem(";
			string strSqlValue=") VALUES (";
			// Because NewID normally yields a key, the column list starts with it and each later
			// field prepends a comma. With only ITEMNAME "A" set, the result is INSERT INTO
			// t_monthreportitem(monthreportitemid,itemname) with the new key and 'A' as values.
			if (!(MONTHREPORTITEMID == null || MONTHREPORTITEMID.Trim().Length==0)) 
			{ 
				strSql+="monthreportitemid"; 
				strSqlValue+="'"+StringConvert.ToSqlString(MONTHREPORTITEMID)+"'"; 
			}
			if (!(ITEMNAME == null)) 
			{ 
				strSql+=","; 
				strSqlValue+=","; 
				strSql+="itemname";
				strSqlValue+="'"+StringConvert.ToSqlString(ITEMNAME)+"'";
			}
			if (!(DISPLAYFORMULAR == null)) 
			{ 
				strSql+=","; 
				strSqlValue+=","; 
				strSql+="displayformular";
				strSqlValue+="'"+StringConvert.ToSqlString(DISPLAYFORMULAR)+"'";
			}
			if (!(DBFORMULAR == null)) 
			{ 
				strSql+=","; 
				strSqlValue+=","; 
				strSql+="dbformular";
				strSqlValue+="'"+StringConvert.ToSqlString(DBFORMULAR)+"'";
			}
			if (!(DESCRIPTION == null)) 
			{ 
				strSql+=","; 
				strSqlValue+=","; 
				strSql+="description";
				strSqlValue+="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			// ORDERID, like COMPAREVALUE below, is left out when blank, so this statement gives
			// that column no value.
			if (!(ORDERID == null || ORDERID.Trim().Length==0)) 
			{ 
				strSql+=","; 
				strSqlValue+=","; 
				strSql+="orderid"; 
				strSqlValue+="'"+StringConvert.ToSqlString(ORDERID)+"'"; 
			}
			if (!(DIGIT == null)) 
			{ 
				strSql+=","; 
				strSqlValue+=","; 
				strSql+="digit";
				strSqlValue+="'"+StringConvert.ToSqlString(DIGIT)+"'";
			}
			if (!(ITEMTYPE == null)) 
			{ 
				strSql+=","; 
				strSqlValue+=","; 
				strSql+="itemtype";
				strSqlValue+="'"+StringConvert.ToSqlString(ITEMTYPE)+"'";
			}
			if (!(HASCOLOR == null)) 
			{ 
				strSql+=","; 
				strSqlValue+=","; 
				strSql+="hascolor";
				strSqlValue+="'"+StringConvert.ToSqlString(HASCOLOR)+"'";
			}
			if (!(COMPARATION == null)) 
			{ 
				strSql+=","; 
				strSqlValue+=","; 
				strSql+="comparation";
				strSqlValue+="'"+StringConvert.ToSqlString(COMPARATION)+"'";
			}
			if (!(COMPAREVALUE == null || COMPAREVALUE.Trim().Length==0)) 
			{ 
				strSql+=","; 
				strSqlValue+=","; 
				strSql+="comparevalue"; 
				strSqlValue+="'"+StringConvert.ToSqlString(COMPAREVALUE)+"'"; 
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
				// Unlike UpdateRows, the key column stays in this list, so its value comes from
				// the row itself.
				for (int i=0;i<MonthReportItemEnColumn.Columns.Length;i++) 
				{
					if (dv.Table.Columns[MonthReportItemEnColumn.Columns[i]]!=null) 
					{
						lstColumn.Add(MonthReportItemEnColumn.Columns[i]);
					}
				} 
				DBAccessFactory.GetDBAccess().BeginTransaction();
				string strSql;
				// Iterates whichever rows the DataView's current RowStateFilter exposes, because
				// this method does not change the filter.
				for (int i = 0; i < dv.Count; i++) 
				{
					strSql="INSERT INTO t_monthreportitem (";
					for (int j=0;j<lstColumn.Count;j++) 
					{
						if (j>0) 
						{
							strSql+=",";
						}
						strSql+=(string)lstColumn[j];
					} 
					strSql+=") VALUES (";
					// The key is filled from NewID before the value loop, so the generated key is
					// both inserted and kept in the row.
					if (dv[i]["monthreportitemid"]==null || dv[i]["monthreportitemid"].ToString().Length==0) 
					{
						dv[i]["monthreportitemid"]=NewID;
					}
					for (int j=0;j<lstColumn.Count;j++) 
					{
						if (j>0) 
						{
							strSql+=",";
						} 
						// Blank values are inserted as null, and other values go in untrimmed.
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
				// Rolls back every insert in the batch and leaves the DataView's rows unaccepted.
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
				// Alias of MONTHREPORTITEMID; UpdateRows sets it before each Delete call.
				return this.MONTHREPORTITEMID;
			}
			set
			{
				this.MONTHREPORTITEMID=value;
			}
		}

		#endregion

		#region "NewID的实现"

		private string newid;
		public virtual string NewID
		{
			get
			{
				// A value stored through the setter is handed out once and then cleared, and with
				// none stored each read asks GetNewId for t_monthreportitem. For example, after
				// NewID="X" the first read returns "X" and the second goes to the database.
				if (newid==null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_monthreportitem");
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
