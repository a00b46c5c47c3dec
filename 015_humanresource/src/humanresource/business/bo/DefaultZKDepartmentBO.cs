/*
 * Reads and writes rows of the DEPARTMENTS table (DEPTID, DEPTNAME, SUPDEPTID) by building SQL
 * text and sending it through the shared ABusinessParams.BusinessParams.BeldeViaDBAccess object.
 * The three properties hold one row. Retrieve, Update, Insert and Delete act on the row keyed by
 * DEPTID, while the condition methods take a caller-written WHERE clause. UpdateRows and
 * InsertRows push a DataView's pending changes inside one transaction. Each method catches its own
 * exceptions and passes them to ProcessException, which raises FireBusinessError so the message is
 * logged; callers see failure only as false, null or -1.
 */
using System;
using System.Collections;

using humanresource.business.bi;
using etier.business.common;
using etier.util;



namespace humanresource.business.bo
{
	#region Summary description for ZKDepartmentBO.

	public class DefaultZKDepartmentBO: DefaultZKDepartmentBI
	{
		private string deptid;
		private string deptname;
		private string supdeptid;
		/// <summary>
		/// One-shot id: a value set through NewID is handed out by the next get and then cleared.
		/// </summary>
		private string newid=null;
				public event etier.business.BusinessErrorEventHandler FireBusinessError;
		private bool bChinese=true;
		public DefaultZKDepartmentBO()
		{
			// Subscribing the object's own logging handler gives the event at least one handler,
			// so ProcessException can invoke it and every caught error reaches the log.
			this.FireBusinessError +=new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
		}

		protected void ProcessException( string strOperateInfo, string strErrMsg)
		{
			// The error message goes into the event args first and the operation text second.
			this.FireBusinessError(this,new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}
		//属性
		#region Property Access Methods
	
		/// <summary>
		/// Gets or sets the DEPTID value.
		/// </summary>
		public string DEPTID
		{
			set { this.deptid=value;}
			get{return this.deptid;}
		}	
	
		/// <summary>
		/// Gets or sets the DEPTNAME value.
		/// </summary>
		public string DEPTNAME
		{
			set { this.deptname=value;}
			get{return this.deptname;}
		}	
	
		/// <summary>
		/// Gets or sets the SUPDEPTID value.
		/// </summary>
		public string SUPDEPTID
		{
			set { this.supdeptid=value;}
			get{return this.supdeptid;}
		}	
		/// <summary>
		/// Gets or sets m_bChinese value.
		/// </summary>
		public bool IsShowChineseColumnName
		{
			set {this.bChinese=value;}
			get {return bChinese;}
		}		
	
		#endregion Property Access Methods
		
		#region BusinessInterface 成员

		public string IDValue
		{
			get	{return this.DEPTID;}
			set	{this.DEPTID=value;}
		}
		#endregion

		#region DefaultZKDepartmentBI 成员

		public virtual string NewID
		{
			get
			{
				// With no preset id a fresh one is fetched on every get. Example: after
				// NewID="D9", the first get returns "D9" and resets the field, and the second get
				// calls GetNewId("DEPARTMENTS").
				if(this.newid==null)
				{
					return ABusinessParams.BusinessParams.BeldeViaDBAccess.GetNewId("DEPARTMENTS");
				}
				string strNewid=this.newid;
				this.newid=null;
				return strNewid;
			}
			set
			{
				this.newid=value;
			}
		}

		public virtual System.Data.DataView QueryByCondition(string strWhere)
		{
			System.Data.DataView dv=null;
			try
			{
								string strSql="SELECT DEPTID,DEPTNAME,SUPDEPTID FROM DEPARTMENTS";
				// A null or empty condition selects every row. Otherwise the text is appended
				// verbatim, so it must be a valid SQL condition.
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSql=strSql+ " WHERE " + strWhere;
				}
				dv=ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryDataView(strSql,"DEPARTMENTS");
				// The captions are set only when the flag is true, and they are set to the column
				// names themselves.
				if(this.IsShowChineseColumnName)
				{
					dv.Table.Columns["DEPTID"].Caption="DEPTID";
					dv.Table.Columns["DEPTNAME"].Caption="DEPTNAME";
					dv.Table.Columns["SUPDEPTID"].Caption="SUPDEPTID";
				}
			}
			catch(Exception e)
			{
				// On failure dv is still null, so callers must check for null before use.
				this.ProcessException("检索数据集失败",e.Message);				
			}
			return dv;
		}
		
		public virtual bool Retrieve()
		{
			bool ret=false;
			try
			{
								string strSql="SELECT DEPTID,DEPTNAME,SUPDEPTID FROM DEPARTMENTS WHERE DEPTID='" + StringConvert.ToSqlString(this.DEPTID) + "'";
				object [] obj=ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryOneRecord(strSql);
				// A null result means no row matched; the fields are left unchanged and false is
				// returned. The obj indexes follow the SELECT column order.
				if(obj!=null)
				{
					this.DEPTID=obj[0].ToString();
					this.DEPTNAME=obj[1].ToString();
					this.SUPDEPTID=obj[2].ToString();
					ret=true;
				}
			}
			catch(Exception e)
			{
				this.ProcessException("检索单条记录失败",e.Message);	
			}
			return ret;
		}
		//获取满足条件的记录数量
		public virtual int GetCountByCondition(string strWhere)
		{        
			try
			{
                string strSql="SELECT COUNT(*) FROM DEPARTMENTS";
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSql=strSql+ " WHERE " + strWhere;
				}
				object [] obj=ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryOneRecord(strSql);
				if(obj!=null)
				{
					// The count is read from the first column. -1 signals no record or an error,
					// which keeps it distinct from a real count of 0.
					return Convert.ToInt32(obj[0].ToString());
				}
			}
			catch(Exception e)
			{
				this.ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}
		/// 删除当前对象对应的记录
		public virtual bool Delete()
		{
			bool ret=false;
            // A null or empty DEPTID runs no statement and returns false. Otherwise true only
            // means the statement raised no exception.
            if(this.DEPTID!=null && this.DEPTID.Length!=0)
            {
                try
                {                    
										string strSql="DELETE FROM DEPARTMENTS WHERE DEPTID='" + StringConvert.ToSqlString(this.DEPTID) + "'";
					ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
                    ret=true;
                }
                catch(Exception e)
                {
                    this.ProcessException("删除记录失败",e.Message);
                }
            }
            return ret;
		}
		//根据条件删除相应的记录
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool ret=false;
			try
			{				
				// An empty condition deletes every row in the table.
				string strSql="DELETE FROM DEPARTMENTS";
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSql=strSql+ " WHERE " + strWhere;
				}
                ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
				ret=true;
			}
			catch(Exception e)
			{
				this.ProcessException("根据条件删除记录失败",e.Message);
			}
			return ret;
		}
		/// 更新当前对象对应的记录，如果该对象不存在，则插入一条新记录
		public virtual bool Update()
		{
			bool ret=false;
				// A blank DEPTID falls through to Insert, which assigns a fresh id.
				if(this.DEPTID!=null && this.DEPTID.Trim().Length!=0)
				{
					string strSql="UPDATE DEPARTMENTS SET " ;
					if(DEPTID!=null && DEPTID.Trim().Length!=0)
					{	
						// SET always starts with DEPTID set to itself, so each later field can be
						// prefixed with a comma. A null DEPTNAME is skipped but an empty one is
						// written as ''. A blank SUPDEPTID is skipped, so this method cannot clear
						// it. Example: "D1", "Sales", "" gives UPDATE DEPARTMENTS SET
						// DEPTID='D1',DEPTNAME='Sales' WHERE DEPTID='D1'.
						strSql=strSql + "DEPTID='" + StringConvert.ToSqlString(DEPTID) + "'";
					}
					if(DEPTNAME!=null)
					{	
				strSql+=",";
						strSql=strSql + "DEPTNAME='" + StringConvert.ToSqlString(DEPTNAME) + "'";
					}
					if(SUPDEPTID!=null && SUPDEPTID.Trim().Length!=0)
					{	
				strSql+=",";
						strSql=strSql + "SUPDEPTID='" + StringConvert.ToSqlString(SUPDEPTID) + "'";
					}
					strSql=strSql +  " WHERE DEPTID='" + StringConvert.ToSqlString(this.DEPTID) + "'";
					try
					{
						ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
						ret=true;
					}
					catch(Exception e)
					{
						this.ProcessException("更新记录失败",e.Message);					
					}
				}
				else
				{
					ret=this.Insert();				
				}
			return ret;
		}
		//更新数据集(dv)中状态等于(DataViewRowState.ModifiedCurrent)的记录
		public virtual bool UpdateRows(System.Data.DataView dv)
		{
			bool ret=false;
			try
			{				
				//找出数据集中与表同名的字段
				ArrayList arrColumns=new ArrayList();
				// Only names from ZKDepartmentEnColumn.Columns that also exist in the view's table
				// take part. Other columns in the view are ignored.
				for(int i=0;i<ZKDepartmentEnColumn.Columns.Length;i++)
				{
				  if(dv.Table.Columns[ZKDepartmentEnColumn.Columns[i]]!=null)
				  {
					  arrColumns.Add(ZKDepartmentEnColumn.Columns[i]);
				  }
				}

				// The update, insert and delete passes share one transaction, and any exception
				// rolls all of them back in the catch.
				ABusinessParams.BusinessParams.BeldeViaDBAccess.BeginTransaction();
				//变化的记录
						dv.RowStateFilter=System.Data.DataViewRowState.ModifiedCurrent;
						for(int i=0;i<dv.Count;i++)
						{
                            // Modified rows with a blank DEPTID are skipped, since they cannot be
                            // matched.
                            if(dv[i]["DEPTID"].ToString().Trim().Length==0)
                            {
                                continue;
                            }
							string strSql="UPDATE DEPARTMENTS SET ";
							for(int j=0;j<arrColumns.Count;j++)
							{
								if(j>0)
								{
									strSql+=",";
								}
								// Blank values become SQL null. Update values are trimmed, unlike
								// the insert values below.
								if(dv[i][arrColumns[j].ToString()].ToString().Trim().Length==0)
								{
									strSql+=arrColumns[j] + "=null";
								}
								else
								{
									strSql+=arrColumns[j] + "='" + StringConvert.ToSqlString(dv[i][arrColumns[j].ToString()].ToString().Trim()) + "'";
								}
							}
							strSql+=" WHERE DEPTID='" + StringConvert.ToSqlString(dv[i]["DEPTID"].ToString()) + "'"; 
							ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
						}
						//新增的记录
				dv.RowStateFilter=System.Data.DataViewRowState.Added;
						for(int i=0;i<dv.Count;i++)
						{
							string strSql="INSERT INTO DEPARTMENTS (";
							for(int j=0;j<arrColumns.Count;j++)
							{
								if(j>0)
								{
									strSql+=",";
								}
								strSql+=arrColumns[j] ;
							}
							strSql+=") VALUES (";
                            if(dv[i]["DEPTID"].ToString().Length==0)
                            {
                                dv[i]["DEPTID"]=NewID;
                            }
							for(int j=0;j<arrColumns.Count;j++)
							{
								if(j>0) 
								{
									strSql+=",";
								}
								if(dv[i][arrColumns[j].ToString()].ToString().Trim().Length==0)
								{
									strSql+="null" ;
								}
								else
								{
									strSql+="'" + StringConvert.ToSqlString(dv[i][arrColumns[j].ToString()].ToString()) +"'" ;
								}
							}
							strSql+=")";
							ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
						}
						//被标识为删除的记录
				dv.RowStateFilter=System.Data.DataViewRowState.Deleted;
						for(int i=0;i<dv.Count;i++)
						{
						  this.IDValue = dv[i]["DEPTID"].ToString();
						  if(!this.Delete()) throw new Exception("删除记录失败");  
						}

				// Changes are accepted only after the commit, so the rows are no longer pending
				// and a later call won't resend them. After a rollback they stay pending for a
				// retry.
				ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(true);
				dv.Table.AcceptChanges();
				ret=true;
			}
			catch(Exception e)
			{
				ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(false);
				this.ProcessException("更新多条记录失败",e.Message);	
			}
            // The filter is reset to CurrentRows whether the batch succeeded or failed.
            dv.RowStateFilter = System.Data.DataViewRowState.CurrentRows;
			return ret;
		}
		//插入记录
		public virtual bool Insert()
		{
			bool ret=false;
			// Any DEPTID set earlier is always replaced. Use the NewID setter to insert under a
			// chosen id.
			this.DEPTID=this.NewID;
						string strSql="INSERT INTO DEPARTMENTS(";
			string strValues=") VALUES (";
			// The column list and the value list are built in parallel, in the same order.
			if(DEPTID!=null && DEPTID.Trim().Length!=0)
			{	
				strSql+="DEPTID";
				strValues=strValues + "'" + StringConvert.ToSqlString(DEPTID) + "'";
			}
			if(DEPTNAME!=null)
			{	
				strSql+=",";
				strValues+=",";
				strSql+="DEPTNAME";
				strValues=strValues + "'" + StringConvert.ToSqlString(DEPTNAME) + "'";
			}
			if(SUPDEPTID!=null && SUPDEPTID.Trim().Length!=0)
			{	
				strSql+=",";
				strValues+=",";
				strSql+="SUPDEPTID";
				strValues=strValues + "'" + StringConvert.ToSqlString(SUPDEPTID) + "'";
			}
			strSql=strSql + strValues+")";
			try
			{
				ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
				ret=true;
			}
			catch(Exception e)
			{
				this.ProcessException("插入记录失败",e.Message);			
			}
			return ret;
		}
		//插入多条记录
		public virtual bool InsertRows(System.Data.DataView dv)
		{
			bool ret=false;
			try
			{				
				//找出数据集中与表同名的字段
				ArrayList arrColumns=new ArrayList();
				for(int i=0;i<ZKDepartmentEnColumn.Columns.Length;i++)
				{
				  if(dv.Table.Columns[ZKDepartmentEnColumn.Columns[i]]!=null)
				  {
					  arrColumns.Add(ZKDepartmentEnColumn.Columns[i]);
				  }
				}

				ABusinessParams.BusinessParams.BeldeViaDBAccess.BeginTransaction();
				//新增的记录
						for(int i=0;i<dv.Count;i++)
						{
							string strSql="INSERT INTO DEPARTMENTS (";
							for(int j=0;j<arrColumns.Count;j++)
							{
								if(j>0)
								{
									strSql+=",";
								}
								strSql+=arrColumns[j] ;
							}
							strSql+=") VALUES (";
                            // A DBNull DEPTID also counts as empty, because its ToString gives an
                            // empty string.
                            if(dv[i]["DEPTID"]==null || dv[i]["DEPTID"].ToString().Length==0)
                            {
                                dv[i]["DEPTID"]=NewID;
                            }
							for(int j=0;j<arrColumns.Count;j++)
							{
								if(j>0) 
								{
									strSql+=",";
								}
								if(dv[i][arrColumns[j].ToString()].ToString().Trim().Length==0)
								{
									strSql+="null" ;
								}
								else
								{
									strSql+="'" + StringConvert.ToSqlString(dv[i][arrColumns[j].ToString()].ToString()) +"'" ;
								}
							}
							strSql+=")";
							ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
						}
				ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(true);
				// AcceptChanges applies to the whole table, including rows outside the view's
				// filter.
				dv.Table.AcceptChanges();
				ret=true;
			}
			catch(Exception e)
			{
				ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(false);
				this.ProcessException("新增多条记录失败",e.Message);	
			}
			return ret;
		}
		#endregion
	}

	#endregion
}
