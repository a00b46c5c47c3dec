/*
 * Maps single rows of the t_pelevel table onto this object's four string fields and builds SQL
 * text for them, sending every statement through DBAccessFactory.GetDBAccess(null). Retrieve,
 * Update, Insert and Delete work on the fields, with PELEVELID as the key; the condition methods
 * append caller-supplied WHERE text. UpdateRows and InsertRows write a DataView's updates, inserts
 * and deletes inside one transaction. Errors are caught in each method, logged through the
 * FireBusinessError event and reported only as a false, -1 or null result.
 */
using   System; 
using   System.Collections; 
using   System.Data; 
using   salary.business.bi; 
using   etier.util; 
using   etier.db; 
 

namespace salary.business.bo 
{ 
/// <summary> 
/// 默认责任级别
/// </summary> 
	public class DefaultPELevelBO:DefaultPELevelBI 
	{ 
  
    private String pelevelid; 
    private String pelevelname; 
    private String pelevelvalue; 
    private String description; 
    /// <summary>
    /// The value NewID hands out once before it falls back to the database.
    /// </summary>
    private String newid;
    /// <summary>
    /// The constructor's subscription means raising this event never hits a null delegate.
    /// </summary>
    public    event   etier.business.BusinessErrorEventHandler FireBusinessError;
  
        /// <summary>
        /// 是否显示中文列名 
        /// </summary>
        private bool bChinese = true;
  
      /// <summary>
      /// 默认责任级别构造函数
      /// </summary>
        public   DefaultPELevelBO()
        {      
            // Subscribes the logging handler; ProcessException relies on it.
            FireBusinessError  +=   new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
        }


        /// <summary>
        /// Raises FireBusinessError with the error text first and the operation description second.
        /// </summary>
        protected void ProcessException(String strOperateInfo, String strErrMsg) 
        { 
            FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo)); 
        }   

        /// <summary>
        /// Writes only the error message to the log.
        /// </summary>
        protected void OnFireBusinessError(Object sender, etier.business.BusinessErrorEventArgs e) 
        { 
            etier.business.Log.AddLog(e.ErrMsg); 
        }
  
        public String PELEVELID
        {
            get { return this.pelevelid; }
            set { this.pelevelid = value; }
        }

        public String PELEVELNAME
        {
            get { return this.pelevelname; }
            set { this.pelevelname = value; }
        }

        public String PELEVELVALUE
        {
            get { return this.pelevelvalue; }
            set { this.pelevelvalue = value; }
        }

        public String DESCRIPTION
        {
            get { return this.description; }
            set { this.description = value; }
        }

        /// <summary>
        /// 是否显示中文列名 
        /// </summary>
        public bool IsShowChineseColumnName
        {
            get
            {
                return bChinese;
            }
            set
            {
                bChinese = value;
            }
        }
        /// <summary>
        /// Another name for PELEVELID; UpdateRows sets it for each deleted row so that Delete
        /// targets that row.
        /// </summary>
        public String IDValue
        {
            get
            {
                return pelevelid;
            }
            set
            {
                this.pelevelid = value;
            }
        }

        /// <summary>
        /// Reading clears a preset id, so only the first read after a set returns it; later reads
        /// request a new id for t_pelevel each time.
        /// </summary>
        public String NewID
        {
            get
            {
                if (this.newid == null)
                    return DBAccessFactory.GetDBAccess(null).GetNewId("t_pelevel");
                String returnValue = this.newid;
                this.newid = null;
                return returnValue;
            }
            set
            {
                this.newid = value;
            }
        }


        /// <summary> 
        /// 通过传入的过滤条件返回DataView
        /// </summary> 
        /// <param name="strWhere">先前的过滤条件</param> 
        public virtual DataView QueryByCondition(String strWhere)
        {
            DataView dv = null;
            try
            {
                // strWhere is pasted after WHERE as-is; for example "pelevelvalue='5'" gives ...
                // FROM t_pelevel WHERE pelevelvalue='5'.
                String strSQL = "SELECT pelevelid,pelevelname,pelevelvalue,description FROM t_pelevel";
			    
                if ((strWhere != null) && (strWhere.Length != 0))
                {
                    strSQL += (" WHERE " + strWhere);
                }
                                                                    
                // Returns null from the method when this query throws.
                dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSQL,"t_pelevel");

                // Captions are for display only; the column names are unchanged, so UpdateRows can
                // still match them.
                if (this.IsShowChineseColumnName)
                {
                    dv.Table.Columns["pelevelid"].Caption = "责任级别编号";
                    dv.Table.Columns["pelevelname"].Caption = "责任级别";
                    dv.Table.Columns["pelevelvalue"].Caption = "责任分值";
                    dv.Table.Columns["description"].Caption = "备注";
                }
            }
            catch (Exception er)
            {
                ProcessException("检索数据集失败", er.Message);
            }
            return dv;
        }
  
        /// <summary> 
        /// 如果该类有主键的话,通过主键返回一个Instance对象
        /// </summary> 
        public virtual bool Retrieve()
        {
            bool bFindResult = false;
            try
            {
                // Looks up by the current PELEVELID, which the caller sets beforehand.
                String strWhere = "SELECT pelevelid,pelevelname,pelevelvalue,description FROM t_pelevel WHERE pelevelid='" + StringConvert.ToSqlString(PELEVELID) + "'";
				
                Object[] objColumns = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strWhere);
                if (objColumns != null)
                {
                    // Fields are filled by column position, and a database NULL becomes "" rather
                    // than null.
                    this.PELEVELID = objColumns[0].ToString();
                    this.PELEVELNAME = objColumns[1].ToString();
                    this.PELEVELVALUE = objColumns[2].ToString();
                    this.DESCRIPTION = objColumns[3].ToString();
                    bFindResult = true;
                }
            }
            catch (Exception er)
            {
                ProcessException("检索单条记录失败", er.Message);
            }
            return bFindResult;
        }

/// <summary> 
        /// 通过条件返回数据库中存在的记录数
        /// </summary> 
        /// <returns>若执行过程中出现异常，则返回-1</returns> 
        public virtual int GetCountByCondition(String strWhere)
        {
            try
            {
                // For example strWhere "pelevelname='A'" gives SELECT COUNT(*) FROM t_pelevel
                // WHERE pelevelname='A'.
                String strSql = "SELECT COUNT(*) FROM t_pelevel";
                if ((strWhere != null) && (strWhere.Length != 0))
                {
                    strSql += (" WHERE " + strWhere);                
                }

                Object[] objColumns = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
                if (objColumns != null)
                {
                    return Convert.ToInt32(objColumns[0].ToString());
                }
            }
            catch (Exception er)
            {
                ProcessException("根据条件删除记录失败", er.Message);
            }
            // -1 covers both an exception and a query that returns no record.
            return (-1);
        }
  
        /// <summary> 
        /// 通过主键值删除数据库记录
        /// </summary> 
        public virtual bool Delete()
        {
            bool blnDeleteSuccess = false;
            // An empty or null key returns false and runs nothing; true does not mean a row
            // existed.
            if ((this.PELEVELID != null) && (this.PELEVELID.Length != 0))
            {
                try
                {
                    String strSQL ="DELETE FROM t_pelevel WHERE pelevelid='" + StringConvert.ToSqlString(PELEVELID) + "'";                    
                    DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
                    blnDeleteSuccess = true;
                }
                catch (Exception er)
                {
                    ProcessException("删除记录失败", er.Message);
                }
            }
            return blnDeleteSuccess;
        }

        /// <summary> 
        /// 通过条件删除数据库记录
        /// </summary> 
        /// <param name="strWhere">条件；例：“id=1”,则删除id是1的记录</param> 
        public virtual bool DeleteByCondition(String strWhere)
        {
            bool blnDeleteSuccess = false;
            try
            {
                // With no condition the statement deletes every row in t_pelevel.
                String strSQL ="DELETE FROM t_pelevel";
                if ((strWhere != null) && (strWhere.Length != 0))
                {
                    strSQL += (" WHERE " + strWhere);                
                }
                DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
                blnDeleteSuccess = true;
            }
            catch (Exception er)
            {
                ProcessException("根据条件删除记录失败", er.Message);
            }
            return blnDeleteSuccess;
        }
      
        /// <summary> 
        /// 更新一条记录,不为空的属性将被更新 
        /// 如果对象有唯一值(主键),则更新对应的一条记录，若没有。则将视为添加记录
        /// </summary> 
        public virtual bool Update()
        {
            bool blnUpdateSuccess = false;
            // A blank key sends the call to Insert instead.
            if ((this.PELEVELID != null) && (this.PELEVELID.Trim().Length != 0))
            {
                String strSQL ="UPDATE t_pelevel SET ";
                // The key always opens the SET list, so each following column begins with a comma.
                if ((this.PELEVELID != null) && (this.PELEVELID.Trim().Length != 0))                   
                {
                    strSQL += "pelevelid='" + StringConvert.ToSqlString(PELEVELID) + "'";                    
                }
                // A null name keeps the stored name, while "" overwrites it with ''.
                if (this.PELEVELNAME != null)
                {
                    strSQL += ",";
                    strSQL += "pelevelname='" + StringConvert.ToSqlString(PELEVELNAME) + "'";                    
                }
                // Unlike the other columns, a blank or whitespace-only score is also left out, so
                // the stored score is kept; for example PELEVELVALUE "  " adds nothing to the
                // statement.
                if ((this.PELEVELVALUE != null) && (this.PELEVELVALUE.Trim().Length != 0))                   
                {
                    strSQL += ",";
                    strSQL += "pelevelvalue='" + StringConvert.ToSqlString(PELEVELVALUE) + "'";                    
                }
                if (this.DESCRIPTION != null)
                {
                    strSQL += ",";
                    strSQL += "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";                    
                }

                strSQL += " WHERE pelevelid='" + StringConvert.ToSqlString(PELEVELID) + "'";
                try
                {
                    DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
                    blnUpdateSuccess = true;
                }
                catch (Exception er)
                {
                    ProcessException("更新记录失败", er.Message);
                }
            }
            else
                blnUpdateSuccess = Insert();
        
            return blnUpdateSuccess;
        }

        /// <summary> 
        /// 根据数据集自动修改数据库,包括(数据集中的新增、修改、删除)均可完成
        /// </summary> 
        /// <returns>全部修改是否成功</returns> 
        public virtual bool UpdateRows(DataView dv)
        {
            bool blnUpdateSuccess = false;
            try
            {
                // The written columns are those of PELevelEnColumn.Columns that exist in the
                // view's table.
                ArrayList arrColumns = new ArrayList();
                //初始化ArrayList
                for (int j=0;j<PELevelEnColumn.Columns.Length;j++)
                {
                    if (dv.Table.Columns[PELevelEnColumn.Columns[j]] != null)
                        arrColumns.Add(PELevelEnColumn.Columns[j]);
                }

                //开始事务
                DBAccessFactory.GetDBAccess(null).BeginTransaction();

                //根据刷新集中进行update
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
          
                String strSQL;
                // The filter limits the loop to modified rows; all three phases share one
                // transaction.
                for (int i = 0; i < dv.Count; i++)
                {
                    // Modified rows without a key produce no statement.
                    if (dv[i]["pelevelid"].ToString().Trim().Length != 0)
                    {
                        strSQL = "UPDATE t_pelevel SET ";
                        for (int j=0;j<arrColumns.Count;j++)
                        {
                            if (j>0)
                                strSQL += ",";
                            // Whitespace-only cells become null; other cells are trimmed and
                            // quoted.
                            if (dv[i][arrColumns[j].ToString()].ToString().Trim().Length == 0)
                                strSQL += arrColumns[j] + "=null";
                            else
                                strSQL += arrColumns[j] + "='" + StringConvert.ToSqlString(dv[i][arrColumns[j].ToString()].ToString().Trim()) + "'";
                        }
                        strSQL += " WHERE pelevelid='" + StringConvert.ToSqlString(dv[i]["pelevelid"].ToString()) + "'";

                        DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
                    }
                }

                //根据新增集中进行insert
                dv.RowStateFilter = DataViewRowState.Added;
          
                // The filter limits the loop to added rows.
                for (int i = 0; i < dv.Count; i++)
                {
                    strSQL = "INSERT INTO t_pelevel (";
                    for (int j=0;j<arrColumns.Count;j++)
                    {
                        if (j>0)
                            strSQL += ",";
                        strSQL += arrColumns[j];
                    }
                    strSQL += ") VALUES (";
					// Empty keys are replaced with NewID in the row itself, before the value list
					// is built.
					if (dv[i]["pelevelid"].ToString().Length == 0)
						dv[i]["pelevelid"] = NewID;

                    for (int j=0;j<arrColumns.Count;j++)
                    {
                        if (j > 0) 
                            strSQL += ",";
                        // Blank cells are written as null; the other values keep their surrounding
                        // spaces.
                        if (dv[i][arrColumns[j].ToString()].ToString().Trim().Length == 0)
                            strSQL += "null";
                        else
                            strSQL += "'" + StringConvert.ToSqlString(dv[i][arrColumns[j].ToString()].ToString()) + "'";
                    }

                    strSQL += ")";
                    
                    DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
                }
                
                //根据删除集中进行delete
                dv.RowStateFilter = DataViewRowState.Deleted;
                // Under the Deleted filter each row shows its original values, including its key.
                for (int i = 0; i < dv.Count; i++)
                {
                    // Replaces this object's own PELEVELID with the key of the row being deleted.
                    IDValue = dv[i]["pelevelid"].ToString();
                    // Delete reports failure by returning false, and the throw turns that into a
                    // rollback.
                    if (!Delete()) throw new Exception("删除记录失败");
                }
                //更改为事务Commit
                DBAccessFactory.GetDBAccess(null).EndTransaction(true);
                blnUpdateSuccess = true;
            }
            catch (Exception er)
            {
                // On any failure nothing from this call stays in the database.
                DBAccessFactory.GetDBAccess(null).EndTransaction(false);                
                ProcessException("更新多条记录失败", er.Message);
            }
            // The view's filter is reset whether the call succeeded or not.
            dv.RowStateFilter = DataViewRowState.CurrentRows;
            return blnUpdateSuccess;
        }
  
        /// <summary> 
        /// 插入一条记录 
        /// </summary> 
        /// <returns>是否插入成功</returns> 
        public virtual bool Insert()
        {
            bool blnInsertSuccess = false;
			// The key always comes from NewID, so a PELEVELID set by hand is discarded.
			PELEVELID = NewID;
            String strSQL = "INSERT INTO t_pelevel(";
            String strValues = ") VALUES (";
            // The key starts the column list, so later columns add their leading commas to both
            // lists.
            if ((this.PELEVELID != null) && (this.PELEVELID.Trim().Length != 0))
            {
                strSQL += "pelevelid";
                strValues += "'" + StringConvert.ToSqlString(PELEVELID) + "'";                
            }
            if (this.PELEVELNAME != null)
            {
                strSQL += ",";
                strValues += ",";
                strSQL += "pelevelname";
                strValues += "'" + StringConvert.ToSqlString(PELEVELNAME) + "'";                
            }
            // A blank score leaves the column out of the insert, so the database decides its
            // value.
            if ((this.PELEVELVALUE != null) && (this.PELEVELVALUE.Trim().Length != 0))
            {
                strSQL += ",";
                strValues += ",";
                strSQL += "pelevelvalue";
                strValues += "'" + StringConvert.ToSqlString(PELEVELVALUE) + "'";                
            }
            if (this.DESCRIPTION != null)
            {
                strSQL += ",";
                strValues += ",";
                strSQL += "description";
                strValues += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";                
            }

            // For example, a key and a name give INSERT INTO t_pelevel(pelevelid,pelevelname)
            // VALUES ('<id>','<name>').
            strSQL += (strValues + ")");
            try
            {
                DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
                blnInsertSuccess = true;
            }
            catch (Exception er)
            {
                ProcessException("插入记录失败", er.Message);
            }
            return blnInsertSuccess;
        }

        /// <summary> 
        /// 根据数据集自动插入数据库
        /// </summary> 
        public virtual bool InsertRows(DataView dv)
        {
            bool blnInsertSuccess = false;
            try
            {
                // Column matching is the same as in UpdateRows.
                ArrayList arrColumns = new ArrayList();
                //初始化ArrayList
                for (int j=0;j<PELevelEnColumn.Columns.Length;j++)
                {
                    if (dv.Table.Columns[PELevelEnColumn.Columns[j]] != null)
                        arrColumns.Add(PELevelEnColumn.Columns[j]);
                }

                //开始事务
                DBAccessFactory.GetDBAccess(null).BeginTransaction();

                //根据新增集中进行insert

                String strSQL;
                // Each row the view currently shows is inserted, because the filter is not changed
                // here.
                for (int i = 0; i < dv.Count; i++)
                {
                    strSQL = "INSERT INTO t_pelevel (";
                    for (int j=0;j<arrColumns.Count;j++)
                    {
                        if (j>0)
                            strSQL += ",";
                        strSQL += arrColumns[j];
                    }
                    strSQL += ") VALUES (";
                    // Empty cells come back as DBNull, whose ToString() is "", so the length test
                    // gives such rows a new key.
                    if (dv[i]["pelevelid"] == null || dv[i]["pelevelid"].ToString().Length == 0)
                        dv[i]["pelevelid"] = NewID;

                    for (int j=0;j<arrColumns.Count;j++)
                    {
                        if (j > 0) 
                            strSQL += ",";

						// Blank cells are written as null; any failure rolls back every row
						// inserted so far.
						if (dv[i][arrColumns[j].ToString()].ToString().Trim().Length == 0)
                            strSQL += "null";
                        else
                            strSQL += "'" + StringConvert.ToSqlString(dv[i][arrColumns[j].ToString()].ToString()) + "'";
                    }

                    strSQL += ")";

					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
                }
                //更改为事务Commit
                DBAccessFactory.GetDBAccess(null).EndTransaction(true);
                blnInsertSuccess = true;
            }
            catch (Exception er)
            {
                DBAccessFactory.GetDBAccess(null).EndTransaction(false);          
                ProcessException("新增多条记录失败", er.Message);
            }
            return blnInsertSuccess;
        }

    } 
}
