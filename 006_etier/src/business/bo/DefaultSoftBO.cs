/*
 * Maps the s_soft table (softid, softname, description) onto an object with one property per
 * column, keyed on softid. Retrieve, Delete and Update work from the current property values, and
 * Update falls back to Insert when the key is blank. UpdateRows and InsertRows replay a DataView's
 * row changes between BeginTransaction and EndTransaction, then call AcceptChanges on the table.
 * SQL is assembled as text, with values escaped by StringConvert.ToSqlString and where clauses
 * appended as given. Exceptions are reported through ProcessException and the error event instead
 * of being thrown.
 */
using System;
using System.Data;
using etier.db;
using etier.util;
using etier.business.bi;

namespace etier.business.bo
{
///<summary>
///Business class DefaultSoftBO.
///</summary> 
	public class DefaultSoftBO : DefaultSoftBI , BusinessInterface
	{
		/// <summary>
		/// Backing field for both SOFTID and IDValue, so either setter changes the key the
		/// single-record methods use.
		/// </summary>
		private string softid;//SOFTID
		private string softname;//SOFTNAME
		private string description;//DESCRIPTION
		/// <summary>
		/// One-shot key override read by NewID; while null, NewID asks the database instead.
		/// </summary>
		private string newid = null;
		private event BusinessErrorEventHandler businessErrorHandler;
		public event BusinessErrorEventHandler FireBusinessError
		{
			add
			{
				businessErrorHandler+=new BusinessErrorEventHandler(value);
			}
			remove
			{
				businessErrorHandler-=new BusinessErrorEventHandler(value);
			}
		}
//定义提示信息的显示语言
		bool bChinese=true;
		/// <summary>
		/// The logging handler is attached here so ProcessException has a subscriber; handlers
		/// added through FireBusinessError run after it.
		/// </summary>
		public DefaultSoftBO()
		{
			//增加默认事件处理句柄
			businessErrorHandler+=new BusinessErrorEventHandler(this.OnFireBusinessError);

		}
//处理执行过程中发生的异常
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The message goes first and the operation text second in the event arguments.
			businessErrorHandler(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
//产生了错误产生的处理句柄  
		protected void OnFireBusinessError (object sender,BusinessErrorEventArgs e)
		{
			// Logs the message only; the operation text is not logged.
			Log.AddLog(e.ErrMsg);
		}
#region 属性
		public string SOFTID//SOFTID
		{
			set
			{
				softid=value;
			}
			get
			{
				return softid;;
			}
		}
		public string SOFTNAME//SOFTNAME
		{
			set
			{
				softname=value;
			}
			get
			{
				return softname;;
			}
		}
		public string DESCRIPTION//DESCRIPTION
		{
			set
			{
				description=value;
			}
			get
			{
				return description;;
			}
		}

#endregion
		
		
#region "接口实现属性"
//根据打印表的语言决定是否采用中文列名输出
		public bool IsShowChineseColumnName
		{
			// Consulted only by QueryByCondition when it sets column captions.
			set{bChinese=value;}
			get{return this.bChinese;}
		}
//主键列的值
		public string IDValue
		{
			// Interface alias for SOFTID; UpdateRows sets it before each single-record Delete.
			set{softid=value;}
			get{return softid;}
		}
//要求产生新的主键列
		public virtual string NewID
		{
			set{newid=value;}
			get{
				// A preset value is handed out once and then cleared, so the following read
				// requests a new id for s_soft from the database.
				if(newid==null)
					return DBAccessFactory.GetDBAccess(null).GetNewId("s_soft");
				else
				{
					string strR=newid;
					newid=null;
					return strR;
				}
			}
		}


#endregion
#region "操作数据库的函数"
// 根据查询条件检索数据
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dvData=null;
			try
			{
				string sql="SELECT softid,softname,description FROM s_soft";
				//重新组织查询条件
				if(strWhere != null && strWhere.Length>0)
				{
					// The condition goes in verbatim; null or empty returns the whole table.
					sql = sql + " WHERE " + strWhere;
				}
				// When the query throws, null is returned after the error is reported.
				dvData=DBAccessFactory.GetDBAccess(null).QueryDataView(sql,"s_soft");
				// Only the captions change, so code indexing by column name is unaffected.
				if(bChinese)//采用中文列名
				{
					dvData.Table.Columns["softid"].Caption="软件编号";
					dvData.Table.Columns["softname"].Caption="软件名称";
					dvData.Table.Columns["description"].Caption="备注";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dvData;
		}
//  检索单条记录,如果条件满足则给BO对象赋值
		public virtual bool Retrieve()
		{
			bool bOk=false;
			try
			{
				// Keyed solely on SOFTID, which must be set first.
				string sql="SELECT softid,softname,description FROM s_soft WHERE softid='"+StringConvert.ToSqlString(SOFTID)+"'";
				object[] objReturn=DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
				if(objReturn!=null)
				{
					// Indexes follow the SELECT order. On a match all three properties are
					// overwritten; with no match they keep their values and false is returned.
					SOFTID=(objReturn[0]).ToString();
					SOFTNAME=(objReturn[1]).ToString();
					DESCRIPTION=(objReturn[2]).ToString();
					bOk=true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bOk;
		}
// 根据条件统计记录数量
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string sql="SELECT COUNT(*) FROM s_soft";
				if(strWhere != null && strWhere.Length>0)
				{
					sql = sql + " WHERE " + strWhere;
				}
				object[] objReturn=DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
				if(objReturn!=null)
				{
				   // -1 below means no record or a failure, never a real count.
				   return Convert.ToInt32(objReturn[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}
//删除单条记录
		public virtual bool Delete()
		{
			bool bOk=false;
			// A null or empty key returns false without touching the database or reporting an
			// error.
			if(SOFTID != null && SOFTID.Length > 0)
			{
				try
				{
					string sql="DELETE FROM s_soft WHERE softid='"+StringConvert.ToSqlString(SOFTID)+"'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
					// True once the statement runs, whether or not a row matched.
					bOk=true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bOk;
		}
//根据条件删除记录
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bOk=false;
			try
			{
				// With no condition the statement deletes every row in s_soft.
				string sql="DELETE FROM s_soft";
				if(strWhere != null && strWhere.Length>0)
				{
					sql = sql + " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
				bOk=true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bOk;
		}
//更新单条记录,如果主键值为空则插入一条新记录
		public virtual bool Update()
		{
			bool bOk=false;
			// A key that is blank after trimming goes to Insert instead, which assigns a new key.
			if(SOFTID!=null && SOFTID.Trim().Length > 0)
			{
				string sql="UPDATE s_soft SET ";
				if(SOFTID != null && SOFTID.Trim().Length > 0)
				{
					// This check repeats the outer one, so softid is always the first assignment
					// and later fields can start with a comma; null fields are skipped and keep
					// their stored values.
					sql=sql+"softid='"+StringConvert.ToSqlString(SOFTID)+"'";
				}
				if(SOFTNAME != null)
				{
					sql = sql +",";
					sql=sql+"softname='"+StringConvert.ToSqlString(SOFTNAME)+"'";
				}
				if(DESCRIPTION != null)
				{
					sql = sql +",";
					sql=sql+"description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				}
				sql=sql + " WHERE softid='"+StringConvert.ToSqlString(SOFTID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
					bOk=true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				bOk=this.Insert();
			}
			return bOk;
		}
//更新多行数据;
		public virtual bool UpdateRows(DataView dv)
		{
			bool bOk=false;
			try
			{
//组织合法列名
				System.Collections.ArrayList alColumn=new System.Collections.ArrayList();
				// Columns used are those in SoftEnColumn.Columns that the view's table also has,
				// in that list's order.
				for(int j=0;j<SoftEnColumn.Columns.Length;j++)
				{
					if(dv.Table.Columns[SoftEnColumn.Columns[j]]!=null)
					{
						alColumn.Add(SoftEnColumn.Columns[j]);
					}
				}

				// The update, insert and delete passes all run before EndTransaction(true); any
				// exception, including a failed Delete, ends with EndTransaction(false).
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
//先处理更新
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					// Rows with a blank key are not updated.
					if(dv[i]["softid"].ToString().Trim().Length != 0)
					{
						string sql="UPDATE s_soft SET ";
						for(int j=0;j<alColumn.Count;j++)
						{
							if(j>0)
							{
								sql+=",";
							}
							// A blank cell becomes null; other values are trimmed and quoted.
							if(dv[i][alColumn[j].ToString()].ToString().Trim().Length == 0)
							{
								sql=sql+alColumn[j]+"=null";
							}
							else
							{
								sql=sql+alColumn[j]+"='"+StringConvert.ToSqlString(dv[i][alColumn[j].ToString()].ToString().Trim())+"'";
							}
						}
						sql=sql+ " WHERE softid='"+StringConvert.ToSqlString(dv[i]["softid"].ToString())+"'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
					}
				}

//处理新增
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					string sql="INSERT INTO s_soft (";
					for(int j=0;j<alColumn.Count;j++)
					{
						if(j>0)
						{
							sql+=",";
						}
						sql=sql+alColumn[j];
					}
					sql+=") VALUES (";
					// An added row without a key receives NewID in the row itself before its
					// values are read into the INSERT.
					if(dv[i]["softid"].ToString().Length==0)
					{
						dv[i]["softid"]=NewID;
					}

					for(int j=0;j<alColumn.Count;j++)
					{
						if(j>0)
						{
							sql+=",";
						}
						if(dv[i][alColumn[j].ToString()].ToString().Trim().Length == 0)
						{
							sql+="null";
						}
						else
						{
							// Insert values are not trimmed, unlike the update pass.
							sql=sql+"'"+StringConvert.ToSqlString(dv[i][alColumn[j].ToString()].ToString())+"'";
						}
					}
					sql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
				}

				// Deleted rows are read through their original values under this filter.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Points the single-record Delete at the row; the object is left holding the
					// last deleted key.
					IDValue = dv[i]["softid"].ToString();
					if(!Delete())
					{
						throw new Exception("删除记录失败");
					}
				}

				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// After the commit, added and modified rows become unchanged and deleted rows
				// leave the table, so a repeat call does not resend them.
				dv.Table.AcceptChanges();
				bOk=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Reached on both success and failure; restores the view to current rows.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bOk;
		}
//插入单条数据
		public virtual bool Insert()
		{
			bool bOk=false;
			// The key is always overwritten by NewID, so only a value passed through NewID's
			// setter survives as the key.
			softid=NewID;
			string sql="INSERT INTO s_soft(";
			string sqlValues=") VALUES (";
			// The key column leads and the others prepend commas. NewID "5", SOFTNAME "x" and
			// DESCRIPTION null give INSERT INTO s_soft(softid,softname) VALUES ('5','x').
			if(SOFTID != null && SOFTID.Trim().Length > 0)
			{
				sql=sql+"softid";
				sqlValues=sqlValues+"'"+StringConvert.ToSqlString(SOFTID)+"'";
			}
			if(SOFTNAME != null )
			{
				sql = sql+",";
				sqlValues=sqlValues+",";
				sql=sql+"softname";
				sqlValues=sqlValues+"'"+StringConvert.ToSqlString(SOFTNAME)+"'";
			}
			if(DESCRIPTION != null )
			{
				sql = sql+",";
				sqlValues=sqlValues+",";
				sql=sql+"description";
				sqlValues=sqlValues+"'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			sql=sql+sqlValues+")";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
				bOk=true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			// After success the object holds the new key, so later Update or Delete calls target
			// the inserted row.
			return bOk;
		}

//插入多行数据;
		public virtual bool InsertRows(DataView dv)
		{
			bool bOk=false;
			try
			{
//组织合法列名
				System.Collections.ArrayList alColumn=new System.Collections.ArrayList();
				for(int j=0;j<SoftEnColumn.Columns.Length;j++)
				{
					if(dv.Table.Columns[SoftEnColumn.Columns[j]]!=null)
					{
						alColumn.Add(SoftEnColumn.Columns[j]);
					}
				}

				// Every row the view shows under its current filter is inserted, whatever its
				// state; the first exception rolls back all of them.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
//处理新增
				for(int i=0;i<dv.Count;i++)
				{
					string sql="INSERT INTO s_soft (";
					for(int j=0;j<alColumn.Count;j++)
					{
						if(j>0)
						{
							sql+=",";
						}
						sql=sql+alColumn[j];
					}
					sql+=") VALUES (";
					// A missing or empty key is replaced by NewID and written back into the row.
					if(dv[i]["softid"] == null || dv[i]["softid"].ToString().Length==0)
					{
						dv[i]["softid"]=NewID;
					}

					for(int j=0;j<alColumn.Count;j++)
					{
						if(j>0)
						{
							sql+=",";
						}
						if(dv[i][alColumn[j].ToString()].ToString().Trim().Length == 0)
						{
							sql+="null";
						}
						else
						{
							sql=sql+"'"+StringConvert.ToSqlString(dv[i][alColumn[j].ToString()].ToString())+"'";
						}
					}
					sql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
				}

				// Marks every row of the table unchanged, so a later UpdateRows does not insert
				// these rows again.
				dv.Table.AcceptChanges();
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				bOk=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bOk;
		}
	}
#endregion

}
