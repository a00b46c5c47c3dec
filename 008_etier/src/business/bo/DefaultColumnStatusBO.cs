/*
 * Loads and stores rows of s_columnstatus, whose seven string properties mirror that table's
 * columns, by composing SQL text and handing it to the data access object returned by
 * DBAccessFactory. Retrieve, Update, Insert and Delete act on the row named by COLUMNSTATUSID,
 * while QueryByCondition, GetCountByCondition and DeleteByCondition take a WHERE fragment written
 * by the caller. UpdateRows and InsertRows replay a DataView's changes in one transaction and take
 * missing keys from NewID. Errors are caught inside each method, raised through FireBusinessError
 * to the log handler attached in the constructor, and surface only as false, null or -1.
 */
using System;
using System.Data;
using etier.business.bi;
using etier.business.common;
using etier.db;
using etier.util;

namespace etier.business.bo
{
	public class DefaultColumnStatusBO : DefaultColumnStatusBI
	{
		#region 成员变量

		private string columnstatusid;
		private string tablename;
		private string userid;
		private string columnindex;
		private string columnstatus;
		private string columnwidth;
		private string aggregatefunction;

		/// <summary>
		/// Pending id set through NewID; it is returned by one read only, then cleared.
		/// </summary>
		private string newid;
		
		#endregion
    
		//事件处理
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// Defaults to true, so QueryByCondition sets captions unless a caller turns this off
		/// first.
		/// </summary>
		private bool bChinese=true; //是否显示中文字段列表

		public DefaultColumnStatusBO()
		{
			// Attaching the log handler here means FireBusinessError has a subscriber when
			// ProcessException raises it; with none, raising it would throw a
			// NullReferenceException from inside a catch block.
			FireBusinessError +=new BusinessErrorEventHandler(this.OnFireBusinessError);
		}

		
		/// <summary>
		/// Each catch block in this class ends here, so failures are logged and turned into return
		/// values instead of propagating to the caller.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			// Only e.ErrMsg is written to the log.
			Log.AddLog(e.ErrMsg);     //写成日志
		}

		#region 属性存取器

		public string COLUMNSTATUSID
		{
			get { return columnstatusid; }
			set { columnstatusid = value; }
		}
		public string TABLENAME
		{
			get { return tablename; }
			set { tablename = value; }
		}
		public string USERID
		{
			get { return userid; }
			set { userid = value; }
		}
		public string COLUMNINDEX
		{
			get { return columnindex; }
			set { columnindex = value; }
		}
		public string COLUMNSTATUS
		{
			get { return columnstatus; }
			set { columnstatus = value; }
		}
		public string COLUMNWIDTH
		{
			get { return columnwidth; }
			set { columnwidth = value; }
		}
		public string AGGREGATEFUNCTION
		{
			get { return aggregatefunction; }
			set { aggregatefunction = value; }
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
			get { return COLUMNSTATUSID; }
			set { COLUMNSTATUSID = value; }
		}

		public virtual string NewID
		{
			// Returns the one-shot override if one was set, otherwise a new id from
			// GetNewId("s_columnstatus"). Example: after NewID = "Y", the first read returns "Y"
			// and the second goes to the database.
			get { if(newid==null) return DBAccessFactory.GetDBAccess().GetNewId("s_columnstatus");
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
				string strSql="SELECT columnstatusid,tablename,userid,columnindex,columnstatus,columnwidth,aggregatefunction FROM s_columnstatus";	
				// A null or empty condition returns the whole table; the caller supplies only the
				// condition, since the WHERE keyword is added here.
				if(strWhere!=null&&strWhere.Length>0) strSql+=" WHERE "+strWhere;

				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"s_columnstatus");
				
				// When the flag is on, each caption is set to the column's own name, so the view
				// shows the same labels either way.
				if(IsShowChineseColumnName==true)
				{
					//设置中文字段名
					dv.Table.Columns["columnstatusid"].Caption="columnstatusid";
					dv.Table.Columns["tablename"].Caption="tablename";
					dv.Table.Columns["userid"].Caption="userid";
					dv.Table.Columns["columnindex"].Caption="columnindex";
					dv.Table.Columns["columnstatus"].Caption="columnstatus";
					dv.Table.Columns["columnwidth"].Caption="columnwidth";
					dv.Table.Columns["aggregatefunction"].Caption="aggregatefunction";
				}
			}
			catch(Exception ex)
			{
				// dv stays null if the query failed, but is returned with data if only a caption
				// assignment failed.
				ProcessException("检索数据集失败",ex.Message);
			}

			return dv;
		}

		public virtual bool Retrieve()
		{
			bool bret=false;
			try
			{
				// The lookup uses the current COLUMNSTATUSID, which must be set beforehand.
				string strSql="SELECT columnstatusid,tablename,userid,columnindex,columnstatus,columnwidth,aggregatefunction FROM s_columnstatus WHERE columnstatusid='"+StringConvert.ToSqlString(COLUMNSTATUSID)+"'";
				object[] tmpobj=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// No row leaves the properties unchanged and returns false. Indexes 0 to 6 match
				// the SELECT list order, so the query and these assignments must change together.
				if(tmpobj!=null)
				{
				    COLUMNSTATUSID=tmpobj[0].ToString();
				    TABLENAME=tmpobj[1].ToString();
				    USERID=tmpobj[2].ToString();
				    COLUMNINDEX=tmpobj[3].ToString();
				    COLUMNSTATUS=tmpobj[4].ToString();
				    COLUMNWIDTH=tmpobj[5].ToString();
				    AGGREGATEFUNCTION=tmpobj[6].ToString();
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
				string strSql="SELECT COUNT(*) FROM s_columnstatus";	
				if(strWhere!=null&&strWhere.Length>0) strSql+=" WHERE "+strWhere;

				object[] tmpobj=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// The count comes from the single value of the first row; -1 means no row or a
				// failed query, which keeps 0 a real result.
				if(tmpobj!=null)
					return Convert.ToInt32(tmpobj[0].ToString());	
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			
			return -1;
		}
		
		public virtual bool Delete()
		{
			bool bret=false;
			
			// A null or empty key returns false with no statement sent.
			if (COLUMNSTATUSID!=null && COLUMNSTATUSID.Length>0)
			{
				try
				{
				    string strSql="DELETE FROM s_columnstatus WHERE columnstatusid='"+StringConvert.ToSqlString(COLUMNSTATUSID)+"'";
				    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                    // True means the statement ran, not that a row existed.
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
				string strSql="DELETE FROM s_columnstatus";	
				// A null or empty condition sends DELETE with no WHERE, removing every row in the
				// table.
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

			// A blank or whitespace key falls through to Insert, which assigns a new
			// COLUMNSTATUSID to this object.
			if (COLUMNSTATUSID!=null && COLUMNSTATUSID.Trim().Length!=0)
			{
				string strSql="UPDATE s_columnstatus SET ";
					// The key is written first in this branch, so every later column can start
					// with a comma. Example: key "5" with only USERID "u2" set gives UPDATE
					// s_columnstatus SET columnstatusid='5',userid='u2' WHERE columnstatusid='5'.
					if (COLUMNSTATUSID!=null && COLUMNSTATUSID.Trim().Length>0)
					{
						strSql+="columnstatusid='"+StringConvert.ToSqlString(this.COLUMNSTATUSID)+"'";
					}
					if (TABLENAME!=null)
					{
						strSql+=",";
					strSql+="tablename='"+StringConvert.ToSqlString(TABLENAME)+"'";
					}
					if (USERID!=null)
					{
						strSql+=",";
					strSql+="userid='"+StringConvert.ToSqlString(USERID)+"'";
					}
					// columnindex, columnstatus and columnwidth are skipped when blank or
					// whitespace, while tablename, userid and aggregatefunction are skipped only
					// when null, so an empty string is written as '' for those three but leaves
					// these three untouched.
					if (COLUMNINDEX!=null && COLUMNINDEX.Trim().Length>0)
					{
					strSql+=",";
						strSql+="columnindex='"+StringConvert.ToSqlString(this.COLUMNINDEX)+"'";
					}
					if (COLUMNSTATUS!=null && COLUMNSTATUS.Trim().Length>0)
					{
					strSql+=",";
						strSql+="columnstatus='"+StringConvert.ToSqlString(this.COLUMNSTATUS)+"'";
					}
					if (COLUMNWIDTH!=null && COLUMNWIDTH.Trim().Length>0)
					{
					strSql+=",";
						strSql+="columnwidth='"+StringConvert.ToSqlString(this.COLUMNWIDTH)+"'";
					}
					if (AGGREGATEFUNCTION!=null)
					{
						strSql+=",";
					strSql+="aggregatefunction='"+StringConvert.ToSqlString(AGGREGATEFUNCTION)+"'";
					}
				strSql+=" WHERE columnstatusid='"+StringConvert.ToSqlString(COLUMNSTATUSID)+"'";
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
				// Every known column present in the view is kept, including the key if it is on
				// the list, and this one list drives both the SET clause and the INSERT column
				// list.
				for(int i=0;i<ColumnStatusEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[ColumnStatusEnColumn.Columns[i]]!=null)
					{
						arrlst.Add(ColumnStatusEnColumn.Columns[i]);
					}
				}

				// Modified, added and deleted rows go out in that order within one transaction,
				// and an exception in any of them rolls back all three groups.
				DBAccessFactory.GetDBAccess().BeginTransaction();

                //修改数据集
                dv.RowStateFilter=DataViewRowState.ModifiedCurrent;

				for(int i=0;i<dv.Count;i++)
				{
					// Modified rows with a blank key are passed over.
					if(dv[i]["columnstatusid"].ToString().Trim().Length!=0)
					{
						string strSql="UPDATE s_columnstatus SET ";
						
						for(int j=0;j<arrlst.Count;j++)
						{
							if(j>0)
								strSql+=",";

						    // Values empty after trimming become SQL null; the others are written
						    // trimmed, so " 80 " is stored as '80'.
						    if(dv[i][(string)arrlst[j]].ToString().Trim().Length==0)
						         strSql+=(string)arrlst[j]+"=null";
						    else
						         strSql+=(string)arrlst[j]+"='"+StringConvert.ToSqlString(dv[i][(string)arrlst[j]].ToString().Trim())+"'";
						}

						strSql +=" WHERE columnstatusid='"+StringConvert.ToSqlString(dv[i]["columnstatusid"].ToString())+"'";
	
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}				
				}

                //新增加数据集
                dv.RowStateFilter=DataViewRowState.Added;

				for(int i=0;i<dv.Count;i++)
				{
					string strSql="INSERT INTO s_columnstatus (";

					for(int j=0;j<arrlst.Count;j++)
					{
						if(j>0)
							strSql+=",";

						strSql+=(string)arrlst[j];
					}
				
					strSql +=") VALUES (";

					// A missing key is filled from NewID and written into the row before the
					// values loop reads it, so the view and the database end up with the same id.
					if(dv[i]["columnstatusid"].ToString().Length==0)
					    dv[i]["columnstatusid"]=NewID;
	
					for(int j=0;j<arrlst.Count;j++)
					{
						if(j>0)
							strSql+=",";

                        // Blank values become null, but non-blank ones are inserted untrimmed,
                        // unlike in the update loop.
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
                    // The Deleted filter gives access to each row's original values, which keeps
                    // the key readable; reusing Delete through IDValue leaves COLUMNSTATUSID at
                    // the last deleted key.
                    IDValue = Convert.ToString(dv[i]["columnstatusid"]);
                    // Delete swallows its own exception and returns false, so this throw is what
                    // rolls the whole batch back.
                    if(!this.Delete())
                        throw new Exception("删除记录失败");
                }


				DBAccessFactory.GetDBAccess().EndTransaction(true);

                // Row states are cleared only after the commit; on failure they remain, so the
                // view can be submitted again.
                dv.Table.AcceptChanges();

				bret=true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);

				ProcessException("更新多条记录失败",ex.Message);
			}

            // Runs on both paths, so the view shows current rows again.
            dv.RowStateFilter=DataViewRowState.CurrentRows;

			return bret;		
		}

		public virtual bool Insert()
		{
			bool bret=false;

		    // Any key already set is overwritten by the override or a fresh database id.
		    COLUMNSTATUSID =this.NewID ;

			string strSql="INSERT INTO s_columnstatus(";
			string strVal=") VALUES (";
				if (COLUMNSTATUSID!=null && COLUMNSTATUSID.Trim().Length!=0)
				{
					strSql+="columnstatusid";
					strVal+="'"+StringConvert.ToSqlString(COLUMNSTATUSID)+"'";
				}
				if (TABLENAME!=null)
				{
					strSql+=",";
					strVal+=",";
					strSql+="tablename";
					strVal+="'"+StringConvert.ToSqlString(TABLENAME)+"'";
				}
				if (USERID!=null)
				{
					strSql+=",";
					strVal+=",";
					strSql+="userid";
					strVal+="'"+StringConvert.ToSqlString(USERID)+"'";
				}
				// These three columns are left out when blank or whitespace, while the other
				// optional columns are left out only when null; each included column adds a comma
				// to both lists in step. Example: TABLENAME "t" and COLUMNWIDTH "80" set gives
				// INSERT INTO s_columnstatus(columnstatusid,tablename,columnwidth) VALUES
				// ('id','t','80').
				if (COLUMNINDEX!=null && COLUMNINDEX.Trim().Length!=0)
				{
					strSql+=",";
					strVal+=",";
					strSql+="columnindex";
					strVal+="'"+StringConvert.ToSqlString(COLUMNINDEX)+"'";
				}
				if (COLUMNSTATUS!=null && COLUMNSTATUS.Trim().Length!=0)
				{
					strSql+=",";
					strVal+=",";
					strSql+="columnstatus";
					strVal+="'"+StringConvert.ToSqlString(COLUMNSTATUS)+"'";
				}
				if (COLUMNWIDTH!=null && COLUMNWIDTH.Trim().Length!=0)
				{
					strSql+=",";
					strVal+=",";
					strSql+="columnwidth";
					strVal+="'"+StringConvert.ToSqlString(COLUMNWIDTH)+"'";
				}
				if (AGGREGATEFUNCTION!=null)
				{
					strSql+=",";
					strVal+=",";
					strSql+="aggregatefunction";
					strVal+="'"+StringConvert.ToSqlString(AGGREGATEFUNCTION)+"'";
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
					// Every known column found in the view is kept, the key included if listed, so
					// the key value is inserted through the same loops as the other fields.
					System.Collections.ArrayList arrlst=new System.Collections.ArrayList();
					for(int i=0;i<ColumnStatusEnColumn.Columns.Length;i++)
					{
						if(dv.Table.Columns[ColumnStatusEnColumn.Columns[i]]!=null)
						{
							arrlst.Add(ColumnStatusEnColumn.Columns[i]);
						}
					}
				
					DBAccessFactory.GetDBAccess().BeginTransaction();

					// Every row visible through the view's current filter is inserted, whatever
					// its row state.
					for(int i=0;i<dv.Count;i++)
					{
					string strSql="INSERT INTO s_columnstatus (";

						for(int j=0;j<arrlst.Count;j++)
						{
							if(j>0)
								strSql+=",";

							strSql+=(string)arrlst[j];
						}
				
						strSql+=") VALUES (";
						
						// A DBNull key reads as an empty string and so also gets a new id before
						// the values are built.
						if(dv[i]["columnstatusid"]==null||dv[i]["columnstatusid"].ToString().Length==0)
						    dv[i]["columnstatusid"]=NewID;
						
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
				// Rolls back the rows already inserted and leaves the row states unaccepted for a
				// retry.
				DBAccessFactory.GetDBAccess().EndTransaction(false);

				ProcessException("新增多条记录失败",ex.Message);
			}

			return bret;
		}

#endregion

    }
}
