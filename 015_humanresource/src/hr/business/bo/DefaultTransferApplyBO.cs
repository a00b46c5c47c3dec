/*
 * Maps rows of the t_transferapply table to string properties and moves them to and from the
 * database. It builds SQL text and hands it to the object returned by
 * DBAccessFactory.GetDBAccess(). The single-record calls Retrieve, Update, Insert and Delete read
 * and write the instance fields, with TRANSFERAPPLYID as the key. QueryByCondition, UpdateRows and
 * InsertRows work on whole DataViews, and the last two wrap their statements in a transaction. The
 * TRANSFERAPPLYEN constants supply the table name, column names, display captions and the select
 * list, and Retrieve depends on that list's column order. Exceptions caught inside the methods'
 * try blocks go through ProcessException to the businessError event, which logs them by default,
 * so callers only see a false, -1 or null result.
 */
using System; 
using System.Data;
using System.Collections;
using System.Runtime.CompilerServices;
using etier.business;
using hr.business.bi;
using etier.util;
using etier.db;

namespace hr.business.bo
{
    /// <summary>
    /// Holds one transfer-apply record as string fields and turns those fields, or a DataView's
    /// rows, into SQL statements. A null field means "not set" and is left out of INSERT and
    /// UPDATE. For the pay, factor and salary fields, a blank value is also left out.
    /// </summary>
    public class DefaultTransferApplyBO : DefaultTransferApplyBI
    {
        /// <summary>
        /// Primary key value, also exposed through IDValue. Retrieve, Update and Delete use it to
        /// build their WHERE clauses. Insert overwrites it with NewID before building its
        /// statement.
        /// </summary>
        private string transferapplyid;
        private string employeeid;
        private string transfercause;
        private string transfertype;
        private string transferdate;
        private string olddeptid;
        private string olddeptname;
        private string oldposition;
        /// <summary>
        /// This field and the other seven old and new pay, factor and salary fields are left out of
        /// Insert and Update when blank or whitespace. The remaining text fields are written even
        /// when they are empty.
        /// </summary>
        private string oldpositionpay;
        private string oldpositionfactor;
        private string oldbasesalary;
        private string oldbasesalaryfactor;
        private string newdeptid;
        private string newdeptname;
        private string newposition;
        private string newpositionpay;
        private string newpositionfactor;
        private string newbasesalary;
        private string newbasesalaryfactor;
        private string status;
        private string description;
        private string oldemployeetype;
        private string oldpositiontype;
        private string oldemployeestatus;
        private string newemployeetype;
        private string newpositiontype;
        private string newemployeestatus;
        /// <summary>
        /// Preset id that the NewID getter hands out instead of a database-generated one. The
        /// getter clears it after a single read.
        /// </summary>
        private string newid;   

        /// <summary>
        /// Multicast delegate behind FireBusinessError. ProcessException invokes it directly rather
        /// than through the event.
        /// </summary>
        private BusinessErrorEventHandler businessError;
        /// <summary>
        /// Add and remove are marked Synchronized, so for this instance event they lock on the
        /// object itself while changing the delegate list.
        /// </summary>
        public event BusinessErrorEventHandler FireBusinessError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                businessError += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                businessError -= value;
            }
        }

        /// <summary>
        /// Subscribes the logging handler at construction, which gives businessError a target
        /// before any method can reach ProcessException.
        /// </summary>
        public DefaultTransferApplyBO()
        {
            businessError +=new BusinessErrorEventHandler(OnFireBusinessError);
        }

        /// <summary>
        /// Error path used by every catch block in the class. It packs the caught message and the
        /// operation label into BusinessErrorEventArgs, message first and label second. It raises
        /// businessError synchronously, so all handlers run before the failing method returns its
        /// false, -1 or null.
        /// </summary>
        protected void ProcessException(string strOperateInfo,string strErrMsg)
        {
            businessError.Invoke(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
        }

        /// <summary>
        /// Default handler added by the constructor. It logs only e.ErrMsg, so the operation label
        /// passed to ProcessException does not reach the log through this handler.
        /// </summary>
        protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            etier.business.Log.AddLog(e.ErrMsg);
        }
        
        /// <summary>
        /// Key property; it reads and writes the same field as IDValue.
        /// </summary>
        public string TRANSFERAPPLYID
        {
            get
            {
                return transferapplyid;
            }
            set
            {
                transferapplyid = value; 
            }
        }
        public string EMPLOYEEID
        {
            get
            {
                return employeeid;
            }
            set
            {
                employeeid = value; 
            }
        }
        public string TRANSFERCAUSE
        {
            get
            {
                return transfercause;
            }
            set
            {
                transfercause = value; 
            }
        }
        public string TRANSFERTYPE
        {
            get
            {
                return transfertype;
            }
            set
            {
                transfertype = value; 
            }
        }
        public string TRANSFERDATE
        {
            get
            {
                return transferdate;
            }
            set
            {
                transferdate = value; 
            }
        }
        public string OLDDEPTID
        {
            get
            {
                return olddeptid;
            }
            set
            {
                olddeptid = value; 
            }
        }
        public string OLDDEPTNAME
        {
            get
            {
                return olddeptname;
            }
            set
            {
                olddeptname = value; 
            }
        }
        public string OLDPOSITION
        {
            get
            {
                return oldposition;
            }
            set
            {
                oldposition = value; 
            }
        }
        public string OLDPOSITIONPAY
        {
            get
            {
                return oldpositionpay;
            }
            set
            {
                oldpositionpay = value; 
            }
        }
        public string OLDPOSITIONFACTOR
        {
            get
            {
                return oldpositionfactor;
            }
            set
            {
                oldpositionfactor = value; 
            }
        }
        public string OLDBASESALARY
        {
            get
            {
                return oldbasesalary;
            }
            set
            {
                oldbasesalary = value; 
            }
        }
        public string OLDBASESALARYFACTOR
        {
            get
            {
                return oldbasesalaryfactor;
            }
            set
            {
                oldbasesalaryfactor = value; 
            }
        }
        public string NEWDEPTID
        {
            get
            {
                return newdeptid;
            }
            set
            {
                newdeptid = value; 
            }
        }
        public string NEWDEPTNAME
        {
            get
            {
                return newdeptname;
            }
            set
            {
                newdeptname = value; 
            }
        }
        public string NEWPOSITION
        {
            get
            {
                return newposition;
            }
            set
            {
                newposition = value; 
            }
        }
        public string NEWPOSITIONPAY
        {
            get
            {
                return newpositionpay;
            }
            set
            {
                newpositionpay = value; 
            }
        }
        public string NEWPOSITIONFACTOR
        {
            get
            {
                return newpositionfactor;
            }
            set
            {
                newpositionfactor = value; 
            }
        }
        public string NEWBASESALARY
        {
            get
            {
                return newbasesalary;
            }
            set
            {
                newbasesalary = value; 
            }
        }
        public string NEWBASESALARYFACTOR
        {
            get
            {
                return newbasesalaryfactor;
            }
            set
            {
                newbasesalaryfactor = value; 
            }
        }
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
        public string OLDEMPLOYEETYPE
        {
            get
            {
                return oldemployeetype;
            }
            set
            {
                oldemployeetype = value; 
            }
        }
        public string OLDPOSITIONTYPE
        {
            get
            {
                return oldpositiontype;
            }
            set
            {
                oldpositiontype = value; 
            }
        }
        public string OLDEMPLOYEESTATUS
        {
            get
            {
                return oldemployeestatus;
            }
            set
            {
                oldemployeestatus = value; 
            }
        }
        public string NEWEMPLOYEETYPE
        {
            get
            {
                return newemployeetype;
            }
            set
            {
                newemployeetype = value; 
            }
        }
        public string NEWPOSITIONTYPE
        {
            get
            {
                return newpositiontype;
            }
            set
            {
                newpositiontype = value; 
            }
        }
        public string NEWEMPLOYEESTATUS
        {
            get
            {
                return newemployeestatus;
            }
            set
            {
                newemployeestatus = value; 
            }
        }


        /// <summary>
        /// Defaults to true, so QueryByCondition replaces column captions with the TRANSFERAPPLYEN
        /// captions unless a caller sets IsShowChineseColumnName to false.
        /// </summary>
        private bool bChinese = true;
        public bool IsShowChineseColumnName
        {
            get
            {
                return this.bChinese;
            }

            set
            {
                this.bChinese = value;
            }
        }

        /// <summary>
        /// Alias for TRANSFERAPPLYID over the same field. UpdateRows sets it for each deleted row
        /// before calling Delete, so after that pass this object's key holds the id of the last
        /// deleted row.
        /// </summary>
        public string IDValue
        {
            get
            {
                return transferapplyid;
            }
            set
            {
                transferapplyid = value;
            }
        }


        /// <summary>
        /// Each read yields a key for a new row. With no preset id, the database access object's
        /// GetNewId is asked for one for t_transferapply. Otherwise the preset value is returned
        /// once and cleared, so the next read goes back to the database. Example: after NewID =
        /// "X", two reads give "X" and then a generated id.
        /// </summary>
        public virtual string NewID
        {
            get
            {
                if (newid == null)
                    return DBAccessFactory.GetDBAccess().GetNewId(TRANSFERAPPLYEN.TABLE);
                else
                {
                    string id = newid;
                    // Cleared before returning so that a preset id is used for exactly one record.
                    newid = null;
                    return id;
                }
            }
            // A value set here is consumed by the next NewID read only; later reads fall back to
            // GetNewId.
            set
            {
                newid = value;
            }
        }

        /// <summary>
        /// Runs a SELECT over all columns of the table and returns the result as a DataView.
        /// strWhere is appended after WHERE only when it is non-null and non-empty, so null or ""
        /// returns every row. If the query fails, the error is reported and null is returned.
        /// </summary>
        public virtual DataView QueryByCondition(string strWhere)
        {
            DataView dv = null;
            try
            {
                string sql = "SELECT " + TRANSFERAPPLYEN.Columns_Select +		" FROM " + TRANSFERAPPLYEN.TABLE;
                // strWhere is raw SQL and is concatenated as given, so it must be a complete
                // condition without the WHERE keyword.
                if (strWhere != null && strWhere.Length != 0) sql = sql + " WHERE " + strWhere;
                dv = DBAccessFactory.GetDBAccess().QueryDataView(sql,TRANSFERAPPLYEN.TABLE);

                // Only Caption changes here. ColumnName stays the lowercase database name, so code
                // that indexes the view by TRANSFERAPPLYEN names keeps working. Each lookup finds
                // its column because the select list is Columns_Select, which names all 27
                // columns.
                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns[TRANSFERAPPLYEN.TRANSFERAPPLYID].Caption = TRANSFERAPPLYEN.TRANSFERAPPLYID_C;
					dv.Table.Columns[TRANSFERAPPLYEN.EMPLOYEEID].Caption = TRANSFERAPPLYEN.EMPLOYEEID_C;
					dv.Table.Columns[TRANSFERAPPLYEN.TRANSFERCAUSE].Caption = TRANSFERAPPLYEN.TRANSFERCAUSE_C;
					dv.Table.Columns[TRANSFERAPPLYEN.TRANSFERTYPE].Caption = TRANSFERAPPLYEN.TRANSFERTYPE_C;
					dv.Table.Columns[TRANSFERAPPLYEN.TRANSFERDATE].Caption = TRANSFERAPPLYEN.TRANSFERDATE_C;
					dv.Table.Columns[TRANSFERAPPLYEN.OLDDEPTID].Caption = TRANSFERAPPLYEN.OLDDEPTID_C;
					dv.Table.Columns[TRANSFERAPPLYEN.OLDDEPTNAME].Caption = TRANSFERAPPLYEN.OLDDEPTNAME_C;
					dv.Table.Columns[TRANSFERAPPLYEN.OLDPOSITION].Caption = TRANSFERAPPLYEN.OLDPOSITION_C;
					dv.Table.Columns[TRANSFERAPPLYEN.OLDPOSITIONPAY].Caption = TRANSFERAPPLYEN.OLDPOSITIONPAY_C;
					dv.Table.Columns[TRANSFERAPPLYEN.OLDPOSITIONFACTOR].Caption = TRANSFERAPPLYEN.OLDPOSITIONFACTOR_C;
					dv.Table.Columns[TRANSFERAPPLYEN.OLDBASESALARY].Caption = TRANSFERAPPLYEN.OLDBASESALARY_C;
					dv.Table.Columns[TRANSFERAPPLYEN.OLDBASESALARYFACTOR].Caption = TRANSFERAPPLYEN.OLDBASESALARYFACTOR_C;
					dv.Table.Columns[TRANSFERAPPLYEN.NEWDEPTID].Caption = TRANSFERAPPLYEN.NEWDEPTID_C;
					dv.Table.Columns[TRANSFERAPPLYEN.NEWDEPTNAME].Caption = TRANSFERAPPLYEN.NEWDEPTNAME_C;
					dv.Table.Columns[TRANSFERAPPLYEN.NEWPOSITION].Caption = TRANSFERAPPLYEN.NEWPOSITION_C;
					dv.Table.Columns[TRANSFERAPPLYEN.NEWPOSITIONPAY].Caption = TRANSFERAPPLYEN.NEWPOSITIONPAY_C;
					dv.Table.Columns[TRANSFERAPPLYEN.NEWPOSITIONFACTOR].Caption = TRANSFERAPPLYEN.NEWPOSITIONFACTOR_C;
					dv.Table.Columns[TRANSFERAPPLYEN.NEWBASESALARY].Caption = TRANSFERAPPLYEN.NEWBASESALARY_C;
					dv.Table.Columns[TRANSFERAPPLYEN.NEWBASESALARYFACTOR].Caption = TRANSFERAPPLYEN.NEWBASESALARYFACTOR_C;
					dv.Table.Columns[TRANSFERAPPLYEN.STATUS].Caption = TRANSFERAPPLYEN.STATUS_C;
					dv.Table.Columns[TRANSFERAPPLYEN.DESCRIPTION].Caption = TRANSFERAPPLYEN.DESCRIPTION_C;
					dv.Table.Columns[TRANSFERAPPLYEN.OLDEMPLOYEETYPE].Caption = TRANSFERAPPLYEN.OLDEMPLOYEETYPE_C;
					dv.Table.Columns[TRANSFERAPPLYEN.OLDPOSITIONTYPE].Caption = TRANSFERAPPLYEN.OLDPOSITIONTYPE_C;
					dv.Table.Columns[TRANSFERAPPLYEN.OLDEMPLOYEESTATUS].Caption = TRANSFERAPPLYEN.OLDEMPLOYEESTATUS_C;
					dv.Table.Columns[TRANSFERAPPLYEN.NEWEMPLOYEETYPE].Caption = TRANSFERAPPLYEN.NEWEMPLOYEETYPE_C;
					dv.Table.Columns[TRANSFERAPPLYEN.NEWPOSITIONTYPE].Caption = TRANSFERAPPLYEN.NEWPOSITIONTYPE_C;
					dv.Table.Columns[TRANSFERAPPLYEN.NEWEMPLOYEESTATUS].Caption = TRANSFERAPPLYEN.NEWEMPLOYEESTATUS_C;

                }
            }
            catch(Exception error)
            {
                // dv is assigned before the caption steps, so if only a caption step fails the
                // partly captioned view is still returned after the error is reported.
                ProcessException("检索数据集失败",error.Message);
            }
            return dv;
        }


        /// <summary>
        /// Loads the record whose key equals TRANSFERAPPLYID into the fields. Returns true only
        /// when a row comes back. With no matching row the fields are left untouched and false is
        /// returned. On an exception the error is reported and false is returned.
        /// </summary>
        public virtual bool Retrieve()
        {
            bool bo = false;
            try
            {
                // The key goes through StringConvert.ToSqlString and is wrapped in quotes, so it
                // is compared as a string literal.
                string strSql = "SELECT " + 
                    TRANSFERAPPLYEN.Columns_Select +
                    " FROM " + TRANSFERAPPLYEN.TABLE +
                " WHERE " + TRANSFERAPPLYEN.TRANSFERAPPLYID + "='" + StringConvert.ToSqlString(TRANSFERAPPLYID) + "'";
                // A null result is treated as "no matching record"; otherwise the array's
                // positions follow the Columns_Select order.
                Object[] o = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
                if (o != null)
                {
                
                // Indexes are positional and follow Columns_Select exactly: 0 is transferapplyid
                // and 26 is newemployeestatus. Reordering that list without changing these lines
                // puts values into the wrong fields. A value that arrives as DBNull gives "" from
                // ToString, so the field becomes empty rather than null.
                TRANSFERAPPLYID= o[0].ToString();
				EMPLOYEEID= o[1].ToString();
				TRANSFERCAUSE= o[2].ToString();
				TRANSFERTYPE= o[3].ToString();
				TRANSFERDATE= o[4].ToString();
				OLDDEPTID= o[5].ToString();
				OLDDEPTNAME= o[6].ToString();
				OLDPOSITION= o[7].ToString();
				OLDPOSITIONPAY= o[8].ToString();
				OLDPOSITIONFACTOR= o[9].ToString();
				OLDBASESALARY= o[10].ToString();
				OLDBASESALARYFACTOR= o[11].ToString();
				NEWDEPTID= o[12].ToString();
				NEWDEPTNAME= o[13].ToString();
				NEWPOSITION= o[14].ToString();
				NEWPOSITIONPAY= o[15].ToString();
				NEWPOSITIONFACTOR= o[16].ToString();
				NEWBASESALARY= o[17].ToString();
				NEWBASESALARYFACTOR= o[18].ToString();
				STATUS= o[19].ToString();
				DESCRIPTION= o[20].ToString();
				OLDEMPLOYEETYPE= o[21].ToString();
				OLDPOSITIONTYPE= o[22].ToString();
				OLDEMPLOYEESTATUS= o[23].ToString();
				NEWEMPLOYEETYPE= o[24].ToString();
				NEWPOSITIONTYPE= o[25].ToString();
				NEWEMPLOYEESTATUS= o[26].ToString();
				// After a successful load, a later Update sends every text field back, including
				// empty ones as ''. Blank pay, factor and salary fields are skipped and keep their
				// stored values.
				bo = true;
                }
            }
            catch(Exception error)
            {
                ProcessException("检索单条记录失败",error.Message);
            }
            return bo;
        }


        
        /// <summary>
        /// Counts rows matching strWhere, or all rows when strWhere is null or empty. Returns -1
        /// both when the query throws and when no row comes back, so -1 cannot be mistaken for a
        /// real count of zero.
        /// </summary>
        public virtual int GetCountByCondition(string strWhere)
        {
            try
            {
                string strSql = "SELECT COUNT(*) FROM " + TRANSFERAPPLYEN.TABLE;
                if (strWhere != null && strWhere.Length != 0) strSql = strSql + " WHERE " + strWhere;
                Object[] o = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
                // The value goes through its string form before Convert.ToInt32, so the provider's
                // integer type for COUNT(*) does not matter as long as its text is a plain
                // integer.
                if (o != null) return Convert.ToInt32(o[0].ToString());
            }
            catch(Exception error)
            {
                ProcessException("根据条件删除记录失败",error.Message);
            }
            return -1;
        }


        /// <summary>
        /// Deletes the row whose key equals TRANSFERAPPLYID. A null or empty key returns false
        /// without touching the database. Otherwise true means the statement executed; the code
        /// reads no affected-row count, so true does not prove a row existed. UpdateRows relies on
        /// the false result to trigger its rollback.
        /// </summary>
        public virtual bool Delete()
        {
            bool bo = false;
            if (TRANSFERAPPLYID != null && TRANSFERAPPLYID.Length != 0)
            {
                try
                {
                    string strSql = "DELETE FROM " + TRANSFERAPPLYEN.TABLE + " WHERE " + TRANSFERAPPLYEN.TRANSFERAPPLYID + "='" + StringConvert.ToSqlString(TRANSFERAPPLYID) + "'";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                    bo = true;
                }
                catch(Exception error)
                {
                    ProcessException("删除记录失败",error.Message);
                }
            }
            return bo;
        }


        /// <summary>
        /// Deletes the rows matching strWhere. With null or empty strWhere no WHERE clause is
        /// added, so the statement removes every row of the table. Returns true whenever the
        /// statement executes without an exception.
        /// </summary>
        public virtual bool DeleteByCondition(string strWhere)
        {
            bool bo = false;
            try
            {
                string strSql = "DELETE FROM " + TRANSFERAPPLYEN.TABLE ;
                if (strWhere != null && strWhere.Length != 0) strSql = strSql + " WHERE " + strWhere;
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                bo = true;
            }
            catch(Exception error)
            {
                ProcessException("根据条件删除记录失败",error.Message);
            }
            return bo;
        }


        /// <summary>
        /// Writes the fields to the row keyed by TRANSFERAPPLYID, or calls Insert instead when the
        /// key is null, empty or whitespace. Null fields are left out of SET and keep their stored
        /// values. Example: with key "K", EMPLOYEEID "E1", STATUS "" and all other fields null, the
        /// SET list is transferapplyid='K',employeeid='E1',status=''.
        /// </summary>
        public virtual bool Update()
        {
            bool bo = false;
            if (TRANSFERAPPLYID != null && TRANSFERAPPLYID.Trim().Length != 0)
            {
                String strSql = "UPDATE " + TRANSFERAPPLYEN.TABLE +" SET ";
                // In this branch the key is always the first SET item, which is why every later
                // item can start with a comma. This condition repeats the outer check and is
                // always true here.
                if (TRANSFERAPPLYID != null && TRANSFERAPPLYID.Trim().Length != 0) strSql = strSql + (TRANSFERAPPLYEN.TRANSFERAPPLYID + "='" + StringConvert.ToSqlString(TRANSFERAPPLYID) + "'");
                if (EMPLOYEEID != null)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.EMPLOYEEID +"='" + StringConvert.ToSqlString(EMPLOYEEID) + "'");
                }
                if (TRANSFERCAUSE != null)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.TRANSFERCAUSE +"='" + StringConvert.ToSqlString(TRANSFERCAUSE) + "'");
                }
                if (TRANSFERTYPE != null)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.TRANSFERTYPE +"='" + StringConvert.ToSqlString(TRANSFERTYPE) + "'");
                }
                if (TRANSFERDATE != null)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.TRANSFERDATE +"='" + StringConvert.ToSqlString(TRANSFERDATE) + "'");
                }
                if (OLDDEPTID != null)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.OLDDEPTID +"='" + StringConvert.ToSqlString(OLDDEPTID) + "'");
                }
                if (OLDDEPTNAME != null)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.OLDDEPTNAME +"='" + StringConvert.ToSqlString(OLDDEPTNAME) + "'");
                }
                if (OLDPOSITION != null)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.OLDPOSITION +"='" + StringConvert.ToSqlString(OLDPOSITION) + "'");
                }
                // Unlike the text fields above, a blank or whitespace-only value is skipped here
                // as well as null, so the column keeps its stored value.
                if (OLDPOSITIONPAY != null && OLDPOSITIONPAY.Trim().Length != 0)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.OLDPOSITIONPAY + "='" + StringConvert.ToSqlString(OLDPOSITIONPAY) + "'");
                }
                if (OLDPOSITIONFACTOR != null && OLDPOSITIONFACTOR.Trim().Length != 0)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.OLDPOSITIONFACTOR + "='" + StringConvert.ToSqlString(OLDPOSITIONFACTOR) + "'");
                }
                if (OLDBASESALARY != null && OLDBASESALARY.Trim().Length != 0)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.OLDBASESALARY + "='" + StringConvert.ToSqlString(OLDBASESALARY) + "'");
                }
                if (OLDBASESALARYFACTOR != null && OLDBASESALARYFACTOR.Trim().Length != 0)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.OLDBASESALARYFACTOR + "='" + StringConvert.ToSqlString(OLDBASESALARYFACTOR) + "'");
                }
                if (NEWDEPTID != null)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.NEWDEPTID +"='" + StringConvert.ToSqlString(NEWDEPTID) + "'");
                }
                if (NEWDEPTNAME != null)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.NEWDEPTNAME +"='" + StringConvert.ToSqlString(NEWDEPTNAME) + "'");
                }
                if (NEWPOSITION != null)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.NEWPOSITION +"='" + StringConvert.ToSqlString(NEWPOSITION) + "'");
                }
                if (NEWPOSITIONPAY != null && NEWPOSITIONPAY.Trim().Length != 0)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.NEWPOSITIONPAY + "='" + StringConvert.ToSqlString(NEWPOSITIONPAY) + "'");
                }
                if (NEWPOSITIONFACTOR != null && NEWPOSITIONFACTOR.Trim().Length != 0)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.NEWPOSITIONFACTOR + "='" + StringConvert.ToSqlString(NEWPOSITIONFACTOR) + "'");
                }
                if (NEWBASESALARY != null && NEWBASESALARY.Trim().Length != 0)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.NEWBASESALARY + "='" + StringConvert.ToSqlString(NEWBASESALARY) + "'");
                }
                if (NEWBASESALARYFACTOR != null && NEWBASESALARYFACTOR.Trim().Length != 0)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.NEWBASESALARYFACTOR + "='" + StringConvert.ToSqlString(NEWBASESALARYFACTOR) + "'");
                }
                if (STATUS != null)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.STATUS +"='" + StringConvert.ToSqlString(STATUS) + "'");
                }
                if (DESCRIPTION != null)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.DESCRIPTION +"='" + StringConvert.ToSqlString(DESCRIPTION) + "'");
                }
                if (OLDEMPLOYEETYPE != null)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.OLDEMPLOYEETYPE +"='" + StringConvert.ToSqlString(OLDEMPLOYEETYPE) + "'");
                }
                if (OLDPOSITIONTYPE != null)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.OLDPOSITIONTYPE +"='" + StringConvert.ToSqlString(OLDPOSITIONTYPE) + "'");
                }
                if (OLDEMPLOYEESTATUS != null)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.OLDEMPLOYEESTATUS +"='" + StringConvert.ToSqlString(OLDEMPLOYEESTATUS) + "'");
                }
                if (NEWEMPLOYEETYPE != null)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.NEWEMPLOYEETYPE +"='" + StringConvert.ToSqlString(NEWEMPLOYEETYPE) + "'");
                }
                if (NEWPOSITIONTYPE != null)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.NEWPOSITIONTYPE +"='" + StringConvert.ToSqlString(NEWPOSITIONTYPE) + "'");
                }
                if (NEWEMPLOYEESTATUS != null)
                {
                    strSql += ",";
                    strSql = strSql + (TRANSFERAPPLYEN.NEWEMPLOYEESTATUS +"='" + StringConvert.ToSqlString(NEWEMPLOYEESTATUS) + "'");
                }
                // The WHERE clause matches on the same key value that the first SET item writes,
                // so the key column is rewritten to itself.
                strSql = strSql + " WHERE " + TRANSFERAPPLYEN.TRANSFERAPPLYID + "='" + StringConvert.ToSqlString(TRANSFERAPPLYID) + "'";
                try
                {
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                    bo = true;
                }
                catch(Exception error)
                {
                    ProcessException("更新记录失败",error.Message);
                }
            }
            else
            {
                // Empty key: Insert takes a fresh key from NewID and stores it in TRANSFERAPPLYID.
                // After this call the instance holds the new key, even if the insert itself then
                // fails.
                bo = Insert();
            }
            return bo;
        }


        /// <summary>
        /// Pushes a DataView's pending edits to the table in one transaction: modified rows become
        /// UPDATEs, added rows become INSERTs, and deleted rows go through Delete. On success the
        /// transaction is committed and the table's changes accepted. On failure it is rolled back,
        /// the error reported and the row states left as they were. Either way the view's
        /// RowStateFilter is OriginalRows on return.
        /// </summary>
        public virtual bool UpdateRows(DataView dv)
        {
            bool bo = false;
            try
            {
                // The column list keeps each name in TransferApplyEnColumn.Columns that the view's
                // table also has, in TransferApplyEnColumn's order. Table columns missing from the
                // view appear in neither the UPDATE nor the INSERT statements.
                ArrayList a = new ArrayList();
                for (int j = 0; j < TransferApplyEnColumn.Columns.Length; j++)
                    if (dv.Table.Columns[TransferApplyEnColumn.Columns[j]]!=null)
                        a.Add(TransferApplyEnColumn.Columns[j]);
                // Every statement below goes through DBAccessFactory.GetDBAccess().
                // EndTransaction(true) on success or EndTransaction(false) in the catch closes the
                // transaction begun here.
                DBAccessFactory.GetDBAccess().BeginTransaction();
                // First pass: only rows edited since the last AcceptChanges, read with their
                // current values.
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                String strSql = null;
                for (int i = 0; i < dv.Count; i++)
                {
                    // A modified row with a blank key is skipped, since its WHERE clause would
                    // have no key to match.
                    if (dv[i][TRANSFERAPPLYEN.TRANSFERAPPLYID].ToString().Trim().Length != 0)
                    {
                        strSql = "UPDATE " + TRANSFERAPPLYEN.TABLE + " SET ";
                        for (int k = 0; k < a.Count; k++)
                        {
                            if (k > 0) strSql += ",";
                            // Every listed column is written, including the key. A blank or
                            // whitespace-only cell becomes SQL null, and other cells are trimmed
                            // before quoting. Example: "  5 " is written as '5', and "  " as null.
                            if (dv[i][a[k].ToString()].ToString().Trim().Length == 0)
                                strSql = strSql + a[k] + "=null";
                            else
                                strSql = strSql + a[k] + "='" + StringConvert.ToSqlString(dv[i][a[k].ToString()].ToString().Trim()) + "'";
                        }
                        strSql = strSql + " WHERE " + TRANSFERAPPLYEN.TRANSFERAPPLYID + "='" + StringConvert.ToSqlString(dv[i][TRANSFERAPPLYEN.TRANSFERAPPLYID].ToString()) + "'";
                        DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                    }
                }
                
                // Second pass: rows added to the table but not yet accepted.
                dv.RowStateFilter = DataViewRowState.Added;
                for (int i = 0; i < dv.Count; i++)
                {
                    strSql = "INSERT INTO " + TRANSFERAPPLYEN.TABLE + " (";
                    for (int j = 0; j < a.Count; j++)
                    {
                        if (j > 0) strSql += ",";
                        strSql = strSql + a[j];
                    }
                    strSql += ") VALUES (";
                    // A blank key is filled from NewID directly in the row before the VALUES list
                    // is built. Values in this pass are not trimmed, unlike the UPDATE pass: "  5
                    // " goes in as '  5 '.
                    if (dv[i][TRANSFERAPPLYEN.TRANSFERAPPLYID].ToString().Length == 0)
                        dv[i][TRANSFERAPPLYEN.TRANSFERAPPLYID] = NewID;
                    for (int j = 0; j < a.Count; j++)
                    {
                        if (j > 0) strSql += ",";
                        if (dv[i][a[j].ToString()].ToString().Trim().Length == 0)
                            strSql = strSql + "null";
                        else
                            strSql = strSql + "'" + StringConvert.ToSqlString(dv[i][a[j].ToString()].ToString()) + "'";
                    }
                    strSql += ")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                }

                // Third pass: deleted rows, which a DataRowView reads through their original
                // values. Each id goes through IDValue into this object's key, then to Delete.
                // Delete catches its own errors and returns false, and the throw turns that false
                // into an exception so the catch below rolls everything back.
                dv.RowStateFilter = DataViewRowState.Deleted;
                for (int i = 0; i < dv.Count; i++)
                {
                    IDValue = dv[i][TRANSFERAPPLYEN.TRANSFERAPPLYID].ToString();
                    if (!Delete()) throw new Exception("删除记录失败");
                }
                // The commit comes before AcceptChanges, so the DataTable's row states are reset
                // only after the database has taken every statement.
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                dv.Table.AcceptChanges();
                bo = true;
            }
            catch(Exception error)
            {
                // Rolls back on any failure, including a failed Delete. AcceptChanges is not
                // reached, so modified, added and deleted rows keep their states; only keys filled
                // in from NewID stay in the rows.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ProcessException("更新多条记录失败",error.Message);
            }
            // Runs on both paths. It leaves the view showing original row versions, not whatever
            // filter the caller had set before the call.
            dv.RowStateFilter = DataViewRowState.OriginalRows;
            return bo;
        }


        /// <summary>
        /// Inserts the fields as a new row under a key taken from NewID, replacing whatever
        /// TRANSFERAPPLYID held. Null fields, and blank pay, factor and salary fields, are left out
        /// of both the column list and the value list. Returns true when the statement ran; the new
        /// key stays in TRANSFERAPPLYID either way.
        /// </summary>
        public virtual bool Insert()
        {
            bool bo = false;
            // The key is assigned and the SQL is built outside the try block. An exception from
            // NewID therefore reaches the caller directly instead of going through
            // ProcessException.
            TRANSFERAPPLYID = NewID;
            String strSql = "INSERT INTO " + TRANSFERAPPLYEN.TABLE +"(";
            String strValue = ") VALUES (";
            // The key must come first in both lists, because every later field prepends a comma to
            // each. Example: with key K and only EMPLOYEEID E1 set, and ToSqlString leaving both
            // values unchanged, the statement becomes INSERT INTO
            // t_transferapply(transferapplyid,employeeid) VALUES ('K','E1').
            if (TRANSFERAPPLYID != null && TRANSFERAPPLYID.Trim().Length != 0)
            {
                strSql += TRANSFERAPPLYEN.TRANSFERAPPLYID;
                strValue = strValue + "'" + StringConvert.ToSqlString(TRANSFERAPPLYID) + "'";
            }
            if (EMPLOYEEID != null)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.EMPLOYEEID;
                strValue = strValue + "'" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
            }
            if (TRANSFERCAUSE != null)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.TRANSFERCAUSE;
                strValue = strValue + "'" + StringConvert.ToSqlString(TRANSFERCAUSE) + "'";
            }
            if (TRANSFERTYPE != null)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.TRANSFERTYPE;
                strValue = strValue + "'" + StringConvert.ToSqlString(TRANSFERTYPE) + "'";
            }
            if (TRANSFERDATE != null)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.TRANSFERDATE;
                strValue = strValue + "'" + StringConvert.ToSqlString(TRANSFERDATE) + "'";
            }
            if (OLDDEPTID != null)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.OLDDEPTID;
                strValue = strValue + "'" + StringConvert.ToSqlString(OLDDEPTID) + "'";
            }
            if (OLDDEPTNAME != null)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.OLDDEPTNAME;
                strValue = strValue + "'" + StringConvert.ToSqlString(OLDDEPTNAME) + "'";
            }
            if (OLDPOSITION != null)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.OLDPOSITION;
                strValue = strValue + "'" + StringConvert.ToSqlString(OLDPOSITION) + "'";
            }
            // As in Update, a blank pay or factor value is dropped from the statement rather than
            // inserted as ''.
            if (OLDPOSITIONPAY != null && OLDPOSITIONPAY.Trim().Length != 0)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.OLDPOSITIONPAY;
                strValue = strValue + "'" + StringConvert.ToSqlString(OLDPOSITIONPAY) + "'";
            }
            if (OLDPOSITIONFACTOR != null && OLDPOSITIONFACTOR.Trim().Length != 0)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.OLDPOSITIONFACTOR;
                strValue = strValue + "'" + StringConvert.ToSqlString(OLDPOSITIONFACTOR) + "'";
            }
            if (OLDBASESALARY != null && OLDBASESALARY.Trim().Length != 0)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.OLDBASESALARY;
                strValue = strValue + "'" + StringConvert.ToSqlString(OLDBASESALARY) + "'";
            }
            if (OLDBASESALARYFACTOR != null && OLDBASESALARYFACTOR.Trim().Length != 0)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.OLDBASESALARYFACTOR;
                strValue = strValue + "'" + StringConvert.ToSqlString(OLDBASESALARYFACTOR) + "'";
            }
            if (NEWDEPTID != null)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.NEWDEPTID;
                strValue = strValue + "'" + StringConvert.ToSqlString(NEWDEPTID) + "'";
            }
            if (NEWDEPTNAME != null)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.NEWDEPTNAME;
                strValue = strValue + "'" + StringConvert.ToSqlString(NEWDEPTNAME) + "'";
            }
            if (NEWPOSITION != null)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.NEWPOSITION;
                strValue = strValue + "'" + StringConvert.ToSqlString(NEWPOSITION) + "'";
            }
            if (NEWPOSITIONPAY != null && NEWPOSITIONPAY.Trim().Length != 0)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.NEWPOSITIONPAY;
                strValue = strValue + "'" + StringConvert.ToSqlString(NEWPOSITIONPAY) + "'";
            }
            if (NEWPOSITIONFACTOR != null && NEWPOSITIONFACTOR.Trim().Length != 0)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.NEWPOSITIONFACTOR;
                strValue = strValue + "'" + StringConvert.ToSqlString(NEWPOSITIONFACTOR) + "'";
            }
            if (NEWBASESALARY != null && NEWBASESALARY.Trim().Length != 0)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.NEWBASESALARY;
                strValue = strValue + "'" + StringConvert.ToSqlString(NEWBASESALARY) + "'";
            }
            if (NEWBASESALARYFACTOR != null && NEWBASESALARYFACTOR.Trim().Length != 0)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.NEWBASESALARYFACTOR;
                strValue = strValue + "'" + StringConvert.ToSqlString(NEWBASESALARYFACTOR) + "'";
            }
            if (STATUS != null)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.STATUS;
                strValue = strValue + "'" + StringConvert.ToSqlString(STATUS) + "'";
            }
            if (DESCRIPTION != null)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.DESCRIPTION;
                strValue = strValue + "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
            }
            if (OLDEMPLOYEETYPE != null)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.OLDEMPLOYEETYPE;
                strValue = strValue + "'" + StringConvert.ToSqlString(OLDEMPLOYEETYPE) + "'";
            }
            if (OLDPOSITIONTYPE != null)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.OLDPOSITIONTYPE;
                strValue = strValue + "'" + StringConvert.ToSqlString(OLDPOSITIONTYPE) + "'";
            }
            if (OLDEMPLOYEESTATUS != null)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.OLDEMPLOYEESTATUS;
                strValue = strValue + "'" + StringConvert.ToSqlString(OLDEMPLOYEESTATUS) + "'";
            }
            if (NEWEMPLOYEETYPE != null)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.NEWEMPLOYEETYPE;
                strValue = strValue + "'" + StringConvert.ToSqlString(NEWEMPLOYEETYPE) + "'";
            }
            if (NEWPOSITIONTYPE != null)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.NEWPOSITIONTYPE;
                strValue = strValue + "'" + StringConvert.ToSqlString(NEWPOSITIONTYPE) + "'";
            }
            if (NEWEMPLOYEESTATUS != null)
            {
                strSql += ",";
                strValue += ",";
                strSql += TRANSFERAPPLYEN.NEWEMPLOYEESTATUS;
                strValue = strValue + "'" + StringConvert.ToSqlString(NEWEMPLOYEESTATUS) + "'";
            }
            // strValue begins with ") VALUES (", so appending it closes the column list and opens
            // the value list in one step.
            strSql = strSql + strValue +")";
            
            try
            {
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                bo = true;
            }
            catch(Exception error)
            {
                ProcessException("插入记录失败",error.Message);
            }
            return bo;
        }


        /// <summary>
        /// Inserts every row the view currently shows, whatever its row state, in one transaction.
        /// It uses the columns found in both TransferApplyEnColumn.Columns and the view's table.
        /// Unlike UpdateRows it leaves RowStateFilter alone, so the caller's filter decides which
        /// rows are sent. On success the table's changes are accepted; on failure the transaction
        /// is rolled back and the error reported.
        /// </summary>
        public virtual bool InsertRows(DataView dv)
        {
            bool bo = false;
            try
            {
                ArrayList a = new ArrayList();
                for (int j = 0; j < TransferApplyEnColumn.Columns.Length; j++)
                    if (dv.Table.Columns[TransferApplyEnColumn.Columns[j]]!=null)
                        a.Add(TransferApplyEnColumn.Columns[j]);
                DBAccessFactory.GetDBAccess().BeginTransaction();
                String strSql = null;
                for (int i = 0; i < dv.Count; i++)
                {
                    strSql = "INSERT INTO " + TRANSFERAPPLYEN.TABLE + " (";
                    for (int j = 0; j < a.Count; j++)
                    {
                        if (j > 0) strSql += ",";
                        strSql = strSql + a[j];
                    }
                    strSql += ") VALUES (";
                    // The DataRowView indexer yields DBNull for an empty cell, and
                    // DBNull.ToString() is empty, so the length test is what catches a missing
                    // key. Such rows get a NewID value written back into the row.
                    if (dv[i][TRANSFERAPPLYEN.TRANSFERAPPLYID] == null || dv[i][TRANSFERAPPLYEN.TRANSFERAPPLYID].ToString().Length == 0)
                        dv[i][TRANSFERAPPLYEN.TRANSFERAPPLYID] = NewID;
                    for (int j = 0; j < a.Count; j++)
                    {
                        if (j > 0) strSql += ",";
                        // A whitespace-only cell becomes SQL null; other cells are quoted without
                        // trimming.
                        if (dv[i][a[j].ToString()].ToString().Trim().Length == 0)
                            strSql = strSql + "null";
                        else
                            strSql = strSql + "'" + StringConvert.ToSqlString(dv[i][a[j].ToString()].ToString()) + "'";
                    }
                    strSql += ")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                }
                // The commit comes before AcceptChanges, so row states change only after the
                // database has accepted every INSERT.
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                dv.Table.AcceptChanges();
                bo = true;
            }
            catch(Exception error)
            {
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ProcessException("新增多条记录失败",error.Message);
            }
            return bo;
        }
    }

    /// <summary>
    /// Constants for the t_transferapply table: lowercase column names used in SQL text and as
    /// DataTable column keys, the display captions applied by QueryByCondition, and the
    /// Columns_Select list.
    /// </summary>
    class TRANSFERAPPLYEN
    {
        public const String TABLE = "t_transferapply";

        /// <summary>
        /// These names serve both as SQL identifiers and as keys into DataTable.Columns and
        /// DataRowView. Renaming one changes both uses.
        /// </summary>
        public const String TRANSFERAPPLYID = "transferapplyid";
		public const String EMPLOYEEID = "employeeid";
		public const String TRANSFERCAUSE = "transfercause";
		public const String TRANSFERTYPE = "transfertype";
		public const String TRANSFERDATE = "transferdate";
		public const String OLDDEPTID = "olddeptid";
		public const String OLDDEPTNAME = "olddeptname";
		public const String OLDPOSITION = "oldposition";
		public const String OLDPOSITIONPAY = "oldpositionpay";
		public const String OLDPOSITIONFACTOR = "oldpositionfactor";
		public const String OLDBASESALARY = "oldbasesalary";
		public const String OLDBASESALARYFACTOR = "oldbasesalaryfactor";
		public const String NEWDEPTID = "newdeptid";
		public const String NEWDEPTNAME = "newdeptname";
		public const String NEWPOSITION = "newposition";
		public const String NEWPOSITIONPAY = "newpositionpay";
		public const String NEWPOSITIONFACTOR = "newpositionfactor";
		public const String NEWBASESALARY = "newbasesalary";
		public const String NEWBASESALARYFACTOR = "newbasesalaryfactor";
		public const String STATUS = "status";
		public const String DESCRIPTION = "description";
		public const String OLDEMPLOYEETYPE = "oldemployeetype";
		public const String OLDPOSITIONTYPE = "oldpositiontype";
		public const String OLDEMPLOYEESTATUS = "oldemployeestatus";
		public const String NEWEMPLOYEETYPE = "newemployeetype";
		public const String NEWPOSITIONTYPE = "newpositiontype";
		public const String NEWEMPLOYEESTATUS = "newemployeestatus";


        /// <summary>
        /// Captions that QueryByCondition assigns to DataTable columns when IsShowChineseColumnName
        /// is true. They change only what is displayed and never enter any SQL statement.
        /// </summary>
        public const String TRANSFERAPPLYID_C = "员工调动申请";
		public const String EMPLOYEEID_C = "员工编号";
		public const String TRANSFERCAUSE_C = "异动原由";
		public const String TRANSFERTYPE_C = "异动种类";
		public const String TRANSFERDATE_C = "异动日期";
		public const String OLDDEPTID_C = "异动前部门编号";
		public const String OLDDEPTNAME_C = "异动前部门名称";
		public const String OLDPOSITION_C = "异动前职务";
		public const String OLDPOSITIONPAY_C = "异动前岗薪";
		public const String OLDPOSITIONFACTOR_C = "调动前岗薪系数";
		public const String OLDBASESALARY_C = "调动前基本工资";
		public const String OLDBASESALARYFACTOR_C = "调动前效益系数";
		public const String NEWDEPTID_C = "异动后部门编号";
		public const String NEWDEPTNAME_C = "异动后部门名称";
		public const String NEWPOSITION_C = "异动后职务";
		public const String NEWPOSITIONPAY_C = "异动后岗薪";
		public const String NEWPOSITIONFACTOR_C = "调动后岗薪系数";
		public const String NEWBASESALARY_C = "调动后基本工资";
		public const String NEWBASESALARYFACTOR_C = "调动后效益系数";
		public const String STATUS_C = "当前状态";
		public const String DESCRIPTION_C = "备注";
		public const String OLDEMPLOYEETYPE_C = "调动前类型";
		public const String OLDPOSITIONTYPE_C = "调动前工种";
		public const String OLDEMPLOYEESTATUS_C = "调动前状态";
		public const String NEWEMPLOYEETYPE_C = "调动后类型";
		public const String NEWPOSITIONTYPE_C = "调动后工种";
		public const String NEWEMPLOYEESTATUS_C = "调动后状态";


        /// <summary>
        /// Comma-separated select list of all 27 columns, built once when the type is initialized.
        /// Its order is the index order Retrieve reads from: 0 is transferapplyid, 19 is status,
        /// and 26 is newemployeestatus.
        /// </summary>
        public static readonly String Columns_Select = TRANSFERAPPLYEN.TRANSFERAPPLYID
			+ "," + TRANSFERAPPLYEN.EMPLOYEEID
			+ "," + TRANSFERAPPLYEN.TRANSFERCAUSE
			+ "," + TRANSFERAPPLYEN.TRANSFERTYPE
			+ "," + TRANSFERAPPLYEN.TRANSFERDATE
			+ "," + TRANSFERAPPLYEN.OLDDEPTID
			+ "," + TRANSFERAPPLYEN.OLDDEPTNAME
			+ "," + TRANSFERAPPLYEN.OLDPOSITION
			+ "," + TRANSFERAPPLYEN.OLDPOSITIONPAY
			+ "," + TRANSFERAPPLYEN.OLDPOSITIONFACTOR
			+ "," + TRANSFERAPPLYEN.OLDBASESALARY
			+ "," + TRANSFERAPPLYEN.OLDBASESALARYFACTOR
			+ "," + TRANSFERAPPLYEN.NEWDEPTID
			+ "," + TRANSFERAPPLYEN.NEWDEPTNAME
			+ "," + TRANSFERAPPLYEN.NEWPOSITION
			+ "," + TRANSFERAPPLYEN.NEWPOSITIONPAY
			+ "," + TRANSFERAPPLYEN.NEWPOSITIONFACTOR
			+ "," + TRANSFERAPPLYEN.NEWBASESALARY
			+ "," + TRANSFERAPPLYEN.NEWBASESALARYFACTOR
			+ "," + TRANSFERAPPLYEN.STATUS
			+ "," + TRANSFERAPPLYEN.DESCRIPTION
			+ "," + TRANSFERAPPLYEN.OLDEMPLOYEETYPE
			+ "," + TRANSFERAPPLYEN.OLDPOSITIONTYPE
			+ "," + TRANSFERAPPLYEN.OLDEMPLOYEESTATUS
			+ "," + TRANSFERAPPLYEN.NEWEMPLOYEETYPE
			+ "," + TRANSFERAPPLYEN.NEWPOSITIONTYPE
			+ "," + TRANSFERAPPLYEN.NEWEMPLOYEESTATUS
		;
    }
}
