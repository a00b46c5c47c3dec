/*
 * Maps rows of t_deptshift (a deptshiftid key plus shiftid) to and from an object, building each
 * SQL statement as text and running it through the IDBAccess from DBAccessFactory. Single-record
 * methods use the current property values keyed on DEPTSHIFTID, also exposed as IDValue.
 * UpdateRows and InsertRows write a DataView's rows inside one transaction, and they reserve all
 * new keys with one GetNewIds call instead of reading NewID per row. Update falls back to Insert
 * when the key is blank, and Insert takes its key from NewID and clears it again if the insert
 * fails. Errors raise FireBusinessError, which the default handler logs, and the method returns
 * null, false or -1.
 */
using System;
using System.Data;
using System.Collections;
using etier.db;
using etier.util;
using etier.business;
using etier.business.bi;
using etier.business.common;
using att.business.bi;

namespace att.business.bo
{
	/// <summary>
	/// 类DefaultDeptShiftBO的默认实现。
	/// </summary>
	public class DefaultDeptShiftBO:DefaultDeptShiftBI
	{
		/// <summary>
		/// Both hold column values as strings; null means unset.
		/// </summary>
		private String deptshiftid;
		private String shiftid;

		/// <summary>
		/// One-shot key override, consumed by the first read of NewID.
		/// </summary>
		private String newid;
		/// <summary>
		/// 组件内发生错误时生成错误日志。
		/// </summary>
		/// <param name="strErrMsg">将要写入日志的内容</param>
		/// <param name="strOperateInfo">错误发生时的操作类型</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// Callers see errors only through this event and the method's return value. The
			// default handler logs e.ErrMsg.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
	#region 事件处理区
		public event BusinessErrorEventHandler FireBusinessError;
		protected void OnFireBusinessError(Object sender, BusinessErrorEventArgs e) 
		{
			//将出错信息写入日志
			Log.AddLog(e.ErrMsg);
		}
	#endregion 
	
	#region 构造方法区
		/// <summary>
		/// Subscribing here means FireBusinessError has at least this handler when ProcessException
		/// invokes it.
		/// </summary>
		public DefaultDeptShiftBO() 
		{
			//将缺省的错误处理方法添加到激发事件中。
			FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}
	#endregion //结束构造。

	#region 缺省属性区
		// 属性名：DEPTSHIFTID
		// 数据类型：String
		public String DEPTSHIFTID
		{
			set{deptshiftid=value;}
			get{return deptshiftid;}
		}
		// 属性名：SHIFTID
		// 数据类型：String
		public String SHIFTID
		{
			set{shiftid=value;}
			get{return shiftid;}
		}
		
		
		private bool bChinese=true;
		/// <summary>
		/// 如果是true，则在用SQL语句检索数据集时加列的中文说明；如果是false，则在用SQL语句检索数据集时只加列的英文名
		/// </summary>
		public bool IsShowChineseColumnName
		{
			set{bChinese=value;}
			get{return bChinese;}
		}
		/// <summary>
		/// 获取或设置当前对象所对应表格的主键字段(在数据库中类型为numeeric或char,varchar或nchar, nvarchar)的值。
		/// </summary>
		public string IDValue
		{
			// Same field as DEPTSHIFTID. UpdateRows sets it before each Delete call, and Insert
			// clears it after a failure.
			set{deptshiftid=value;}
			get{return deptshiftid;}
		}
		/// <summary>
		/// 获取或设置当前对象所对应表格的主键字段下一个可用值。如果此属性没有被设置，则读取该属性时会自动计算一个新值；
		/// 设置的值被读取一次后即被清除。
		/// </summary>
		public virtual String NewID
		{
			set{newid=value;}
			get
			{
				// When unset, each read calls GetNewId for t_deptshift. When set, the stored value
				// is returned once and then cleared.
				if(newid == null)
				{
					IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
					return dbAccess.GetNewId("t_deptshift");
				}
				else
				{
					string strReturn = newid;
					newid = null;
					return strReturn;
				}
			}
		}
	#endregion //缺省属性定义结束

		/// <summary>
		/// 根据给定的条件检索数据库对应表的数据集。
		/// </summary>
		/// <param name="strWhere">给定的条件</param>
		/// <returns>数据集</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dataview=null;
			try 
			{
				string strSQL="";
				strSQL="SELECT deptshiftid,shiftid FROM t_deptshift";
				// A null or empty strWhere returns the whole table. Otherwise the text is appended
				// as written.
				if(strWhere!=null && strWhere.Length>0) 
				{
					strSQL=strSQL+" WHERE "+strWhere;
				}
				IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
				dataview=dbAccess.QueryDataView(strSQL,"t_deptshift");
				
				if(IsShowChineseColumnName)
				{
					dataview.Table.Columns["deptshiftid"].Caption="部门编号";
					dataview.Table.Columns["shiftid"].Caption="班次编号";
				}
			}
			catch (Exception ex) 
			{
				ProcessException("检索数据集失败",ex.Message);
			}
			// Null when the query itself failed.
			return dataview;
		}
		/// <summary>
		/// 根据对象的主键的值检索具体一条记录的信息
		/// </summary>
		/// <returns>检索到记录返回true，否则返回false</returns>
		public virtual bool Retrieve()
		{
			bool bReturn=false;
			try 
			{
				// DEPTSHIFTID must be set first. The select order matches the indexes read below.
				string strSQL="SELECT deptshiftid,shiftid FROM t_deptshift WHERE deptshiftid='"+StringConvert.ToSqlString(DEPTSHIFTID)+"'";
				IDBAccess dbAccess = DBAccessFactory.GetDBAccess();

				object[] objResult = dbAccess.QueryOneRecord(strSQL);
				if(objResult!=null)
				{
					// Database nulls become empty strings through DBNull.ToString, so a blank
					// shiftid is then skipped by Update.
					DEPTSHIFTID = objResult[0].ToString();
					SHIFTID = objResult[1].ToString();
					
					bReturn = true;
				}
			}
			catch (Exception ex) 
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			return bReturn;
		}
		/// <summary>
		/// 根据给定的条件，返回满足条件的记录数。
		/// </summary>
		/// <param name="strWhere">给定的条件</param>
		/// <returns>返回满足条件的记录数。如果出错，则返回-1</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try 
			{
				string strSQL="SELECT COUNT(*) FROM t_deptshift";
				if(strWhere!=null && strWhere.Length>0) 
				{
					strSQL=strSQL+" WHERE "+strWhere;
				}
				IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
				object[] objResult = dbAccess.QueryOneRecord(strSQL);
				if(objResult!=null)
				{
					// -1 stands for failure or no result row, distinct from a real count of zero.
					return Convert.ToInt32(objResult[0].ToString());
				}
			}
			catch (Exception ex) 
			{
				ProcessException("根据条件查询记录数失败",ex.Message);
			}
			return -1;
		}
		/// <summary>
		/// 根据当前对象的主键的值删除一条记录
		/// </summary>
		/// <returns>删除成功则返回true，否则返回false</returns>
		public virtual bool Delete()
		{
			bool bReturn=false;
			// An empty key returns false without touching the database. True means only that the
			// DELETE ran.
			if(DEPTSHIFTID!=null && DEPTSHIFTID.Length>0)
			{
				try 
				{
					string strSQL="DELETE FROM t_deptshift WHERE deptshiftid='"+StringConvert.ToSqlString(DEPTSHIFTID)+"'";
					IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
					dbAccess.ExecNonQuery(strSQL);
					bReturn=true;
				}
				catch (Exception ex) 
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bReturn;
		}
		/// <summary>
		/// 根据给定的条件删除记录。
		/// </summary>
		/// <param name="strWhere">给定的条件。如果参数strWhere为空，则为删除所有的记录</param>
		/// <returns>如果成功，则返回true，否则返回false</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bReturn=false;
			try 
			{
				// An empty condition deletes every row.
				string strSQL="DELETE FROM t_deptshift";
				if(strWhere!=null && strWhere.Length>0) 
				{
					strSQL=strSQL+" WHERE "+strWhere;
				}
				IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
				dbAccess.ExecNonQuery(strSQL);
				bReturn = true;
			}
			catch (Exception ex) 
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bReturn;
		}
		/// <summary>
		///  根据当前对象的内容更新对应的记录。
		///  如果当前对象的主键的值为空，则插入新的记录。
		/// </summary>
		/// <returns>如果成功，则返回true，否则返回false</returns>
		public virtual bool Update()
		{
			bool bReturn = false;

			if(DEPTSHIFTID!=null && DEPTSHIFTID.Trim().Length>0) 
			{
				string strSQL="UPDATE t_deptshift SET ";
				// The key is always non-null here. The SET list begins with the key assigned to
				// itself so that shiftid can be prefixed with a comma.
				if(DEPTSHIFTID!=null)
				{
					strSQL=strSQL+"deptshiftid="+"'"+StringConvert.ToSqlString(DEPTSHIFTID)+"'";
				}
				// A null or whitespace shiftid is left out; the statement then only rewrites the
				// key, and the stored shiftid is kept.
				if(SHIFTID!=null && SHIFTID.Trim().Length>0) 
				{
					strSQL+=",";
					strSQL=strSQL+"shiftid="+"'"+StringConvert.ToSqlString(SHIFTID)+"'";
				}
				strSQL=strSQL+" WHERE deptshiftid='"+StringConvert.ToSqlString(DEPTSHIFTID)+"'";
				try
				{
					IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
					dbAccess.ExecNonQuery(strSQL);
					bReturn = true;
				}
				catch (Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				bReturn = Insert();
			}
			return bReturn;
		}
		/// <summary>
		/// 根据给定的数据集更新数据库对应表中的数据。
		/// 这个方法对数据集中的状态为插入的行，做插入操作；对数据集中的状态为修改的行，做更新操作；
		/// 对数据集中的状态为删除的行，将调用Delete()方法 ；
		/// </summary>
		/// <param name="dv">数据集</param>
		/// <returns>如果成功，则返回true，否则返回false</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bReturn=false;
			try 
			{
				ArrayList al = new ArrayList();
				// Non-key columns that are listed in DeptShiftEnColumn and present in the view's
				// table.
				for(int i=0;i<DeptShiftEnColumn.Columns.Length;i++)
				{
					if(DeptShiftEnColumn.Columns[i]!="deptshiftid" && dv.Table.Columns[DeptShiftEnColumn.Columns[i]]!=null)
					{
						al.Add(DeptShiftEnColumn.Columns[i]);
					}
				}
				IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
				dbAccess.BeginTransaction();
				string strSQL;
				// Modified rows with a non-blank key have every listed column rewritten, trimmed,
				// with blank values sent as SQL null.
				dv.RowStateFilter=  DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					//全部更新
					if(dv[i]["deptshiftid"].ToString().Trim().Length>0)
					{
						strSQL="UPDATE t_deptshift SET ";
						for(int j=0;j<al.Count;j++)
						{
							if(j>0)
							{
								strSQL+=",";
							}
							if(dv[i][al[j].ToString()].ToString().Trim().Length==0)
							{
								strSQL=strSQL+al[j]+"=null";
							}
							else
							{
								strSQL=strSQL+al[j]+"='"+
									StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString().Trim())+"'";
							}
						}
						strSQL=strSQL+" WHERE deptshiftid='"+StringConvert.ToSqlString(dv[i]["deptshiftid"].ToString()) +"'";
						dbAccess.ExecNonQuery(strSQL);
					}
				}
				dv.RowStateFilter = DataViewRowState.Added;
				int iAddCount = dv.Count;
				if(iAddCount>0)
				{
					// One GetNewIds call reserves a key for every added row, indexed by the row's
					// position in the added view. Rows that already carry a key leave their slot
					// unused. Example: with 3 added rows where the second is already keyed,
					// sNewPKs[0] and sNewPKs[2] are used.
					string[] sNewPKs = dbAccess.GetNewIds("t_deptshift",iAddCount);
					for(int i=0;i<dv.Count;i++)
					{
						//插入新记录
						strSQL="INSERT INTO t_deptshift (deptshiftid";

						//前段
						for(int j=0;j<al.Count;j++)
						{
							strSQL+=",";
							strSQL=strSQL+al[j];
						}
						if(dv[i]["deptshiftid"].ToString().Length==0)
						{
							dv[i]["deptshiftid"] = sNewPKs[i];
						}
						// The key goes first so every listed column can follow a comma. Values are
						// quoted without trimming.
						strSQL=strSQL+ ") VALUES ('"+StringConvert.ToSqlString(dv[i]["deptshiftid"].ToString())+"'";
						//后段
						for(int j=0;j<al.Count;j++)
						{
							strSQL+=",";
							if(dv[i][al[j].ToString()].ToString().Trim().Length==0)
							{
								strSQL+="null";
							}
							else
							{
								strSQL=strSQL+"'"+
									StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString())+"'";
							}
						}
						strSQL+=")";
						dbAccess.ExecNonQuery(strSQL);
					}
				}
				// Deleted rows expose their original key through the view. Delete returns false
				// instead of throwing, so the throw is what triggers the rollback.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					//删除记录
					IDValue = dv[i]["deptshiftid"].ToString();
					if(!Delete())
					{
						throw new Exception("删除记录失败");
					}
				}
				dbAccess.EndTransaction(true);
				// Row states are accepted only after commit, so a failed call leaves them pending
				// for another attempt. The filter is reset to CurrentRows either way.
				dv.Table.AcceptChanges();
				bReturn=true;
			}
			catch(Exception ex) 
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bReturn;
		}
		/// <summary>
		/// 根据当前对象的属性值向数据库插入一条新的记录
		/// </summary>
		/// <returns>插入记录成功看返回true，否则返回false</returns>
		public virtual bool Insert()
		{
			bool bReturn=false;
			// The existing key is always replaced by NewID.
			DEPTSHIFTID = NewID;
			string strSQL="INSERT INTO t_deptshift(";
			string strValue=") VALUES (";
			if(DEPTSHIFTID!=null)
			{
				strSQL+="deptshiftid";
				strValue+="'"+StringConvert.ToSqlString(DEPTSHIFTID)+"'";
			}
			if(SHIFTID!=null && SHIFTID.Trim().Length>0) 
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="shiftid";
				strValue+="'"+StringConvert.ToSqlString(SHIFTID)+"'";
			}
			strSQL=strSQL+strValue+")";

			try
			{
				IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
				dbAccess.ExecNonQuery(strSQL);
				bReturn = true;
			}
			catch (Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}
			// On failure the generated key is dropped, leaving the object without a key, so a
			// later Update will try Insert again.
			if(!bReturn)
			{
				IDValue = null;
			}
			return bReturn;
		}
		/// <summary>
		/// 向数据库插入数据集中状态为添加的记录。
		/// </summary>
		/// <param name="dv">数据集</param>
		/// <returns>如果成功，则返回true，否则返回false</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bReturn=false;
			// Count is taken under the view's current filter, so a null view or one showing no
			// rows returns false without opening a transaction.
			if(dv == null || dv.Count == 0)
			{
				return false;
			}
			try 
			{
				ArrayList al = new ArrayList();
				int iAddCount = dv.Count;
				// Keys are reserved before the transaction starts, one per visible row. Rows that
				// already have a key leave their slot unused.
				string[] sNewPKs = DBAccessFactory.GetDBAccess().GetNewIds("t_deptshift",iAddCount);
				for(int i=0;i<DeptShiftEnColumn.Columns.Length;i++)
				{
					// The key column is kept when present, so it is written by the same loop as
					// the other columns.
					if(dv.Table.Columns[DeptShiftEnColumn.Columns[i]]!=null)
					{
						al.Add(DeptShiftEnColumn.Columns[i]);
					}
				}
				IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
				dbAccess.BeginTransaction();
				string strSQL;
				// No RowStateFilter is set here, so every row visible under the caller's filter is
				// inserted, whatever its state.
				for(int i=0;i<dv.Count;i++)
				{
					//插入新记录
					strSQL="INSERT INTO t_deptshift (";

					//前段
					for(int j=0;j<al.Count;j++)
					{
						if(j>0)
						{
							strSQL+=",";
						}
						strSQL=strSQL+al[j];
					}
					strSQL=strSQL+ ") VALUES (";
					// A null or empty key takes the reserved value for this position before the
					// value loop, so the inserted row and the view hold the same key.
					if(dv[i]["deptshiftid"]== null || dv[i]["deptshiftid"].ToString().Length==0)
					{
						dv[i]["deptshiftid"] = sNewPKs[i];
					}
					//后段
					for(int j=0;j<al.Count;j++)
					{
						if(j>0)
						{
							strSQL+=",";
						}
						if(dv[i][al[j].ToString()].ToString().Trim().Length==0)
						{
							strSQL+="null";
						}
						else
						{
							strSQL=strSQL+"'"+
								StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString())+"'";
						}
					}
					strSQL+=")";
					dbAccess.ExecNonQuery(strSQL);
				}
				dbAccess.EndTransaction(true);
				// Accepting changes after commit marks the inserted rows unchanged.
				dv.Table.AcceptChanges();
				bReturn=true;
			}
			catch(Exception ex) 
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			return bReturn;
		}
		
		
	}
}
