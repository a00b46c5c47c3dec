/*
 * Maps one row of table t_productprocedure onto string fields and reads or writes it by building
 * SQL text and sending it through DBAccessFactory.GetDBAccess(null). Retrieve, Update, Insert and
 * Delete act on the property values and are keyed by PRODUCTPROCEDUREID. QueryByCondition,
 * GetCountByCondition and DeleteByCondition take a raw WHERE fragment instead. UpdateRows and
 * InsertRows save a whole DataView inside one transaction. Exceptions are caught and raised as
 * FireBusinessError, which the constructor wires to a log handler, so callers see only a false, -1
 * or null result.
 */
using System;
using System.Data;
using salary.business.bi;
using etier.db;
using etier.business;
using etier.util;

namespace salary.business.bo
{
	/// <summary>
	/// Prices and work time are held as strings and written as quoted SQL literals, so this class
	/// does no numeric parsing of them.
	/// </summary>
	public class DefaultProductProcedureBO : DefaultProductProcedureBI
	{

		/// <summary>
		/// 产品工序编号
		/// </summary>
		private string productprocedureid ;
		/// <summary>
		/// 产品编号
		/// </summary>
		private string productid ;
		/// <summary>
		/// 工序编号
		/// </summary>
		private string procedureid ;
		/// <summary>
		/// 产品工序代码
		/// </summary>
		private string productprocedurecode ;
		/// <summary>
		/// 产品工序名称
		/// </summary>
		private string productprocedurename ;
		/// <summary>
		/// 计件单价
		/// </summary>
		private string unitprice ;
		/// <summary>
		/// 损坏单价
		/// </summary>
		private string badprice ;
		/// <summary>
		/// 备注
		/// </summary>
		private string description ;
		/// <summary>
		/// 工时
		/// </summary>
		private string worktime ;
		/// <summary>
		/// 工价
		/// </summary>
		private string timeprice ;

		/// <summary>
		/// Raised only by ProcessException from the catch blocks below; the constructor adds a
		/// handler, so the event is never empty when raised.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese column captions unless a caller turns
		/// this off first.
		/// </summary>
		private bool bChinese = true;
		/// <summary>
		/// 构造函数
		/// </summary>
		public DefaultProductProcedureBO()
		{
			// Subscribing here keeps ProcessException from invoking a null delegate and gives
			// every caught error at least a log entry.
			FireBusinessError+= new BusinessErrorEventHandler(OnFireBusinessError);
		}
		
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The exception text is passed first and the operation description second; the
			// built-in handler logs only e.ErrMsg.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

		#region "属性方法"
	
		/// <summary>
		/// 产品工序编号
		/// </summary>
		public string PRODUCTPROCEDUREID
		{
			get
			{
				return this.productprocedureid;
			}
			set
			{
				this.productprocedureid = value;
			}
		}	
		/// <summary>
		/// 产品编号
		/// </summary>
		public string PRODUCTID
		{
			get
			{
				return this.productid;
			}
			set
			{
				this.productid = value;
			}
		}	
		/// <summary>
		/// 工序编号
		/// </summary>
		public string PROCEDUREID
		{
			get
			{
				return this.procedureid;
			}
			set
			{
				this.procedureid = value;
			}
		}	
		/// <summary>
		/// 产品工序代码
		/// </summary>
		public string PRODUCTPROCEDURECODE
		{
			get
			{
				return this.productprocedurecode;
			}
			set
			{
				this.productprocedurecode = value;
			}
		}	
		/// <summary>
		/// 产品工序名称
		/// </summary>
		public string PRODUCTPROCEDURENAME
		{
			get
			{
				return this.productprocedurename;
			}
			set
			{
				this.productprocedurename = value;
			}
		}	
		/// <summary>
		/// 计件单价
		/// </summary>
		public string UNITPRICE
		{
			get
			{
				return this.unitprice;
			}
			set
			{
				this.unitprice = value;
			}
		}	
		/// <summary>
		/// 损坏单价
		/// </summary>
		public string BADPRICE
		{
			get
			{
				return this.badprice;
			}
			set
			{
				this.badprice = value;
			}
		}	
		/// <summary>
		/// 备注
		/// </summary>
		public string DESCRIPTION
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}	
		/// <summary>
		/// 工时
		/// </summary>
		public string WORKTIME
		{
			get
			{
				return this.worktime;
			}
			set
			{
				this.worktime = value;
			}
		}	
		/// <summary>
		/// 工价
		/// </summary>
		public string TIMEPRICE
		{
			get
			{
				return this.timeprice;
			}
			set
			{
				this.timeprice = value;
			}
		}	

		public bool IsShowChineseColumnName
		{
			get
			{
				return bChinese;
			}
			set
			{
				this.bChinese = value;
			}
		}

		#endregion

		/// <summary>
		/// Alias for the key field; UpdateRows sets it before each Delete call, so after a batch
		/// with deletions PRODUCTPROCEDUREID holds the last deleted row's key.
		/// </summary>
		public string IDValue
		{
			get{return productprocedureid;}
			set{productprocedureid=value;}
		}

		/// <summary>
		/// A caller-supplied key waiting to be read through NewID; null means none is pending.
		/// </summary>
		private string newid = null;
		public string NewID
		{
			get
			{
				// One-shot: a set value is returned once and then cleared, and later reads ask the
				// database. E.g. after NewID="P7" the first read gives "P7" and the second a fresh
				// id from GetNewId("t_productprocedure").
				if(newid==null)
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_productprocedure");
				else
				{
					string strTemp=newid;
					newid=null;
					return strTemp;
				}
			}
			set
			{
				newid=value;
			}
		}

		/// <summary>
		/// 根据条件检索数据集（表以“t_productprocedure”为名）。
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			// Returns null if the query or caption setting throws; strWhere is appended after
			// WHERE unchanged, and null or empty returns every row.
			DataView	dv=null;
			try
			{
				string strSql="SELECT productprocedureid,productid,procedureid,productprocedurecode,productprocedurename,unitprice,badprice,worktime,timeprice,description FROM t_productprocedure";
				if(strWhere!=null && strWhere.Length!=0)
					strSql = strSql + " WHERE " + strWhere;
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_productprocedure");
				// Only captions change; column names stay as in the SELECT, so later lookups by
				// name still work.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["productprocedureid"].Caption="产品工序编号";
					dv.Table.Columns["productid"].Caption="产品编号";
					dv.Table.Columns["procedureid"].Caption="工序编号";
					dv.Table.Columns["productprocedurecode"].Caption="产品工序代码";
					dv.Table.Columns["productprocedurename"].Caption="产品工序名称";
					dv.Table.Columns["unitprice"].Caption="计件单价";
					dv.Table.Columns["badprice"].Caption="损坏单价";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["worktime"].Caption="工时";
					dv.Table.Columns["timeprice"].Caption="工价";
				}
			}
			catch(System.Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}

		/// <summary>
		/// 检索一条记录（通过以相应字段作为条件）。
		/// </summary>
		public virtual bool Retrieve()
		{			
			bool bSucceed=false;
			try
			{
				// Here description comes before worktime and timeprice, unlike in
				// QueryByCondition, and the index mapping below follows this SELECT.
				string strSql="SELECT productprocedureid,productid,procedureid,productprocedurecode,productprocedurename,unitprice,badprice,description,worktime,timeprice FROM t_productprocedure WHERE productprocedureid='" + StringConvert.ToSqlString(PRODUCTPROCEDUREID) + "'";
				object[] values= DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				// With no matching row every property keeps its value and false is returned; a
				// DBNull column becomes an empty string through ToString.
				if(values!=null)
				{
					PRODUCTPROCEDUREID=values[0].ToString();
					PRODUCTID=values[1].ToString();
					PROCEDUREID=values[2].ToString();
					PRODUCTPROCEDURECODE=values[3].ToString();
					PRODUCTPROCEDURENAME=values[4].ToString();
					UNITPRICE=values[5].ToString();
					BADPRICE=values[6].ToString();
					DESCRIPTION=values[7].ToString();
					WORKTIME=values[8].ToString();
					TIMEPRICE=values[9].ToString();

					bSucceed=true;
				}
			}
			catch(System.Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bSucceed;
		}

		/// <summary>
		/// 根据给定的条件返回符合条件记录总数
		/// </summary>
		/// <returns>返回总条数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			// -1 is returned both when an exception is caught and when no result row comes back,
			// which keeps it apart from a real count of zero.
			try
			{
				string strSql="SELECT COUNT(*) FROM t_productprocedure";
				if(strWhere!=null && strWhere.Length!=0)
					strSql = strSql + " WHERE " + strWhere;
				object[] values=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(values!=null)
					return Convert.ToInt32(values[0].ToString());
			}
			catch(System.Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}

		/// <summary>
		/// 根据给定的条件删除相应的数据库中的记录。
		/// </summary>
		public virtual bool Delete()
		{
			bool bSucceed=false;
			// A null or empty key skips the database and returns false.
			if(PRODUCTPROCEDUREID!=null && PRODUCTPROCEDUREID.Length!=0)
			{
				try
				{
					string strSql="DELETE FROM t_productprocedure WHERE productprocedureid='" + StringConvert.ToSqlString(PRODUCTPROCEDUREID) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					bSucceed=true;
				}
				catch(System.Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bSucceed;
		}

		/// <summary>
		/// 根据条件删除符合条件的数据表中的所有记录
		/// </summary>
		/// <returns>是否删除成功</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bSucceed=false;
			try
			{
				// With null or empty strWhere the statement has no WHERE and removes every row in
				// the table.
				string strSql="DELETE FROM t_productprocedure";
				if(strWhere!=null && strWhere.Length!=0)
					strSql = strSql + " WHERE " + strWhere;
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bSucceed=true;
			}
			catch(System.Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bSucceed;
		}
	
		/// <summary>
		/// 修改记录
		/// </summary>
		public virtual bool Update()
		{
			bool bSucceed=false;
// A blank key means the record has no id yet, so the else branch calls Insert instead of updating.
if(PRODUCTPROCEDUREID!=null && PRODUCTPROCEDUREID.Trim().Length!=0)
{
			string strSql="UPDATE t_productprocedure SET ";
			// The key is written first whenever this branch runs, which lets every later column
			// start with a comma.
			if(PRODUCTPROCEDUREID!=null && PRODUCTPROCEDUREID.Trim().Length!=0)
			{
				strSql = strSql + "productprocedureid='" + StringConvert.ToSqlString(PRODUCTPROCEDUREID) + "'";
			}
			if(PRODUCTID!=null && PRODUCTID.Trim().Length!=0)
			{
				strSql = strSql + ",";
				strSql = strSql + "productid='" + StringConvert.ToSqlString(PRODUCTID) + "'";
			}
			if(PROCEDUREID!=null && PROCEDUREID.Trim().Length!=0)
			{
				strSql = strSql + ",";
				strSql = strSql + "procedureid='" + StringConvert.ToSqlString(PROCEDUREID) + "'";
			}
			// Code, name and description are written whenever not null, so an empty string clears
			// them; the other fields need non-blank text, and null or blank ones keep their stored
			// value. E.g. PRODUCTID="A" with UNITPRICE="" sets productid='A' and leaves unitprice
			// unchanged.
			if(PRODUCTPROCEDURECODE!=null)
			{
				strSql = strSql + ",";
				strSql = strSql + "productprocedurecode='" + StringConvert.ToSqlString(PRODUCTPROCEDURECODE) + "'";
			}
			if(PRODUCTPROCEDURENAME!=null)
			{
				strSql = strSql + ",";
				strSql = strSql + "productprocedurename='" + StringConvert.ToSqlString(PRODUCTPROCEDURENAME) + "'";
			}
			if(UNITPRICE!=null && UNITPRICE.Trim().Length!=0)
			{
				strSql = strSql + ",";
				strSql = strSql + "unitprice='" + StringConvert.ToSqlString(UNITPRICE) + "'";
			}
			if(BADPRICE!=null && BADPRICE.Trim().Length!=0)
			{
				strSql = strSql + ",";
				strSql = strSql + "badprice='" + StringConvert.ToSqlString(BADPRICE) + "'";
			}
			if(DESCRIPTION!=null)
			{
				strSql = strSql + ",";
				strSql = strSql + "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			if(WORKTIME!=null && WORKTIME.Trim().Length!=0)
			{
				strSql = strSql + ",";
				strSql = strSql + "worktime='" + StringConvert.ToSqlString(WORKTIME) + "'";
			}
			if(TIMEPRICE!=null && TIMEPRICE.Trim().Length!=0)
			{
				strSql = strSql + ",";
				strSql = strSql + "timeprice='" + StringConvert.ToSqlString(TIMEPRICE) + "'";
			}
			// SET includes the key itself, so the row's id is rewritten to the same value it is
			// matched on.
			strSql = strSql + " WHERE productprocedureid='" + StringConvert.ToSqlString(PRODUCTPROCEDUREID) + "'";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bSucceed=true;
			}
			catch(System.Exception e)
			{
				ProcessException("更新记录失败",e.Message);
			}
}
else
				bSucceed = Insert();
			return bSucceed;
		}

		/// <summary>
		/// 保存多条记录
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bSucceed=false;
			try
			{
				// 设置数据字段的列表
				System.Collections.ArrayList columns=new System.Collections.ArrayList();
				// Only names from ProductProcedureEnColumn.Columns that exist in the view's table
				// are saved; other view columns are ignored.
				for(int i=0;i<ProductProcedureEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[ProductProcedureEnColumn.Columns[i]]!=null)
						columns.Add(ProductProcedureEnColumn.Columns[i]);
				}
				// All three passes below share this transaction; the catch block ends it with
				// false, the success path with true.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				// Each RowStateFilter change decides what dv.Count and dv[i] see: modified rows
				// first, then added, then deleted.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				string strSql;
				// 处理修改过的记录
				for(int i=0;i<dv.Count;i++)
				{
					// Modified rows whose key is blank are skipped rather than updated.
					if(dv[i]["productprocedureid"].ToString().Trim().Length!=0)
					{
						strSql="UPDATE t_productprocedure SET ";
						for(int n=0;n<columns.Count;n++)
						{
							if(n>0)
								strSql+=",";
							// Blank cells become SQL null; non-blank ones are written trimmed.
							if(dv[i][columns[n].ToString()].ToString().Trim().Length==0)
								strSql+=columns[n] + "=null";
							else
								strSql+=columns[n] + "='" + StringConvert.ToSqlString(dv[i][columns[n].ToString()].ToString().Trim()) + "'";
						}
						strSql+=" WHERE productprocedureid='" + StringConvert.ToSqlString(dv[i]["productprocedureid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}
				dv.RowStateFilter=DataViewRowState.Added;
				// 处理新增的记录
				for(int i=0;i<dv.Count;i++)
				{
					strSql="INSERT INTO t_productprocedure (";
					for(int n=0;n<columns.Count;n++)
					{
						if(n>0) 
							strSql+=",";
						strSql+=columns[n];
					}
					strSql+=") VALUES (";
					// An added row with an empty key gets NewID written into the row itself before
					// the VALUES list is built, so the generated key is both inserted and left in
					// the caller's view.
					if(dv[i]["productprocedureid"].ToString().Length==0)
						dv[i]["productprocedureid"]=this.NewID;
					for(int n=0;n<columns.Count;n++)
					{
						if(n>0)
							strSql+=",";
						// Unlike the update pass, non-blank values are inserted untrimmed.
						if(dv[i][columns[n].ToString()].ToString().Trim().Length==0)
							strSql+="null";
						else
							strSql+= "'" + StringConvert.ToSqlString(dv[i][columns[n].ToString()].ToString()) + "'";
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				dv.RowStateFilter=DataViewRowState.Deleted;
				// 处理移除的记录
				for(int i=0;i<dv.Count;i++)
				{
					// Delete catches its own exception and returns false, so the throw is what
					// carries a failed delete to the catch block.
					IDValue=dv[i]["productprocedureid"].ToString();
					if(!Delete()) throw new Exception("删除记录失败");
				} 
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				bSucceed=true;
			}
			catch(System.Exception e)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Sits outside the try, so it runs after success or a caught failure and leaves the
			// view showing current rows.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bSucceed;
		}

		/// <summary>
		/// 插入一条新记录
		/// </summary>
		public virtual bool Insert()
		{
			bool bSucceed=false;
			// The key is replaced by NewID every time, so a value set on PRODUCTPROCEDUREID
			// beforehand is not used; set NewID to choose the key.
			PRODUCTPROCEDUREID=NewID;
			string strSql="INSERT INTO t_productprocedure(";
			string strTemp=") VALUES (";
			// Column inclusion follows the same rules as Update: code, name and description need
			// only be non-null, the rest non-blank.
			if(PRODUCTPROCEDUREID!=null && PRODUCTPROCEDUREID.Trim().Length!=0)
			{
				strSql=strSql + "productprocedureid";
				strTemp=strTemp + "'" + StringConvert.ToSqlString(PRODUCTPROCEDUREID) + "'";
			}
			if(PRODUCTID!=null && PRODUCTID.Trim().Length!=0)
			{
				strSql=strSql + ",";
				strTemp=strTemp + ",";
				strSql=strSql + "productid";
				strTemp=strTemp + "'" + StringConvert.ToSqlString(PRODUCTID) + "'";
			}
			if(PROCEDUREID!=null && PROCEDUREID.Trim().Length!=0)
			{
				strSql=strSql + ",";
				strTemp=strTemp + ",";
				strSql=strSql + "procedureid";
				strTemp=strTemp + "'" + StringConvert.ToSqlString(PROCEDUREID) + "'";
			}
			if(PRODUCTPROCEDURECODE!=null)
			{
				strSql=strSql + ",";
				strTemp=strTemp + ",";
				strSql=strSql + "productprocedurecode";
				strTemp=strTemp + "'" + StringConvert.ToSqlString(PRODUCTPROCEDURECODE) + "'";
			}
			if(PRODUCTPROCEDURENAME!=null)
			{
				strSql=strSql + ",";
				strTemp=strTemp + ",";
				strSql=strSql + "productprocedurename";
				strTemp=strTemp + "'" + StringConvert.ToSqlString(PRODUCTPROCEDURENAME) + "'";
			}
			if(UNITPRICE!=null && UNITPRICE.Trim().Length!=0)
			{
				strSql=strSql + ",";
				strTemp=strTemp + ",";
				strSql=strSql + "unitprice";
				strTemp=strTemp + "'" + StringConvert.ToSqlString(UNITPRICE) + "'";
			}
			if(BADPRICE!=null && BADPRICE.Trim().Length!=0)
			{
				strSql=strSql + ",";
				strTemp=strTemp + ",";
				strSql=strSql + "badprice";
				strTemp=strTemp + "'" + StringConvert.ToSqlString(BADPRICE) + "'";
			}
			if(DESCRIPTION!=null)
			{
				strSql=strSql + ",";
				strTemp=strTemp + ",";
				strSql=strSql + "description";
				strTemp=strTemp + "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			if(WORKTIME!=null && WORKTIME.Trim().Length!=0)
			{
				strSql=strSql + ",";
				strTemp=strTemp + ",";
				strSql=strSql + "worktime";
				strTemp=strTemp + "'" + StringConvert.ToSqlString(WORKTIME) + "'";
			}
			if(TIMEPRICE!=null && TIMEPRICE.Trim().Length!=0)
			{
				strSql=strSql + ",";
				strTemp=strTemp + ",";
				strSql=strSql + "timeprice";
				strTemp=strTemp + "'" + StringConvert.ToSqlString(TIMEPRICE) + "'";
			}
			// strTemp already begins with ") VALUES (", so joining gives INSERT INTO
			// t_productprocedure(columns) VALUES (values).
			strSql=strSql + strTemp + ")";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bSucceed=true;
			}
			catch(System.Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return bSucceed;
		}

		/// <summary>
		/// Inserts every row the view currently shows, whatever its row state, in one transaction;
		/// unlike UpdateRows it leaves RowStateFilter as it is.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bSucceed=false;
			try
			{
				// 设置数据字段的列表
				System.Collections.ArrayList columns=new System.Collections.ArrayList();
				for(int i=0;i<ProductProcedureEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[ProductProcedureEnColumn.Columns[i]]!=null)
						columns.Add(ProductProcedureEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				string strSql;
				for(int i=0;i<dv.Count;i++)
				{
					strSql="INSERT INTO t_productprocedure (";
					for(int n=0;n<columns.Count;n++)
					{
						if(n>0) 
							strSql+=",";
						strSql+=columns[n];
					}
					strSql+=") VALUES (";
					// The DataRowView indexer gives DBNull rather than null for an empty cell, and
					// DBNull.ToString() is empty, so the length test is what catches a missing
					// key.
					if(dv[i]["productprocedureid"]==null || dv[i]["productprocedureid"].ToString().Length==0)
						dv[i]["productprocedureid"]=this.NewID;
					for(int n=0;n<columns.Count;n++)
					{
						if(n>0)
							strSql+=",";
						if(dv[i][columns[n].ToString()].ToString().Trim().Length==0)
							strSql+="null";
						else
							strSql+= "'" + StringConvert.ToSqlString(dv[i][columns[n].ToString()].ToString()) + "'";
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				bSucceed=true;
			}
			catch(System.Exception e)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bSucceed;
		}
	}
}
