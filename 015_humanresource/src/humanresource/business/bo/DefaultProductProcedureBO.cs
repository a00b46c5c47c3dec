/*
 * Maps one row of t_ProductProcedure onto four string properties and builds SQL text from them to
 * retrieve, count, delete, update and insert records, either one record through the properties or
 * many rows through a DataView. The key and the other column values of single-record calls pass
 * through ToSqlNumber, which parses each as a decimal so it enters the statement as an
 * invariant-culture number. Update falls through to Insert when PRODUCTPROCEDUREID is empty, and
 * Insert takes its key from NewID, which hands out a preset value once or else asks the database
 * access layer for a new id. Every caught failure goes through ProcessException to the
 * FireBusinessError event, which the constructor wires to the log, so callers see only false, -1
 * or null.
 */
using System;
using System.Data;
using System.Globalization;
using etier.db;
using etier.util;
namespace humanresource.business.bo
{
	/// <summary>
	/// 商品工序Default Business Object Layer 
	/// </summary>
	public class DefaultProductProcedureBO : humanresource.business.bi.ProductProcedureBI
	{
		#region  BO 构造函数

		public DefaultProductProcedureBO()
		{
			// Subscribing here gives FireBusinessError a handler before any method runs, so
			// ProcessException can raise it without a null check, and each reported error reaches
			// the log.
			this.FireBusinessError += new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
		}
		#endregion
		
		#region  BO 属性变量
	
		private string productprocedureid;//  商品工序编号
		private string productid;//  商品编号
		private string workprocedureid;//  工序编号
		/// <summary>
		/// Held as text like the other fields; Retrieve sets it to null when the column is DBNull,
		/// and Update and Insert leave the price column out while it is null.
		/// </summary>
		private string price;

		/// <summary>
		/// 异常触发事件
		/// 设计模式:观察者模式
		/// </summary>
		public event etier.business.BusinessErrorEventHandler FireBusinessError;
				
		/// <summary>
		/// 异常处理方法
		/// </summary>
		/// <param name="strOperateInfo">异常指向什么</param>
		/// <param name="strErrMsg">异常的具体信息</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// The arguments go message first and operation second; OnFireBusinessError logs only
			// the message.
			FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}
		/// <summary>
		/// 异常触发的动作
		/// </summary>
		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}

		#endregion
	
		#region  BO 属性
    
		/// <summary>
		/// 商品工序编号
		/// </summary>
        public string PRODUCTPROCEDUREID
		{
			get { return this.productprocedureid ; }
			set { this.productprocedureid = value; }
		}
      
		/// <summary>
		/// 商品编号
		/// </summary>
        public string PRODUCTID
		{
			get { return this.productid ; }
			set { this.productid = value; }
		}
      
		/// <summary>
		/// 工序编号
		/// </summary>
        public string WORKPROCEDUREID
		{
			get { return this.workprocedureid ; }
			set { this.workprocedureid = value; }
		}
      
        public string PRICE
		{
			get { return this.price ; }
			set { this.price = value; }
		}
      
		private bool bChinese = true;
		/// <summary>
		/// 是否显示中文列名
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get{return bChinese;}
			set{bChinese = value;}
		}

		/// <summary>
		/// Hides the inherited IDValue and reads and writes the same field as PRODUCTPROCEDUREID.
		/// </summary>
		public new string IDValue
		{
			get{return productprocedureid;}
			set{productprocedureid= value;}
		}

		//for get newid
		private string newid;
	
		public new string NewID
		{
			get
			{
				// A value given through the setter is returned exactly once and then cleared, so
				// the next read asks the database access layer for a fresh t_ProductProcedure id;
				// reading NewID therefore consumes the preset id.
				if (newid == null)
				{
					return etier.db.DBAccessFactory.GetDBAccess().GetNewId("t_ProductProcedure");
				}
				else
				{
					string temp = newid;
					newid = null;
					return temp;
				}
			}
			set {newid = value; }
		}

		#endregion

		#region  BO 公开方法

		/// <summary>
		/// 检索数据集 
		/// </summary>
		public virtual DataView ProductProcedureDataView
		{
			get
			{
				return QueryByCondition(null);
			}
		}
		/// <summary>
		/// 根据条件检索数据集
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			// No query is run: every call reports an error and returns null, and
			// ProductProcedureDataView returns the same because it delegates here.
			ProcessException("检索数据集失败","此功能已经升级，请联系管理员！");
			return null;
		}
		
		/// <summary>
		/// 检索单条记录 
		/// </summary>
		public virtual bool Retrieve()
		{
			bool result=false;
			try
			{
				// ToSqlNumber runs inside the try, so a null or non-numeric key becomes a reported
				// error and a false result; a key of " 7" is accepted and sent as 7.
				string strSQL= "SELECT productprocedureid,productid,workprocedureid,price FROM t_ProductProcedure WHERE productprocedureid=" + ToSqlNumber(PRODUCTPROCEDUREID);

				object[] objs = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if (objs != null)
				{
					PRODUCTPROCEDUREID = objs[0].ToString() ;
					PRODUCTID = objs[1].ToString() ;
					WORKPROCEDUREID = objs[2].ToString() ;
					// Only price is treated as nullable; a DBNull in the other columns becomes an
					// empty string through ToString.
					PRICE = objs[3] == DBNull.Value ? null : objs[3].ToString() ;
					result = true;
				}
			}
			catch (Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return result;
		}
		
		/// <summary>
		/// 根据条件获取记录集计数 
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSQL = "SELECT COUNT(*) FROM t_ProductProcedure";
				// A null or empty condition counts the whole table; any other text is appended
				// after WHERE as given.
				if (strWhere!= null && strWhere.Length != 0)
				{
					strSQL = strSQL + " WHERE "  + strWhere ;
				}
				object[] objs =etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if(objs != null)
				{
					// The count on success; -1 covers both no row returned and a failed query.
					return Convert.ToInt32(objs[0].ToString());
				}
			}
			catch (Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}
		/// <summary>
		/// 删除单条记录
		/// </summary>
		public virtual bool Delete()
		{
			bool result = false;
			// With no key nothing is executed, and false is returned without an error being
			// raised.
			if (PRODUCTPROCEDUREID  != null && PRODUCTPROCEDUREID.Length != 0)
			{
				try
				{
					string strSQL = "DELETE FROM t_ProductProcedure WHERE productprocedureid=" + ToSqlNumber(PRODUCTPROCEDUREID);
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					result = true;
				}
				catch (Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return result;
		}
		/// <summary>
		/// 根据条件删除记录
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool result = false;
			try
			{
				string strSQL = "DELETE FROM t_ProductProcedure";
				if (strWhere!= null && strWhere.Length != 0)
				{
					strSQL = strSQL + " WHERE "  + strWhere ;
				}
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				result = true;
			}
			catch (Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return result;
		}
		/// <summary>
		/// 更新单条记录
		/// </summary>
		public virtual bool Update()
		{
			bool result = false;
			// An empty key means the record is new, so the else branch inserts it instead.
			if (PRODUCTPROCEDUREID  != null && PRODUCTPROCEDUREID .Length != 0)
			{
				try
				{
					string strSQL = "UPDATE t_ProductProcedure SET ";
					
					// This test always passes inside the outer check, so the key is always the
					// first SET item and each later column can start with a comma.
					if (PRODUCTPROCEDUREID  != null)
					{
						strSQL = strSQL + "productprocedureid=" + ToSqlNumber(PRODUCTPROCEDUREID) ;
					}			
					// Null properties are left out of SET, so those columns keep their stored
					// values.
					if (PRODUCTID != null)
					{
						strSQL += ",";
						strSQL = strSQL + "productid=" + ToSqlNumber(PRODUCTID) ;
					}			
					if (WORKPROCEDUREID != null)
					{
						strSQL += ",";
						strSQL = strSQL + "workprocedureid=" + ToSqlNumber(WORKPROCEDUREID) ;
					}			
					if (PRICE != null)
					{
						strSQL += ",";
						strSQL = strSQL + "price=" + ToSqlNumber(PRICE) ;
					}			
					strSQL = strSQL + " WHERE productprocedureid=" + ToSqlNumber(PRODUCTPROCEDUREID) ;
		
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					result = true;
				}
				catch (Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				result = this.Insert();
			}
			return result;
		}
		
		/// <summary>
		/// 更新多条记录集
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool result=false;
			try
			{
				// Column names come from the view's table, so every column in the view, key
				// included, is written for every row; the WHERE clause needs a productprocedureid
				// column in the view.
				String[] strclmn = new String[dv.Table.Columns.Count];
				for(int m=0;m<dv.Table.Columns.Count;m++)
				{
					strclmn[m] = dv.Table.Columns[m].ColumnName;
				}
				// All rows run in one transaction; any exception ends it with false, so none of
				// the updates stay.
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				{
					string strSQL ="";
					for(int j =0;j<dv.Count;j++)
					{
						strSQL = "UPDATE t_ProductProcedure SET ";
						for(int i=0;i<strclmn.Length;i++)
						{
							if(i>0)
							{
								strSQL +=",";
							}
							if(dv.Table.Columns[strclmn[i]].DataType.Equals(typeof(System.String)))
							{//是字符串型的话
								// String columns are escaped through StringConvert.ToSqlString and
								// quoted; every other type is emitted unquoted as its ToString
								// text.
								strSQL +=strclmn[i]+"='"+StringConvert.ToSqlString(dv[j][strclmn[i]].ToString())+"'";
							}
							else//是数值或者日期时间类型
							{
								if(dv[j][strclmn[i]].ToString().Length==0)//如果数口为空的话,则设计默认值
								{
									// An empty non-string cell, DBNull included, is overwritten
									// with 0 in the caller's view before it is emitted, so a blank
									// price is sent as price=0 and the row then shows 0.
									dv[j][strclmn[i]]=0;
								}
								strSQL +=strclmn[i]+"="+dv[j][strclmn[i]].ToString();
							}
						}
						strSQL +=" WHERE productprocedureid="+ToSqlNumber(dv[j]["productprocedureid"].ToString())+"";
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				result = true;
			}
			catch (Exception e)
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			return result;
		}

		/// <summary>
		/// 插入新记录
		/// </summary>
		public virtual bool Insert()
		{ 
			bool result = false;
			// Any key already in PRODUCTPROCEDUREID is replaced here, so a specific key must be
			// preset through NewID to be used.
			PRODUCTPROCEDUREID = this.NewID;

			try
			{
				string strSQL = "INSERT INTO t_ProductProcedure(";
				string strSQL1 = ") VALUES (";

				// The key is written first without a comma, and each later non-null property adds
				// a leading comma to both the column list and the value list, keeping the two
				// aligned.
				if (PRODUCTPROCEDUREID  != null)
				{
					strSQL += "productprocedureid";
					strSQL1 =strSQL1 + ToSqlNumber(PRODUCTPROCEDUREID);
				}
				if (PRODUCTID != null)
				{
					strSQL += ",";
					strSQL1 += ",";
					strSQL += "productid";
					strSQL1 =strSQL1 + ToSqlNumber(PRODUCTID);
				}
				if (WORKPROCEDUREID != null)
				{
					strSQL += ",";
					strSQL1 += ",";
					strSQL += "workprocedureid";
					strSQL1 =strSQL1 + ToSqlNumber(WORKPROCEDUREID);
				}
				if (PRICE != null)
				{
					strSQL += ",";
					strSQL1 += ",";
					strSQL += "price";
					strSQL1 =strSQL1 + ToSqlNumber(PRICE);
				}
				strSQL = strSQL + strSQL1 + ")";
			
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				result = true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return result;
		}
		
		
		/// <summary>
		/// 插入多条记录集
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool result=false;
			try
			{
				String[] strclmn = new String[dv.Table.Columns.Count];
				for(int m=0;m<dv.Table.Columns.Count;m++)
				{
					strclmn[m] = dv.Table.Columns[m].ColumnName;
				}
				
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				{
					string strSQL ="";
					for(int j =0;j<dv.Count;j++)
					{
						//由于此主键采用代码生成，所以当返回主键为空时
						strSQL = "INSERT INTO t_ProductProcedure (";
						for(int i=0;i<strclmn.Length;i++)
						{
							if(i>0)
							{
								strSQL +=",";
							}
							strSQL +=strclmn[i];
						}
							
						strSQL +=") VALUES (";
						// A missing key is generated before the values are built, so the new id
						// goes into the statement and back into the caller's row.
						if(dv[j]["productprocedureid"]==null||dv[j]["productprocedureid"].ToString().Length==0)
						{
							dv[j]["productprocedureid"]=NewID;
						}
						for(int i=0;i<strclmn.Length;i++)
						{
							if(i>0)
							{
								strSQL +=",";
							}
							if(dv.Table.Columns[strclmn[i]].DataType.Equals(typeof(System.String)))
							{//是字符串型的话
								strSQL +="'"+StringConvert.ToSqlString(dv[j][strclmn[i]].ToString())+"'";
							}
							else//是数值或者日期时间类型
							{
								// As in UpdateRows, blank non-string cells become 0 both in the
								// view and in the statement.
								if(dv[j][strclmn[i]].ToString().Length==0)//如果数口为空的话,则设计默认值
								{
									dv[j][strclmn[i]]=0;
								}
								strSQL +=dv[j][strclmn[i]].ToString();
							}
						}
						strSQL +=")";
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				result = true;
			}
			catch (Exception e)
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return result;
		}

		/// <summary>
		/// 将数值字符串转换为SQL数值文本
		/// </summary>
		private static string ToSqlNumber(string value)
		{
			// NumberStyles.Float allows surrounding white space, a sign, a decimal point and an
			// exponent but no group separators, so "1e3" becomes "1000", "12.50" stays "12.50" and
			// "1,000" throws FormatException; null throws ArgumentNullException, and each caller
			// catches both.
			return decimal.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
		}

		#endregion
	}
}
