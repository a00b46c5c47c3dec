/*
 * Reads and writes rows of t_recruitplan, one row per yearly staffing plan, with every column kept
 * as a string in the fields below. Callers either fill the properties and call Retrieve, Insert,
 * Update or Delete for a single row, or pass an edited DataView to UpdateRows or InsertRows to
 * save many rows inside one database transaction. Each data method catches its own exceptions,
 * passes them to ProcessException, and returns null, false or -1 instead of rethrowing. The
 * primary key comes from NewID, which asks the database for the next id unless a value was set
 * beforehand.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using etier;
using etier.db;
using etier.business;
using hr.business.bi;
using etier.util;
using etier.business.common;
namespace hr.business.bo
{
	/// <summary>
	/// 业务实体：年度用人计划
	/// </summary>
	public class DefaultRecruitPlanBO : DefaultRecruitPlanBI
	{
		/// <summary>年度用人计划编号</summary>
		string recruitplanid;
		/// <summary>年度</summary>
		string recruityear;
		/// <summary>部门编号</summary>
		string deptid;
		/// <summary>用人说明</summary>
		string recruitdesc;
		/// <summary>当前状态</summary>
		string status;
		/// <summary>备注</summary>
		string description;
		/// <summary>新生成的自增列的编号前瞻值</summary>
		private string newid;
		#region 错误处理
		/// <summary>
		/// 错误事件定义
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
        
		/// <summary>
		///是否显示中文列名
		/// </summary>
		private bool bChinese = true;
        

		/// <summary>
        /// 构造方法
		/// </summary>  
		public DefaultRecruitPlanBO()
		{
			//注册错误事件处理程序
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
        
		/// <summary>
		/// 处理异常的方法：引发FireBusinessError事件
		/// </summary>
		/// <param name="strOperateInfo">操作信息描述</param>
		/// <param name="strErrMsg">错误信息描述</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// Every data method sends its caught exceptions here. Because the constructor
			// subscribed OnFireBusinessError, raising the event at least writes the ErrMsg of the
			// event args to the log; any handler a caller adds also runs.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}
        
		/// <summary>
		/// 自定义的事件（记录日志）
		/// </summary>
		/// <param name="sender">事件激发器</param>
		/// <param name="e">包含事件数据的 BusinessErrorEventArgs</param>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			//写日志
			Log.AddLog(e.ErrMsg);
		}
		#endregion
        
		/// <summary>
		///年度用人计划编号
		/// </summary>
		public string RECRUITPLANID
		{
			get
			{
				return recruitplanid;
			}
			set
			{
				recruitplanid = value;
			}
		}
		/// <summary>
		///年度
		/// </summary>
		public string RECRUITYEAR
		{
			get
			{
				return recruityear;
			}
			set
			{
				recruityear = value;
			}
		}
		/// <summary>
		///部门编号
		/// </summary>
		public string DEPTID
		{
			get
			{
				return deptid;
			}
			set
			{
				deptid = value;
			}
		}
		/// <summary>
		///用人说明
		/// </summary>
		public string RECRUITDESC
		{
			get
			{
				return recruitdesc;
			}
			set
			{
				recruitdesc = value;
			}
		}
		/// <summary>
		///当前状态
		/// </summary>
		public string STATUS
		{
			get
			{
				return status;
			}
			set
			{
				status = value;
			}
		}
		/// <summary>
		///备注
		/// </summary>
		public string DESCRIPTION
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}
		/// <summary>
		/// 设置或获取是否显示中文列名
		/// </summary>
		public bool IsShowChineseColumnName
		{
			set
			{
				bChinese = value;
			}
			get
			{
				return bChinese;
			}
		}
		/// <summary>
		/// 返回或设置表中的主键列的值（用于控制验证中新增及修改）
		/// </summary>
		public string IDValue
		{
			set
			{
				// IDValue and RECRUITPLANID share one field, so setting either one changes the key
				// that Retrieve, Update and Delete use.
				this.recruitplanid = value;
			}
			get
			{
				return recruitplanid;
			}
		}
		/// <summary>
		/// 新生成的自增列的编号前瞻值
		/// </summary>
		public virtual string NewID
		{
			set
			{
				this.newid = value;
			}
			get
			{
				// With nothing preset, every read of NewID asks the database again for the next id
				// of t_recruitplan, so reading it twice gives two requests.
				if (newid == null)
				{
					IDBAccess db = DBAccessFactory.GetDBAccess(null);
					return db.GetNewId("t_recruitplan");
				}
				else
				{
					// A preset id is handed out only once: it is cleared here, so the next read
					// goes back to the database.
					string tmp = newid;
					newid = null;
					return tmp;
				}
			}
		}
        
		/// <summary>
		/// 根据条件检索数据
		/// </summary>
		/// <param name="strWhere">检索条件</param>
		/// <returns>数据集</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dtReturn = null;
			try 
			{
				string strSql = "SELECT recruitplanid,recruityear,deptid,recruitdesc,status,description FROM t_recruitplan";
				// A null or empty condition adds no WHERE, and the whole table is returned;
				// strWhere is appended as raw SQL text.
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				IDBAccess db = DBAccessFactory.GetDBAccess(null);
				dtReturn = db.QueryDataView(strSql, "t_recruitplan");
                // Only the captions change, so callers can still index columns by their English
                // names.
                if (IsShowChineseColumnName)
                {
                    dtReturn.Table.Columns["recruitplanid"].Caption = "年度用人计划编号";
                    dtReturn.Table.Columns["recruityear"].Caption = "年度";
                    dtReturn.Table.Columns["deptid"].Caption = "部门编号";
                    dtReturn.Table.Columns["recruitdesc"].Caption = "用人说明";
                    dtReturn.Table.Columns["status"].Caption = "当前状态";
                    dtReturn.Table.Columns["description"].Caption = "备注";
                }
				
			} 
			catch (Exception e) 
			{
				this.ProcessException("检索数据集失败",e.Message);
			}
			return dtReturn;
		}
        
		/// <summary>
		/// 根据主键关键字检索数据
		/// </summary>
		/// <returns>是否检索成功</returns>
		public virtual bool Retrieve()
		{
			bool bReturn = false;
			try 
			{
				string strSql = "SELECT recruitplanid,recruityear,deptid,recruitdesc,status,description"+
					" FROM t_recruitplan WHERE recruitplanid='"+StringConvert.ToSqlString(RECRUITPLANID)+"'";
				IDBAccess db = DBAccessFactory.GetDBAccess(null);
				object[] aldata = db.QueryOneRecord(strSql);
				if(aldata!=null)
				{
					// Values are read by position, which must match the column order of the SELECT
					// above. If no row matches, the fields keep their old values and false is
					// returned.
					RECRUITPLANID=aldata[0].ToString();
					RECRUITYEAR=aldata[1].ToString();
					DEPTID=aldata[2].ToString();
					RECRUITDESC=aldata[3].ToString();
					STATUS=aldata[4].ToString();
					DESCRIPTION=aldata[5].ToString();
					bReturn = true;
				}
			}
			catch (Exception e) 
			{
				this.ProcessException("检索单条记录失败",e.Message);
			}
			return bReturn;
		}
        
		/// <summary>
		/// 根据条件检索符合记录的条数
		/// </summary>
		/// <param name="strWhere">检索条件</param>
		/// <returns>数据集合</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try 
			{
				string strSql = "SELECT COUNT(*) FROM t_recruitplan";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				IDBAccess db = DBAccessFactory.GetDBAccess(null);
				object[] aldata = db.QueryOneRecord(strSql);
				if(aldata!=null )
				{
					// The caller sees -1 both when the query fails and when no record comes back,
					// which tells those cases apart from a real count of 0.
					return Convert.ToInt32(aldata[0].ToString());
				}
                
			} 
			catch (Exception e) 
			{
				this.ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}
        
		/// <summary>
		/// 根据主键关键字删除记录
		/// </summary>
		/// <returns>是否删除成功</returns>
		public virtual bool Delete()
		{
			bool bReturn = false;
			// With no key set, nothing is sent to the database and false is returned.
			if(RECRUITPLANID!=null && RECRUITPLANID.Length>0)
			{
				try 
				{
					string strSql = "DELETE FROM t_recruitplan WHERE recruitplanid='"+StringConvert.ToSqlString(RECRUITPLANID)+"'";
					IDBAccess db = DBAccessFactory.GetDBAccess(null);
					db.ExecNonQuery(strSql);
					bReturn = true;
				} 
				catch (Exception e) 
				{
					this.ProcessException("删除记录失败",e.Message);
				}
			}
			return bReturn;
		}
        
		/// <summary>
		/// 根据条件删除记录
		/// </summary>
		/// <param name="strWhere">删除条件</param>
		/// <returns>是否删除成功</returns>
		public virtual bool DeleteByCondition(string strWhere )
		{
			bool bReturn = false;
			try 
			{
				string strSql = "DELETE FROM t_recruitplan";
				// A null or empty condition leaves out the WHERE, so every row of t_recruitplan is
				// deleted.
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				IDBAccess db = DBAccessFactory.GetDBAccess(null);
				db.ExecNonQuery(strSql);
				bReturn = true;
			} 
			catch (Exception e) 
			{
				this.ProcessException("根据条件删除记录失败",e.Message);
			}
			return bReturn;
		}
        
		/// <summary>
		/// 更新记录
		/// </summary>
		/// <returns>是否更新成功</returns>
		public virtual bool Update()
		{
			bool bReturn = false;
			// A blank key means the row is new, so Update hands the work to Insert, which then
			// takes a key from NewID.
			if(RECRUITPLANID==null || RECRUITPLANID.Trim().Length==0) 
			{
				return Insert(); 
			}
			String strSql = "UPDATE t_recruitplan SET ";
            
			// By this point the key is known to be non-blank, so it is always the first SET item,
			// and every later item can start with a comma.
			if(RECRUITPLANID!=null && RECRUITPLANID.Trim().Length>0)
			{
				strSql+="recruitplanid='"+StringConvert.ToSqlString(RECRUITPLANID)+"'";
			}
			// A blank year is left out. DEPTID and the fields after it are left out only when
			// null, so an empty string writes an empty value. For example, with only STATUS set
			// besides the key, the SET list holds recruitplanid and then status.
			if(RECRUITYEAR!=null && RECRUITYEAR.Trim().Length>0)
			{
				strSql+=",";
				strSql+="recruityear='"+StringConvert.ToSqlString(RECRUITYEAR)+"'";
			}
			if(DEPTID!=null)
			{
				strSql+=",";
				strSql+="deptid='"+StringConvert.ToSqlString(DEPTID)+"'";
			}
			if(RECRUITDESC!=null)
			{
				strSql+=",";
				strSql+="recruitdesc='"+StringConvert.ToSqlString(RECRUITDESC)+"'";
			}
			if(STATUS!=null)
			{
				strSql+=",";
				strSql+="status='"+StringConvert.ToSqlString(STATUS)+"'";
			}
			if(DESCRIPTION!=null)
			{
				strSql+=",";
				strSql+="description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			strSql+=" WHERE recruitplanid='"+StringConvert.ToSqlString(RECRUITPLANID)+"'";
			try 
			{
				IDBAccess db = DBAccessFactory.GetDBAccess(null);
				db.ExecNonQuery(strSql);
				bReturn = true;
			} 
			catch (Exception e) 
			{
				this.ProcessException("更新记录失败",e.Message);
			}
			return bReturn;
		}
        
		/// <summary>
		/// 更新数据集中没有在数据库中删除、数据库中没有被更新过的所有记录
		/// </summary>
		/// <param name="dv">数据集</param>
		/// <returns>是否更新成功</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bReturn = false;
			try 
			{
				ArrayList list=new ArrayList();
				// The column list keeps the order of RecruitPlanEnColumn.Columns but drops names
				// the DataView's table lacks, so the UPDATE and INSERT statements below touch only
				// the columns that are present.
				for(int icolumn=0;icolumn<RecruitPlanEnColumn.Columns.Length;icolumn++)
				{
					if(dv.Table.Columns[RecruitPlanEnColumn.Columns[icolumn]]!=null)
					{
						list.Add(RecruitPlanEnColumn.Columns[icolumn]);
					}
				}
		    
				//重复的记录，update 如果没有主键，就 insert
				IDBAccess db = DBAccessFactory.GetDBAccess(null);  //引用数据库访问类
				// All three passes below share this transaction, so if any statement throws, the
				// catch block ends the transaction with false.
				db.BeginTransaction();
				// The first pass sees only rows edited since their last accept. Edited rows whose
				// key is blank are skipped.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					if (dv[i]["recruitplanid"].ToString().Trim().Length!=0)
					{ 
						string strSql="UPDATE t_recruitplan SET ";
						for(int icolumn=0;icolumn<list.Count;icolumn++)
						{
							if(icolumn>0)
							{
								strSql+=",";
							}
							// Blank cells are written as SQL null; other values are trimmed before
							// they are quoted.
							if(dv[i][list[icolumn].ToString()].ToString().Trim().Length==0)
							{
								strSql+=list[icolumn]+"=null";
							}
							else
							{
								strSql+=list[icolumn]+"='"+StringConvert.ToSqlString(dv[i][list[icolumn].ToString()].ToString().Trim())+"'";
							}
						}
						strSql+=" WHERE recruitplanid='"+StringConvert.ToSqlString(dv[i]["recruitplanid"].ToString())+"'";
						db.ExecNonQuery(strSql);
					}
				} 
				//新增的记录， insert
				dv.RowStateFilter=DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					string strSql="INSERT INTO t_recruitplan (";
					for(int icolumn=0;icolumn<list.Count;icolumn++)
					{
						if(icolumn>0)
						{
							strSql+=",";
						}
						strSql+=list[icolumn];
					}
					strSql+=") VALUES (";
                    
					// An added row with an empty key gets one from NewID, written back into the
					// row itself, so after the save the DataView holds the same key as the
					// database.
					if(dv[i]["recruitplanid"].ToString().Length==0)
					{
						dv[i]["recruitplanid"]=NewID;
					}
					for(int icolumn=0;icolumn<list.Count;icolumn++)
					{
						if(icolumn>0)
						{
							strSql+=",";
						}
						// Unlike the update pass, non-blank insert values go in untrimmed.
						if(dv[i][list[icolumn].ToString()].ToString().Trim().Length==0)
						{
							strSql+="null";
						}
						else
						{
							strSql+="'"+StringConvert.ToSqlString(dv[i][list[icolumn].ToString()].ToString())+"'";
						}
					}
					strSql+=")";
					db.ExecNonQuery(strSql);
				} 
				//删除的记录， delete from 
				dv.RowStateFilter=DataViewRowState.Deleted;
				// The delete pass reuses Delete by aiming IDValue at each deleted row. IDValue
				// keeps the last deleted key afterwards, and a false result is turned into an
				// exception so that the batch ends with false.
				for(int i=0;i<dv.Count;i++)
				{
					this.IDValue = dv[i]["recruitplanid"].ToString();
					if(!this.Delete()) throw new Exception("删除记录失败");
				}
				db.EndTransaction(true); 
				bReturn = true;
			} 
			catch (Exception e) 
			{
				// Rollback uses a fresh GetDBAccess(null) call, since the local db variable is not
				// in scope here.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				this.ProcessException("更新多条记录失败",e.Message);
			}
			// The filter is set back to CurrentRows whether or not the save worked, so the
			// caller's view shows live rows again.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bReturn;
		}
        
		/// <summary>
		/// 插入一条记录
		/// </summary>
		/// <returns>是否插入成功</returns>
		public virtual bool Insert()
		{
			bool bReturn = false;
			// Any key already set is replaced by NewID before the statement is built; to insert
			// with a chosen key, assign it to NewID rather than RECRUITPLANID.
			this.RECRUITPLANID = this.NewID;
			string fieldstr = "INSERT INTO t_recruitplan(";
			string values = ") VALUES (";
            
			// Column names and values are built in two matching strings, each later column adding
			// a comma to both, so position n in the column list always lines up with position n in
			// the VALUES list.
			if(RECRUITPLANID!=null && RECRUITPLANID.Trim().Length>0)
			{
				fieldstr+="recruitplanid";
				values+="'"+StringConvert.ToSqlString(RECRUITPLANID)+"'";
			}
			if(RECRUITYEAR!=null && RECRUITYEAR.Trim().Length>0)
			{
				fieldstr+=",";
				values+=",";
				fieldstr+="recruityear";
				values+="'"+StringConvert.ToSqlString(RECRUITYEAR)+"'";
			}
			if(DEPTID!=null)
			{
				fieldstr+=",";
				values+=",";
				fieldstr+="deptid";
				values+="'"+StringConvert.ToSqlString(DEPTID)+"'";
			}
			if(RECRUITDESC!=null)
			{
				fieldstr+=",";
				values+=",";
				fieldstr+="recruitdesc";
				values+="'"+StringConvert.ToSqlString(RECRUITDESC)+"'";
			}
			if(STATUS!=null)
			{
				fieldstr+=",";
				values+=",";
				fieldstr+="status";
				values+="'"+StringConvert.ToSqlString(STATUS)+"'";
			}
			if(DESCRIPTION!=null)
			{
				fieldstr+=",";
				values+=",";
				fieldstr+="description";
				values+="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			string strSql = fieldstr + values + ")";
            
			try 
			{
				IDBAccess db = DBAccessFactory.GetDBAccess(null);
				db.ExecNonQuery(strSql);
				bReturn = true;
			} 
			catch (Exception e) 
			{
				this.ProcessException("插入记录失败",e.Message);
			}
			return bReturn;
		}
        
		/// <summary>
		/// 更新数据集中新增加的记录
		/// </summary>
		/// <returns>是否更新成功</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bReturn = false;
			try 
			{
				ArrayList list=new ArrayList();
				for(int icolumn=0;icolumn<RecruitPlanEnColumn.Columns.Length;icolumn++)
				{
					if(dv.Table.Columns[RecruitPlanEnColumn.Columns[icolumn]]!=null)
					{
						list.Add(RecruitPlanEnColumn.Columns[icolumn]);
					}
				}
		    
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				{
					// Every row visible under the DataView's current RowStateFilter is inserted,
					// whatever its row state, so the caller decides which rows to send by setting
					// that filter first.
					for(int i=0;i<dv.Count;i++)
					{
						string strSql="INSERT INTO t_recruitplan (";
						for(int icolumn=0;icolumn<list.Count;icolumn++)
						{
							if(icolumn>0)
							{
								strSql+=",";
							}
							strSql+=list[icolumn];
						}
						strSql+=") VALUES (";
                        
						// A missing or empty key is filled from NewID before the values are read,
						// so the new key goes into both the database and the row.
						if(dv[i]["recruitplanid"]==null || dv[i]["recruitplanid"].ToString().Length==0)
						{
							dv[i]["recruitplanid"]=NewID;
						}
						for(int icolumn=0;icolumn<list.Count;icolumn++)
						{
							if(icolumn>0)
							{
								strSql+=",";
							}
							if(dv[i][list[icolumn].ToString()].ToString().Trim().Length==0)
							{
								strSql+="null";
							}
							else
							{
								strSql+="'"+StringConvert.ToSqlString(dv[i][list[icolumn].ToString()].ToString())+"'";
							}
						}
						strSql+=")";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				} 
				// Commit happens only after every row has been inserted; the first failure skips
				// it and the catch block ends the transaction with false.
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				bReturn = true;
			} 
			catch (Exception e) 
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				this.ProcessException("新增多条记录失败",e.Message);
			}
			return bReturn;
		}
	}
}
