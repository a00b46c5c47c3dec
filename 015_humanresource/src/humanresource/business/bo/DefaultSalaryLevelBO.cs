/*
 * Maps rows of the t_salarylevel table to and from this object's string properties, and builds its
 * SQL on the connection from DBAccessFactory.GetDBAccess(null). Retrieve, Update, Insert and
 * Delete use SALARYLEVELID as the key of the current record. QueryByCondition, UpdateRows and
 * InsertRows exchange whole DataViews, and the two batch methods run between BeginTransaction and
 * EndTransaction. Failures are caught in each method and passed to ProcessException, which logs
 * the message. Callers see only a null, false or -1 result.
 */
using System;
using System.Data;
using etier.business;
using etier.db;
using etier.util;
using humanresource.business.bi;

using humanresource.business;
namespace humanresource.business.bo
{
	/// <summary>
	/// Business Object. 
	/// </summary>
	public class DefaultSalaryLevelBO : DefaultSalaryLevelBI
	{
		#region "私有变量"
	
		/// <summary>
		/// Backing fields for the column properties. A null value keeps a column out of the
		/// statements built by Update and Insert.
		/// </summary>
		private string salarylevelid;
		private string deptpositionid;
		private string salarylevelname;
		private string salary;
		private string description;
        /// <summary>
        /// A preset id that NewID returns exactly once. While it is null, NewID fetches an id from
        /// the database.
        /// </summary>
        private string newid;

		#endregion

        public event BusinessErrorEventHandler FireBusinessError;
        private bool bChinese = true;
   
       /// <summary>
       /// Attaching the logging handler here gives FireBusinessError a subscriber before any method
       /// can raise it.
       /// </summary>
       public  DefaultSalaryLevelBO()
        {
            FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
        }
        /// <summary>
        /// Reached from every catch block in this class. The error text goes first and the
        /// operation description second.
        /// </summary>
        protected void ProcessException(string strOperateInfo,string strErrMsg)
        {
            FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
        }

        /// <summary>
        /// Only the error message is logged.
        /// </summary>
        protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
        {
            etier.business.Log.AddLog(e.ErrMsg);
        }
        #region "属性"

		public System.String SALARYLEVELID{
			get{ return salarylevelid; }
			set{ salarylevelid = value; }
		}

		public System.String DEPTPOSITIONID{
			get{ return deptpositionid; }
			set{ deptpositionid = value; }
		}

		public System.String SALARYLEVELNAME{
			get{ return salarylevelname; }
			set{ salarylevelname = value; }
		}

		public System.String SALARY{
			get{ return salary; }
			set{ salary = value; }
		}

		public System.String DESCRIPTION{
			get{ return description; }
			set{ description = value; }
		}

		#endregion

        /// <summary>
        /// Defaults to true, which makes QueryByCondition set Chinese captions.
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
		/// Shares the salarylevelid field with SALARYLEVELID. UpdateRows sets it before each call
		/// to Delete.
		/// </summary>
		public string IDValue
		{
			get
			{ 
                return salarylevelid;
			}
			set
			{ 
                salarylevelid = value;
			}
		}
		
		//得到新ID
		public string NewID
		{
			get
			{
				// Example: after NewID = "S1", one read returns "S1", and every later read calls
				// GetNewId("t_salarylevel").
				if(newid == null)
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_salarylevel");
				}
				string myNewId = newid;
				newid = null;
				return myNewId;
			}
            set
            {
                newid = value;
            }
		}


		#region "公共方法"
		/// <summary>
		/// 根据条件查询记录，返回DataView.
		/// </summary>
	
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView DV = null;
			try
			{
				string Sql = "SELECT salarylevelid,deptpositionid,salarylevelname,salary,description FROM t_salarylevel";
    		    // A null or empty condition selects every row. Otherwise the condition follows
    		    // WHERE as given.
    		    if(strWhere != null && strWhere.Length != 0)
			    {
				    Sql += " WHERE " + strWhere;
			    }
			    DV = DBAccessFactory.GetDBAccess(null).QueryDataView(Sql,"t_salarylevel");
                // Sets display captions only. The English column names stay usable as indexers.
                if(IsShowChineseColumnName)
                { 
				DV.Table.Columns["salarylevelid"].Caption = "薪级编号";
				DV.Table.Columns["deptpositionid"].Caption = "部门职务编号";
				DV.Table.Columns["salarylevelname"].Caption = "薪级名称";
				DV.Table.Columns["salary"].Caption = "工资额";
				DV.Table.Columns["description"].Caption = "备注";
                }
			}		
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message );
			}
			return DV;
		}

		/// <summary>
		/// 根据编号查询一条记录.
		/// </summary>
		public virtual bool Retrieve()
		{
		    bool ReturnValue = false;
			try
			{
				// Uses the SALARYLEVELID already set on the object as the key.
				string Sql = "SELECT salarylevelid,deptpositionid,salarylevelname,salary,description FROM t_salarylevel WHERE salarylevelid='" + StringConvert.ToSqlString(SALARYLEVELID) + "'";
				object[] obj = DBAccessFactory.GetDBAccess(null).QueryOneRecord(Sql);
				// No row leaves the properties unchanged and returns false.
				if(obj != null)
				{
					// A database NULL becomes "", so the properties are non-null after a
					// successful read.
					SALARYLEVELID = obj[0].ToString();
					DEPTPOSITIONID = obj[1].ToString();
					SALARYLEVELNAME = obj[2].ToString();
					SALARY = obj[3].ToString();
					DESCRIPTION = obj[4].ToString();
					ReturnValue = true;
				}
			}		
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message );
			}
			return ReturnValue;
		}

		/// <summary>
		/// 根据条件查询所有记录数.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string Sql = "SELECT COUNT(*) FROM t_salarylevel";
    		    if(strWhere != null && strWhere.Length != 0)
			    {
				    Sql += " WHERE " + strWhere;
			    }
				object[] obj = DBAccessFactory.GetDBAccess(null).QueryOneRecord(Sql);
			    if(obj != null)
                {
				    // On a query error or a missing row, the method falls through to -1, never 0.
				    return Convert.ToInt32(obj[0].ToString());
                }
            }		
			catch(Exception e)
			{
				ProcessException("根据条件查询记录数失败",e.Message );
			}
			return -1;
		}
		
		/// <summary>
		/// 根据编号删除一条记录.
		/// </summary>
		public virtual bool Delete()
		{
		    bool ReturnValue = false;
            // A null or empty id skips the DELETE and returns false.
            if(SALARYLEVELID != null && SALARYLEVELID.Length != 0)
            {
    	        try
    	        {
    		        string Sql = "DELETE FROM t_salarylevel WHERE salarylevelid='" + StringConvert.ToSqlString(SALARYLEVELID) + "'";
                    DBAccessFactory.GetDBAccess(null).ExecNonQuery(Sql);
                    ReturnValue = true;
    	        }		
    	        catch(Exception e)
    	        {
    		        ProcessException("删除记录失败",e.Message);
    	        }
            }
            return ReturnValue;
		}

		/// <summary>
		/// 根据条件删除记录.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
		    bool ReturnValue = false;
		    try
		    {
			    // A blank condition deletes every row.
			    string Sql = "DELETE FROM t_salarylevel";
    		    if(strWhere != null && strWhere.Length != 0)
			    {
				    Sql += " WHERE " + strWhere;
			    }
			    DBAccessFactory.GetDBAccess(null).ExecNonQuery(Sql);
                ReturnValue = true;
		    }		
		    catch(Exception e)
		    {
			    ProcessException("根据条件删除记录失败",e.Message);
            }
            return ReturnValue;
		}
		
		/// <summary>
		/// 更新一条数据，如果编号在数据库中不存在，则插入一条记录；否则，更新相应记录.
		/// </summary>
		public virtual bool Update()
		{
		    bool ReturnValue = false;
            // A non-blank id always issues an UPDATE, and a blank one inserts instead. No check is
            // made whether the row exists.
            if(SALARYLEVELID != null && SALARYLEVELID.Trim().Length != 0)
            {
    	        //构造更新语句
    	        string Sql = "UPDATE t_salarylevel SET ";
                // This repeats the outer test and so is always true. The key leads the SET list so
                // that later columns can each add a leading comma.
                if(SALARYLEVELID != null && SALARYLEVELID.Trim().Length !=0)
                {
                    Sql += "salarylevelid='" + StringConvert.ToSqlString(SALARYLEVELID) + "'";
                }
                if(DEPTPOSITIONID != null) 
                {
                    Sql +=(",");
                    Sql += "deptpositionid='" + StringConvert.ToSqlString(DEPTPOSITIONID) + "'";
                }
                if(SALARYLEVELNAME != null) 
                {
                    Sql +=(",");
                    Sql += "salarylevelname='" + StringConvert.ToSqlString(SALARYLEVELNAME) + "'";
                }
                // SALARY is written only when non-blank, while the other fields are written
                // whenever they are non-null.
                if(SALARY != null && SALARY.Trim().Length !=0)
                {
                    Sql +=(",");
                    Sql += "salary='" + StringConvert.ToSqlString(SALARY) + "'";
                }
                if(DESCRIPTION != null) 
                {
                    Sql +=(",");
                    Sql += "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
                }
    	        Sql += " WHERE salarylevelid='" + StringConvert.ToSqlString(SALARYLEVELID) + "'";

    	        //执行更新
    	        try
    	        {
    		        DBAccessFactory.GetDBAccess(null).ExecNonQuery(Sql);
                    ReturnValue = true;
    	        }		
    	        catch(Exception e)
    	        {
    		        ProcessException("更新记录失败",e.Message);
    	        }
            }
            else
            {
                // Insert takes its id from NewID.
                ReturnValue = Insert();
            }
            return ReturnValue;

		}

		/// <summary>
		/// 更新数据集，数据集中被修改、删除、新增的数据将反映到数据库中.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
		     bool ReturnValue = false;
             try
             {
                 System.Collections.ArrayList columns = new System.Collections.ArrayList();
                 int i;
                 // Unlike the rule-document version, the key column is kept here. Each UPDATE
                 // therefore also sets salarylevelid to the same value used in its WHERE clause.
                 for(i = 0;i<SalaryLevelEnColumn.Columns.Length;i++)
                 {
                     if(dv.Table.Columns[SalaryLevelEnColumn.Columns[i]] != null)
                         columns.Add(SalaryLevelEnColumn.Columns[i]);
                 }

                DBAccessFactory.GetDBAccess(null).BeginTransaction();

                string Sql;

                // Modified rows are sent first, using their current values.
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                int r;
                for(r=0;r<dv.Count;r++)
                {
                    // A blank key cannot be matched in WHERE, so that row is skipped.
                    if(dv[r]["salarylevelid"].ToString().Trim().Length != 0)
                    {
                        //构造数据库操作语句
                        Sql = "UPDATE t_salarylevel SET ";
                        int j;
                        for(j = 0;j<columns.Count;j++)
                        {
                            if(j>0)
                                Sql +=(",");
                            
                            // A blank cell is written as null, and other values are trimmed.
                            if(dv[r][columns[j].ToString()].ToString().Trim().Length == 0)
                            Sql += columns[j] + "=null" ;
                            else
                            Sql += columns[j] + "='" + StringConvert.ToSqlString(dv[r][columns[j].ToString()].ToString().Trim()) + "'" ;

                        }
                        Sql += " WHERE salarylevelid='" + StringConvert.ToSqlString(dv[r]["salarylevelid"].ToString()) 
                            + "'";
                        //更新数据库表
                        DBAccessFactory.GetDBAccess(null).ExecNonQuery(Sql);
                    }

                }

                // Added rows are inserted next, with every known column that the table has.
                dv.RowStateFilter = DataViewRowState.Added;
                for(r=0;r<dv.Count;r++)
                {
                    //构造数据库操作语句
                    Sql = "INSERT INTO t_salarylevel (";
                    int j;
                    for(j = 0;j<columns.Count;j++)
                    {
                        if(j>0)
                            Sql +=(",");
                        Sql += columns[j];
                    }
                    Sql += ") VALUES (";
                    // Each blank key reads NewID separately. Example: with NewID preset to "S1"
                    // and two blank rows, the first row gets "S1" and the second gets an id from
                    // GetNewId.
                    if(dv[r]["salarylevelid"].ToString().Length == 0)
                    {
                        dv[r]["salarylevelid"] = NewID;
                    }
                    for (j = 0; j < columns.Count; j++)
                    {
                        if (j > 0)
                            Sql += ",";

                        if (dv[r][columns[j].ToString()].ToString().Trim().Length == 0)
                        Sql += "null";
                        else
                        Sql += "'" + StringConvert.ToSqlString(dv[r][columns[j].ToString()].ToString()) + "'";
                    }
                    Sql +=")";
                    //更新数据库表
                    DBAccessFactory.GetDBAccess(null).ExecNonQuery(Sql);
                }

                // Deleted rows are handled last, and their keys come from the original row
                // version.
                dv.RowStateFilter = DataViewRowState.Deleted;
                for(r=0;r<dv.Count;r++)
                {
                    IDValue = dv[r]["salarylevelid"].ToString();
                    // Delete swallows its own exceptions. This throw is what reaches the outer
                    // catch and rolls the transaction back.
                    if(!this.Delete()) throw new Exception("删除记录失败");
                }

                // Commits the transaction. The row states are not accepted here, so the view keeps
                // its Added, Modified and Deleted marks after the call.
                DBAccessFactory.GetDBAccess(null).EndTransaction(true);

                ReturnValue = true;

             }
             catch(Exception e)
             {
                 // On any failure, the transaction is ended with false and the method returns
                 // false.
                 DBAccessFactory.GetDBAccess(null).EndTransaction(false);
                 ProcessException("更新多条记录失败",e.Message);
             }
             // Resets the filter in every case, so the caller's view shows current rows again.
             dv.RowStateFilter = DataViewRowState.CurrentRows;
             return ReturnValue;
		}
		
		/// <summary>
		/// 插入一条记录.
		/// </summary>
		public virtual bool Insert()
		{
		     bool ReturnValue = false;
             // Replaces any id already on the object with the next NewID value.
             SALARYLEVELID = NewID;
             string Sql = "INSERT INTO t_salarylevel(";
             string sqlValue = ") VALUES (";
             // Column and value lists grow in step, and each later field prefixes a comma to both.
             if(SALARYLEVELID != null  && SALARYLEVELID.Trim().Length !=0)
             {
    	        Sql += "salarylevelid";
                sqlValue += "'" + StringConvert.ToSqlString(SALARYLEVELID) + "'";
             }
             if(DEPTPOSITIONID != null)
             {
    	        Sql +=(",");
                sqlValue +=(",");
                
    	        Sql += "deptpositionid";
                sqlValue += "'" + StringConvert.ToSqlString(DEPTPOSITIONID) + "'";
             }
             if(SALARYLEVELNAME != null)
             {
    	        Sql +=(",");
                sqlValue +=(",");
                
    	        Sql += "salarylevelname";
                sqlValue += "'" + StringConvert.ToSqlString(SALARYLEVELNAME) + "'";
             }
             // A blank salary is omitted, matching Update.
             if(SALARY != null && SALARY.Trim().Length !=0)
             {
    	        Sql +=(",");
                sqlValue +=(",");
                
    	        Sql += "salary";
                sqlValue += "'" + StringConvert.ToSqlString(SALARY) + "'";
             }
             if(DESCRIPTION != null)
             {
    	        Sql +=(",");
                sqlValue +=(",");
                
    	        Sql += "description";
                sqlValue += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
             }
             Sql += sqlValue + ")";

             //执行插入

             try
             {
                 DBAccessFactory.GetDBAccess(null).ExecNonQuery(Sql);
                 ReturnValue = true;
             }		
             catch(Exception e)
             {
                ProcessException("插入记录失败",e.Message );
             }
             return ReturnValue;
		}
		
		/// <summary>
		/// 插入数据集中的数据.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
            bool ReturnValue = false;

            try
            {
                System.Collections.ArrayList columns = new System.Collections.ArrayList();
                // Keeps the known columns, including the key, that the view's table contains.
                for(int j = 0;j<SalaryLevelEnColumn.Columns.Length;j++)
                {
                    if(dv.Table.Columns[SalaryLevelEnColumn.Columns[j]] != null)
                    columns.Add(SalaryLevelEnColumn.Columns[j]);
                }

                DBAccessFactory.GetDBAccess(null).BeginTransaction();

                // Walks the view under its current filter and inserts every row it shows, whatever
                // the row's state.
                for(int i = 0;i<dv.Count;i++)
                {
                    string Sql = "INSERT INTO t_salarylevel (";
                    for(int j = 0;j<columns.Count;j++)
                    {
                        if(j>0)
                            Sql +=(",");
                        Sql += columns[j];
                    }
                    Sql += ") VALUES (";
                    // Blank keys get an id from NewID, which is read once per row. The id is
                    // written back into the caller's row.
                    if(dv[i]["salarylevelid"] == null || dv[i]["salarylevelid"].ToString().Length == 0)
                    {
                        dv[i]["salarylevelid"] = NewID;
                    }
                    for (int j = 0; j < columns.Count; j++)
                    {
                        if (j > 0)
                            Sql += ",";

                        // Blank cells are inserted as null, and other values are inserted
                        // untrimmed.
                        if (dv[i][columns[j].ToString()].ToString().Trim().Length == 0)
                        Sql += "null";
                        else
                        Sql += "'" + StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) + "'";
                    }
                    Sql +=")";
        
                    DBAccessFactory.GetDBAccess(null).ExecNonQuery(Sql);
                }

                // Commits all inserts together, and the row states are left as they were.
                DBAccessFactory.GetDBAccess(null).EndTransaction(true);

                ReturnValue = true;
            }
            catch(Exception e)
            {
                 DBAccessFactory.GetDBAccess(null).EndTransaction(false);
                 ProcessException("新增多条记录失败",e.Message);
            }
            return ReturnValue;
		}
	
		#endregion

	}
}
