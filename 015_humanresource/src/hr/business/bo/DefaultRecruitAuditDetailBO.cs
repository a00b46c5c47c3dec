/*
 * Maps one row of the t_recruitauditdetail table onto five string properties and builds literal
 * SQL text to query, count, insert, update and delete rows through the connection from
 * etier.db.DBAccessFactory.GetDBAccess. Single-record methods read or write the properties, keyed
 * by RECRUITAUDITDETAILID, which IDValue also exposes. Set-based methods take either a WHERE
 * fragment or a DataView whose row states choose the statement. Every caught exception goes to
 * ProcessException, which raises FireBusinessError. The constructor subscribes
 * OnFireBusinessError, so each error is logged and the method returns null, false or -1 instead of
 * throwing.
 */
using System;
using System.Data;
namespace hr.business.bo
{
	/// <summary>	
	/// 对象名称:RecruitAuditDetailBO
	/// </summary>
	public class DefaultRecruitAuditDetailBO : hr.business.bi.DefaultRecruitAuditDetailBI
	{
		#region Fields
		private string recruitauditdetailid;
		private string itemname;
		private string performance;
		private string description;
		private string recruitauditid;
		/// <summary>
		/// Backing delegate for FireBusinessError; ProcessException invokes it directly, so it
		/// depends on the constructor having added at least one handler.
		/// </summary>
		private event etier.business.BusinessErrorEventHandler myevent;
		public event etier.business.BusinessErrorEventHandler FireBusinessError
		{
			add { myevent += value; }
			remove { myevent -= value; }
		}
				/// <summary>
		/// 是否显示中文属性名，如果为真则按照中文显示数据集的属性名
		/// </summary>
		private bool bChinese = true;
		
		#endregion

		#region Constructors 

		///	<summary>
		///	无参构造方法
		///	</summary>
		public DefaultRecruitAuditDetailBO()
		{		
			// This subscription makes every business error logged by default; handlers added later
			// through FireBusinessError run alongside it.
			FireBusinessError +=new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
		}
	   

		/// <summary>
		/// 处理事件
		/// </summary>
		/// <param name="strOperateInfo">正在进行的操作</param>
		/// <param name="strErrMsg">错误信息</param>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			//定制异常处理流程
			myevent(this,new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// 触发事件
		/// </summary>
		/// <param name="sender">事件本身 this</param>
		/// <param name="e">触发事件参数</param>
		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// Only the error message is logged; the operation text carried in e is not used here.
			etier.business.Log.AddLog(e.ErrMsg);
		}
		#endregion

		#region Properties

		/// <summary>
		/// 考评明细编号
		/// </summary>
		public string RECRUITAUDITDETAILID
		{
			get{return recruitauditdetailid;}
			set{recruitauditdetailid = value;}
		}
		/// <summary>
		/// 评分项目
		/// </summary>
		public string ITEMNAME
		{
			get{return itemname;}
			set{itemname = value;}
		}
		/// <summary>
		/// 成绩
		/// </summary>
		public string PERFORMANCE
		{
			get{return performance;}
			set{performance = value;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string DESCRIPTION
		{
			get{return description;}
			set{description = value;}
		}
		/// <summary>
		/// 考评记录编号
		/// </summary>
		public string RECRUITAUDITID
		{
			get{return recruitauditid;}
			set{recruitauditid = value;}
		}

				/// <summary>
		/// 是否显示中文属性名，如果为真则按照中文显示数据集的属性名
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get { return bChinese; }
			set { bChinese = value; }
		}

		/// 
		/// 与数据库中的列名称相同，主键的名称
		/// 
 		public  string IDValue
		{
			// Reads and writes the same field as RECRUITAUDITDETAILID, so setting IDValue selects
			// the row that Retrieve, Update and Delete act on; UpdateRows uses this to drive
			// Delete.
			get { return recruitauditdetailid; }
			set { recruitauditdetailid = value; }
		}

		/// 
		/// 判断主键是否为空。空则取新值，不空则取主键值。设置值后下一条获取主键语句失效。
		/// 
		private string newid = null;
		/// <summary>
		/// 自动产生的主键下一个记录值。例如在新增的时候需要使用供设置主键使用
		/// </summary>
		public virtual string NewID
		{
			get { 
                // A value assigned to NewID is handed out once and then cleared. For example,
                // after NewID = "A1", the first read returns "A1" and the second asks GetNewId for
                // a fresh key.
                if( newid==null )
                {
                    return etier.db.DBAccessFactory.GetDBAccess().GetNewId("t_recruitauditdetail");
                }
                else
                {
                    string strNewId = newid;
                    newid = null;
                    return strNewId; 
                }
			}
			set { newid = value; }
		}
		#endregion

		#region Methods
		/// 
		/// 查询大容量数据实体<BR>
		/// 按照指定条件检索数据表获取结果集
		/// 
		public virtual DataView QueryByCondition(string strWhere)
		{
			// Stays null if the query or the captioning throws, so callers must check for null.
			DataView dv = null;	
			try
			{
		        string strSql = @"SELECT 
recruitauditdetailid,
itemname,
performance,
description,
recruitauditid FROM t_recruitauditdetail";
				// A null or empty filter selects every row; strWhere is appended as SQL text and
				// must already be valid for the database.
				if (strWhere!=null && strWhere.Length > 0)
				{
					strSql += " WHERE " + strWhere ;
				}
				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView( strSql ,"t_recruitauditdetail");
				// Only display captions change; column names stay as in the table, so the view can
				// still be passed to UpdateRows or InsertRows.
				if( IsShowChineseColumnName )
				{
					#region 替换显示的字段名
					dv.Table.Columns["recruitauditdetailid"].Caption = "考评明细编号";
					dv.Table.Columns["itemname"].Caption = "评分项目";
					dv.Table.Columns["performance"].Caption = "成绩";
					dv.Table.Columns["description"].Caption = "备注";
					dv.Table.Columns["recruitauditid"].Caption = "考评记录编号";
					#endregion
				}
			}
			catch(Exception Ex)
			{
				ProcessException("检索数据集失败",Ex.Message);
			}
			
			return dv;
		}
		/// 
		/// 查询单个实体<BR>
		/// 检索数据表获取一条记录
		/// 
		public virtual bool Retrieve()
		{
			bool bRes = false;
			try
			{
				// RECRUITAUDITDETAILID must be set beforehand; the key passes through
				// StringConvert.ToSqlString before being quoted.
				string strSql = @"SELECT recruitauditdetailid,
itemname,
performance,
description,
recruitauditid  FROM t_recruitauditdetail WHERE recruitauditdetailid='" + etier.util.StringConvert.ToSqlString(RECRUITAUDITDETAILID) + "'";
			
				object[] row = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSql)	;
				if(row!=null)
				{ 
					#region 添加检索出来的单条记录值到属性中


					// Fields are read by position, so this order must match the SELECT list above;
					// a DBNull field becomes an empty string through ToString.
					RECRUITAUDITDETAILID	=	row[0].ToString();

					ITEMNAME	=	row[1].ToString();

					PERFORMANCE	=	row[2].ToString();

					DESCRIPTION	=	row[3].ToString();

					RECRUITAUDITID	=	row[4].ToString();



					#endregion

					bRes = true;
				}
				else
				{
					bRes = false;
				}

			}
			catch(Exception Ex)
			{
				// On an exception bRes stays false, the same result as when no row is found, so
				// only the log tells the two apart.
				ProcessException("检索单条记录失败",Ex.Message);
			}
			
			return bRes;
		}

		/// 
		/// 按照指定条件计算数据表记录数
		/// 
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{		
				System.String strSql = "SELECT COUNT(*) FROM t_recruitauditdetail" ;				
				if (strWhere!=null && strWhere.Length > 0)
				{
					strSql += " WHERE " + strWhere ;		
				}
				 
				object[] row = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSql)	;
				if(row!=null)
				{
					// COUNT(*) arrives as the first field of the single record; -1 means no record
					// came back or an exception occurred.
					return Convert.ToInt32(row[0].ToString());
				}
				else
				{
					return -1;
				}
			}
			catch(Exception Ex)
			{
				ProcessException("根据条件删除记录失败",Ex.Message);
				return -1;
			}
		}

		/// 
		/// 删除主键所对应的一条数据表记录<BR>
		/// 注意:如果存在唯一性约束将无法删除
		/// 
		public virtual bool Delete()
		{
			bool bRes = false;
			
			// Without a key nothing runs and false is returned. A key matching no row still
			// returns true, because the ExecNonQuery result is not checked.
			if(RECRUITAUDITDETAILID!=null && RECRUITAUDITDETAILID.Length > 0)
			{
				try
				{		
					string strSql = "DELETE FROM t_recruitauditdetail WHERE recruitauditdetailid='" + etier.util.StringConvert.ToSqlString(RECRUITAUDITDETAILID) + "'";
      
				
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bRes = true;
				}
				catch(Exception Ex)
				{
					ProcessException("删除记录失败",Ex.Message);
				}
			}
			
			return bRes;
		}
		/// 
		/// 删除(一个或多个)符合筛选条件的记录
		///  
		public virtual bool DeleteByCondition(string strWhere) 
		{
			bool bRes = false;
			try
			{
				// With a null or empty strWhere no WHERE clause is added, so every row of the
				// table is removed.
				string strSql ="DELETE FROM  t_recruitauditdetail";
				if (strWhere!=null && strWhere.Length > 0)
				{
					strSql += " WHERE " + strWhere ;		
				}				
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bRes = true;
			}
			catch(Exception Ex)
			{
				ProcessException("根据条件删除记录失败",Ex.Message);
			}	
			return bRes;
		}

		/// 
		/// 按照对象所存储的值更新数据表一条数据表记录（具有SQL注入攻击的监测）
		/// 
		public virtual bool Update()
		{
			bool bRes = false;
			// A blank key marks the object as new, so the else branch falls through to Insert,
			// which draws a key from NewID.
			if (RECRUITAUDITDETAILID!=null && RECRUITAUDITDETAILID.Trim().Length>0)
			{
				string strSql = "UPDATE t_recruitauditdetail SET " ;
				
				if(RECRUITAUDITDETAILID!=null && RECRUITAUDITDETAILID.Trim().Length>0)
				{
					// The key is written back to itself so the SET list always starts with one
					// column and each later entry can prepend a comma.
					strSql +="recruitauditdetailid='"+ etier.util.StringConvert.ToSqlString(RECRUITAUDITDETAILID) +"'" ;
				}
				// A null property leaves its column unchanged, while an empty string overwrites it
				// with ''; RECRUITAUDITID is skipped when blank as well as when null.
				if(ITEMNAME!=null)
				{
					strSql +="," ;
					strSql +="itemname='"+ etier.util.StringConvert.ToSqlString(ITEMNAME) +"'" ;
				}
				if(PERFORMANCE!=null)
				{
					strSql +="," ;
					strSql +="performance='"+ etier.util.StringConvert.ToSqlString(PERFORMANCE) +"'" ;
				}
				if(DESCRIPTION!=null)
				{
					strSql +="," ;
					strSql +="description='"+ etier.util.StringConvert.ToSqlString(DESCRIPTION) +"'" ;
				}
				if(RECRUITAUDITID!=null && RECRUITAUDITID.Trim().Length>0)
				{
					strSql +="," ;
					strSql +="recruitauditid='"+ etier.util.StringConvert.ToSqlString(RECRUITAUDITID) +"'" ;
				}
				
				strSql += " WHERE recruitauditdetailid='" + etier.util.StringConvert.ToSqlString(RECRUITAUDITDETAILID) + "'";
			
				try
				{
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bRes = true;
				}
				catch(Exception Ex)
				{
					ProcessException("更新记录失败",Ex.Message);
				}
			}
			else //如果没ID，直接增加
			{
				bRes = Insert();
			}
			return bRes;
		}
		/// 
		/// 批量更新数据表数据记录(可以进行自动插入操作)(函数输入数据)
		/// 
		public  virtual bool UpdateRows(DataView dv)
		{    
			bool bRes = false;
			try
			{	
			
                System.Collections.ArrayList arr = new System.Collections.ArrayList();
				int i;
				// Only columns found in both RecruitAuditDetailEnColumn.Columns and the view are
				// written, in that list's order. A view with extra or missing columns still yields
				// matching column and value lists.
				for ( i = 0; i < hr.business.bi.RecruitAuditDetailEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[hr.business.bi.RecruitAuditDetailEnColumn.Columns[i]]!=null)
						arr.Add(hr.business.bi.RecruitAuditDetailEnColumn.Columns[i]);
				}             
                etier.db.IDBAccess theDBAccess = etier.db.DBAccessFactory.GetDBAccess();
                // The modified, added and deleted passes run inside one transaction, committed at
                // the end or rolled back in the catch.
                theDBAccess.BeginTransaction();
				
				// ModifiedCurrent exposes rows edited since the last AcceptChanges with their
				// current values; rows whose key is blank are skipped rather than updated.
				dv.RowStateFilter =  DataViewRowState.ModifiedCurrent;

				for (i = 0; i < dv.Count ; i++)
				{
					if (dv[i]["recruitauditdetailid"].ToString().Trim().Length>0)
					{
						string strSql = "UPDATE t_recruitauditdetail SET " ;

						for (int m = 0; m < arr.Count; m ++)

						{
							if(m > 0)
							{
								strSql +=",";
							}
							// Blank or whitespace-only cells become SQL null; other values are
							// trimmed before quoting.
							if(dv[i][arr[m].ToString()].ToString().Trim().Length==0)
							{                               
								strSql += arr[m] + "=null";
							}
							else
								strSql += arr[m] + "='" + etier.util.StringConvert.ToSqlString(dv[i][arr[m].ToString()].ToString().Trim()) + "'";
						}

						strSql  += " WHERE recruitauditdetailid='" + etier.util.StringConvert.ToSqlString(dv[i]["recruitauditdetailid"].ToString()) + "'";

                        theDBAccess.ExecNonQuery(strSql);
					}
					
				}
                
                // Switching the filter to Added makes the loop below insert only new rows.
                dv.RowStateFilter = System.Data.DataViewRowState.Added;

				for (i = 0; i < dv.Count ; i++)
				{
					string strSql = "INSERT INTO t_recruitauditdetail (";
								
					for (int m = 0; m < arr.Count; m ++)
					{
						if(m > 0)
						{
							strSql +=",";
						}
						strSql += arr[m];
						
							                
					}

					strSql += ") VALUES (";
					// The key is filled before the VALUES list is built, so a generated id is both
					// inserted and written back into the row; unlike the update pass, values here
					// are not trimmed.
					if (dv[i]["recruitauditdetailid"].ToString().Length==0)
						dv[i]["recruitauditdetailid"] = NewID;
					for (int m = 0; m < arr.Count ; m ++)
					{
						if(m > 0)
						{
							strSql +=",";
						}
						if (dv[i][arr[m].ToString()].ToString().Trim().Length==0)
						{
							strSql += "null";
						}
						else
						strSql += "'" +  etier.util.StringConvert.ToSqlString(dv[i][arr[m].ToString()].ToString()) + "'";
					}

					strSql += ")";
                    theDBAccess.ExecNonQuery(strSql);
				}
				
				// Deleted rows expose their original values through the view, which is how the key
				// is read. Each row is removed through Delete, and a false result throws to roll
				// back the whole batch.
				dv.RowStateFilter = DataViewRowState.Deleted;

				for (i = 0; i < dv.Count; i++)
				{
					IDValue = dv[i]["recruitauditdetailid"].ToString();
					if(!Delete()) throw new Exception("删除记录失败");
				}
                theDBAccess.EndTransaction(true);

				bRes = true;
			}
			catch(Exception Ex)
			{   
                etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",Ex.Message);
			} 
			// Restoring CurrentRows returns the caller's view to normal rows whether or not the
			// batch succeeded; AcceptChanges is not called, so row states stay as they were.
			dv.RowStateFilter =  DataViewRowState.CurrentRows;
			return bRes ;
		}
		/// 
		/// 按照对象所存储的值在数据表中插入一条数据表记录（具有SQL注入攻击的监测）
		/// 
		public virtual bool Insert()
		{
			bool bRes = false;
			// Any key already on the object is replaced, so a caller who wants a chosen key must
			// assign it to NewID before calling.
			RECRUITAUDITDETAILID = this.NewID;
			string strSql1 = "INSERT INTO t_recruitauditdetail(" ;
			string strSql2 = ") VALUES (" ;
			
			// Column names build up in strSql1 and values in strSql2, in step, and are joined at
			// the end. As in Update, null properties are omitted and their columns are left to the
			// table's default.
			if(RECRUITAUDITDETAILID!=null && RECRUITAUDITDETAILID.Trim().Length>0)
			{
				strSql1 +="recruitauditdetailid";
				strSql2 +="'" +  etier.util.StringConvert.ToSqlString(RECRUITAUDITDETAILID) +"'";
			}
			if(ITEMNAME!=null)
			{
				strSql1 +="," ;
				strSql2 +=",";
				strSql1 +="itemname";
				strSql2 +="'" +  etier.util.StringConvert.ToSqlString(ITEMNAME) +"'";
			}
			if(PERFORMANCE!=null)
			{
				strSql1 +="," ;
				strSql2 +=",";
				strSql1 +="performance";
				strSql2 +="'" +  etier.util.StringConvert.ToSqlString(PERFORMANCE) +"'";
			}
			if(DESCRIPTION!=null)
			{
				strSql1 +="," ;
				strSql2 +=",";
				strSql1 +="description";
				strSql2 +="'" +  etier.util.StringConvert.ToSqlString(DESCRIPTION) +"'";
			}
			if(RECRUITAUDITID!=null && RECRUITAUDITID.Trim().Length>0)
			{
				strSql1 +="," ;
				strSql2 +=",";
				strSql1 +="recruitauditid";
				strSql2 +="'" +  etier.util.StringConvert.ToSqlString(RECRUITAUDITID) +"'";
			}
			
			string strSql =strSql1 + strSql2 + ")";
			try
			{
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bRes = true;
			}
			catch(Exception Ex)
			{
				ProcessException("插入记录失败",Ex.Message);
			}
			return bRes;
		}
		/// 
		/// 批量操作
		/// 
        public virtual bool InsertRows(DataView dv)
		{
			bool bRes = false;
			try
			{
                System.Collections.ArrayList arr=new System.Collections.ArrayList();
				int i;
				for(i = 0; i < hr.business.bi.RecruitAuditDetailEnColumn.Columns.Length ; i++)
				{
					if (dv.Table.Columns[hr.business.bi.RecruitAuditDetailEnColumn.Columns[i]]!=null)
						arr.Add(hr.business.bi.RecruitAuditDetailEnColumn.Columns[i]);
				}
                etier.db.IDBAccess theDBAccess = etier.db.DBAccessFactory.GetDBAccess();

                theDBAccess.BeginTransaction();
				// Unlike UpdateRows, every row visible through the view's current RowStateFilter
				// is inserted, whatever its row state.
				for (i = 0; i < dv.Count ; i++)
				{
					string strSql = "INSERT INTO t_recruitauditdetail (";
								
					for (int m = 0; m < arr.Count; m ++)
					{
						if(m >0)
						{
							strSql += ",";
						}
						strSql += arr[m];
					}

					strSql +=") VALUES (";

					// A missing or empty key is generated from NewID and stored back into the row
					// before its values are written.
					if (dv[i]["recruitauditdetailid"]==null || dv[i]["recruitauditdetailid"].ToString().Length==0 )
						dv[i]["recruitauditdetailid"] = NewID;
					for (int m = 0; m < arr.Count ; m ++)
					{
						if(m > 0)
						{
							strSql +=",";
						}
						// Blank or whitespace-only cells are inserted as SQL null; other values
						// keep their surrounding spaces.
						if (dv[i][arr[m].ToString()].ToString().Trim().Length==0)
						{
							strSql += "null";
						}
						else
							strSql += "'" +  etier.util.StringConvert.ToSqlString(dv[i][arr[m].ToString()].ToString()) + "'";
					}

					strSql += ")";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);

				}
                theDBAccess.EndTransaction(true);
				bRes = true;
			}

			catch(Exception Ex)
			{
                etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",Ex.Message);
			}
			return bRes ;
		}
   
		#endregion
	}
}
