/*
 * Maps rows of the s_columngroup table to an object whose six string properties mirror its
 * columns, and reads and writes them by building SQL text for the data access object from
 * DBAccessFactory. Retrieve, Update, Insert and Delete act on the key held in COLUMNGROUPID, while
 * QueryByCondition, GetCountByCondition and DeleteByCondition take a WHERE fragment written by the
 * caller. UpdateRows and InsertRows write a DataView's pending changes inside one transaction and
 * draw missing ids from NewID. No method rethrows; failures are raised through FireBusinessError,
 * which the constructor wires to the log, and come back as false, null or -1.
 */
using System;
using System.Data;
using etier.business.bi;
using etier.business.common;
using etier.db;
using etier.util;

namespace etier.business.bo
{
	public class DefaultColumnGroupBO : DefaultColumnGroupBI
	{
		#region 成员变量

		private string columngroupid;
		private string userid;
		private string tablename;
		private string groupname;
		private string displayitems;
		private string description;

		/// <summary>
		/// Pending id set through NewID; it is handed out for one read only, after which NewID asks
		/// the database again.
		/// </summary>
		private string newid;
		
		#endregion
    
		//事件处理
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// Defaults to true, so QueryByCondition sets readable captions on its columns unless a
		/// caller turns this off first.
		/// </summary>
		private bool bChinese=true; //是否显示中文字段列表

		public DefaultColumnGroupBO()
		{
			// Subscribing here gives FireBusinessError a handler before any method can raise it;
			// raising an event with no subscribers would throw a NullReferenceException inside the
			// catch blocks.
			FireBusinessError +=new BusinessErrorEventHandler(this.OnFireBusinessError);
		}

		
		/// <summary>
		/// Called from every catch block in this class with the operation text and the exception
		/// message; it raises the event instead of rethrowing, so callers see only the return
		/// value.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			// Only e.ErrMsg reaches the log; anything else the arguments carry is dropped here.
			Log.AddLog(e.ErrMsg);     //写成日志
		}

		#region 属性存取器

		public string COLUMNGROUPID
		{
			get { return columngroupid; }
			set { columngroupid = value; }
		}
		public string USERID
		{
			get { return userid; }
			set { userid = value; }
		}
		public string TABLENAME
		{
			get { return tablename; }
			set { tablename = value; }
		}
		public string GROUPNAME
		{
			get { return groupname; }
			set { groupname = value; }
		}
		public string DISPLAYITEMS
		{
			get { return displayitems; }
			set { displayitems = value; }
		}
		public string DESCRIPTION
		{
			get { return description; }
			set { description = value; }
		}
		

		public bool IsShowChineseColumnName 
		{
			get { return bChinese; }
			set { bChinese = value; }
		}

		#endregion

		#region 接口实现

		public string IDValue
		{
			get { return COLUMNGROUPID; }
			set { COLUMNGROUPID = value; }
		}

		/// <summary>
		/// Returns the one-shot override when one was set, otherwise a fresh id from the database.
		/// Example: after NewID = "X", the first read yields "X" and clears it, and the next read
		/// calls GetNewId("s_columngroup").
		/// </summary>
		public virtual string NewID
		{
			get { if(newid==null) return DBAccessFactory.GetDBAccess().GetNewId("s_columngroup");
				else
				{
					string tmpvar = newid;
					newid = null;
					return tmpvar;
				}
			}
			set{newid=value;}
		}

		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				string strSql="SELECT columngroupid,userid,tablename,groupname,displayitems,description FROM s_columngroup";	
				// A null or empty condition adds no WHERE clause, so every row is returned;
				// callers pass the condition without the WHERE keyword, because it is added here.
				if(strWhere!=null&&strWhere.Length>0) strSql+=" WHERE "+strWhere;

				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"s_columngroup");
				
				// Only the captions of the view's table change; column names stay as in the
				// SELECT, so code that indexes by name is unaffected.
				if(IsShowChineseColumnName==true)
				{
					//设置中文字段名
					dv.Table.Columns["columngroupid"].Caption="显示组编号";
					dv.Table.Columns["userid"].Caption="用户编号";
					dv.Table.Columns["tablename"].Caption="表名";
					dv.Table.Columns["groupname"].Caption="组名";
					dv.Table.Columns["displayitems"].Caption="显示列";
					dv.Table.Columns["description"].Caption="备注";
				}
			}
			catch(Exception ex)
			{
				// After a failure dv is null if the query itself failed, but holds data if only
				// the caption step failed.
				ProcessException("检索数据集失败",ex.Message);
			}

			return dv;
		}

		public virtual bool Retrieve()
		{
			bool bret=false;
			try
			{
				// Looks up by the current COLUMNGROUPID, so that property must be set first.
				string strSql="SELECT columngroupid,userid,tablename,groupname,displayitems,description FROM s_columngroup WHERE columngroupid='"+StringConvert.ToSqlString(COLUMNGROUPID)+"'";
				object[] tmpobj=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// When no row matches, every property is left unchanged and false is returned.
				// Indexes 0 to 5 follow the SELECT list order, so a column added to the query must
				// be read here at the same position.
				if(tmpobj!=null)
				{
				    COLUMNGROUPID=tmpobj[0].ToString();
				    USERID=tmpobj[1].ToString();
				    TABLENAME=tmpobj[2].ToString();
				    GROUPNAME=tmpobj[3].ToString();
				    DISPLAYITEMS=tmpobj[4].ToString();
				    DESCRIPTION=tmpobj[5].ToString();
				    bret=true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			
			return bret;
		}

		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql="SELECT COUNT(*) FROM s_columngroup";	
				if(strWhere!=null&&strWhere.Length>0) strSql+=" WHERE "+strWhere;

				object[] tmpobj=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// The count is parsed from the first value of the single row; -1 comes back when
				// no row returns or the query fails, so 0 means a real empty match.
				if(tmpobj!=null)
					return Convert.ToInt32(tmpobj[0].ToString());	
			}
			catch(Exception ex)
			{
				ProcessException("根据条件查询记录数失败",ex.Message);
			}

			return -1;
		}
		
		public virtual bool Delete()
		{
			bool bret=false;
			
			// A null or empty key returns false without touching the database.
			if (COLUMNGROUPID!=null && COLUMNGROUPID.Length>0)
			{
				try
				{
				    string strSql="DELETE FROM s_columngroup WHERE columngroupid='"+StringConvert.ToSqlString(COLUMNGROUPID)+"'";
				    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                    // True means the statement ran, not that a row matched.
                    bret=true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bret;
		}

		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bret=false;

			try
			{
				string strSql="DELETE FROM s_columngroup";	
				// With a null or empty condition no WHERE is added, and the statement removes
				// every row in the table.
				if(strWhere!=null&&strWhere.Length>0) strSql+=" WHERE "+strWhere;

				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bret=true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			
			return bret;
		}

		public virtual bool Update()
		{
			bool bret=false;

			// A blank or whitespace key switches to Insert, which gives this object a new id, so
			// COLUMNGROUPID differs after the call.
			if (COLUMNGROUPID!=null && COLUMNGROUPID.Trim().Length!=0)
			{
				string strSql="UPDATE s_columngroup SET ";
					// The key is written first in this branch, which gives each later column a
					// leading comma to follow. Null properties are left out and keep their stored
					// values, while an empty string is written as ''. Example: key "7" with only
					// USERID "u1" set gives UPDATE s_columngroup SET columngroupid='7',userid='u1'
					// WHERE columngroupid='7'.
					if (COLUMNGROUPID!=null && COLUMNGROUPID.Trim().Length>0)
					{
						strSql+="columngroupid='"+StringConvert.ToSqlString(this.COLUMNGROUPID)+"'";
					}
					if (USERID!=null)
					{
						strSql+=",";
					strSql+="userid='"+StringConvert.ToSqlString(USERID)+"'";
					}
					if (TABLENAME!=null)
					{
						strSql+=",";
					strSql+="tablename='"+StringConvert.ToSqlString(TABLENAME)+"'";
					}
					if (GROUPNAME!=null)
					{
						strSql+=",";
					strSql+="groupname='"+StringConvert.ToSqlString(GROUPNAME)+"'";
					}
					if (DISPLAYITEMS!=null)
					{
						strSql+=",";
					strSql+="displayitems='"+StringConvert.ToSqlString(DISPLAYITEMS)+"'";
					}
					if (DESCRIPTION!=null)
					{
						strSql+=",";
					strSql+="description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
					}
				strSql+=" WHERE columngroupid='"+StringConvert.ToSqlString(COLUMNGROUPID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bret=true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			bret = Insert();

			return bret;			
		}

		public virtual bool UpdateRows(DataView dv)
		{
			bool bret=false;

			try
			{
				System.Collections.ArrayList arrlst=new System.Collections.ArrayList();
				// Collects the known column names that exist in the view, leaving out the key
				// because each statement writes it separately; columns missing from the view are
				// neither updated nor inserted.
				for(int i=0;i<ColumnGroupEnColumn.Columns.Length;i++)
				{
					if(ColumnGroupEnColumn.Columns[i]!="columngroupid")
					{
						if(dv.Table.Columns[ColumnGroupEnColumn.Columns[i]]!=null)
						{
							arrlst.Add(ColumnGroupEnColumn.Columns[i]);
						}
					}
				}

				// Modified, added and deleted rows are written in that order inside one
				// transaction, and any exception rolls all of them back in the catch block.
				DBAccessFactory.GetDBAccess().BeginTransaction();

                //修改数据集
                dv.RowStateFilter=DataViewRowState.ModifiedCurrent;

				for(int i=0;i<dv.Count;i++)
				{
					// Modified rows whose key is blank are skipped rather than updated.
					if(dv[i]["columngroupid"].ToString().Trim().Length!=0)
					{
						string strSql="UPDATE s_columngroup SET ";
						
						for(int j=0;j<arrlst.Count;j++)
						{
							if(j>0)
								strSql+=",";

						    // A value that is empty after trimming becomes SQL null, and the
						    // others are written trimmed. Example: "  " is stored as null and " ab
						    // " as 'ab'.
						    if(dv[i][(string)arrlst[j]].ToString().Trim().Length==0)
						         strSql+=(string)arrlst[j]+"=null";
						    else
						         strSql+=(string)arrlst[j]+"='"+StringConvert.ToSqlString(dv[i][(string)arrlst[j]].ToString().Trim())+"'";
						}

						strSql +=" WHERE columngroupid='"+StringConvert.ToSqlString(dv[i]["columngroupid"].ToString())+"'";
	
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}				
				}

                //新增加数据集
                dv.RowStateFilter=DataViewRowState.Added;

				for(int i=0;i<dv.Count;i++)
				{
					string strSql="INSERT INTO s_columngroup (columngroupid";

					for(int j=0;j<arrlst.Count;j++)
					{
						strSql+=",";

						strSql+=(string)arrlst[j];
					}
				
					// An added row without a key gets one from NewID, stored back into the row so
					// the view keeps the id the database received.
					if(dv[i]["columngroupid"].ToString().Length==0)
					   dv[i]["columngroupid"]=NewID;

					strSql +=") VALUES ('"+StringConvert.ToSqlString(dv[i]["columngroupid"].ToString())+"'";

					for(int j=0;j<arrlst.Count;j++)
					{
						strSql+=",";

                        // Blank values become null here as well, but non-blank ones are inserted
                        // untrimmed, unlike in the update loop.
                        if(dv[i][(string)arrlst[j]].ToString().Trim().Length==0)
                            strSql+="null";
						else
						    strSql+="'"+StringConvert.ToSqlString(dv[i][(string)arrlst[j]].ToString())+"'";
					}

					strSql+=")";
				
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}

                //增加删除集
                dv.RowStateFilter=DataViewRowState.Deleted;

                for(int i=0;i<dv.Count;i++)
                {
                    // Under the Deleted filter the view exposes each row's original values, which
                    // keeps the key readable. Reusing Delete through IDValue leaves this object's
                    // COLUMNGROUPID at the last deleted key.
                    IDValue = Convert.ToString(dv[i]["columngroupid"]);
                    // Delete reports its own failure and returns false, so this throw is what
                    // sends control to the catch that rolls the transaction back.
                    if(!this.Delete())
                        throw new Exception("删除记录失败");
                }


				DBAccessFactory.GetDBAccess().EndTransaction(true);

                // Accepting changes only after the commit clears the row states; after a failure
                // they remain, so the same view can be submitted again.
                dv.Table.AcceptChanges();

				bret=true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);

				ProcessException("更新多条记录失败",ex.Message);
			}

            // Runs after both success and failure, so the view shows current rows again.
            dv.RowStateFilter=DataViewRowState.CurrentRows;

			return bret;		
		}

		public virtual bool Insert()
		{
			bool bret=false;

		    // Any key already set is replaced, so the pending override or a fresh database id is
		    // used.
		    COLUMNGROUPID =this.NewID ;

			string strSql="INSERT INTO s_columngroup(";
			string strVal=") VALUES (";
				// Null properties are left out of both lists, and each present value adds a comma
				// to the column list and the value list together. Example: USERID "u1" and
				// GROUPNAME "g" set gives INSERT INTO
				// s_columngroup(columngroupid,userid,groupname) VALUES ('id','u1','g').
				if (COLUMNGROUPID!=null && COLUMNGROUPID.Trim().Length!=0)
				{
					strSql+="columngroupid";
					strVal+="'"+StringConvert.ToSqlString(COLUMNGROUPID)+"'";
				}
				if (USERID!=null)
				{
					strSql+=",";
					strVal+=",";
					strSql+="userid";
					strVal+="'"+StringConvert.ToSqlString(USERID)+"'";
				}
				if (TABLENAME!=null)
				{
					strSql+=",";
					strVal+=",";
					strSql+="tablename";
					strVal+="'"+StringConvert.ToSqlString(TABLENAME)+"'";
				}
				if (GROUPNAME!=null)
				{
					strSql+=",";
					strVal+=",";
					strSql+="groupname";
					strVal+="'"+StringConvert.ToSqlString(GROUPNAME)+"'";
				}
				if (DISPLAYITEMS!=null)
				{
					strSql+=",";
					strVal+=",";
					strSql+="displayitems";
					strVal+="'"+StringConvert.ToSqlString(DISPLAYITEMS)+"'";
				}
				if (DESCRIPTION!=null)
				{
					strSql+=",";
					strVal+=",";
					strSql+="description";
					strVal+="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				}
            strSql+=strVal+")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bret=true;				
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}

			return bret;
		}

		public virtual bool InsertRows(DataView dv)
		{
			bool bret=false;

			try
			{
					// Unlike the list in UpdateRows, the key is not excluded here, so if it is a
					// known column its value goes through the same loops as the other fields.
					System.Collections.ArrayList arrlst=new System.Collections.ArrayList();
					for(int i=0;i<ColumnGroupEnColumn.Columns.Length;i++)
					{
						if(dv.Table.Columns[ColumnGroupEnColumn.Columns[i]]!=null)
						{
							arrlst.Add(ColumnGroupEnColumn.Columns[i]);
						}
					}
				
					DBAccessFactory.GetDBAccess().BeginTransaction();

					// Every row visible through the view's current filter is inserted, whatever
					// its row state.
					for(int i=0;i<dv.Count;i++)
					{
					string strSql="INSERT INTO s_columngroup (";

						for(int j=0;j<arrlst.Count;j++)
						{
							if(j>0)
								strSql+=",";

							strSql+=(string)arrlst[j];
						}
				
						strSql+=") VALUES (";
						
						// A DBNull key reads as an empty string, so it also gets a new id; the id
						// is written into the row before the values loop reads it.
						if(dv[i]["columngroupid"]==null||dv[i]["columngroupid"].ToString().Length==0)
						    dv[i]["columngroupid"]=NewID;
						
						for(int j=0;j<arrlst.Count;j++)
						{
							if(j>0)
								strSql+=",";

						    if(dv[i][(string)arrlst[j]].ToString().Trim().Length==0)
						        strSql+="null";
						    else
						        strSql+="'"+StringConvert.ToSqlString(dv[i][(string)arrlst[j]].ToString())+"'";
						}

						strSql+=")";
				
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}


					DBAccessFactory.GetDBAccess().EndTransaction(true);

	                dv.Table.AcceptChanges();

					bret=true;			
			}
			catch(Exception ex)
			{
				// Rolls back the rows inserted so far, and skips AcceptChanges so the row states
				// stay for a retry.
				DBAccessFactory.GetDBAccess().EndTransaction(false);

				ProcessException("新增多条记录失败",ex.Message);
			}

			return bret;
		}

#endregion

    }
}
