/*
 * Reads and writes rows of t_recruitplandetail, where each row holds one position's headcounts
 * under a yearly staffing plan, linked through recruitplanid. Every column is kept as a string,
 * including the three counts, which are sent to the database as quoted text. Single-row work goes
 * through the properties with Retrieve, Insert, Update and Delete, while UpdateRows and InsertRows
 * save an edited DataView inside one transaction. Failures are logged through ProcessException and
 * the FireBusinessError event, and the data methods return null, false or -1 instead of throwing.
 * New keys come from NewID, which asks the database for the next t_recruitplandetail id unless a
 * value was preset.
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
	/// 业务实体：年度人员需求明细表
	/// </summary>
	public class DefaultRecruitPlanDetailBO : DefaultRecruitPlanDetailBI
	{
		/// <summary>招聘计划明细编号</summary>
		string recruitplandetailid;
		/// <summary>年度用人计划编号</summary>
		string recruitplanid;
		/// <summary>部门职务编号</summary>
		string deptpositionid;
		/// <summary>职务名称</summary>
		string positionname;
		/// <summary>当前人数</summary>
		string currentcount;
		/// <summary>增补人数</summary>
		string changecount;
		/// <summary>储备人数</summary>
		string savecount;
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
		public DefaultRecruitPlanDetailBO()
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
			// Each data method in this class routes its caught exception here. The handler wired
			// in the constructor logs the ErrMsg of the event args, and any handlers a caller adds
			// run as well.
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
		///招聘计划明细编号
		/// </summary>
		public string RECRUITPLANDETAILID
		{
			get
			{
				return recruitplandetailid;
			}
			set
			{
				recruitplandetailid = value;
			}
		}
		/// <summary>
		///年度用人计划编号
		/// </summary>
		public string RECRUITPLANID
		{
			get
			{
				// This is the link to the owning plan row; it is a separate value from the detail
				// key held by RECRUITPLANDETAILID.
				return recruitplanid;
			}
			set
			{
				recruitplanid = value;
			}
		}
		/// <summary>
		///部门职务编号
		/// </summary>
		public string DEPTPOSITIONID
		{
			get
			{
				return deptpositionid;
			}
			set
			{
				deptpositionid = value;
			}
		}
		/// <summary>
		///职务名称
		/// </summary>
		public string POSITIONNAME
		{
			get
			{
				return positionname;
			}
			set
			{
				positionname = value;
			}
		}
		/// <summary>
		///当前人数
		/// </summary>
		public string CURRENTCOUNT
		{
			get
			{
				return currentcount;
			}
			set
			{
				currentcount = value;
			}
		}
		/// <summary>
		///增补人数
		/// </summary>
		public string CHANGECOUNT
		{
			get
			{
				return changecount;
			}
			set
			{
				changecount = value;
			}
		}
		/// <summary>
		///储备人数
		/// </summary>
		public string SAVECOUNT
		{
			get
			{
				return savecount;
			}
			set
			{
				savecount = value;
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
				// IDValue writes the detail key field, the same one RECRUITPLANDETAILID exposes;
				// UpdateRows sets it before each Delete call.
				this.recruitplandetailid = value;
			}
			get
			{
				return recruitplandetailid;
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
				// With no preset value, every read makes a new request to the database, so two
				// reads in a row yield two separate keys.
				if (newid == null)
				{
					IDBAccess db = DBAccessFactory.GetDBAccess(null);
                    return db.GetNewId("t_recruitplandetail");
				}
				else
				{
					// A preset value is consumed by the first read and cleared, so only one row
					// can receive it.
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
				string strSql = "SELECT recruitplandetailid,recruitplanid,deptpositionid,positionname,currentcount,changecount,savecount FROM t_recruitplandetail";
				// strWhere is appended as raw SQL text; null or empty returns every detail row,
				// for every plan.
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				IDBAccess db = DBAccessFactory.GetDBAccess(null);
				dtReturn = db.QueryDataView(strSql, "t_recruitplandetail");
                // Captions are display text only; the code keeps finding columns by their English
                // names.
                if (IsShowChineseColumnName)
                {
                    dtReturn.Table.Columns["recruitplandetailid"].Caption = "招聘计划明细编号";
                    dtReturn.Table.Columns["recruitplanid"].Caption = "年度用人计划编号";
                    dtReturn.Table.Columns["deptpositionid"].Caption = "部门职务编号";
                    dtReturn.Table.Columns["positionname"].Caption = "职务名称";
                    dtReturn.Table.Columns["currentcount"].Caption = "当前人数";
                    dtReturn.Table.Columns["changecount"].Caption = "增补人数";
                    dtReturn.Table.Columns["savecount"].Caption = "储备人数";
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
				string strSql = "SELECT recruitplandetailid,recruitplanid,deptpositionid,positionname,currentcount,changecount,savecount"+
					" FROM t_recruitplandetail WHERE recruitplandetailid='"+StringConvert.ToSqlString(RECRUITPLANDETAILID)+"'";
				IDBAccess db = DBAccessFactory.GetDBAccess(null);
				object[] aldata = db.QueryOneRecord(strSql);
				if(aldata!=null)
				{
					// Values are copied by position in the SELECT order, so adding or reordering a
					// column means changing both places. If no row is found, the old field values
					// stay and the result is false.
					RECRUITPLANDETAILID=aldata[0].ToString();
					RECRUITPLANID=aldata[1].ToString();
					DEPTPOSITIONID=aldata[2].ToString();
					POSITIONNAME=aldata[3].ToString();
					CURRENTCOUNT=aldata[4].ToString();
					CHANGECOUNT=aldata[5].ToString();
					SAVECOUNT=aldata[6].ToString();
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
				string strSql = "SELECT COUNT(*) FROM t_recruitplandetail";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				IDBAccess db = DBAccessFactory.GetDBAccess(null);
				object[] aldata = db.QueryOneRecord(strSql);
				// If the query throws or returns nothing, -1 comes back, which callers can tell
				// apart from a real count of zero.
				if(aldata!=null )
				{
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
			// Without a detail key this returns false at once and runs no SQL.
			if(RECRUITPLANDETAILID!=null && RECRUITPLANDETAILID.Length>0)
			{
				try 
				{
					string strSql = "DELETE FROM t_recruitplandetail WHERE recruitplandetailid='"+StringConvert.ToSqlString(RECRUITPLANDETAILID)+"'";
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
				string strSql = "DELETE FROM t_recruitplandetail";
				// An empty or null condition builds a DELETE without WHERE, which clears the whole
				// detail table.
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
			// With no detail key the object counts as new, and Update calls Insert, which then
			// takes a key from NewID.
			if(RECRUITPLANDETAILID==null || RECRUITPLANDETAILID.Trim().Length==0) 
			{
				return Insert(); 
			}
			String strSql = "UPDATE t_recruitplandetail SET ";
            
			// The key is sure to be non-blank at this point, so it opens the SET list without a
			// comma, and every later item adds one in front of itself.
			if(RECRUITPLANDETAILID!=null && RECRUITPLANDETAILID.Trim().Length>0)
			{
				strSql+="recruitplandetailid='"+StringConvert.ToSqlString(RECRUITPLANDETAILID)+"'";
			}
			if(RECRUITPLANID!=null && RECRUITPLANID.Trim().Length>0)
			{
				strSql+=",";
				strSql+="recruitplanid='"+StringConvert.ToSqlString(RECRUITPLANID)+"'";
			}
			// Position id and name are left out only when null, so an empty string clears them.
			// The three counts, like the plan link, are left out when blank, so a count cannot be
			// emptied through Update. For example, with CHANGECOUNT "3" and the other values null,
			// the SET list is the detail key followed by changecount.
			if(DEPTPOSITIONID!=null)
			{
				strSql+=",";
				strSql+="deptpositionid='"+StringConvert.ToSqlString(DEPTPOSITIONID)+"'";
			}
			if(POSITIONNAME!=null)
			{
				strSql+=",";
				strSql+="positionname='"+StringConvert.ToSqlString(POSITIONNAME)+"'";
			}
			if(CURRENTCOUNT!=null && CURRENTCOUNT.Trim().Length>0)
			{
				strSql+=",";
				strSql+="currentcount='"+StringConvert.ToSqlString(CURRENTCOUNT)+"'";
			}
			if(CHANGECOUNT!=null && CHANGECOUNT.Trim().Length>0)
			{
				strSql+=",";
				strSql+="changecount='"+StringConvert.ToSqlString(CHANGECOUNT)+"'";
			}
			if(SAVECOUNT!=null && SAVECOUNT.Trim().Length>0)
			{
				strSql+=",";
				strSql+="savecount='"+StringConvert.ToSqlString(SAVECOUNT)+"'";
			}
			strSql+=" WHERE recruitplandetailid='"+StringConvert.ToSqlString(RECRUITPLANDETAILID)+"'";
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
				// Only names from RecruitPlanDetailEnColumn.Columns that the view's table really
				// has are kept, in that array's order, and the statements built below use exactly
				// these columns.
				for(int icolumn=0;icolumn<RecruitPlanDetailEnColumn.Columns.Length;icolumn++)
				{
					if(dv.Table.Columns[RecruitPlanDetailEnColumn.Columns[icolumn]]!=null)
					{
						list.Add(RecruitPlanDetailEnColumn.Columns[icolumn]);
					}
				}
		    
				//重复的记录，update 如果没有主键，就 insert
				IDBAccess db = DBAccessFactory.GetDBAccess(null);  //引用数据库访问类
				// The update, insert and delete passes all run inside this one transaction, and an
				// exception in any of them leads to the rollback in the catch block.
				db.BeginTransaction();
				// This pass covers rows edited since their last accept; a row with a blank detail
				// key is passed over without any statement.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					if (dv[i]["recruitplandetailid"].ToString().Trim().Length!=0)
					{ 
						string strSql="UPDATE t_recruitplandetail SET ";
						for(int icolumn=0;icolumn<list.Count;icolumn++)
						{
							if(icolumn>0)
							{
								strSql+=",";
							}
							// Every listed column is written: a blank cell becomes SQL null, and
							// other values are trimmed and quoted. This holds even for count
							// columns.
							if(dv[i][list[icolumn].ToString()].ToString().Trim().Length==0)
							{
								strSql+=list[icolumn]+"=null";
							}
							else
							{
								strSql+=list[icolumn]+"='"+StringConvert.ToSqlString(dv[i][list[icolumn].ToString()].ToString().Trim())+"'";
							}
						}
						strSql+=" WHERE recruitplandetailid='"+StringConvert.ToSqlString(dv[i]["recruitplandetailid"].ToString())+"'";
						db.ExecNonQuery(strSql);
					}
				} 
				//新增的记录， insert
				dv.RowStateFilter=DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					string strSql="INSERT INTO t_recruitplandetail (";
					for(int icolumn=0;icolumn<list.Count;icolumn++)
					{
						if(icolumn>0)
						{
							strSql+=",";
						}
						strSql+=list[icolumn];
					}
					strSql+=") VALUES (";
                    
					// Added rows without a detail key get one from NewID, stored into the row
					// before the values are read, so the DataView and the table stay in step.
					if(dv[i]["recruitplandetailid"].ToString().Length==0)
					{
						dv[i]["recruitplandetailid"]=NewID;
					}
					for(int icolumn=0;icolumn<list.Count;icolumn++)
					{
						if(icolumn>0)
						{
							strSql+=",";
						}
						// Here blank values also become null, but non-blank ones are quoted
						// without trimming, unlike the update pass.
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
				// Each deleted row goes through Delete after its key is put into IDValue, which
				// leaves that field holding the last deleted key. A false result is turned into an
				// exception, so the batch ends with false.
				for(int i=0;i<dv.Count;i++)
				{
					this.IDValue = dv[i]["recruitplandetailid"].ToString();
					if(!this.Delete()) throw new Exception("删除记录失败");
				}
				db.EndTransaction(true); 
				bReturn = true;
			} 
			catch (Exception e) 
			{
				// The rollback goes through a new GetDBAccess(null) call, because the db variable
				// from the try block is out of scope.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				this.ProcessException("更新多条记录失败",e.Message);
			}
			// The view's filter goes back to CurrentRows after both success and failure, so the
			// three filters set above do not leak out to the caller.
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
			// The current detail key is always replaced by NewID first, so a chosen key has to be
			// passed through NewID for Insert to use it.
			this.RECRUITPLANDETAILID = this.NewID;
			string fieldstr = "INSERT INTO t_recruitplandetail(";
			string values = ") VALUES (";
            
			// Columns and values grow side by side in two strings, each later column adding a
			// comma to both. Blank counts are left out, so those columns get whatever the database
			// supplies when no value is given.
			if(RECRUITPLANDETAILID!=null && RECRUITPLANDETAILID.Trim().Length>0)
			{
				fieldstr+="recruitplandetailid";
				values+="'"+StringConvert.ToSqlString(RECRUITPLANDETAILID)+"'";
			}
			if(RECRUITPLANID!=null && RECRUITPLANID.Trim().Length>0)
			{
				fieldstr+=",";
				values+=",";
				fieldstr+="recruitplanid";
				values+="'"+StringConvert.ToSqlString(RECRUITPLANID)+"'";
			}
			if(DEPTPOSITIONID!=null)
			{
				fieldstr+=",";
				values+=",";
				fieldstr+="deptpositionid";
				values+="'"+StringConvert.ToSqlString(DEPTPOSITIONID)+"'";
			}
			if(POSITIONNAME!=null)
			{
				fieldstr+=",";
				values+=",";
				fieldstr+="positionname";
				values+="'"+StringConvert.ToSqlString(POSITIONNAME)+"'";
			}
			if(CURRENTCOUNT!=null && CURRENTCOUNT.Trim().Length>0)
			{
				fieldstr+=",";
				values+=",";
				fieldstr+="currentcount";
				values+="'"+StringConvert.ToSqlString(CURRENTCOUNT)+"'";
			}
			if(CHANGECOUNT!=null && CHANGECOUNT.Trim().Length>0)
			{
				fieldstr+=",";
				values+=",";
				fieldstr+="changecount";
				values+="'"+StringConvert.ToSqlString(CHANGECOUNT)+"'";
			}
			if(SAVECOUNT!=null && SAVECOUNT.Trim().Length>0)
			{
				fieldstr+=",";
				values+=",";
				fieldstr+="savecount";
				values+="'"+StringConvert.ToSqlString(SAVECOUNT)+"'";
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
				for(int icolumn=0;icolumn<RecruitPlanDetailEnColumn.Columns.Length;icolumn++)
				{
					if(dv.Table.Columns[RecruitPlanDetailEnColumn.Columns[icolumn]]!=null)
					{
						list.Add(RecruitPlanDetailEnColumn.Columns[icolumn]);
					}
				}
		    
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				{
					// All rows visible under the view's current filter are inserted, not only rows
					// marked Added, so the caller must filter the view beforehand.
					for(int i=0;i<dv.Count;i++)
					{
						string strSql="INSERT INTO t_recruitplandetail (";
						for(int icolumn=0;icolumn<list.Count;icolumn++)
						{
							if(icolumn>0)
							{
								strSql+=",";
							}
							strSql+=list[icolumn];
						}
						strSql+=") VALUES (";
                        
						// A null or empty detail key is replaced from NewID before the values are
						// read, so the generated key goes into both the database and the row.
						if(dv[i]["recruitplandetailid"]==null || dv[i]["recruitplandetailid"].ToString().Length==0)
						{
							dv[i]["recruitplandetailid"]=NewID;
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
				// Commit runs only after every insert has succeeded; any exception skips it and
				// leads to EndTransaction(false) in the catch block.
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
