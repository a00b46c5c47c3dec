/*
 * Business object for the s_version table. It holds one row's fields and builds SQL text by
 * concatenation, then runs it through the object returned by DBAccessFactory.GetDBAccess().
 * Retrieve, Update, Insert and Delete read and write the instance fields, while UpdateRows and
 * InsertRows push DataView rows inside one transaction. Exceptions from the database calls are
 * caught and passed to ProcessException, which raises the bt event; the logging handler attached
 * in the constructor records them. Failure is reported by return value (false, null or -1), never
 * thrown. NewID is shared state: a value assigned to it is consumed by the next read.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// s_version数据表的业务对象 DefaultVersionBO 的摘要说明。
	/// 由系统自动生成
	/// </summary>
	public class DefaultVersionBO:DefaultVersionBI
	{
		//变量定义区
		private string versionid;
		private string softid;
		private string versionno;
		private string description;
		private string newid;

		/// <summary>
		/// Delegate chain behind FireBusinessError. The constructor adds OnFireBusinessError, so
		/// ProcessException can invoke it without a null check as long as that handler stays
		/// attached.
		/// </summary>
		private BusinessErrorEventHandler bt;
		public event BusinessErrorEventHandler FireBusinessError
		{
			// Synchronized locks the instance during add and remove, so concurrent subscriptions
			// cannot lose a handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.bt+=value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.bt-=value;
			}
		}
		//属性定义区
		private bool bChinese=true;

		public DefaultVersionBO()
		{
			// The logging handler is registered first, so each business error is logged before any
			// handler added later through FireBusinessError runs.
			this.bt+=new BusinessErrorEventHandler(this.OnFireBusinessError);
		}

		/// <summary>
		///产生业务错误消息事件
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{	
			// Raised synchronously; the error message is passed to BusinessErrorEventArgs first
			// and the operation text second.
			this.bt(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));//触发事件			
		}

		/// <summary>
		///业务错误消息事件处理程序
		/// </summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			//记录日志
			Log.AddLog(e.ErrMsg);
		}// end of OnFireBusinessError

		/// <summary>
		///属性的定义区
		/// </summary>
		public string VERSIONID
		{
			get{return versionid;}
			set{versionid = value;}
		}
		public string SOFTID
		{
			get{return softid;}
			set{softid = value;}
		}
		public string VERSIONNO
		{
			get{return versionno;}
			set{versionno = value;}
		}
		public string DESCRIPTION
		{
			get{return description;}
			set{description = value;}
		}
		/// <summary>
		/// Defaults to true. When true, QueryByCondition sets Chinese captions on the four columns
		/// of the returned table.
		/// </summary>
		public bool IsShowChineseColumnName 
		{
			get{return bChinese;}
			set{bChinese = value;}
		}


		/// <summary>
		/// Alias for VERSIONID. UpdateRows sets it before calling Delete for each deleted row.
		/// </summary>
		public  string IDValue
		{
			get{return versionid;}
			set{versionid = value;}
		}
		//产生一个新的versionid
		public virtual string NewID
		{
			// With nothing assigned, every read asks the database layer for a fresh s_version id.
			// An assigned value is returned once and then cleared. Example: set NewID="V1"; the
			// first read gives "V1", and the next read falls back to GetNewId.
			get
			{
				if (this.newid==null)
				{
					return etier.db.DBAccessFactory.GetDBAccess().GetNewId("s_version");
				}
				else
				{
					string id=newid;
					newid=null;
					return id;
				}
			}

			set{newid=value;}
		}


		/// <summary>
		/// strWhere is appended verbatim after WHERE, and a null or empty value selects every row.
		/// Returns null if the query or the caption setting throws.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				string sql = "SELECT versionid,softid,versionno,description FROM s_version";
				if (strWhere != null && strWhere.Length > 0)
				{
					sql += " WHERE "+strWhere;
				}
				
				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(sql,"s_version");
				if (this.IsShowChineseColumnName)
				{
					dv.Table.Columns["versionid"].Caption="版本编号";
					dv.Table.Columns["softid"].Caption="软件编号";
					dv.Table.Columns["versionno"].Caption="版本号";
					dv.Table.Columns["description"].Caption="备注";
				}
			}
			catch(Exception e)
			{				
				//产生业务错误消息事件
				this.ProcessException("检索数据集失败", e.Message);
			}
			return dv;
		} // end of QueryByCondition

		/// <summary>
		/// Looks up the row by the current VERSIONID. On a hit it overwrites all four fields in
		/// SELECT order (indexes 0 to 3) and returns true. If QueryOneRecord returns null, the
		/// fields stay untouched and the method returns false.
		/// </summary>
		public virtual bool Retrieve()
			{
				bool bok = false;
				try
				{
					string sql = "SELECT versionid,softid,versionno,description FROM s_version WHERE versionid='" + etier.util.StringConvert.ToSqlString(this.VERSIONID) + "'";
					object[] objArr = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
					if (objArr != null)
					{
						// A database NULL arrives as DBNull, whose ToString() is empty, so such
						// fields become "" rather than null.
						this.VERSIONID = objArr[0].ToString();
						this.SOFTID = objArr[1].ToString();
						this.VERSIONNO = objArr[2].ToString();
						this.DESCRIPTION = objArr[3].ToString();
						bok = true;
					}
				}
				catch(Exception e)
				{				
					//产生业务错误消息事件
					this.ProcessException("检索单条记录失败", e.Message);
				}
				return bok;
			} // end of Retrieve
		
		/// <summary>
		/// Returns the first column of the COUNT(*) row. It returns -1 when no record comes back or
		/// the query fails, so callers must tell -1 apart from a real 0.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string sql = "SELECT COUNT(*) FROM s_version";
				if (strWhere != null && strWhere.Length > 0)
				{
					sql += " WHERE "+strWhere;
				}
				
				object[] objArr = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if (objArr != null)
				{
					return Convert.ToInt32(objArr[0].ToString());
				}
			}
			catch(Exception e)
			{				
				//产生业务错误消息事件
				this.ProcessException("根据条件删除记录失败", e.Message);
			}
			return -1;
		} // end of GetCountByCondition	


		/// <summary>
		/// With a null or empty VERSIONID, no SQL runs and the method returns false.
		/// </summary>
		public virtual bool Delete()
		{
			bool bok = false;
			if (this.VERSIONID != null && this.VERSIONID.Length > 0)
			{
				try
				{
					string sql = "DELETE FROM s_version WHERE versionid='" + etier.util.StringConvert.ToSqlString(this.VERSIONID) + "'";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					bok = true;
				}
				catch(Exception e)
				{				
					//产生业务错误消息事件
					this.ProcessException("删除记录失败", e.Message);
				}
			}
			return bok;
		} // end of Delete
		
		/// <summary>
		/// A null or empty strWhere builds a DELETE with no WHERE, removing every row of s_version.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bok = false;
			try
			{
				string sql = "DELETE FROM s_version";
				if (strWhere != null && strWhere.Length > 0)
				{
					sql += " WHERE "+strWhere;
				}
				
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				bok = true;
			}
			catch(Exception e)
			{				
				//产生业务错误消息事件
				this.ProcessException("根据条件删除记录失败", e.Message);
			}
			return bok;
		} // end of DeleteByCondition	


		
		/// <summary>
		/// A null or whitespace VERSIONID turns the call into Insert, which assigns a new id.
		/// Otherwise the SET list always starts with versionid, so the comma prefix on each later
		/// field is well formed. softid is skipped when blank, but versionno and description are
		/// skipped only when null, so an empty string writes ''.
		/// </summary>
		public virtual bool Update()
		{
			bool bok = false;
			if (this.VERSIONID != null && this.VERSIONID.Trim().Length>0)
			{
				string sql = "UPDATE s_version SET ";
				if (this.VERSIONID != null && this.VERSIONID.Trim().Length>0)
				{
					sql +="versionid='" + etier.util.StringConvert.ToSqlString(this.VERSIONID) + "'";
				}
				if (this.SOFTID != null && this.SOFTID.Trim().Length>0)
				{
					sql +=",";
					sql +="softid='" + etier.util.StringConvert.ToSqlString(this.SOFTID) + "'";
				}
				if (this.VERSIONNO != null)
				{
					sql +=",";
					sql +="versionno='"+etier.util.StringConvert.ToSqlString(this.VERSIONNO)+"'";
				}
				if (this.DESCRIPTION != null)
				{
					sql +=",";
					sql +="description='"+etier.util.StringConvert.ToSqlString(this.DESCRIPTION)+"'";
				}
				
				sql += " WHERE versionid='" + etier.util.StringConvert.ToSqlString(this.VERSIONID) + "'";
				
				try
				{
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					bok = true;
				}
				catch(Exception e)
				{
					//产生业务错误消息事件
					this.ProcessException("更新记录失败", e.Message);
				}
			}
			else
			{
				bok = this.Insert();
			}
			return bok;				
		}//end of Update()

		/// <summary>
		/// The column list is the names from VersionEnColumn.Columns that exist in dv.Table. Three
		/// passes then switch RowStateFilter: modified, added, deleted. All run in one transaction.
		/// Any exception rolls back through EndTransaction(false); success commits and calls
		/// AcceptChanges.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bok=false;
			try
			{
				//确定需要更新的列名
				System.Collections.ArrayList alColumnNames=new System.Collections.ArrayList(); 
				int i;
				for(i=0;i<VersionEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[VersionEnColumn.Columns[i]]!=null)
					{
						alColumnNames.Add(VersionEnColumn.Columns[i]);
					}				
				}
				//开始事务处理
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				string sql;

				//处理行状态为【已修改】的行
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for(i=0;i<dv.Count;i++)
				{
					// Modified rows whose versionid is blank are skipped without error.
					if(dv[i]["versionid"].ToString().Trim().Length >0)
					{
						sql = "UPDATE s_version SET ";
						int j;
						for (j=0;j<alColumnNames.Count;j++)
						{
							if(j>0)
							{
								sql+=",";
							}
							// A blank or whitespace cell is written as SQL null. Other values are
							// trimmed before quoting.
							if(dv[i][alColumnNames[j].ToString()].ToString().Trim().Length==0)
							{
								sql+=alColumnNames[j].ToString()+"=null";
							}
							else
							{
								sql+=alColumnNames[j].ToString()+"='"+etier.util.StringConvert.ToSqlString(dv[i][alColumnNames[j].ToString()].ToString().Trim())+"'";
							}				
						}
						sql+=" WHERE versionid='"+etier.util.StringConvert.ToSqlString(dv[i]["versionid"].ToString())+"'";

						//执行更新操作
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					}
				}//end of for

				//插入行状态为【新增】
				dv.RowStateFilter=DataViewRowState.Added;
				for(i=0;i<dv.Count;i++)
				{
					
					sql="INSERT INTO s_version (";
					
					int j;
					for (j=0;j<alColumnNames.Count;j++)
					{
						if(j>0)
						{
							sql+=",";
						}
						sql+=alColumnNames[j];				
					}
					sql+=") VALUES (";
					// An added row without an id gets NewID written into the row itself, so the
					// generated id is inserted (when versionid is in the column list) and stays in
					// the table.
					if(dv[i]["versionid"].ToString().Length==0)
					{
						dv[i]["versionid"]=NewID;
					}
					for (j=0;j<alColumnNames.Count;j++)
					{
						if(j>0)
						{
							sql+=",";
						}
						if(dv[i][alColumnNames[j].ToString()].ToString().Trim().Length ==0)
						{
							sql+="null";
						}
						else
						{
							// Unlike the UPDATE pass, inserted values are quoted untrimmed;
							// trimming is used only for the blank test.
							sql+="'"+etier.util.StringConvert.ToSqlString(dv[i][alColumnNames[j].ToString()].ToString())+"'";
						}				
					}
				
					sql+=")";

					//执行更新操作
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}//end of for


				//处理已经删除行
				dv.RowStateFilter=DataViewRowState.Deleted;
				// Under the Deleted filter, rows expose their original values, so versionid is
				// still readable. Delete catches its own errors and returns false; throwing here
				// forces the rollback, and the failure is reported twice, once by Delete and once
				// by the outer catch.
				for(i=0;i<dv.Count;i++)
				{
					this.IDValue=dv[i]["versionid"].ToString();
					if(!this.Delete())
					{
						throw new Exception("删除记录失败");
					}
				}//end of for
				
				//关闭事务
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				bok=true;
			}
			catch(Exception e)
			{
				//关闭事务
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				//产生业务错误消息事件
				this.ProcessException("更新多条记录失败", e.Message);
			}		
			//set back to the original rowstate
			dv.RowStateFilter=DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.ModifiedCurrent ;
			return bok;
		} // end of UpdateRows
		/// <summary>
		/// VERSIONID is always overwritten with NewID, so a caller's id survives only if it was
		/// given through NewID. versionid is written first, and each later field is prefixed with a
		/// comma. softid is dropped when blank; versionno and description are dropped only when
		/// null.
		/// </summary>
		public virtual bool Insert()
		{
			bool bok = false;
			VERSIONID = this.NewID;
			string sql = "INSERT INTO s_version(";
			string sqlValues = ") VALUES (";
			if (this.VERSIONID != null && this.VERSIONID.Trim().Length>0)
			{
				sql +="versionid";
				sqlValues +="'"+etier.util.StringConvert.ToSqlString(VERSIONID)+"'";
			}
			if (this.SOFTID != null && this.SOFTID.Trim().Length>0)
			{
				sql +=",";
				sqlValues +=",";
				sql +="softid";
				sqlValues +="'"+etier.util.StringConvert.ToSqlString(SOFTID)+"'";
			}
			if (this.VERSIONNO != null)
			{
				sql +=",";
				sqlValues +=",";
				sql +="versionno";
				sqlValues +="'"+etier.util.StringConvert.ToSqlString(VERSIONNO)+"'";
			}
			if (this.DESCRIPTION != null)
			{
				sql +=",";
				sqlValues +=",";
				sql +="description";
				sqlValues +="'"+etier.util.StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			sql +=sqlValues + ")";
			
			try
			{
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				bok = true;
			}
			catch(Exception e)
			{
				//产生业务错误消息事件
				this.ProcessException("插入记录失败", e.Message);
			}
			return bok;				
		}//end of Insert()

		/// <summary>
		/// Inserts every row visible under dv's current RowStateFilter, whatever its row state. The
		/// column list and value rules match the added-row pass of UpdateRows. One transaction
		/// covers all rows, and AcceptChanges runs only after the commit.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bok=false;
			try
			{
				//确定需要更新的列名
				System.Collections.ArrayList alColumnNames=new System.Collections.ArrayList(); 
				int i;
				for(i=0;i<VersionEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[VersionEnColumn.Columns[i]]!=null)
					{
						alColumnNames.Add(VersionEnColumn.Columns[i]);
					}				
				}
				//开始事务处理
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				string sql;

				for(i=0;i<dv.Count;i++)
				{
					
					sql="INSERT INTO s_version (";
					
					int j;
					for (j=0;j<alColumnNames.Count;j++)
					{
						if(j>0)
						{
							sql+=",";
						}
						sql+=alColumnNames[j];				
					}
					sql+=") VALUES (";

					// A DBNull cell passes the null test, but its ToString() is empty, so it also
					// receives a new id.
					if(dv[i]["versionid"]==null||dv[i]["versionid"].ToString().Length==0)
					{
						dv[i]["versionid"]=NewID;
					}
					for (j=0;j<alColumnNames.Count;j++)
					{
						if(j>0)
						{
							sql+=",";
						}
						if(dv[i][alColumnNames[j].ToString()].ToString().Trim().Length ==0)
						{
							sql+="null";
						}
						else
						{
							sql+="'"+etier.util.StringConvert.ToSqlString(dv[i][alColumnNames[j].ToString()].ToString())+"'";
						}				
					}
				
					sql+=")";

					//执行更新操作
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}//end of for

	
				//关闭事务
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				bok=true;
			}
			catch(Exception e)
			{
				//关闭事务
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				//产生业务错误消息事件
				this.ProcessException("新增多条记录失败", e.Message);
			}		
			return bok;
		} // end of InsertRows
	}//end of class
}//end of namespace
