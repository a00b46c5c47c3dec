/*
 * Maps one row of u_parentdepts (a deptid key plus six columns, parent1name to parent6name) onto a
 * business object and builds SQL strings to query, count, insert, update and delete those rows
 * through the data access object returned by DBAccessFactory.GetDBAccess(). Retrieve, Update and
 * Delete act on the record named by DEPTID, which must be set first; Insert instead overwrites
 * DEPTID with NewID, and Update falls back to Insert when DEPTID is blank. UpdateRows and
 * InsertRows turn the rows of a DataView into statements inside a single transaction that commits
 * only if every statement succeeds. Exceptions never leave these methods: they go to
 * ProcessException, which raises FireBusinessError so the constructor's handler logs the message,
 * and the caller sees false, null or -1.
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
	/// 部门树(u_ParentDepts)业务逻辑类
	/// </summary>
	public class DefaultParentDeptsBO : DefaultParentDeptsBI, BusinessInterface
	{
		/// <summary>
		/// Backing fields for the seven columns, in SELECT order. In Insert and Update, null means
		/// the column is left out of the statement, not written as SQL null.
		/// </summary>
		private string deptid;
		private string parent1name;
		private string parent2name;
		private string parent3name;
		private string parent4name;
		private string parent5name;
		private string parent6name;
		
		/// <summary>
		/// Staged id consumed by the next read of NewID.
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
		public DefaultParentDeptsBO()
		{
			// Attaching the logging handler in the constructor lets ProcessException invoke
			// FireBusinessError without a null check.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		
		protected void ProcessException(String strOperateInfo,String strErrMsg)
		{
			// BusinessErrorEventArgs receives the exception message first and the operation text
			// second; OnFireBusinessError logs only the message.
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
		/// 部门编号属性值
		/// </summary>
		public string DEPTID
		{
			get{return deptid;}
			set{deptid=value;}
		}

		/// <summary>
		/// parent1name属性值
		/// </summary>
		public string PARENT1NAME
		{
			get{return parent1name;}
			set{parent1name=value;}
		}

		/// <summary>
		/// parent2name属性值
		/// </summary>
		public string PARENT2NAME
		{
			get{return parent2name;}
			set{parent2name=value;}
		}

		/// <summary>
		/// parent3name属性值
		/// </summary>
		public string PARENT3NAME
		{
			get{return parent3name;}
			set{parent3name=value;}
		}

		/// <summary>
		/// parent4name属性值
		/// </summary>
		public string PARENT4NAME
		{
			get{return parent4name;}
			set{parent4name=value;}
		}

		/// <summary>
		/// parent5name属性值
		/// </summary>
		public string PARENT5NAME
		{
			get{return parent5name;}
			set{parent5name=value;}
		}

		/// <summary>
		/// parent6name属性值
		/// </summary>
		public string PARENT6NAME
		{
			get{return parent6name;}
			set{parent6name=value;}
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
			set{ deptid=value;}
			get{return deptid;}
		}
		
		/// <summary>
		/// 返回主键最大值的下一个值，供Insert方法是用
		/// </summary>
		public string NewID
		{
			get
			{
				// A staged value is returned exactly once and then cleared. Otherwise each read
				// requests a fresh u_parentdepts id from the data access layer, so two reads can
				// yield two different ids.
				if(newid==null)
					return DBAccessFactory.GetDBAccess().GetNewId("u_parentdepts");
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
				string sql="SELECT deptid,parent1name,parent2name,parent3name,parent4name,parent5name,parent6name FROM u_parentdepts";
				// A null or empty strWhere means no filter; any other text is pasted after WHERE
				// as given.
				if(strWhere!=null && strWhere.Length>0)
					sql+=" WHERE "+strWhere;
				
				dv=DBAccessFactory.GetDBAccess().QueryDataView(sql,"u_parentdepts");
				
				// Only deptid gets a Chinese caption; the six parent columns keep captions equal
				// to their names.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["deptid"].Caption="部门编号";
					dv.Table.Columns["parent1name"].Caption="parent1name";
					dv.Table.Columns["parent2name"].Caption="parent2name";
					dv.Table.Columns["parent3name"].Caption="parent3name";
					dv.Table.Columns["parent4name"].Caption="parent4name";
					dv.Table.Columns["parent5name"].Caption="parent5name";
					dv.Table.Columns["parent6name"].Caption="parent6name";
				}
			}
			catch(Exception ex)
			{
				// If the query itself throws, null is returned; if a caption assignment throws,
				// the view already loaded is still returned.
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
				// DEPTID must be set beforehand, because it selects the single record to load.
				string sql = "SELECT deptid,parent1name,parent2name,parent3name,parent4name,parent5name,parent6name FROM u_parentdepts WHERE deptid='"+StringConvert.ToSqlString(DEPTID)+"'";

				// 执行SQL
				object[] val=DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				// Positions 0 to 6 follow the SELECT list. Database nulls come back as empty
				// strings, so a later Update writes them as '' instead of skipping them.
				if(val!=null)
				{
					DEPTID=val[0].ToString();
					PARENT1NAME=val[1].ToString();
					PARENT2NAME=val[2].ToString();
					PARENT3NAME=val[3].ToString();
					PARENT4NAME=val[4].ToString();
					PARENT5NAME=val[5].ToString();
					PARENT6NAME=val[6].ToString();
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
				string sql="SELECT COUNT(*) FROM u_parentdepts";
				if(strWhere!=null && strWhere.Length>0)
					sql+=" WHERE "+strWhere;
				
				object[] val=DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if(val!=null)
				{
					// The count is parsed from the first column of the single result row.
					return Convert.ToInt32(val[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			
			// Returned both when the query throws and when no result row comes back.
			return -1;
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		/// <returns>如果成功返回 true，失败返回 false</returns>
		public virtual bool Delete()
		{
			bool bret = false;

			// A null or empty DEPTID skips the database call and yields false.
			if(DEPTID!=null && DEPTID.Length>0)
			{
				try
				{
					string sql = "DELETE FROM u_parentdepts WHERE deptid='"+StringConvert.ToSqlString(DEPTID)+"'";

					// 执行SQL
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					
					// Success means the DELETE executed, even if it matched no row.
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
				string sql="DELETE FROM u_parentdepts";
				// With no condition the DELETE has no WHERE clause and applies to the whole table.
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

			// A blank DEPTID makes this an insert with a newly generated id.
			if(DEPTID!=null && ( DEPTID.Trim().Length > 0 ))
			{
				string sql = "UPDATE u_parentdepts SET ";

				// This is always true here, so the SET list opens with deptid and each following
				// non-null field adds its own leading comma.
				if( DEPTID!=null)
				{
					sql = sql + "deptid='" + StringConvert.ToSqlString( DEPTID ) + "'";
				}

				// Each parent column is updated only when its property is non-null; a null
				// property leaves the stored value alone.
				if( PARENT1NAME!=null)
				{
					sql+=",";
					sql = sql + "parent1name='" + StringConvert.ToSqlString( PARENT1NAME ) + "'";
				}

				if( PARENT2NAME!=null)
				{
					sql+=",";
					sql = sql + "parent2name='" + StringConvert.ToSqlString( PARENT2NAME ) + "'";
				}

				if( PARENT3NAME!=null)
				{
					sql+=",";
					sql = sql + "parent3name='" + StringConvert.ToSqlString( PARENT3NAME ) + "'";
				}

				if( PARENT4NAME!=null)
				{
					sql+=",";
					sql = sql + "parent4name='" + StringConvert.ToSqlString( PARENT4NAME ) + "'";
				}

				if( PARENT5NAME!=null)
				{
					sql+=",";
					sql = sql + "parent5name='" + StringConvert.ToSqlString( PARENT5NAME ) + "'";
				}

				if( PARENT6NAME!=null)
				{
					sql+=",";
					sql = sql + "parent6name='" + StringConvert.ToSqlString( PARENT6NAME ) + "'";
				}

				// The key is both assigned in SET and matched in WHERE, so the row keeps the same
				// deptid.
				sql = sql +	" WHERE deptid='" + StringConvert.ToSqlString( DEPTID ) + "'";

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
				// Collects the ParentDeptsEnColumn names that also exist in the view's table,
				// keeping that array's order for both the column list and the value list.
				for(int i=0;i<ParentDeptsEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[ParentDeptsEnColumn.Columns[i]]!=null) arColumn.Add(ParentDeptsEnColumn.Columns[i]);
				}

				// 开始一个事务
				DBAccessFactory.GetDBAccess().BeginTransaction();
				
				// 然后更新数据
				String strSql;
				// Three passes share one transaction: edits, then additions, then deletions. Each
				// group is selected by changing RowStateFilter, so the loop indices cover only
				// that group.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					// Edited rows whose key is blank are ignored.
					if(dv[i]["deptid"].ToString().Trim().Length > 0)
					{
						// 主键不为空,则更新
						strSql="UPDATE u_parentdepts SET ";
						for(int j=0;j<arColumn.Count;j++)
						{
							if(j>0) strSql+=",";

							// Trimmed-empty cells become null and other cells are trimmed and
							// quoted; for example, a parent1name of two spaces is written as
							// parent1name=null.
							if(dv[i][(String)arColumn[j]].ToString().Trim().Length==0)
								strSql+=(String)arColumn[j]+"=null";
							else
								strSql+=(String)arColumn[j]+"='"+StringConvert.ToSqlString(dv[i][(String)arColumn[j]].ToString().Trim())+"'";
						}
						// The row is located by its current deptid value.
						strSql+=" WHERE deptid='" + StringConvert.ToSqlString(dv[i]["deptid"].ToString()) + "'";

						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				
				// 开始插入数据
				dv.RowStateFilter=DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					// 按类中Column的顺序构建插入语句，这样保证插入语句中的Column列与所赋的Value值顺序对应
					strSql="INSERT INTO u_parentdepts (";
					for(int j=0;j<arColumn.Count;j++)
					{
						if(j>0) strSql+=",";
						strSql+=(String)arColumn[j];
					}
					strSql+=") VALUES (";
					
					// An added row with an empty key gets NewID in the view before the VALUES list
					// is built, so the new key is sent to the database and stays visible in the
					// view.
					if(dv[i]["deptid"].ToString().Length==0) dv[i]["deptid"]=NewID;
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
					// Deleted rows expose their original values here. Delete() reuses this
					// object's DEPTID, leaving it set to the last deleted key, and its false
					// result is turned into an exception so the whole batch rolls back.
					IDValue=dv[i]["deptid"].ToString();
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
			
			// Runs whether or not the batch succeeded, so the view is left filtered to current
			// rows.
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
			
			// DEPTID is always replaced; to insert under a chosen key, stage it through NewID
			// first.
			DEPTID=NewID;
			
			string sql="INSERT INTO u_parentdepts(";
			string sValues=") VALUES (";
			
			// deptid leads both lists so that each parent column below can prepend a comma.
			if( DEPTID!=null ) 
			{
				sql+="deptid";
				sValues = sValues + "'" + StringConvert.ToSqlString( DEPTID ) + "'";
			}

			// Only non-null parent names are inserted; null ones are left out of the statement
			// entirely.
			if( PARENT1NAME!=null ) 
			{
				sql+=",";
				sValues+=",";
				sql+="parent1name";
				sValues = sValues + "'" + StringConvert.ToSqlString( PARENT1NAME ) + "'";
			}

			if( PARENT2NAME!=null ) 
			{
				sql+=",";
				sValues+=",";
				sql+="parent2name";
				sValues = sValues + "'" + StringConvert.ToSqlString( PARENT2NAME ) + "'";
			}

			if( PARENT3NAME!=null ) 
			{
				sql+=",";
				sValues+=",";
				sql+="parent3name";
				sValues = sValues + "'" + StringConvert.ToSqlString( PARENT3NAME ) + "'";
			}

			if( PARENT4NAME!=null ) 
			{
				sql+=",";
				sValues+=",";
				sql+="parent4name";
				sValues = sValues + "'" + StringConvert.ToSqlString( PARENT4NAME ) + "'";
			}

			if( PARENT5NAME!=null ) 
			{
				sql+=",";
				sValues+=",";
				sql+="parent5name";
				sValues = sValues + "'" + StringConvert.ToSqlString( PARENT5NAME ) + "'";
			}

			if( PARENT6NAME!=null ) 
			{
				sql+=",";
				sValues+=",";
				sql+="parent6name";
				sValues = sValues + "'" + StringConvert.ToSqlString( PARENT6NAME ) + "'";
			}

			// For example, id 12 with only PARENT1NAME set gives the column list
			// deptid,parent1name followed by two quoted values.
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
				for(int i=0;i<ParentDeptsEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[ParentDeptsEnColumn.Columns[i]]!=null) arColumn.Add(ParentDeptsEnColumn.Columns[i]);
				}

				// 开始一个事务
				DBAccessFactory.GetDBAccess().BeginTransaction();
				
				// 开始插入数据
				String strSql;
				// Every row visible under the view's current RowStateFilter is inserted,
				// regardless of its row state.
				for(int i=0;i<dv.Count;i++)
				{
					// 按类中Column的顺序构建插入语句，这样保证插入语句中的Column列与所赋的Value值顺序对应
					strSql="INSERT INTO u_parentdepts (";
					for(int j=0;j<arColumn.Count;j++)
					{
						if(j>0) strSql+=",";
						strSql+=(String)arColumn[j];
					}
					strSql+=") VALUES (";
					
					// An empty or null key cell is filled with NewID, which asks for a new id for
					// each such row unless one was staged.
					if(dv[i]["deptid"]==null || dv[i]["deptid"].ToString().Length==0) dv[i]["deptid"]=NewID;
					for(int j=0;j<arColumn.Count;j++)
					{
						if(j>0) strSql+=",";
						
						// Blank cells go in as SQL null; other values are quoted without trimming.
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
				// True only once the commit call has returned without throwing.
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
