/*
 * Keeps one row of t_role_peitem, pairing ROLEID with PEITEMID under the key ROLE_PEITEMID, and
 * reads or writes it by building SQL text for DBAccessFactory.GetDBAccess(null). Single-record
 * methods work from the properties, while the condition methods take a raw WHERE fragment.
 * UpdateRows and InsertRows save a DataView in one transaction. Errors are caught and raised as
 * FireBusinessError, which the constructor wires to a log handler, so callers get false, -1 or
 * null. NewID hands out keys for inserts, either a one-shot value set by the caller or a fresh one
 * from the database.
 */
using System;
using System.Data;
using salary.business.bi;
using etier.db;
using etier.business;
using etier.util;

namespace salary.business.bo
{
	public class DefaultRole_peitemBO : DefaultRole_peitemBI
	{

		/// <summary>
		/// 角色考核项目编号
		/// </summary>
		private string role_peitemid ;
		/// <summary>
		/// 角色编号
		/// </summary>
		private string roleid ;
		/// <summary>
		/// 考核项目编号
		/// </summary>
		private string peitemid ;

		/// <summary>
		/// Raised only by ProcessException; the constructor's subscription keeps it non-empty when
		/// raised.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless turned off first.
		/// </summary>
		private bool bChinese = true;
		/// <summary>
		/// 构造函数
		/// </summary>
		public DefaultRole_peitemBO()
		{
			// Without this subscription ProcessException would invoke a null delegate; with it
			// each caught error is logged by its e.ErrMsg.
			FireBusinessError+= new BusinessErrorEventHandler(OnFireBusinessError);
		}
		
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

		#region "属性方法"
	
		/// <summary>
		/// 角色考核项目编号
		/// </summary>
		public string ROLE_PEITEMID
		{
			get
			{
				return this.role_peitemid;
			}
			set
			{
				this.role_peitemid = value;
			}
		}	
		/// <summary>
		/// 角色编号
		/// </summary>
		public string ROLEID
		{
			get
			{
				return this.roleid;
			}
			set
			{
				this.roleid = value;
			}
		}	
		/// <summary>
		/// 考核项目编号
		/// </summary>
		public string PEITEMID
		{
			get
			{
				return this.peitemid;
			}
			set
			{
				this.peitemid = value;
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
		/// Alias for ROLE_PEITEMID; UpdateRows assigns it before each Delete, so a batch with
		/// deletions leaves the last deleted key here.
		/// </summary>
		public string IDValue
		{
			get{return role_peitemid;}
			set{role_peitemid=value;}
		}

		private string newid = null;
		public string NewID
		{
			get
			{
				// One-shot: a value set through NewID is returned once and cleared, after which
				// reads ask GetNewId("t_role_peitem") again.
				if(newid==null)
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_role_peitem");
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
		/// 根据条件检索数据集（表以“t_role_peitem”为名）。
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			// Returns null if anything throws; null or empty strWhere selects every row, otherwise
			// it follows WHERE unchanged.
			DataView	dv=null;
			try
			{
				string strSql="SELECT role_peitemid,roleid,peitemid FROM t_role_peitem";
				if(strWhere!=null && strWhere.Length!=0)
					strSql = strSql + " WHERE " + strWhere;
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_role_peitem");
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["role_peitemid"].Caption="角色考核项目编号";
					dv.Table.Columns["roleid"].Caption="角色编号";
					dv.Table.Columns["peitemid"].Caption="考核项目编号";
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
				string strSql="SELECT role_peitemid,roleid,peitemid FROM t_role_peitem WHERE role_peitemid='" + StringConvert.ToSqlString(ROLE_PEITEMID) + "'";
				object[] values= DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				// No matching row returns false and leaves the properties untouched; DBNull
				// columns become empty strings.
				if(values!=null)
				{
					ROLE_PEITEMID=values[0].ToString();
					ROLEID=values[1].ToString();
					PEITEMID=values[2].ToString();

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
			// -1 covers both a caught exception and no result row, so it never collides with a
			// real count of zero.
			try
			{
				string strSql="SELECT COUNT(*) FROM t_role_peitem";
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
			// A null or empty key returns false without touching the database.
			if(ROLE_PEITEMID!=null && ROLE_PEITEMID.Length!=0)
			{
				try
				{
					string strSql="DELETE FROM t_role_peitem WHERE role_peitemid='" + StringConvert.ToSqlString(ROLE_PEITEMID) + "'";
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
				// Null or empty strWhere leaves out WHERE, so every row in t_role_peitem is
				// removed.
				string strSql="DELETE FROM t_role_peitem";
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
// A blank key sends the call to Insert, which assigns a new key.
if(ROLE_PEITEMID!=null && ROLE_PEITEMID.Trim().Length!=0)
{
			string strSql="UPDATE t_role_peitem SET ";
			if(ROLE_PEITEMID!=null && ROLE_PEITEMID.Trim().Length!=0)
			{
				strSql = strSql + "role_peitemid='" + StringConvert.ToSqlString(ROLE_PEITEMID) + "'";
			}
			// ROLEID is written whenever not null, so an empty string clears it; PEITEMID is
			// written only when non-blank, so blank keeps the stored value. E.g. ROLEID="" with
			// PEITEMID=null sets roleid='' and leaves peitemid unchanged.
			if(ROLEID!=null)
			{
				strSql = strSql + ",";
				strSql = strSql + "roleid='" + StringConvert.ToSqlString(ROLEID) + "'";
			}
			if(PEITEMID!=null && PEITEMID.Trim().Length!=0)
			{
				strSql = strSql + ",";
				strSql = strSql + "peitemid='" + StringConvert.ToSqlString(PEITEMID) + "'";
			}
			strSql = strSql + " WHERE role_peitemid='" + StringConvert.ToSqlString(ROLE_PEITEMID) + "'";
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
				for(int i=0;i<Role_peitemEnColumn.Columns.Length;i++)
				{
					// Only names from Role_peitemEnColumn.Columns that exist in the view's table
					// are used in the statements.
					if(dv.Table.Columns[Role_peitemEnColumn.Columns[i]]!=null)
						columns.Add(Role_peitemEnColumn.Columns[i]);
				}
				// Modified, added and deleted rows are saved in that order under one transaction,
				// ended with true on success and false in the catch block.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				string strSql;
				// 处理修改过的记录
				for(int i=0;i<dv.Count;i++)
				{
					// Modified rows with a blank key are skipped; blank cells are written as null
					// and others trimmed.
					if(dv[i]["role_peitemid"].ToString().Trim().Length!=0)
					{
						strSql="UPDATE t_role_peitem SET ";
						for(int n=0;n<columns.Count;n++)
						{
							if(n>0)
								strSql+=",";
							if(dv[i][columns[n].ToString()].ToString().Trim().Length==0)
								strSql+=columns[n] + "=null";
							else
								strSql+=columns[n] + "='" + StringConvert.ToSqlString(dv[i][columns[n].ToString()].ToString().Trim()) + "'";
						}
						strSql+=" WHERE role_peitemid='" + StringConvert.ToSqlString(dv[i]["role_peitemid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}
				dv.RowStateFilter=DataViewRowState.Added;
				// 处理新增的记录
				for(int i=0;i<dv.Count;i++)
				{
					strSql="INSERT INTO t_role_peitem (";
					for(int n=0;n<columns.Count;n++)
					{
						if(n>0) 
							strSql+=",";
						strSql+=columns[n];
					}
					strSql+=") VALUES (";
					// An empty key on an added row is replaced by NewID inside the row before
					// building VALUES, so the caller's view keeps the generated key.
					if(dv[i]["role_peitemid"].ToString().Length==0)
						dv[i]["role_peitemid"]=this.NewID;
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
				dv.RowStateFilter=DataViewRowState.Deleted;
				// 处理移除的记录
				for(int i=0;i<dv.Count;i++)
				{
					// Delete returns false rather than throwing, so this throw is what sends a
					// failed delete to the catch block.
					IDValue=dv[i]["role_peitemid"].ToString();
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
			// Outside the try, so the view is reset to current rows after success or a caught
			// failure.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bSucceed;
		}

		/// <summary>
		/// 插入一条新记录
		/// </summary>
		public virtual bool Insert()
		{
			bool bSucceed=false;
			// Any key already set is replaced by NewID, so assign NewID beforehand to choose the
			// key.
			ROLE_PEITEMID=NewID;
			string strSql="INSERT INTO t_role_peitem(";
			string strTemp=") VALUES (";
			if(ROLE_PEITEMID!=null && ROLE_PEITEMID.Trim().Length!=0)
			{
				strSql=strSql + "role_peitemid";
				strTemp=strTemp + "'" + StringConvert.ToSqlString(ROLE_PEITEMID) + "'";
			}
			if(ROLEID!=null)
			{
				strSql=strSql + ",";
				strTemp=strTemp + ",";
				strSql=strSql + "roleid";
				strTemp=strTemp + "'" + StringConvert.ToSqlString(ROLEID) + "'";
			}
			if(PEITEMID!=null && PEITEMID.Trim().Length!=0)
			{
				strSql=strSql + ",";
				strTemp=strTemp + ",";
				strSql=strSql + "peitemid";
				strTemp=strTemp + "'" + StringConvert.ToSqlString(PEITEMID) + "'";
			}
			// strTemp starts with ") VALUES (", so the join yields a complete INSERT with matching
			// column and value lists.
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
		/// Inserts every row visible in the view, whatever its row state, in one transaction, and
		/// does not change RowStateFilter.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bSucceed=false;
			try
			{
				// 设置数据字段的列表
				System.Collections.ArrayList columns=new System.Collections.ArrayList();
				for(int i=0;i<Role_peitemEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[Role_peitemEnColumn.Columns[i]]!=null)
						columns.Add(Role_peitemEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				string strSql;
				for(int i=0;i<dv.Count;i++)
				{
					strSql="INSERT INTO t_role_peitem (";
					for(int n=0;n<columns.Count;n++)
					{
						if(n>0) 
							strSql+=",";
						strSql+=columns[n];
					}
					strSql+=") VALUES (";
					// Empty cells come back as DBNull, whose ToString() is empty, so the length
					// test is what finds a missing key.
					if(dv[i]["role_peitemid"]==null || dv[i]["role_peitemid"].ToString().Length==0)
						dv[i]["role_peitemid"]=this.NewID;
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
