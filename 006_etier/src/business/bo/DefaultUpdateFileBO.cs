/*
 * Reads and writes rows of s_updatefile, either through four string properties or through a
 * DataView. SQL is assembled as text and run through DBAccessFactory.GetDBAccess(). Failures are
 * caught, passed to FireBusinessError for logging and reported as false, null or -1. UPDATEFILEID
 * is the shared key that Retrieve, Update and Delete use and that Insert overwrites from NewID.
 * The batch methods each run in one transaction and, after a commit, accept the DataTable's
 * changes.
 */
using System;
using System.Collections;
using System.Data;
using etier.db;//表示该类使用了数据库访问类中的方法 
using etier.util;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// 更新文件表的业务逻辑类.
	/// </summary>
	public class DefaultUpdateFileBO:DefaultUpdateFileBI,BusinessInterface
	{
		//类中的私有成员变量
		private string updatefileid;	//'更新文件编号 long'
		private string versionnos;	//'版本号 varchar(50)'
		private string filename;	//'文件名称 varchar(50)'
		private string description;	//'备注 varchar(50)'
		/// <summary>
		/// Holds a preset key that the NewID getter hands out once and then clears.
		/// </summary>
		private string newid = null;	//主键的类成员

		//错误处理事件
		public event etier.business.BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless a caller turns this
		/// off first.
		/// </summary>
		private bool bChinese = true;//是否显示中文字段

		public DefaultUpdateFileBO()//默认构造函数 
		{
			// Because this handler is always subscribed, raising the event in ProcessException
			// always reaches the log.
			FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			//记录到应用程序设置的日志文件中
			Log.AddLog(e.ErrMsg);
		}

		//添加用于属性
		public string UPDATEFILEID 
		{
			get{
				return this.updatefileid;
			}
			set{
				this.updatefileid = value;
			}
		}
		public string VERSIONNOS 
		{
			get{
				return this.versionnos;
			}
			set{
				this.versionnos = value;
			}
		}
		public string FILENAME 
		{
			get{
				return this.filename;
			}
			set{
				this.filename = value;
			}
		}
		public string DESCRIPTION 
		{
			get{
				return this.description;
			}
			set{
				this.description = value;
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
				bChinese = value;
			}
		}

		//通过属性的方式使用主键值
		public string IDValue
		{
			get
			{
				return this.updatefileid;
			}
			set
			{
				this.updatefileid = value;
			}
		}

		public virtual string NewID
		{
			get
			{
				// Without a preset value, each read fetches a new key for s_updatefile from the
				// access layer.
				if(this.newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("s_updatefile");
				}
				string strTmp = newid;
				newid = null;
				return strTmp;
			}
			set
			{
				newid = value;
			}
		}

		//执行根据条件检索数据集的方法
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				string strSql = "SELECT updatefileid,versionnos,filename,description FROM s_updatefile";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql += " WHERE "+strWhere;
				}
				// If this throws, dv remains null and null is returned. The captions change only
				// Caption, not ColumnName.
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"s_updatefile");
				if(this.IsShowChineseColumnName)
				{
					dv.Table.Columns["updatefileid"].Caption="更新文件编号";
					dv.Table.Columns["versionnos"].Caption="版本号";
					dv.Table.Columns["filename"].Caption="文件名称";
					dv.Table.Columns["description"].Caption="备注";
				}
			}
			catch(Exception e)
			{
				this.ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}

		//执行根据条件检索一条记录的方法
		public virtual bool Retrieve()
		{
			// Looks up the row by the current UPDATEFILEID. When no row matches, the properties
			// stay as they were and false is returned.
			bool bSucc = false;//是否成功的标识
			try
			{
				//创建要执行的SQL语句
				string strSql = "SELECT updatefileid,versionnos,filename,description"
					+" FROM s_updatefile WHERE updatefileid='"+ StringConvert.ToSqlString(UPDATEFILEID) +"'";
				//执行查询该条记录的方法
				Object[] result = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				//判断取出来的对象数组是否为空,如果不为空则把其值赋给类成员变量
				if(result!=null)
				{
					// The result positions match the order of the SELECT list.
					this.UPDATEFILEID = result[0].ToString();
					this.VERSIONNOS = result[1].ToString();
					this.FILENAME = result[2].ToString();
					this.DESCRIPTION = result[3].ToString();
					bSucc = true;//执行成功
				}
			}
			catch(Exception e)
			{
				//处理错误信息
				this.ProcessException("检索单条记录失败",e.Message);
			}
			return bSucc;
		}

		//实现获取符合条件的记录数的方法
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				//创建要执行的SQL语句
				string strSql = "SELECT COUNT(*) FROM s_updatefile";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				Object[] result = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(result!=null)
				{
					return Convert.ToInt32(result[0].ToString());
				}
			}
			catch(Exception e)
			{
				//处理错误信息
				this.ProcessException("根据条件删除记录失败",e.Message);
			}
			// A result of -1 means either failure or no result, which keeps it apart from a count
			// of 0.
			return -1;
		}

		//实现删除记录的方法
		public virtual bool Delete()
		{
			bool bSucc = false;//是否执行成功的标志
			//首先得判断主键的值是否为空，如果不为空则执行下列代码
			if(UPDATEFILEID != null && UPDATEFILEID.Length>0)
			{
				try
				{
					//组成执行删除的SQL语句
					string strSql = "DELETE FROM s_updatefile WHERE updatefileid='"+ StringConvert.ToSqlString(UPDATEFILEID) +"'";
					//执行该条删除语句
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bSucc = true;
				}
				catch(Exception e)
				{
					//处理错误信息
					this.ProcessException("删除记录失败",e.Message);
				}
			}
			return bSucc;
		}

		//根据条件删除多条记录
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bSucc = false;//是否执行成功的标志
			try
			{
				//创建要执行的SQL语句
				string strSql = "DELETE FROM s_updatefile";
				// An empty or null condition adds no WHERE clause, so every row of s_updatefile is
				// deleted.
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				//执行该条删除语句
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bSucc = true;
			}
			catch(Exception e)
			{
				//处理错误信息
				this.ProcessException("根据条件删除记录失败",e.Message);
			}
			return bSucc;
		}

		//实现更新记录的方法
		public virtual bool Update()
		{
			bool bSucc = false;//是否执行成功的标志
			// A blank key falls through to Insert, which takes a new key from NewID.
			if(UPDATEFILEID!=null && UPDATEFILEID.Trim().Length>0)
			{
				//创建要执行的SQL语句
				string strSQL = "UPDATE s_updatefile SET ";
				if(UPDATEFILEID!=null && UPDATEFILEID.Trim().Length>0)
				{
					strSQL +=  "updatefileid='"+StringConvert.ToSqlString(UPDATEFILEID)+"'";
				}

				// Null properties are left out of SET; for example, key 7 with only FILENAME =
				// a.dll gives UPDATE s_updatefile SET updatefileid='7',filename='a.dll' WHERE
				// updatefileid='7'.
				if(VERSIONNOS!=null)
				{
					strSQL +=  ",";
					strSQL +=  "versionnos='"+StringConvert.ToSqlString(VERSIONNOS)+"'";
				}

				if(FILENAME!=null)
				{
					strSQL +=  ",";
					strSQL +=  "filename='"+StringConvert.ToSqlString(FILENAME)+"'";
				}

				if(DESCRIPTION!=null)
				{
					strSQL +=  ",";
					strSQL +=  "description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				}

				strSQL += " WHERE updatefileid='"+StringConvert.ToSqlString(UPDATEFILEID)+"'";

				try
				{
					//执行该条更新记录的方法
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bSucc = true;
				}
				catch(Exception e)
				{
					//处理错误信息
					this.ProcessException("更新记录失败",e.Message);
				}
			}
				//否则执行插入记录的方法
			else
			{
				bSucc = this.Insert();
			}
			return bSucc;
		}

		//实现更新多条记录的方法
		public virtual bool UpdateRows(DataView dv)
		{
			bool bSucc = false;//是否执行成功的标志
			try
			{
				//创建最后需要更新的字段名称
				ArrayList alCol = new ArrayList();
				// The columns written are those in UpdateFileEnColumn.Columns that exist in the
				// view's table, in that array's order.
				for(int i=0;i<UpdateFileEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[UpdateFileEnColumn.Columns[i]]!=null)
						alCol.Add(UpdateFileEnColumn.Columns[i]);
				}

				//开始执行事务
				DBAccessFactory.GetDBAccess().BeginTransaction();
				
				string strSql;
				// Only edited rows are visited, with their current values. Rows with blank keys
				// are skipped, blank values become null, and other values are trimmed.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				//逐条更新所有修改过的行
				for(int i=0;i<dv.Count;i++)
				{
					if(dv[i]["updatefileid"].ToString().Trim().Length>0)
					{
						strSql = "UPDATE s_updatefile SET ";
						for(int j=0;j<alCol.Count;j++)
						{
							if(j>0)
								strSql += ",";
							if(dv[i][alCol[j].ToString()].ToString().Trim().Length==0)
								strSql += alCol[j]+"=null";
							else 
								strSql += alCol[j]+"='"+StringConvert.ToSqlString(dv[i][alCol[j].ToString()].ToString().Trim())+"'";
						}
						// The WHERE clause matches the row's current key value, not its Original
						// version.
						strSql += " WHERE updatefileid='"+StringConvert.ToSqlString(dv[i]["updatefileid"].ToString())+"'";

						//执行该条更新语句
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				//处理新增行
				dv.RowStateFilter=DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					strSql = "INSERT INTO s_updatefile (";
					for(int j=0;j<alCol.Count;j++)
					{
						if(j>0)
							strSql += ",";
						strSql += alCol[j];
					}
					// Blank keys are filled from NewID and written into the row before the values
					// are read. Inserted values are not trimmed.
					strSql += ") VALUES (";
					//主键为空时重新生成一个，避免出现主键为空的错误
					if(dv[i]["updatefileid"].ToString().Length==0)
						dv[i]["updatefileid"]=this.NewID;//新增行先插入ID
					for(int j=0;j<alCol.Count;j++)
					{
						if(j>0)
							strSql += ",";
						if(dv[i][alCol[j].ToString()].ToString().Trim().Length==0)
							strSql += "null";
						else
							strSql += "'"+StringConvert.ToSqlString(dv[i][alCol[j].ToString()].ToString())+"'";
					}
					strSql += ")";
					//执行该条插入语句
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				//处理删除行
				dv.RowStateFilter=DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Delete uses this object's own key, so UPDATEFILEID ends up holding the last
					// deleted key. A false result throws an exception to trigger the rollback.
					IDValue=dv[i]["updatefileid"].ToString();
					if(!Delete())
						throw new Exception("删除记录失败");
				}
				//如果到了这一行说明该事务执行成功
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// After the commit, AcceptChanges marks every row Unchanged and drops the deleted
				// ones, so a repeated call finds nothing left to send.
				dv.Table.AcceptChanges();
				bSucc = true;
			}
			catch(Exception e)
			{
				//出错的话要回滚事务
				DBAccessFactory.GetDBAccess().EndTransaction(false);

				//处理错误信息
				this.ProcessException("更新多条记录失败",e.Message);
			}
			//恢复成原来的RowStateFilter
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			// Restored on both paths so the caller sees the current rows again.
			return bSucc;
		}

		//实现插入记录的方法
		public virtual bool Insert()
		{
			bool bSucc = false;//是否插入成功
			// Replaces any key already set, using either a preset NewID value or a fresh one.
			UPDATEFILEID = this.NewID;

			//首先创建要执行插入记录的SQL语句
			string strSql = "INSERT INTO s_updatefile(";
			string strValue = ") VALUES (";

			// The key column is written only when it is non-blank. Null optional properties are
			// left out of both the column and value lists, which grow in step.
			if(UPDATEFILEID != null && UPDATEFILEID.Trim().Length>0)
			{
				strSql += "updatefileid";
				strValue += "'"+StringConvert.ToSqlString(UPDATEFILEID)+"'";
			}

			if(VERSIONNOS!=null)
			{
				strSql += ",";
				strValue += ",";
				strSql += "versionnos";
				strValue += "'"+StringConvert.ToSqlString(VERSIONNOS)+"'";
			}

			if(FILENAME!=null)
			{
				strSql += ",";
				strValue += ",";
				strSql += "filename";
				strValue += "'"+StringConvert.ToSqlString(FILENAME)+"'";
			}

			if(DESCRIPTION!=null)
			{
				strSql += ",";
				strValue += ",";
				strSql += "description";
				strValue += "'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}

			strSql += strValue +")";

			try
			{
				//执行该条插入语句
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bSucc = true;
			}
			catch(Exception e)
			{
				//处理错误信息
				this.ProcessException("插入记录失败",e.Message);
			}
			return bSucc;
		}

		//实现插入多条记录的方法
		public virtual bool InsertRows(DataView dv)
		{
			bool bSucc = false;//是否执行成功的标志
			try
			{
				//创建最后需要插入的字段名称
				ArrayList alCol = new ArrayList();
				for(int i=0;i<UpdateFileEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[UpdateFileEnColumn.Columns[i]]!=null)
						alCol.Add(UpdateFileEnColumn.Columns[i]);
				}

				//开始执行事务
				DBAccessFactory.GetDBAccess().BeginTransaction();
				
				// Iterates the rows the view exposes under the caller's current RowStateFilter. If
				// one INSERT fails, all of them are rolled back.
				for(int i=0;i<dv.Count;i++)
				{
					//首先创建要执行插入记录的SQL语句
					string strSql = "INSERT INTO s_updatefile (";
					for(int j=0;j<alCol.Count;j++)
					{
						if(j>0)
							strSql += ",";
						strSql += alCol[j];
					}
					strSql += ") VALUES (";
					//给主键的值赋值
					if(dv[i]["updatefileid"] == null || dv[i]["updatefileid"].ToString().Length==0)
						dv[i]["updatefileid"] = this.NewID;

					for(int j=0;j<alCol.Count;j++)
					{
						if(j>0)
							strSql += ",";
						// Values that are blank after trimming become null; all others are quoted
						// untrimmed.
						if(dv[i][alCol[j].ToString()].ToString().Trim().Length==0)
							strSql += "null";
						else
							strSql += "'"+StringConvert.ToSqlString(dv[i][alCol[j].ToString()].ToString())+"'";
					}
					strSql += ")";

					//执行该条插入语句
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				//如果到了这一行说明该事务执行成功
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// After the commit, the added rows become Unchanged, so a later UpdateRows on the
				// same view does not insert them again.
				dv.Table.AcceptChanges();
				bSucc = true;
			}
			catch(Exception e)
			{
				//出错的话要回滚事务
				DBAccessFactory.GetDBAccess().EndTransaction(false);

				//处理错误信息
				this.ProcessException("新增多条记录失败",e.Message);
			}
			return bSucc;
		}
	}
}
