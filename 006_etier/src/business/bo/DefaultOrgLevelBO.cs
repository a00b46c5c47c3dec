/*
 * Maps one row of the u_orglevel table (id, name and description) onto a business object and
 * builds SQL strings to read, count, insert, update and delete such rows through the data access
 * object returned by DBAccessFactory.GetDBAccess(). Retrieve, Update and Delete work on the
 * ORGLEVELID, ORGLEVELNAME and DESCRIPTION fields, so the id must be set before calling them;
 * Insert instead replaces the id with NewID. UpdateRows and InsertRows turn the rows of a DataView
 * into statements inside one transaction and roll it back on the first exception. Exceptions never
 * leave these methods: each goes to ProcessException, which raises FireBusinessError so the
 * message is logged, and the caller gets false, null or -1.
 */
using System;
using System.Data;
using System.Collections;

using etier.business.bi;
using etier.db;
using etier.util;

namespace etier.business.bo
{
	/// <summary>
	/// 组织级别(u_orglevel)业务逻辑类
	/// </summary>
	public class DefaultOrgLevelBO : DefaultOrgLevelBI, BusinessInterface
	{
		/// <summary>
		/// Backing fields for the three table columns. Retrieve fills them from the database, and
		/// Insert and Update read them to build SQL, where a null field is left out of the
		/// statement.
		/// </summary>
		private string orglevelid;
		private string orglevelname;
		private string description;
		
		/// <summary>
		/// One-shot override for the next id: it is set through NewID, handed out by the next read
		/// of NewID and then cleared.
		/// </summary>
		private string newid;
		
		/// <summary>
		/// 错误处理事件
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		
		/// <summary>
		/// 显示中文字段名，默认为 true
		/// </summary>
		private bool bChinese=true;
		
		#region 一些错误处理类方法
		
		/// <summary>
		/// BusinessObject构造函数
		/// </summary>
		public DefaultOrgLevelBO()
		{
			// Subscribing here keeps FireBusinessError non-null for ProcessException, so every
			// caught failure is written to the log unless a caller removes this handler.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		
		protected void ProcessException(String strOperateInfo,String strErrMsg)
		{
			// Note the argument order: the error text comes first and the operation description
			// second.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			//将错误记录下来
			Log.AddLog(e.ErrMsg);
		}
		
		#endregion
		
		#region 属性

		/// <summary>
		/// 组织级别编号属性值
		/// </summary>
		public string ORGLEVELID
		{
			get{return orglevelid;}
			set{orglevelid=value;}
		}

		/// <summary>
		/// 组织级别名称属性值
		/// </summary>
		public string ORGLEVELNAME
		{
			get{return orglevelname;}
			set{orglevelname=value;}
		}

		/// <summary>
		/// 备注属性值
		/// </summary>
		public string DESCRIPTION
		{
			get{return description;}
			set{description=value;}
		}

		/// <summary>
		/// 是否显示中文列名
		/// </summary>
		public bool IsShowChineseColumnName
		{
			set{bChinese=value;}
			get{return bChinese;}
		}
		
		#endregion
		
		#region 实现BusinessEntities接口方法

		public string IDValue
		{ 
			set{ orglevelid=value;}
			get{return orglevelid;}
		}
		
		/// <summary>
		/// 返回主键最大值的下一个值，供Insert方法是用
		/// </summary>
		public string NewID
		{
			// A value staged through the setter is returned once and then cleared, so a second
			// read falls back to asking the data access layer for a fresh u_orglevel id.
			get
			{
				if(newid==null)
					return DBAccessFactory.GetDBAccess().GetNewId("u_orglevel");
				else
				{
					string strTmp=newid;
					newid=null;
					return strTmp;
				}
			}
			set{newid=value;}
		}
		
		/// <summary>
		/// 根据where条件获得检索记录
		/// </summary>
		/// <param name="strWhere">string 对象，包含一个where条件表达式</param> 
		/// <returns>返回一个DataView对象，包含检索到的记录</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			
			try
			{
				string sql="SELECT orglevelid,orglevelname,description FROM u_orglevel";
				// A null or empty condition selects every row; any other text is appended
				// unchanged after WHERE.
				if(strWhere!=null && strWhere.Length>0)
					sql+=" WHERE "+strWhere;
				
				dv=DBAccessFactory.GetDBAccess().QueryDataView(sql,"u_orglevel");
				
				// Only the captions change; the column names stay orglevelid, orglevelname and
				// description, so code that indexes the view by name is unaffected.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["orglevelid"].Caption="组织级别编号";
					dv.Table.Columns["orglevelname"].Caption="组织级别名称";
					dv.Table.Columns["description"].Caption="备注";
				}
			}
			catch(Exception ex)
			{
				// On failure dv may still be null, so callers must check the returned view.
				ProcessException("检索数据集失败",ex.Message);
			}
			
			return dv;
		}

		/// <summary>
		/// 检索单条记录
		/// </summary>
		/// <returns>如果成功返回 true，失败返回 false</returns>
		public virtual bool Retrieve()
		{
			bool bret = false;

			try
			{
				// Precondition: ORGLEVELID must hold the key to look up.
				string sql = "SELECT orglevelid,orglevelname,description FROM u_orglevel WHERE orglevelid='"+StringConvert.ToSqlString(ORGLEVELID)+"'";

				// 执行SQL
				object[] val=DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				// When no row comes back, the fields are left untouched and false is returned.
				// Values are read by position in SELECT order, and a database null becomes an
				// empty string through ToString.
				if(val!=null)
				{
					ORGLEVELID=val[0].ToString();
					ORGLEVELNAME=val[1].ToString();
					DESCRIPTION=val[2].ToString();
					bret = true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
				
			return bret;
		}

		/// <summary>
		/// 根据 where 条件返回记录数
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string sql="SELECT COUNT(*) FROM u_orglevel";
				if(strWhere!=null && strWhere.Length>0)
					sql+=" WHERE "+strWhere;
				
				object[] val=DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if(val!=null)
				{
					// COUNT(*) arrives in the first column; for example, three matching rows give
					// "3" and so 3.
					return Convert.ToInt32(val[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			
			// -1 marks both a failed query and a missing result row, which keeps it apart from a
			// real count of 0.
			return -1;
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		/// <returns>如果成功返回 true，失败返回 false</returns>
		public virtual bool Delete()
		{
			bool bret = false;

			// Without an id nothing is executed and false is returned.
			if(ORGLEVELID!=null && ORGLEVELID.Length>0)
			{
				try
				{
					string sql = "DELETE FROM u_orglevel WHERE orglevelid='"+StringConvert.ToSqlString(ORGLEVELID)+"'";

					// 执行SQL
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					
					// True means the statement ran, not that a row existed to delete.
					bret = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}

			return bret;
		}
		
		/// <summary>
		/// 根据 where 条件删除记录
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bret = false;

			try
			{
				string sql="DELETE FROM u_orglevel";
				// With a null or empty condition the statement has no WHERE and applies to every
				// row of u_orglevel.
				if(strWhere!=null && strWhere.Length>0)
					sql+=" WHERE "+strWhere;

				// 执行SQL
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				
				bret = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			
			return bret;
		}

		/// <summary>
		/// 更新记录
		/// </summary>
		/// <returns>如果成功返回 true，失败返回 false</returns>
		public virtual bool Update()
		{
			bool bret = false;

			// A blank or whitespace-only id turns the update into an Insert, which assigns a new
			// id.
			if(ORGLEVELID!=null && ( ORGLEVELID.Trim().Length > 0 ))
			{
				string sql = "UPDATE u_orglevel SET ";

				// The outer check guarantees this branch runs, so the SET list always starts with
				// orglevelid and each later field can prepend a comma.
				if( ORGLEVELID!=null && ( ORGLEVELID.Trim().Length > 0 ))
					sql = sql + "orglevelid='" + StringConvert.ToSqlString( ORGLEVELID ) + "'";

				// Null fields are skipped and keep their stored value; an empty string is written
				// as ''.
				if( ORGLEVELNAME!=null)
				{
					sql+=",";
					sql = sql + "orglevelname='" + StringConvert.ToSqlString( ORGLEVELNAME ) + "'";
				}

				if( DESCRIPTION!=null)
				{
					sql+=",";
					sql = sql + "description='" + StringConvert.ToSqlString( DESCRIPTION ) + "'";
				}

				sql = sql +	" WHERE orglevelid='" + StringConvert.ToSqlString( ORGLEVELID ) + "'";

				try
				{
					// 执行SQL
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					
					bret = true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				bret=Insert();
			}

			return bret;
		}

		/// <summary>
		/// 更新多条记录，DataView的RowState属性默认情况下是CurrentRows，根据不同的RowState值，分别执行插入、更新和删除操作
		/// </summary>
		/// <param name="DataView dv">修改过的数据集</param> 
		/// <returns>如果成功返回 true，失败返回 false</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bret=false;
			
			try
			{
				// 得到类中Column数据组，存放于ArrayList中
				ArrayList arColumn=new ArrayList();
				// Keeps only the names from OrgLevelEnColumn.Columns that exist in the view's
				// table, in that array's order, so column lists and value lists line up.
				for(int i=0;i<OrgLevelEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[OrgLevelEnColumn.Columns[i]]!=null) arColumn.Add(OrgLevelEnColumn.Columns[i]);
				}

				// 开始一个事务
				DBAccessFactory.GetDBAccess().BeginTransaction();
				
				// 然后更新数据
				String strSql;
				// Three passes run in a fixed order inside one transaction: modified rows, then
				// added rows, then deleted rows. Each pass switches RowStateFilter so that
				// dv.Count and dv[i] cover only that group.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					// Modified rows with a blank key are skipped, not inserted.
					if(dv[i]["orglevelid"].ToString().Trim().Length > 0)
					{
						// 主键不为空,则更新
						strSql="UPDATE u_orglevel SET ";
						for(int j=0;j<arColumn.Count;j++)
						{
							if(j>0) strSql+=",";

							// Blank or whitespace-only cells are written as SQL null; other cells
							// are trimmed before quoting.
							if(dv[i][(String)arColumn[j]].ToString().Trim().Length==0)
								strSql+=(String)arColumn[j]+"=null";
							else
								strSql+=(String)arColumn[j]+"='"+StringConvert.ToSqlString(dv[i][(String)arColumn[j]].ToString().Trim())+"'";
						}
						// Matching on the Original version of the key lets an edited orglevelid
						// still find the stored row.
						strSql+=" WHERE orglevelid='" + StringConvert.ToSqlString(dv[i].Row["orglevelid", DataRowVersion.Original].ToString()) + "'";

						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				
				// 开始插入数据
				dv.RowStateFilter=DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					// 按类中Column的顺序构建插入语句，这样保证插入语句中的Column列与所赋的Value值顺序对应
					strSql="INSERT INTO u_orglevel (";
					for(int j=0;j<arColumn.Count;j++)
					{
						if(j>0) strSql+=",";
						strSql+=(String)arColumn[j];
					}
					strSql+=") VALUES (";
					
					// An added row with an empty key gets NewID written back into the DataView row
					// before its values are read, so the generated id goes into the statement and
					// also stays visible to the caller.
					if(dv[i]["orglevelid"].ToString().Length==0) dv[i]["orglevelid"]=NewID;
					for(int j=0;j<arColumn.Count;j++)
					{
						if(j>0) strSql+=",";
						
						if(dv[i][(String)arColumn[j]].ToString().Trim().Length==0)
							strSql+="null";
						else
							strSql+="'"+StringConvert.ToSqlString(dv[i][(String)arColumn[j]].ToString())+"'";
					}
					strSql+=")";
					
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}				

				// 然后删除数据
				dv.RowStateFilter=DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// In the Deleted view the row reads its original values. Setting IDValue lets
					// Delete() be reused, but this overwrites this object's ORGLEVELID. Delete
					// reports failure only by returning false, so the throw turns that into an
					// exception that triggers rollback.
					IDValue=dv[i]["orglevelid"].ToString();
					if(!Delete()) throw new Exception("删除记录失败");
				}
				
				// 提交事物
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bret=true;
			}
			catch(Exception ex)
			{
				// 回滚
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			
			// Runs on success and failure alike, leaving the view showing current rows whatever
			// filter it had before.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			
			return bret;
		}
		
		/// <summary>
		/// 插入记录
		/// </summary>
		/// <returns>如果成功返回 true，失败返回 false</returns>
		public virtual bool Insert()
		{
			bool bret=false;
			
			// Any id already in ORGLEVELID is replaced, so staging a value through NewID is the
			// way to choose the key.
			ORGLEVELID=NewID;
			
			string sql="INSERT INTO u_orglevel(";
			string sValues=") VALUES (";
			
			// The id goes first so that each later field can prepend a comma to both the column
			// list and the value list.
			if(ORGLEVELID!=null && ( ORGLEVELID.Trim().Length > 0 ))
			{
				sql+="orglevelid";
				sValues = sValues + "'" + StringConvert.ToSqlString( ORGLEVELID ) + "'";
			}

			if( ORGLEVELNAME!=null ) 
			{
				sql+=",";
				sValues+=",";
				sql+="orglevelname";
				sValues = sValues + "'" + StringConvert.ToSqlString( ORGLEVELNAME ) + "'";
			}

			if( DESCRIPTION!=null ) 
			{
				sql+=",";
				sValues+=",";
				sql+="description";
				sValues = sValues + "'" + StringConvert.ToSqlString( DESCRIPTION ) + "'";
			}

			// For example, an id of 7, a name and a null description give the column list
			// orglevelid,orglevelname with two quoted values, and description is left out.
			sql = sql + sValues + ")";

			try
			{
				// 执行SQL
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				
				bret = true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}
			
			return bret;
		}
		
		/// <summary>
		/// 插入多条记录
		/// </summary>
		/// <param name="DataView dv">要插入的多条记录</param> 
		/// <returns>如果成功返回 true，失败返回 false</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bret=false;

			try
			{
				// 得到类中Column数据组，存放于ArrayList中
				ArrayList arColumn=new ArrayList();
				for(int i=0;i<OrgLevelEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[OrgLevelEnColumn.Columns[i]]!=null) arColumn.Add(OrgLevelEnColumn.Columns[i]);
				}

				// 开始一个事务
				DBAccessFactory.GetDBAccess().BeginTransaction();
				
				// 开始插入数据
				String strSql;
				// Unlike UpdateRows, this inserts every row visible under the view's current
				// RowStateFilter, whatever its row state.
				for(int i=0;i<dv.Count;i++)
				{
					// 按类中Column的顺序构建插入语句，这样保证插入语句中的Column列与所赋的Value值顺序对应
					strSql="INSERT INTO u_orglevel (";
					for(int j=0;j<arColumn.Count;j++)
					{
						if(j>0) strSql+=",";
						strSql+=(String)arColumn[j];
					}
					strSql+=") VALUES (";
					
					// A missing or empty key is filled from NewID in the view itself; each such
					// row asks the data access layer again unless an id was staged.
					if(dv[i]["orglevelid"]==null || dv[i]["orglevelid"].ToString().Length==0) dv[i]["orglevelid"]=NewID;
					for(int j=0;j<arColumn.Count;j++)
					{
						if(j>0) strSql+=",";
						
						// The emptiness test trims, but non-blank values are quoted untrimmed,
						// unlike the update pass of UpdateRows.
						if(dv[i][(String)arColumn[j]].ToString().Trim().Length==0)
							strSql+="null";
						else
							strSql+="'"+StringConvert.ToSqlString(dv[i][(String)arColumn[j]].ToString())+"'";
					}
					strSql+=")";
					
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				
				// 提交事物
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Set only after the commit call returns without throwing.
				bret=true;
			}
			catch(Exception ex)
			{
				// 回滚
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			
			return bret;
		}
		#endregion
	}
}
