/*
 * Maps one u_reporttemplate row onto six string properties and runs single-row and batch SQL
 * against that table through the object that DBAccessFactory.GetDBAccess() returns. Retrieve fills
 * the properties from the row with the current key, Update writes them back or hands off to Insert
 * when the key is blank, and Insert draws its key from NewID. UpdateRows sends a DataView's
 * modified, added and deleted rows in that order within one transaction, deleting through IDValue
 * and Delete, while InsertRows inserts every row in the view. Errors are caught inside each
 * method, sent through ProcessException to the FireBusinessError event, and returned as null,
 * false or -1.
 */
using System;
using System.Data;
using System.Collections;

using etier.db;
using etier.util;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// Business object for table u_reporttemplate
	/// </summary>
	public class DefaultReportTemplateBO:DefaultReportTemplateBI,BusinessInterface,BaseBI
	{
       /// <summary>
       /// Column values held between calls. Retrieve replaces all six, and Update and Insert build
       /// their SQL from them through the properties.
       /// </summary>
       private string reporttemplateid;
       private string reportmoduleid;
       private string reporttemplatename;
       private string fileid;
       private string filename;
       private string templatetype;
		/// <summary>
		/// Preset key consumed by the next NewID read, which then resets it to null.
		/// </summary>
		private string newid;

        public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// True by default, which makes QueryByCondition set captions on the columns it returns.
		/// </summary>
		private bool bChinese=true;
		public DefaultReportTemplateBO()
		{
			// This handler logs each error message, so every failure reported by this class
			// reaches Log.AddLog.
			FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}
		protected void ProcessException(string strOperateInfo,string strErrMsg)
        {
           // Used by every catch block in the class, so failures surface as an event and a return
           // value rather than as exceptions.
           FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo)); 
        }
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}
		#region 属性定义		
		public string REPORTTEMPLATEID
		{
			get{return reporttemplateid;}
			set{reporttemplateid=value;}
		}
		public string REPORTMODULEID
		{
			get{return reportmoduleid;}
			set{reportmoduleid=value;}
		}
		public string REPORTTEMPLATENAME
		{
			get{return reporttemplatename;}
			set{reporttemplatename=value;}
		}
		public string FILEID
		{
			get{return fileid;}
			set{fileid=value;}
		}
		public string FILENAME
		{
			get{return filename;}
			set{filename=value;}
		}
		public string TEMPLATETYPE
		{
			get{return templatetype;}
			set{templatetype=value;}
		}
		public bool IsShowChineseColumnName
		{
			get{return bChinese;}
			set{bChinese=value;}
		}
		/// <summary>
		/// Same field as REPORTTEMPLATEID. UpdateRows assigns it before calling Delete for each
		/// removed row.
		/// </summary>
		public string IDValue
		{
			get{return reporttemplateid;}
			set{reporttemplateid=value;}
		}
		public virtual string NewID
		{
			get
			{
				// With no preset value, each read fetches a new id for u_reporttemplate from the
				// database. A preset value is returned once and then cleared.
				if (newid == null)
					return DBAccessFactory.GetDBAccess().GetNewId("u_reporttemplate");
				string result = newid;
				newid = null;
				return result;
			}
			set
			{
				newid = value;
			}
		}
		#endregion

		#region 检索用户信息
		/// <summary>
		/// 根据条件检索记录
		/// </summary>
		/// <param name="strWhere">传入的条件字符串</param>
		/// <returns>检索后讯息</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				string strSql="SELECT reporttemplateid,reportmoduleid,reporttemplatename,fileid,filename,templatetype FROM u_reporttemplate";
				// The condition is appended after WHERE as given; null or empty means the whole
				// table is selected.
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
											
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"u_reporttemplate");
				// Only the Caption of each column changes, so column names used elsewhere stay
				// valid.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["reporttemplateid"].Caption="报表编号";
					dv.Table.Columns["reportmoduleid"].Caption="报表模块编号";
					dv.Table.Columns["reporttemplatename"].Caption="报表名称";
					dv.Table.Columns["fileid"].Caption="文件编号";
					dv.Table.Columns["filename"].Caption="文件名";
					dv.Table.Columns["templatetype"].Caption="报表类型";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);				
			}
			// Null when the query or a caption lookup fails.
			return dv;								  
		}	        

		/// <summary>
		/// 检索数据库，并且绑定数据。客户端三层先调用这个方法来绑定当前业务实体的属性
		/// </summary>
		/// <returns>true:检索成功；false:检索失败</returns>
		public virtual bool Retrieve() 
		{
			bool result=false;
			try
			{
				// The SELECT order sets the indexes read below: 0 is reporttemplateid and 5 is
				// templatetype.
				string strSql="SELECT reporttemplateid,reportmoduleid,reporttemplatename,fileid,filename,templatetype FROM u_reporttemplate WHERE reporttemplateid='"+StringConvert.ToSqlString(REPORTTEMPLATEID)+"'";
						
				object[] objs=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// When no record comes back, the properties are left unchanged and the method
				// returns false.
				if(objs!=null)
				{
					REPORTTEMPLATEID=objs[0].ToString();
                    REPORTMODULEID=objs[1].ToString();
                    REPORTTEMPLATENAME=objs[2].ToString();
                    FILEID=objs[3].ToString();
                    FILENAME=objs[4].ToString();
                    TEMPLATETYPE=objs[5].ToString();
					result=true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);				
			}
			return result;
		}

		/// <summary>
		/// 根据条件查询数据记录数
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <returns>返回int型的记录数，-1表示出错</returns>
		public virtual int GetCountByCondition(string strWhere)
		{	
			try
			{
				string strSql="SELECT COUNT(*) FROM u_reporttemplate";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
				object[] objs=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(objs!=null)
				{
					// A missing row or an exception gives -1 instead of a count, which callers
					// must tell apart from 0.
					return Convert.ToInt32(objs[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件查询记录数失败",e.Message);
			}
			return -1;
		}

		#endregion
		#region 更新用户信息
		/// <summary>
		/// 根据reporttemplateid从u_reporttemplate数据表中删除当前对象对应的数据
		/// </summary>
		/// <returns>操作的结果</returns>
		public virtual bool Delete()
		{
			bool result=false;
			// With an empty or null key, nothing is sent and the method returns false without an
			// error event.
			if(REPORTTEMPLATEID!=null && REPORTTEMPLATEID.Length>0)
			{
				try
				{
					string strSql="DELETE FROM u_reporttemplate WHERE reporttemplateid='"+StringConvert.ToSqlString(REPORTTEMPLATEID)+"'";                   
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					result=true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return result;
		}
		
		/// <summary>
		/// 根据条件删除表中记录
		/// </summary>
		/// <param name="strWhere">传入的条件字符串</param>
		/// <returns>操作的结果</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool result=false;
			try
			{
				// With no condition this deletes every row of u_reporttemplate.
				string strSql="DELETE FROM u_reporttemplate";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				result=true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return result;
		}


		/// <summary>
		/// 当业务对象已经赋值,表u_reporttemplat已经一条记录与业务对象对应时,调用此方法,更新相应数据
		/// 否则,将插入一条记录
		/// </summary>
		/// <returns>操作的结果</returns>
		public virtual bool Update() 
		{
			bool result=false;
            // A key that is not blank selects the UPDATE path; a null, empty or whitespace-only
            // key falls through to Insert, which takes a new key.
            if(REPORTTEMPLATEID!=null && REPORTTEMPLATEID.Trim().Length>0)
			{				
				string strSql="UPDATE u_reporttemplate SET ";
                if(REPORTTEMPLATEID!=null && REPORTTEMPLATEID.Trim().Length>0)
                {
                  strSql=strSql+"reporttemplateid='"+StringConvert.ToSqlString(REPORTTEMPLATEID)+"'";                
                }
                if(REPORTMODULEID!=null && REPORTMODULEID.Trim().Length>0)
			    {
				    strSql=strSql+","+"reportmoduleid='"+StringConvert.ToSqlString(REPORTMODULEID)+"'";
                }               
                if(REPORTTEMPLATENAME!=null)
			    {
				    strSql=strSql+","+"reporttemplatename='"+StringConvert.ToSqlString(REPORTTEMPLATENAME)+"'";
			    }
                // fileid, like reportmoduleid, is dropped from the SET list when blank, while the
                // remaining fields are dropped only when null. An empty reporttemplatename is
                // therefore written as '', but an empty fileid leaves the stored value in place.
                if(FILEID!=null && FILEID.Trim().Length>0)
			    {
				    strSql=strSql+","+"fileid='"+StringConvert.ToSqlString(FILEID)+"'";
                }               
                if(FILENAME!=null)
			    {
				    strSql=strSql+","+"filename='"+StringConvert.ToSqlString(FILENAME)+"'";
			    }
                if(TEMPLATETYPE!=null)
			    {
				    strSql=strSql+","+"templatetype='"+StringConvert.ToSqlString(TEMPLATETYPE)+"'";
			    }
				strSql=strSql+" WHERE reporttemplateid='"+StringConvert.ToSqlString(REPORTTEMPLATEID)+"'";
				try
				{                    
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					// True means only that no exception occurred, even if the WHERE clause matched
					// no row.
					result=true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				result=Insert();
			}                    
			return result;			
		}

		/// <summary>
		/// 批量更新传入的多条记录
		/// </summary>
		/// <param name="dv">要更新的数据集</param>
		/// <returns>操作的结果</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool result=false;
			try
			{
				// Keeps only names from ReportTemplateEnColumn.Columns that the view's table also
				// has, excluding the key, so caller columns outside that list never reach the SQL.
				ArrayList cols=new ArrayList();
				//此处判断客户端传过来的dv中,哪些列是合法的. 客户端传过来的dv中列没有和服务器交互过,因此他的列可以是任意数据库合法/非合法的
				for(int i=0;i<ReportTemplateEnColumn.Columns.Length;i++)
				{					
					//主键不再插入/更新的表中,因此先将其跳过
					if(ReportTemplateEnColumn.Columns[i]=="reporttemplateid")
						continue;
					if(dv.Table.Columns[ReportTemplateEnColumn.Columns[i]]!=null)
						cols.Add(ReportTemplateEnColumn.Columns[i]);
				}

				//数据库操作:此处需要考虑修改几条记录+插入几条记录+删除几条记录,因此,放在事务中
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//首先修改源数据集中已经变更的内容,用该方式描述数据集中需要修改的数据
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;				
				// With the ModifiedCurrent filter, the loop visits only edited rows and reads
				// their current values. Rows with a blank key are skipped.
				for(int i=0;i<dv.Count;i++)
				{
                    if(dv[i]["reporttemplateid"].ToString().Trim().Length>0)
					{
						string strSql="UPDATE u_reporttemplate SET ";
						for(int m=0;m<cols.Count;m++)
						{
							if(m>0)
								strSql=strSql+",";
							// Values that are blank after trimming become SQL null; others are
							// trimmed, passed through ToSqlString and quoted, so a filename of '
							// ' is written as filename=null.
							if(dv[i][cols[m].ToString()].ToString().Trim().Length==0)
								strSql=strSql+""+cols[m]+"=null";
							else
								strSql=strSql+""+cols[m]+"='"+StringConvert.ToSqlString(dv[i][cols[m].ToString()].ToString().Trim())+"'";
						}
						strSql=strSql+" WHERE reporttemplateid='"+StringConvert.ToSqlString(dv[i]["reporttemplateid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}		
				}
							
				//插入数据行
				dv.RowStateFilter=DataViewRowState.Added;
				if(dv.Count>0)
				{
					// Reserves as many ids as there are added rows and pairs them by index. A row
					// that already has a key keeps it, and the id reserved for it goes unused.
					string[] ids=DBAccessFactory.GetDBAccess().GetNewIds("u_reporttemplate",dv.Count);
					for(int i=0;i<dv.Count;i++)
					{
						string strSql="INSERT INTO u_reporttemplate (reporttemplateid";
						for(int m=0;m<cols.Count;m++)
						{
							strSql=strSql+","+cols[m];
						}
						if(dv[i]["reporttemplateid"].ToString().Length==0)
							dv[i]["reporttemplateid"]=ids[i];
						strSql=strSql+") VALUES ('"+StringConvert.ToSqlString(dv[i]["reporttemplateid"].ToString())+"'";
						for(int m=0;m<cols.Count;m++)
						{
							strSql=strSql+",";
							if(dv[i][cols[m].ToString()].ToString().Trim().Length==0)
								strSql=strSql+"null";
							else
								strSql=strSql+"'"+StringConvert.ToSqlString(dv[i][cols[m].ToString()].ToString())+"'";
						}						
						strSql=strSql+")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				

				//删除
				dv.RowStateFilter=DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
                    // Rows under the Deleted filter still expose their original key. A false
                    // result from Delete is turned into an exception so the catch below rolls back
                    // the whole batch.
                    IDValue=dv[i]["reporttemplateid"].ToString();
					if(!Delete())
						throw new Exception("删除记录失败");
				}

                // Commits before AcceptChanges, so the table's row states are kept whenever the
                // database work does not complete.
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                dv.Table.AcceptChanges();
				result=true;
			}
			catch(Exception e)
			{
				// Rolls back the updates, inserts and deletes done so far together, then reports
				// the error and returns false.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Applied on both success and failure, so the caller's view goes back to showing
			// current rows.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return result;
		}
		#endregion
		#region 插入用户信息
		/// <summary>
		/// 将当前对象属性值对应的一条记录插入到u_reporttemplate数据表中
		/// </summary>
		/// <returns>插入的结果</returns>
		public virtual bool Insert()
		{
			bool result=false;
			// Overwrites any existing key with NewID, which uses a preset value once or otherwise
			// fetches a new id from the database.
			REPORTTEMPLATEID=NewID;

			string strSql="INSERT INTO u_reporttemplate(";
			string strValues=") VALUES (";
            if(REPORTTEMPLATEID!=null && REPORTTEMPLATEID.Trim().Length>0)
            {
              strSql=strSql+"reporttemplateid";
              strValues=strValues+"'"+StringConvert.ToSqlString(REPORTTEMPLATEID)+"'";
            }
            // Columns and values are appended in step and joined after the last field. A blank
            // reportmoduleid or fileid, or any null field, is omitted from both lists.
            if(REPORTMODULEID!=null && REPORTMODULEID.Trim().Length>0)
			{
				strSql=strSql+","+"reportmoduleid";
				strValues=strValues+","+"'"+StringConvert.ToSqlString(REPORTMODULEID)+"'";
            }
            if(REPORTTEMPLATENAME!=null)
			{
				strSql=strSql+","+"reporttemplatename";
				strValues=strValues+","+"'"+StringConvert.ToSqlString(REPORTTEMPLATENAME)+"'";
			}
            if(FILEID!=null && FILEID.Trim().Length>0)
			{
				strSql=strSql+","+"fileid";
				strValues=strValues+","+"'"+StringConvert.ToSqlString(FILEID)+"'";
            }
            if(FILENAME!=null)
			{
				strSql=strSql+","+"filename";
				strValues=strValues+","+"'"+StringConvert.ToSqlString(FILENAME)+"'";
			}
            if(TEMPLATETYPE!=null)
			{
				strSql=strSql+","+"templatetype";
				strValues=strValues+","+"'"+StringConvert.ToSqlString(TEMPLATETYPE)+"'";
			}
			
			strSql=strSql+strValues+")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				result=true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return result;
		}

		/// <summary>
		/// 将一个数据集插入到u_reporttemplate数据表中
		/// </summary>
		/// <param name="dv">要插入的数据集</param>
		/// <returns>插入的结果</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool result=false;
			// Returns false with no database work when there is nothing to insert.
			if(dv==null || dv.Count==0)
				return false;
			try
			{
				ArrayList cols=new ArrayList();
				// Reserved before the transaction starts, one id per row in the view.
				string[] newids=DBAccessFactory.GetDBAccess().GetNewIds("u_reporttemplate",dv.Count);
				for(int i=0;i<ReportTemplateEnColumn.Columns.Length;i++)
				{					
					// The key column stays in this list, unlike in UpdateRows, so each row's key
					// is inserted along with its other values.
					if(dv.Table.Columns[ReportTemplateEnColumn.Columns[i]]!=null)
						cols.Add(ReportTemplateEnColumn.Columns[i]);
				}

				//数据库操作:此处需要考虑插入几条记录的方式,因此,暂时放在事务中
				DBAccessFactory.GetDBAccess().BeginTransaction();
							
				//插入数据行
				if(dv.Count>0)
				{
					for(int i=0;i<dv.Count;i++)
					{
						string strSql="INSERT INTO u_reporttemplate (";
						for(int m=0;m<cols.Count;m++)
						{
							if(m>0)
								strSql=strSql+",";
							strSql=strSql+cols[m];
						}
						strSql=strSql+") VALUES (";
						// A row without a key is given newids[i] before its values are read, so
						// that id is what gets written.
						if(dv[i]["reporttemplateid"]==null || dv[i]["reporttemplateid"].ToString().Length==0)
							dv[i]["reporttemplateid"]=newids[i];
						for(int m=0;m<cols.Count;m++)
						{
							if(m>0)
								strSql=strSql+",";
							if(dv[i][cols[m].ToString()].ToString().Trim().Length==0)
								strSql=strSql+"null";
							else
								strSql=strSql+"'"+StringConvert.ToSqlString(dv[i][cols[m].ToString()].ToString())+"'";
						}						
						strSql=strSql+")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}

				DBAccessFactory.GetDBAccess().EndTransaction(true);
                // Marks the rows as unchanged only after the commit succeeds.
                dv.Table.AcceptChanges();
				result=true;
			}
			catch(Exception e)
			{
				// Any failure rolls back every insert in the batch and reports the error through
				// ProcessException.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return result;
		}
		#endregion	
	}
}
