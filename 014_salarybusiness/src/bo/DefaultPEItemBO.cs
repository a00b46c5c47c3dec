/*
 * Maps single rows of the t_peitem table onto this object's string fields and reads and writes
 * them with SQL text it builds itself, sending every statement through
 * DBAccessFactory.GetDBAccess(null). Retrieve, Update, Insert and Delete work on the fields, with
 * PEITEMID as the key; QueryByCondition, GetCountByCondition and DeleteByCondition add a caller's
 * WHERE text to fixed statements. UpdateRows and InsertRows turn the changed rows of a DataView
 * into statements inside one transaction. Each method catches its own exception, reports it
 * through ProcessException and returns false, -1 or null, so callers must check the return value.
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
/// 默认考核项目定义
/// </summary> 
	public class DefaultPEItemBO:DefaultPEItemBI 
	{ 
  
    private String peitemid; 
    private String itemcode; 
    private String itemname; 
    private String itemclass; 
    private String description; 
    private String displayformular; 
    private String dbformular; 
    /// <summary>
    /// A one-shot id for NewID to hand out; it is cleared after it is read once.
    /// </summary>
    private String newid;
    /// <summary>
    /// The constructor attaches OnFireBusinessError, so the handler list is not empty when
    /// ProcessException raises the event; other handlers can be added beside it.
    /// </summary>
    public    event   etier.business.BusinessErrorEventHandler FireBusinessError;
  
        /// <summary>
        /// 是否显示中文列名 
        /// </summary>
        private bool bChinese = true;
  
      /// <summary>
      /// 默认考核项目定义构造函数
      /// </summary>
        public   DefaultPEItemBO()
        {      
            // Without this subscription ProcessException would invoke a null delegate and throw
            // inside the catch blocks that call it.
            FireBusinessError  +=   new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
        }


        /// <summary>
        /// Called from each catch block; the error text goes first and the operation text second
        /// into the event arguments.
        /// </summary>
        protected void ProcessException(String strOperateInfo, String strErrMsg) 
        { 
            FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo)); 
        }   

        /// <summary>
        /// Logs only the error message, not the operation description.
        /// </summary>
        protected void OnFireBusinessError(Object sender, etier.business.BusinessErrorEventArgs e) 
        { 
            etier.business.Log.AddLog(e.ErrMsg); 
        }
  
        public String PEITEMID
        {
            get { return this.peitemid; }
            set { this.peitemid = value; }
        }

        public String ITEMCODE
        {
            get { return this.itemcode; }
            set { this.itemcode = value; }
        }

        public String ITEMNAME
        {
            get { return this.itemname; }
            set { this.itemname = value; }
        }

        public String ITEMCLASS
        {
            get { return this.itemclass; }
            set { this.itemclass = value; }
        }

        public String DESCRIPTION
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public String DISPLAYFORMULAR
        {
            get { return this.displayformular; }
            set { this.displayformular = value; }
        }

        public String DBFORMULAR
        {
            get { return this.dbformular; }
            set { this.dbformular = value; }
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
        /// The same field as PEITEMID; UpdateRows sets it to each deleted row's key before it calls
        /// Delete.
        /// </summary>
        public String IDValue
        {
            get
            {
                return peitemid;
            }
            set
            {
                this.peitemid = value;
            }
        }

        /// <summary>
        /// If NewID has been set, the first read returns that value and clears it, so each later
        /// read asks the database for a new id for t_peitem.
        /// </summary>
        public String NewID
        {
            get
            {
                // No preset id: a fresh key is requested, and it is not cached here.
                if (this.newid == null)
                    return DBAccessFactory.GetDBAccess(null).GetNewId("t_peitem");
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
                // strWhere is raw SQL appended after WHERE; for example "itemclass='1'" yields ...
                // FROM t_peitem WHERE itemclass='1'. Null or empty means no filter.
                String strSQL = "SELECT peitemid,itemcode,itemname,itemclass,description,displayformular,dbformular FROM t_peitem";
                if ((strWhere != null) && (strWhere.Length != 0))
                {
                    strSQL += (" WHERE " + strWhere);
                }                            
                // If this call throws, dv stays null and the method returns null.
                dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSQL,"t_peitem");

                // Only Caption changes; column names stay the English ones that UpdateRows and
                // InsertRows match against.
                if (this.IsShowChineseColumnName)
                {
                    dv.Table.Columns["peitemid"].Caption = "考核项目编号";
                    dv.Table.Columns["itemcode"].Caption = "考核项目代码";
                    dv.Table.Columns["itemname"].Caption = "考核项目名称";
                    dv.Table.Columns["itemclass"].Caption = "考核项目类型";
                    dv.Table.Columns["description"].Caption = "备注";
                    dv.Table.Columns["displayformular"].Caption = "显示公式";
                    dv.Table.Columns["dbformular"].Caption = "数据公式";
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
                // PEITEMID must be set before the call; it is the only input.
                String strWhere = "SELECT peitemid,itemcode,itemname,itemclass,description,displayformular,dbformular FROM t_peitem WHERE peitemid='" + StringConvert.ToSqlString(PEITEMID) + "'";
                Object[] objColumns = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strWhere);
                if (objColumns != null)
                {
                    // Columns are read by position in the SELECT order above, and a database NULL
                    // becomes "" through DBNull.ToString(), not null. A later Update therefore
                    // writes those columns back as ''.
                    this.PEITEMID = objColumns[0].ToString();
                    this.ITEMCODE = objColumns[1].ToString();
                    this.ITEMNAME = objColumns[2].ToString();
                    this.ITEMCLASS = objColumns[3].ToString();
                    this.DESCRIPTION = objColumns[4].ToString();
                    this.DISPLAYFORMULAR = objColumns[5].ToString();
                    this.DBFORMULAR = objColumns[6].ToString();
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
                // For example strWhere "itemcode='A1'" gives SELECT COUNT(*) FROM t_peitem WHERE
                // itemcode='A1'.
                String strSql = "SELECT COUNT(*) FROM t_peitem";
                if ((strWhere != null) && (strWhere.Length != 0))
                {
                    strSql += (" WHERE " + strWhere);                
                }

                Object[] objColumns = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
                if (objColumns != null)
                {
                    // The count is the first value of the single returned record.
                    return Convert.ToInt32(objColumns[0].ToString());
                }
            }
            catch (Exception er)
            {
                ProcessException("根据条件删除记录失败", er.Message);
            }
            // Reached after an exception or when no record comes back, so -1 means the count could
            // not be read, not zero rows.
            return (-1);
        }
  
        /// <summary> 
        /// 通过主键值删除数据库记录
        /// </summary> 
        public virtual bool Delete()
        {
            bool blnDeleteSuccess = false;
            // A null or empty key skips the statement and returns false without raising an error.
            // True only means the statement ran, even if no row matched.
            if ((this.PEITEMID != null) && (this.PEITEMID.Length != 0))
            {
                try
                {
                    String strSQL ="DELETE FROM t_peitem WHERE peitemid='" + StringConvert.ToSqlString(PEITEMID) + "'";                    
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
                // With a null or empty strWhere no WHERE is added, so every row of t_peitem is
                // deleted.
                String strSQL ="DELETE FROM t_peitem";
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
            // With a blank key the call becomes Insert, which takes a new key from NewID.
            if ((this.PEITEMID != null) && (this.PEITEMID.Trim().Length != 0))
            {
                String strSQL ="UPDATE t_peitem SET ";
                // The key is always written first, so each later column can start with a comma.
                // With only ITEMNAME set beside it the text is UPDATE t_peitem SET
                // peitemid='<id>',itemname='<name>' WHERE peitemid='<id>'.
                if ((this.PEITEMID != null) && (this.PEITEMID.Trim().Length != 0))                   
                {
                    strSQL += "peitemid='" + StringConvert.ToSqlString(PEITEMID) + "'";                    
                }
                // Null fields are left out and keep their stored values; empty strings are written
                // as ''.
                if (this.ITEMCODE != null)
                {
                    strSQL += ",";
                    strSQL += "itemcode='" + StringConvert.ToSqlString(ITEMCODE) + "'";                    
                }
                if (this.ITEMNAME != null)
                {
                    strSQL += ",";
                    strSQL += "itemname='" + StringConvert.ToSqlString(ITEMNAME) + "'";                    
                }
                if (this.ITEMCLASS != null)
                {
                    strSQL += ",";
                    strSQL += "itemclass='" + StringConvert.ToSqlString(ITEMCLASS) + "'";                    
                }
                if (this.DESCRIPTION != null)
                {
                    strSQL += ",";
                    strSQL += "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";                    
                }
                if (this.DISPLAYFORMULAR != null)
                {
                    strSQL += ",";
                    strSQL += "displayformular='" + StringConvert.ToSqlString(DISPLAYFORMULAR) + "'";                    
                }
                if (this.DBFORMULAR != null)
                {
                    strSQL += ",";
                    strSQL += "dbformular='" + StringConvert.ToSqlString(DBFORMULAR) + "'";                    
                }

                // The key value appears twice, once in SET and once in WHERE, so the row keeps its
                // key.
                strSQL += " WHERE peitemid='" + StringConvert.ToSqlString(PEITEMID) + "'";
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
                // Only columns that appear both in PEItemEnColumn.Columns and in the view's table
                // are written, in the order of PEItemEnColumn.Columns.
                ArrayList arrColumns = new ArrayList();
                //初始化ArrayList
                for (int j=0;j<PEItemEnColumn.Columns.Length;j++)
                {
                    if (dv.Table.Columns[PEItemEnColumn.Columns[j]] != null)
                        arrColumns.Add(PEItemEnColumn.Columns[j]);
                }

                //开始事务
                DBAccessFactory.GetDBAccess(null).BeginTransaction();

                //根据刷新集中进行update
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
          
                String strSQL;
                // The view now holds only modified rows. Updates run first, then inserts, then
                // deletes, and all of them are in the transaction begun above.
                for (int i = 0; i < dv.Count; i++)
                {
                    // Modified rows with a blank key are skipped without error.
                    if (dv[i]["peitemid"].ToString().Trim().Length != 0)
                    {
                        strSQL = "UPDATE t_peitem SET ";
                        for (int j=0;j<arrColumns.Count;j++)
                        {
                            if (j>0)
                                strSQL += ",";
                            // A blank or whitespace value is written as SQL null; other values are
                            // trimmed before they are quoted.
                            if (dv[i][arrColumns[j].ToString()].ToString().Trim().Length == 0)
                                strSQL += arrColumns[j] + "=null";
                            else
                                strSQL += arrColumns[j] + "='" + StringConvert.ToSqlString(dv[i][arrColumns[j].ToString()].ToString().Trim()) + "'";
                        }
                        // The WHERE uses the row's current key, so a row whose key was edited in
                        // the view matches on its new value.
                        strSQL += " WHERE peitemid='" + StringConvert.ToSqlString(dv[i]["peitemid"].ToString()) + "'";

                        DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
                    }
                }

                //根据新增集中进行insert
                dv.RowStateFilter = DataViewRowState.Added;
          
                // The view now holds only added rows.
                for (int i = 0; i < dv.Count; i++)
                {
                    strSQL = "INSERT INTO t_peitem (";
                    for (int j=0;j<arrColumns.Count;j++)
                    {
                        if (j>0)
                            strSQL += ",";
                        strSQL += arrColumns[j];
                    }
                    strSQL += ") VALUES (";
					// A blank key is filled from NewID and stored back into the row before the
					// values are read, so the new key goes into the statement when peitemid is
					// among the written columns.
					if (dv[i]["peitemid"].ToString().Length == 0)
						dv[i]["peitemid"] = NewID;

                    for (int j=0;j<arrColumns.Count;j++)
                    {
                        if (j > 0) 
                            strSQL += ",";
                        // As in the update branch, blank values become null, but here non-blank
                        // values are not trimmed.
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
                // Deleted rows are read through their original version, because the Deleted filter
                // exposes it.
                for (int i = 0; i < dv.Count; i++)
                {
                    // This overwrites the object's own PEITEMID; after the loop it holds the key
                    // of the last deleted row.
                    IDValue = dv[i]["peitemid"].ToString();
                    // Delete catches its own exception, so its false result is turned back into an
                    // exception to reach the rollback below.
                    if (!Delete()) throw new Exception("删除记录失败");
                }
                //更改为事务Commit
                DBAccessFactory.GetDBAccess(null).EndTransaction(true);
                // Set only after EndTransaction(true) returns, so a failed commit leaves false.
                blnUpdateSuccess = true;
            }
            catch (Exception er)
            {
                // Rolls back every update, insert and delete done so far in this call.
                DBAccessFactory.GetDBAccess(null).EndTransaction(false);                
                ProcessException("更新多条记录失败", er.Message);
            }
            // Runs on success and on failure, so the caller's view shows current rows again rather
            // than the last filter applied.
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
			// Any key already set is replaced with NewID, so Insert never keeps a caller's
			// PEITEMID unless it was given through NewID.
			PEITEMID = NewID;
            String strSQL = "INSERT INTO t_peitem(";
            String strValues = ") VALUES (";
            // The key column is the first in the list, which the comma before each later column
            // depends on.
            if ((this.PEITEMID != null) && (this.PEITEMID.Trim().Length != 0))
            {
                strSQL += "peitemid";
                strValues += "'" + StringConvert.ToSqlString(PEITEMID) + "'";                
            }
            // Each non-null field adds a comma and its column to both lists; null fields fall back
            // to the database default.
            if (this.ITEMCODE != null)
            {
                strSQL += ",";
                strValues += ",";
                strSQL += "itemcode";
                strValues += "'" + StringConvert.ToSqlString(ITEMCODE) + "'";                
            }
            if (this.ITEMNAME != null)
            {
                strSQL += ",";
                strValues += ",";
                strSQL += "itemname";
                strValues += "'" + StringConvert.ToSqlString(ITEMNAME) + "'";                
            }
            if (this.ITEMCLASS != null)
            {
                strSQL += ",";
                strValues += ",";
                strSQL += "itemclass";
                strValues += "'" + StringConvert.ToSqlString(ITEMCLASS) + "'";                
            }
            if (this.DESCRIPTION != null)
            {
                strSQL += ",";
                strValues += ",";
                strSQL += "description";
                strValues += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";                
            }
            if (this.DISPLAYFORMULAR != null)
            {
                strSQL += ",";
                strValues += ",";
                strSQL += "displayformular";
                strValues += "'" + StringConvert.ToSqlString(DISPLAYFORMULAR) + "'";                
            }
            if (this.DBFORMULAR != null)
            {
                strSQL += ",";
                strValues += ",";
                strSQL += "dbformular";
                strValues += "'" + StringConvert.ToSqlString(DBFORMULAR) + "'";                
            }

            // For example, a key plus ITEMNAME gives INSERT INTO t_peitem(peitemid,itemname)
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
                // Columns are matched as in UpdateRows.
                ArrayList arrColumns = new ArrayList();
                //初始化ArrayList
                for (int j=0;j<PEItemEnColumn.Columns.Length;j++)
                {
                    if (dv.Table.Columns[PEItemEnColumn.Columns[j]] != null)
                        arrColumns.Add(PEItemEnColumn.Columns[j]);
                }

                //开始事务
                DBAccessFactory.GetDBAccess(null).BeginTransaction();

                //根据新增集中进行insert

                String strSQL;
                // The view's current RowStateFilter is left as it is, so every row it shows is
                // inserted whatever its state.
                for (int i = 0; i < dv.Count; i++)
                {
                    strSQL = "INSERT INTO t_peitem (";
                    for (int j=0;j<arrColumns.Count;j++)
                    {
                        if (j>0)
                            strSQL += ",";
                        strSQL += arrColumns[j];
                    }
                    strSQL += ") VALUES (";
                    // The DataRowView indexer returns DBNull rather than null for an empty cell,
                    // and DBNull gives "" from ToString(), so the length test is the one that
                    // assigns a new key.
                    if (dv[i]["peitemid"] == null || dv[i]["peitemid"].ToString().Length == 0)
                        dv[i]["peitemid"] = NewID;

                    for (int j=0;j<arrColumns.Count;j++)
                    {
                        if (j > 0) 
                            strSQL += ",";

						// Blank cells become SQL null and other values are quoted without
						// trimming; one failing row rolls back every row inserted before it.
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
