/*
 * Reads and writes rows of t_Product, whose eight string fields mirror the properties, with
 * PRODUCTID (also IDValue) as the key. The single-record methods build SQL only from non-null
 * properties. The batch methods copy every column of a DataView and run one statement per row
 * inside a transaction, quoting string-typed columns and writing other types as bare literals.
 * NewID supplies keys, either a value preset once or one from GetNewId("t_Product"). Failures are
 * caught and routed through ProcessException to the FireBusinessError event, whose handler
 * attached in the constructor logs them, so callers get false, null or -1 instead of an exception.
 */
using System;
using System.Data;
using etier.db;
using etier.util;
using etier.business;
using etier.business.common;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	// <summary>
	/// ProductBO 的摘要说明。
	/// </summary>
	public class DefaultProductBO :ProductBI ,BusinessInterface ,BaseBI
	{
	///<summary>
	/// 产品编号
	///</summary>
	private String productid;
	///<summary>
	/// 产品代号
	///</summary>
	private String productcode;
	///<summary>
	/// 产品名称
	///</summary>
	private String productname;
	///<summary>
	/// 产品规格
	///</summary>
	private String producttype1;
	///<summary>
	/// 产品型号
	///</summary>
	private String producttype2;
	///<summary>
	/// 单位1
	///</summary>
	private String unit1;
	///<summary>
	/// 单位2
	///</summary>
	private String unit2;
	///<summary>
	/// 描述
	///</summary>
	private String description;
	///<summary>
	/// 该对象的tableid ,用于新增时取得唯一
	///</summary>
	private String newid=null;
	/// <summary>
	/// 业务逻辑层错误传递事件区
	/// </summary>
	public event BusinessErrorEventHandler FireBusinessError;

	/// <summary>
	/// 构造函数
	/// </summary>
	public DefaultProductBO()
	{
		// Attaching the handler here means ProcessException always has a subscriber; the handler
		// writes e.ErrMsg through Log.AddLog.
		FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);

	}
	/// <summary>
	/// 异常信息处理函数，将传来的异常信息记录到日志中
	/// </summary>
	/// <param name="strOperateInfo">所要进行的操作</param>
	/// <param name="strErrMsg">传入的异常信息</param>
	protected void ProcessException(String strOperateInfo , String strErrMsg)
	{
		// Every catch block calls this, and each caller then returns its own failure value.
		this.FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
	}
	/// <summary>
	/// 异常处理函数
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void OnFireBusinessError(Object sender , etier.business.BusinessErrorEventArgs e)
	{
		Log.AddLog(e.ErrMsg);
	}
		/// <summary>
		/// 产品编号
		/// </summary>
		public String PRODUCTID
		{
			set
			{
				productid=value;
			}
			get
			{
				return productid;
			}
		}
		/// <summary>
		/// 产品代号
		/// </summary>
		public String PRODUCTCODE
		{
			set
			{
				productcode=value;
			}
			get
			{
				return productcode;
			}
		}
		/// <summary>
		/// 产品名称
		/// </summary>
		public String PRODUCTNAME
		{
			set
			{
				productname=value;
			}
			get
			{
				return productname;
			}
		}
		/// <summary>
		/// 产品规格
		/// </summary>
		public String PRODUCTTYPE1
		{
			set
			{
				producttype1=value;
			}
			get
			{
				return producttype1;
			}
		}
		/// <summary>
		/// 产品型号
		/// </summary>
		public String PRODUCTTYPE2
		{
			set
			{
				producttype2=value;
			}
			get
			{
				return producttype2;
			}
		}
		/// <summary>
		/// 单位1
		/// </summary>
		public String UNIT1
		{
			set
			{
				unit1=value;
			}
			get
			{
				return unit1;
			}
		}
		/// <summary>
		/// 单位2
		/// </summary>
		public String UNIT2
		{
			set
			{
				unit2=value;
			}
			get
			{
				return unit2;
			}
		}
		/// <summary>
		/// 描述
		/// </summary>
		public String DESCRIPTION
		{
			set
			{
				description=value;
			}
			get
			{
				return description;
			}
		}
		/// <summary>
		/// 是否在检索时列名显示为中文
		/// </summary>
		private Boolean bChinese=true;
		public Boolean IsShowChineseColumnName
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
		/// <summary>
		/// IDValue 为该对象的ID值，也是CDD类中的tableid值，用于在修改和删除时取得唯一
		/// </summary>
		public String IDValue
		{
			get
			{
				return productid;
			}
			set
			{
				productid=value;
			}
		}
		/// <summary>
		/// 该对象的tableid ,用于新增时取得唯一
		/// </summary>
		public String NewID
		{
			get
			{
				// A preset value is used once and then cleared; for example, after NewID is set to
				// "X1", the first read returns "X1" and the next read calls GetNewId.
				if(newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_Product");
				}
				else
				{
					String newninja = newid;
					newid=null;
					return newninja;
				}
			}
			set
			{
				newid=value;
			}
		}
		/// <summary>
		/// 产品表

		/// </summary>
		public virtual DataView ProductDataView
		{
			get
			{
				// Each read runs a new unfiltered query over all of t_Product; the view is not
				// cached, so edits made to it are not kept by this object.
				return QueryByCondition(null);
			}
		}
		/// <summary>
		/// 按照where条件检索数据集
		/// </summary>
		/// <param name="strWhere">检索条件</param>
		/// <returns>DataView</returns>
		public virtual DataView QueryByCondition(String strWhere)
		{
			DataView dv = null;
			try
			{
				String strSql = "SELECT productid,t_Product.productcode,t_Product.productname,t_Product.producttype1,t_Product.producttype2,t_Product.unit1,t_Product.unit2,t_Product.description FROM t_Product";
				// A null or empty strWhere returns every product; otherwise the text is appended
				// unchanged after WHERE.
				if(strWhere!=null && strWhere.Length>0)  strSql=strSql+" WHERE "+strWhere;
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_Product");
				// Captions are applied only while IsShowChineseColumnName is true, which is the
				// default; a failed query leaves dv null.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["productid"].Caption="产品编号";
					dv.Table.Columns["productcode"].Caption="产品代号";
					dv.Table.Columns["productname"].Caption="产品名称";
					dv.Table.Columns["producttype1"].Caption="产品规格";
					dv.Table.Columns["producttype2"].Caption="产品型号";
					dv.Table.Columns["unit1"].Caption="单位1";
					dv.Table.Columns["unit2"].Caption="单位2";
					dv.Table.Columns["description"].Caption="描述";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}
		/// <summary>
		/// 根据关键字检索，并将值赋入本实体类
		/// </summary>
		/// <returns>Boolean</returns>
		public virtual bool Retrieve()
		{
			bool bValue=false;
			try
			{
				// PRODUCTID must be set first because it is the only lookup key.
				String strSql = "SELECT productid,productcode,productname,producttype1,producttype2,unit1,unit2,description FROM t_Product WHERE productid='"+StringConvert.ToSqlString(PRODUCTID)+"'";
				object[] myResult = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// With no row, the eight properties keep their previous values and false is
				// returned; on a hit each one is replaced by its column text, in SELECT order.
				if(myResult != null)
				{
					PRODUCTID= myResult[0].ToString();
					PRODUCTCODE= myResult[1].ToString();
					PRODUCTNAME= myResult[2].ToString();
					PRODUCTTYPE1= myResult[3].ToString();
					PRODUCTTYPE2= myResult[4].ToString();
					UNIT1= myResult[5].ToString();
					UNIT2= myResult[6].ToString();
					DESCRIPTION= myResult[7].ToString();
					bValue=true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bValue;
		}
		/// <summary>
		/// 根据条件得到数量
		/// </summary>
		/// <param name="strWhere">过滤条件</param>
		/// <returns>记录条数</returns>
		public virtual int GetCountByCondition(String strWhere)
		{
			try
			{
				String strSql = "SELECT COUNT(*) FROM t_Product";
				if(strWhere!=null && strWhere.Length>0)
				strSql=strSql+" WHERE "+strWhere;
				object[] myResult = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(myResult!= null)
				{
					// The -1 below covers both a failed query and a missing row, so it is distinct
					// from a real count of 0.
					return Convert.ToInt32(myResult[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}
		/// <summary>
		/// 删除当前记录
		/// </summary>
		/// <returns>Boolean</returns>
		public virtual bool Delete()
		{
			bool bValue=false;
			// An empty or null key returns false without touching the database.
			if(PRODUCTID !=null && PRODUCTID.Length>0)
			{
				try
				{
					String strSql = "DELETE FROM t_Product WHERE productid='"+StringConvert.ToSqlString(PRODUCTID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bValue=true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bValue;
		}
		/// <summary>
		/// 删除多条记录
		/// </summary>
		/// <returns>Boolean</returns>
		public virtual bool DeleteByCondition(String strWhere)
		{
			bool bValue=false;
			try
			{
				String strSql = "DELETE FROM t_Product";
				// A null or empty strWhere gives an unconditioned DELETE that empties t_Product.
				if(strWhere!=null && strWhere.Length>0)
				strSql=strSql+" WHERE "+strWhere;
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bValue=true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bValue;
		}
		/// <summary>
		/// 更新当前记录，如果PRODUCTID = null 则执行Insert操作
		/// </summary>
		/// <returns>Boolean</returns>
		public virtual bool Update()
		{
			bool bValue=false;
			// Only a null or empty key counts as unsaved; a key of spaces is not trimmed and goes
			// on to an UPDATE that matches that key.
			if(PRODUCTID == null || PRODUCTID.Length ==0)
			{
				return Insert();
			}
			String strSql = "UPDATE t_Product SET ";
			// The key is always non-null here, so it is the first assignment and each later column
			// can start with a comma.
			if(PRODUCTID !=null)  strSql=strSql+"productid='"+StringConvert.ToSqlString(PRODUCTID)+"'";
			// Null properties are skipped, so their stored values stay as they are; for example,
			// with key 5 and only PRODUCTNAME set to "A", the statement is UPDATE t_Product SET
			// productid='5',productname='A' WHERE productid='5'.
			if(PRODUCTCODE !=null)
			{
				strSql+=",";
				strSql=strSql+"productcode='"+StringConvert.ToSqlString(PRODUCTCODE)+"'";
			}
			if(PRODUCTNAME !=null)
			{
				strSql+=",";
				strSql=strSql+"productname='"+StringConvert.ToSqlString(PRODUCTNAME)+"'";
			}
			if(PRODUCTTYPE1 !=null)
			{
				strSql+=",";
				strSql=strSql+"producttype1='"+StringConvert.ToSqlString(PRODUCTTYPE1)+"'";
			}
			if(PRODUCTTYPE2 !=null)
			{
				strSql+=",";
				strSql=strSql+"producttype2='"+StringConvert.ToSqlString(PRODUCTTYPE2)+"'";
			}
			if(UNIT1 !=null)
			{
				strSql+=",";
				strSql=strSql+"unit1='"+StringConvert.ToSqlString(UNIT1)+"'";
			}
			if(UNIT2 !=null)
			{
				strSql+=",";
				strSql=strSql+"unit2='"+StringConvert.ToSqlString(UNIT2)+"'";
			}
			if(DESCRIPTION !=null)
			{
				strSql+=",";
				strSql=strSql+"description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			strSql=strSql+" WHERE productid='"+StringConvert.ToSqlString(PRODUCTID)+"'";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bValue=true;
			}
			catch(Exception e)
			{
				ProcessException("更新记录失败",e.Message);
			}
			return bValue;
		}
		/// <summary>
		/// 执行DataView的更新
		/// 包括插入和更新
		/// </summary>
		/// <param name="dv">待执行的DataView</param>
		/// <returns>Boolean</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bValue=false;
			try
			{
				// Every column of the view's table is copied, so each must exist in t_Product
				// under the same name, and the view needs a productid column for the WHERE clause.
				string [] updatefields=new string[dv.Table.Columns.Count];
				for(int i=0;i<dv.Table.Columns.Count;i++)
				{
					updatefields[i]=dv.Table.Columns[i].ColumnName;
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				//获得记录集中的修改
				for(int i=0;i<dv.Count;i++)
				{
					// No RowStateFilter is applied, so every row visible in the view is rewritten
					// whether it changed or not, with all columns, including productid, set each
					// time.
					String strSql = "UPDATE t_Product SET ";
					for(int k=0;k<updatefields.Length;k++)
					{
						if(k>0) strSql+=",";
						
						// The check uses the column's DataType: string columns are quoted, while
						// any other type is written as a bare literal from ToString().
						if(dv.Table.Columns[updatefields[k]].DataType.Equals(typeof(System.String)))
						{	
							strSql+=updatefields[k]+"='"+StringConvert.ToSqlString(dv[i][updatefields[k]].ToString())+"'";
						}
						else
						{
							// An empty value in a non-string column (DBNull prints as empty) is
							// first replaced by 0 in the row itself, so the caller's view shows 0
							// afterwards even if the transaction rolls back; a null numeric qty
							// column becomes qty=0.
							if(dv[i][updatefields[k]].ToString().Length==0)
							dv[i][updatefields[k]]=0;
						
							strSql=strSql+updatefields[k]+"="+dv[i][updatefields[k]].ToString();
						}
					}
					strSql=strSql+" WHERE productid='"+StringConvert.ToSqlString(dv[i]["productid"].ToString())+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);						
				}
				// Row states are not accepted here, so the view's pending changes stay as they
				// were after the commit.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bValue=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			return bValue;
		}
		/// <summary>
		/// 插入数据
		/// </summary>
		/// <returns>Boolean</returns>
		public virtual bool Insert()
		{
			bool bValue=false;
			// Any caller-set key is overwritten, so a specific key has to be supplied by assigning
			// NewID before the call.
			PRODUCTID = NewID;
			String pstrSql = "INSERT INTO t_Product(";
			String pstrSql2 = ") VALUES (";
			// Each non-null property adds its column name and its quoted value in the same
			// position; null properties are omitted from both lists.
			if(PRODUCTID !=null)
			{
				pstrSql+="productid";
				pstrSql2=pstrSql2+"'"+StringConvert.ToSqlString(PRODUCTID)+"'";
			}
			if(PRODUCTCODE !=null)
			{
				pstrSql+=",";
				pstrSql2+=",";
				pstrSql+="productcode";
				pstrSql2=pstrSql2+"'"+StringConvert.ToSqlString(PRODUCTCODE)+"'";
			}
			if(PRODUCTNAME !=null)
			{
				pstrSql+=",";
				pstrSql2+=",";
				pstrSql+="productname";
				pstrSql2=pstrSql2+"'"+StringConvert.ToSqlString(PRODUCTNAME)+"'";
			}
			if(PRODUCTTYPE1 !=null)
			{
				pstrSql+=",";
				pstrSql2+=",";
				pstrSql+="producttype1";
				pstrSql2=pstrSql2+"'"+StringConvert.ToSqlString(PRODUCTTYPE1)+"'";
			}
			if(PRODUCTTYPE2 !=null)
			{
				pstrSql+=",";
				pstrSql2+=",";
				pstrSql+="producttype2";
				pstrSql2=pstrSql2+"'"+StringConvert.ToSqlString(PRODUCTTYPE2)+"'";
			}
			if(UNIT1 !=null)
			{
				pstrSql+=",";
				pstrSql2+=",";
				pstrSql+="unit1";
				pstrSql2=pstrSql2+"'"+StringConvert.ToSqlString(UNIT1)+"'";
			}
			if(UNIT2 !=null)
			{
				pstrSql+=",";
				pstrSql2+=",";
				pstrSql+="unit2";
				pstrSql2=pstrSql2+"'"+StringConvert.ToSqlString(UNIT2)+"'";
			}
			if(DESCRIPTION !=null)
			{
				pstrSql+=",";
				pstrSql2+=",";
				pstrSql+="description";
				pstrSql2=pstrSql2+"'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			pstrSql=pstrSql+pstrSql2+")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(pstrSql);
				bValue=true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return bValue;
		}
		/// <summary>
		/// 把dataview的数据插入到数据库
		/// 
		/// 对于identity字段特别处理，dv中的数据由数据库自增加。
		/// </summary>
		/// <param name="dv">dataview</param>
		/// <returns></returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bValue=false;
			try
			{
				// The column list comes straight from the view's table, so each column name must
				// match a t_Product column.
				string [] updatefields=new string[dv.Table.Columns.Count];
				for(int i=0;i<dv.Table.Columns.Count;i++)
				{
					updatefields[i]=dv.Table.Columns[i].ColumnName;
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Every row visible under the view's current filter is inserted, regardless of its
				// row state.
				for(int i=0;i<dv.Count;i++)
				{
					String strSql = "INSERT INTO t_Product (";
					for(int k=0;k<updatefields.Length;k++)
					{
						if(k>0) strSql+=",";
						strSql+=updatefields[k];
					}
					strSql+=") VALUES (";
					// A DBNull key prints as empty too, so both cases get a NewID that is written
					// into the row before its values are read.
					if(dv[i]["productid"] == null || dv[i]["productid"].ToString().Length==0)
					{
						dv[i]["productid"]=NewID;
					}
					for(int k=0;k<updatefields.Length;k++)
					{
						if(k>0) strSql+=",";
						
						if(dv.Table.Columns[updatefields[k]].DataType.Equals(typeof(System.String)))
						{	
							strSql=strSql+"'"+StringConvert.ToSqlString(dv[i][updatefields[k]].ToString())+"'";
						}
						else
						{
							// As in UpdateRows, an empty non-string value is replaced by 0 in the
							// row and then written unquoted, and the 0 stays in the view even
							// after a rollback.
							if(dv[i][updatefields[k]].ToString().Length==0)
							dv[i][updatefields[k]]=0;
						
							strSql+=dv[i][updatefields[k]].ToString();
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				// Rows keep their row states after the commit, since AcceptChanges is not called
				// here.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bValue=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bValue;
		}
	}
}
