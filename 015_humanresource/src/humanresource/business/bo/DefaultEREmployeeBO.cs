/*
 * Maps one row of the employee table onto thirteen string fields and turns each call into SQL text
 * run through BusinessParams.BeldeViaDBAccess. Retrieve, Update, Delete and Insert work on a
 * single row keyed by emp_id. QueryByCondition, GetCountByCondition and DeleteByCondition append a
 * caller-supplied WHERE clause. UpdateRows and InsertRows replay a DataView's pending rows inside
 * one transaction. Database errors are caught and passed to ProcessException, which raises
 * businessError, so callers see only a false, null or -1 result. Update falls back to Insert when
 * emp_id is blank, and Insert always takes its id from NewID.
 */
using System;
using System.Data;
using System.Collections;

using etier.business;
using etier.util;
using humanresource.business;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	using static humanresource.business.ABusinessParams;
    public class DefaultEREmployeeBO : humanresource.business.bi.DefaultEREmployeeBI
    {
        /// <summary>
        /// 员工编号
        /// </summary>
        private string emp_id;
        /// <summary>
        /// 姓名
        /// </summary>
        private string emp_fname;
        /// <summary>
        /// 身份证
        /// </summary>
        private string id_card;
        /// <summary>
        /// 部门编号
        /// </summary>
        private string depart_id;
        /// <summary>
        /// 出生日期
        /// </summary>
        private string birth_date;
        /// <summary>
        /// 性别
        /// </summary>
        private string sex;
        /// <summary>
        /// 社会保障卡号
        /// </summary>
        private string phone_code;
        /// <summary>
        /// 家庭地址
        /// </summary>
        private string address;
        /// <summary>
        /// 进厂日期
        /// </summary>
        private string hire_date;
        /// <summary>
        /// 状态
        /// </summary>
        private string status_id;
        /// <summary>
        /// 出厂日期
        /// </summary>
        private string leave_date;
        /// <summary>
        /// 离职类型编号
        /// </summary>
        private string dimission_type_id;
        /// <summary>
        /// 离职原因
        /// </summary>
        private string leave_cause;

        /// <summary>
        /// Backing delegate for FireBusinessError. The constructor adds OnFireBusinessError, so the
        /// delegate is non-null when ProcessException invokes it unless every handler, that one
        /// included, has been removed.
        /// </summary>
        private BusinessErrorEventHandler businessError;

        public event BusinessErrorEventHandler FireBusinessError
        {
            add { businessError += value; }
            remove { businessError -= value; }
        }

        /// <summary>
        /// Defaults to true, so QueryByCondition sets captions unless a caller turns
        /// IsShowChineseColumnName off.
        /// </summary>
        private bool bChinese = true;

        public DefaultEREmployeeBO()
        {
            // The logging handler is subscribed first. Multicast handlers run in the order they
            // were added, so every reported error reaches Log.AddLog before any handler attached
            // later through FireBusinessError.
            businessError += new BusinessErrorEventHandler(OnFireBusinessError);
        }

        /// <summary>
        /// Each method in this class calls this from its catch block instead of rethrowing. It
        /// passes the exception text as the message and a short operation label as the second
        /// argument.
        /// </summary>
        protected void ProcessException(string strOperateInfo, string strErrMsg)
        {
            businessError(this,
                new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }

        /// <summary>
        /// The default handler writes only the error message to the log, not the operation label.
        /// </summary>
        protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            Log.AddLog(e.ErrMsg);
        }

        /// <summary>
        /// 员工编号
        /// </summary>
        public string EMP_ID
        {
            set
            {
                emp_id = value;
            }
            get
            {
                return emp_id;
            }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        public string EMP_FNAME
        {
            set
            {
                emp_fname = value;
            }
            get
            {
                return emp_fname;
            }
        }

        /// <summary>
        /// 身份证
        /// </summary>
        public string ID_CARD
        {
            set
            {
                id_card = value;
            }
            get
            {
                return id_card;
            }
        }

        /// <summary>
        /// 部门编号
        /// </summary>
        public string DEPART_ID
        {
            set
            {
                depart_id = value;
            }
            get
            {
                return depart_id;
            }
        }

        /// <summary>
        /// 出生日期
        /// </summary>
        public string BIRTH_DATE
        {
            set
            {
                birth_date = value;
            }
            get
            {
                return birth_date;
            }
        }

        /// <summary>
        /// 性别
        /// </summary>
        public string SEX
        {
            set
            {
                sex = value;
            }
            get
            {
                return sex;
            }
        }

        /// <summary>
        /// 社会保障卡号
        /// </summary>
        public string PHONE_CODE
        {
            set
            {
                phone_code = value;
            }
            get
            {
                return phone_code;
            }
        }

        /// <summary>
        /// 家庭地址
        /// </summary>
        public string ADDRESS
        {
            set
            {
                address = value;
            }
            get
            {
                return address;
            }
        }

        /// <summary>
        /// 进厂日期
        /// </summary>
        public string HIRE_DATE
        {
            set
            {
                hire_date = value;
            }
            get
            {
                return hire_date;
            }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public string STATUS_ID
        {
            set
            {
                status_id = value;
            }
            get
            {
                return status_id;
            }
        }

        /// <summary>
        /// 出厂日期
        /// </summary>
        public string LEAVE_DATE
        {
            set
            {
                leave_date = value;
            }
            get
            {
                return leave_date;
            }
        }

        /// <summary>
        /// 离职类型编号
        /// </summary>
        public string DIMISSION_TYPE_ID
        {
            set
            {
                dimission_type_id = value;
            }
            get
            {
                return dimission_type_id;
            }
        }

        /// <summary>
        /// 离职原因
        /// </summary>
        public string LEAVE_CAUSE
        {
            set
            {
                leave_cause = value;
            }
            get
            {
                return leave_cause;
            }
        }


        /// <summary>
        /// 显示字段是否中文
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
        /// ID
        /// </summary>
        public string IDValue
        {
            // IDValue reads and writes the same emp_id field as EMP_ID. UpdateRows sets it before
            // each Delete call, and Insert clears it when the insert fails.
            get { return this.emp_id; }
            set { this.emp_id = value; }
        }

        /// <summary>
        /// One-shot value for the next NewID read. While it is null, NewID asks the database for a
        /// fresh id.
        /// </summary>
        private string newid = null;


        /// <summary>
        /// 新的ID 
        /// </summary>
        public virtual string NewID
        {
            get
            {
                // With nothing set, every read fetches a new id for the employee table from the
                // database. After a set, the first read returns the stored value and resets newid
                // to null, so the next read goes back to the database. For example, after NewID =
                // "A1" the first read gives "A1" and the second calls GetNewId.
                if (newid == null)
                    return BusinessParams.BeldeViaDBAccess.GetNewId("employee");
                else
                {
                    string strNewID = newid;
                    newid = null;
                    return strNewID;
                }
            }
            set
            {
                newid = value;
            }
        }

        public virtual DataView QueryByCondition(string strWhere)
        {
            DataView dv = null;
            try
            {
                // Selects the thirteen columns in EREmployeeEnColumn order. A null or empty
                // strWhere returns the whole table, and any other strWhere is appended unchanged
                // after WHERE.
                string strSql = "SELECT emp_id,emp_fname,id_card,depart_id,birth_date,sex,phone_code,address,hire_date,status_id,leave_date,dimission_type_id,leave_cause FROM employee";
                if (strWhere != null && strWhere.Length > 0)
                {
                    strSql += " WHERE " + strWhere;
                }
                dv = BusinessParams.BeldeViaDBAccess.QueryDataView(strSql, "employee");
                // Each column's caption is set to its EREmployeeCnColumn constant, which is also
                // the key used to find the column. If this step throws, the catch reports the
                // error but dv is already assigned and is still returned.
                if (this.IsShowChineseColumnName)
                {
                    dv.Table.Columns[EREmployeeCnColumn.EMP_ID].Caption = EREmployeeCnColumn.EMP_ID;
                    dv.Table.Columns[EREmployeeCnColumn.EMP_FNAME].Caption = EREmployeeCnColumn.EMP_FNAME;
                    dv.Table.Columns[EREmployeeCnColumn.ID_CARD].Caption = EREmployeeCnColumn.ID_CARD;
                    dv.Table.Columns[EREmployeeCnColumn.DEPART_ID].Caption = EREmployeeCnColumn.DEPART_ID;
                    dv.Table.Columns[EREmployeeCnColumn.BIRTH_DATE].Caption = EREmployeeCnColumn.BIRTH_DATE;
                    dv.Table.Columns[EREmployeeCnColumn.SEX].Caption = EREmployeeCnColumn.SEX;
                    dv.Table.Columns[EREmployeeCnColumn.PHONE_CODE].Caption = EREmployeeCnColumn.PHONE_CODE;
                    dv.Table.Columns[EREmployeeCnColumn.ADDRESS].Caption = EREmployeeCnColumn.ADDRESS;
                    dv.Table.Columns[EREmployeeCnColumn.HIRE_DATE].Caption = EREmployeeCnColumn.HIRE_DATE;
                    dv.Table.Columns[EREmployeeCnColumn.STATUS_ID].Caption = EREmployeeCnColumn.STATUS_ID;
                    dv.Table.Columns[EREmployeeCnColumn.LEAVE_DATE].Caption = EREmployeeCnColumn.LEAVE_DATE;
                    dv.Table.Columns[EREmployeeCnColumn.DIMISSION_TYPE_ID].Caption = EREmployeeCnColumn.DIMISSION_TYPE_ID;
                    dv.Table.Columns[EREmployeeCnColumn.LEAVE_CAUSE].Caption = EREmployeeCnColumn.LEAVE_CAUSE;
                }

            }
            catch (Exception e)
            {
                ProcessException("检索数据集失败", e.Message);
            }
            // Null only when the query itself failed.
            return dv;
        }

        public virtual bool Retrieve()
        {
            bool ret = false;
            try
            {
                // A null EMP_ID is sent as an empty string instead of causing an exception.
                string strSql = "SELECT emp_id,emp_fname,id_card,depart_id,birth_date,sex,phone_code,address,hire_date,status_id,leave_date,dimission_type_id,leave_cause FROM employee WHERE emp_id='" + StringConvert.ToSqlString(this.EMP_ID ?? "") + "'";
                object[] record =
                    BusinessParams.BeldeViaDBAccess.QueryOneRecord(strSql);
                // Fields are filled by position, so record[0] to record[12] must line up with the
                // SELECT list. A database NULL becomes an empty string through ToString. When no
                // row matches, the fields keep their previous values and the method returns false.
                if (record != null)
                {
                    EMP_ID = record[0].ToString();
                    EMP_FNAME = record[1].ToString();
                    ID_CARD = record[2].ToString();
                    DEPART_ID = record[3].ToString();
                    BIRTH_DATE = record[4].ToString();
                    SEX = record[5].ToString();
                    PHONE_CODE = record[6].ToString();
                    ADDRESS = record[7].ToString();
                    HIRE_DATE = record[8].ToString();
                    STATUS_ID = record[9].ToString();
                    LEAVE_DATE = record[10].ToString();
                    DIMISSION_TYPE_ID = record[11].ToString();
                    LEAVE_CAUSE = record[12].ToString();
                    ret = true;
                }
            }
            catch (Exception e)
            {
                ProcessException("检索单条记录失败", e.Message);
            }
            return ret;
        }

        public virtual int GetCountByCondition(string strWhere)
        {

            try
            {
                string sql = "SELECT COUNT(*) FROM employee";
                if (strWhere != null && strWhere.Length > 0)
                {
                    sql += " WHERE " + strWhere;
                }
                object[] result =
                    BusinessParams.BeldeViaDBAccess.QueryOneRecord(sql);
                if (result != null)
                {
                    // The count is the single value of the first result row. A result of -1 means
                    // the query failed or returned no row, so callers must not read -1 as a count.
                    return System.Convert.ToInt32(result[0].ToString());
                }
            }
            catch (Exception e)
            {
                ProcessException("根据条件查询记录数失败", e.Message);
            }
            return -1;
        }
        public virtual bool Delete()
        {
            // 判断是否Delete()某一条记录
            bool ret = false;
            // Nothing is sent to the database unless EMP_ID is non-empty; otherwise the result is
            // false. A true result means the DELETE ran, not that a matching row existed.
            if (EMP_ID != null && EMP_ID.Length > 0)
            {
                try
                {
                    string strSql = "DELETE FROM employee WHERE emp_id='" + StringConvert.ToSqlString(this.EMP_ID) + "'";
                    BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
                    ret = true;
                }
                catch (Exception e)
                {
                    ProcessException("删除记录失败", e.Message);
                }
            }
            return ret;
        }
        public virtual bool DeleteByCondition(string strWhere)
        {
            bool ret = false;
            try
            {
                // With a null or empty condition this statement removes every employee row.
                string strSql = "DELETE FROM employee";
                if (strWhere != null && strWhere.Length > 0)
                {
                    strSql += " WHERE " + strWhere;
                }
                BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
                ret = true;

            }
            catch (Exception e)
            {
                ProcessException("根据条件删除记录失败", e.Message);
            }
            return ret;
        }
        public virtual bool Update()
        {
            // 如果EMP_ID是空或空字符串
            bool ret = false;
            // An EMP_ID that is null or only whitespace counts as missing. Update then becomes
            // Insert, which takes a new id from NewID.
            if (EMP_ID != null && EMP_ID.Trim().Length > 0)
            {
                // The SET list always begins with emp_id, set to its own value, so every later
                // column can start with a comma. Properties that are null are left out and their
                // stored values stay unchanged. The three date properties are also left out when
                // blank or whitespace, while the other strings are written even when empty.
                string strSql = "UPDATE employee SET ";

                if (EMP_ID != null)
                {
                    strSql +=
                        "emp_id='" + StringConvert.ToSqlString(EMP_ID) + "'";
                }

                if (EMP_FNAME != null)
                {
                    strSql += ",";
                    strSql +=
                        "emp_fname='" + StringConvert.ToSqlString(EMP_FNAME) + "'";
                }

                if (ID_CARD != null)
                {
                    strSql += ",";
                    strSql +=
                        "id_card='" + StringConvert.ToSqlString(ID_CARD) + "'";
                }

                if (DEPART_ID != null)
                {
                    strSql += ",";
                    strSql +=
                        "depart_id='" + StringConvert.ToSqlString(DEPART_ID) + "'";
                }

                if (BIRTH_DATE != null && BIRTH_DATE.Trim().Length > 0)
                {
                    strSql += ",";
                    strSql +=
                        "birth_date='" + StringConvert.ToSqlString(BIRTH_DATE) + "'";
                }

                if (SEX != null)
                {
                    strSql += ",";
                    strSql +=
                        "sex='" + StringConvert.ToSqlString(SEX) + "'";
                }

                if (PHONE_CODE != null)
                {
                    strSql += ",";
                    strSql +=
                        "phone_code='" + StringConvert.ToSqlString(PHONE_CODE) + "'";
                }

                if (ADDRESS != null)
                {
                    strSql += ",";
                    strSql +=
                        "address='" + StringConvert.ToSqlString(ADDRESS) + "'";
                }

                if (HIRE_DATE != null && HIRE_DATE.Trim().Length > 0)
                {
                    strSql += ",";
                    strSql +=
                        "hire_date='" + StringConvert.ToSqlString(HIRE_DATE) + "'";
                }

                if (STATUS_ID != null)
                {
                    strSql += ",";
                    strSql +=
                        "status_id='" + StringConvert.ToSqlString(STATUS_ID) + "'";
                }

                if (LEAVE_DATE != null && LEAVE_DATE.Trim().Length > 0)
                {
                    strSql += ",";
                    strSql +=
                        "leave_date='" + StringConvert.ToSqlString(LEAVE_DATE) + "'";
                }

                if (DIMISSION_TYPE_ID != null)
                {
                    strSql += ",";
                    strSql +=
                        "dimission_type_id='" + StringConvert.ToSqlString(DIMISSION_TYPE_ID) + "'";
                }

                if (LEAVE_CAUSE != null)
                {
                    strSql += ",";
                    strSql +=
                        "leave_cause='" + StringConvert.ToSqlString(LEAVE_CAUSE) + "'";
                }

                strSql += " WHERE emp_id='" + StringConvert.ToSqlString(this.EMP_ID) + "'";

                try
                {
                    BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
                    ret = true;
                }
                catch (Exception e)
                {
                    ProcessException("更新记录失败", e.Message);
                }
            }
            else
            {
                // Insert replaces EMP_ID with NewID. After this call EMP_ID holds the new id on
                // success and null on failure.
                ret = Insert();
            }
            return ret;
        }
        public virtual bool UpdateRows(DataView dv)
        {
            bool ret = false;

            try
            {
                // colList holds every known column except emp_id that exists in the view's table.
                // Only these columns are written, so extra columns in the view are ignored and
                // absent ones never appear in the SQL.
                ArrayList colList = new ArrayList();
                for (int i = 0; i < EREmployeeEnColumn.Columns.Length; i++)
                {
                    if (EREmployeeEnColumn.Columns[i] != EREmployeeEnColumn.EMP_ID && dv.Table.Columns[EREmployeeEnColumn.Columns[i]] != null)
                    {
                        colList.Add(EREmployeeEnColumn.Columns[i]);
                    }
                }

                //开始事务
                BusinessParams.BeldeViaDBAccess.BeginTransaction();

                // The filter shows modified rows with their current values. Rows whose emp_id is
                // blank are skipped rather than updated.
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                for (int i = 0; i < dv.Count; i++)
                {
                    if (dv[i]["emp_id"].ToString().Trim().Length > 0)
                    {
                        string sql = "UPDATE employee SET ";
                        for (int j = 0; j < colList.Count; j++)
                        {
                            if (j > 0)
                                sql = sql + ",";
                            // A blank or whitespace-only cell is written as SQL null. Other values
                            // are trimmed before quoting, so " ab " is stored as 'ab'.
                            if (dv[i][colList[j].ToString()].ToString().Trim().Length == 0)
                                sql = sql + colList[j] + "=null";
                            else
                                sql +=
                                    colList[j]
                                    + "='" + StringConvert.ToSqlString(dv[i][colList[j].ToString()].ToString().Trim()) + "'";
                        }
                        // Each row is matched by the current value of its emp_id cell.
                        sql += " WHERE emp_id='" + StringConvert.ToSqlString(dv[i]["emp_id"].ToString()) + "'";
                        BusinessParams.BeldeViaDBAccess.ExecNonQuery(sql);
                    }
                }

                // One id is fetched for every added row, including rows that already carry an
                // emp_id. newIDs[i] is paired with the i-th row under the Added filter.
                dv.RowStateFilter = DataViewRowState.Added;
                if (dv.Count > 0)
                {
                    //批量获取新的id
                    String[] newIDs =
                        BusinessParams.BeldeViaDBAccess.GetNewIds("employee", dv.Count);
                    for (int i = 0; i < dv.Count; i++)
                    {
                        // Here emp_id is always the first column and the column list is the same
                        // for every added row.
                        string sql = "INSERT INTO employee (emp_id";
                        for (int j = 0; j < colList.Count; j++)
                        {
                            sql = sql + ",";
                            sql = sql + colList[j];
                        }
                        // Only an empty emp_id is replaced. The generated id is written into the
                        // caller's DataRow, so after AcceptChanges the table holds the id that was
                        // inserted.
                        if (dv[i]["emp_id"].ToString().Length == 0)
                        {
                            dv[i]["emp_id"] = newIDs[i];
                        }
                        sql = sql + ") VALUES ('" + StringConvert.ToSqlString(dv[i]["emp_id"].ToString()) + "'";
                        for (int j = 0; j < colList.Count; j++)
                        {
                            sql = sql + ",";
                            // Blank cells become null. Non-blank values are quoted without
                            // trimming, unlike the update loop above.
                            if (dv[i][colList[j].ToString()].ToString().Trim().Length == 0)
                                sql = sql + "null";
                            else
                                sql = sql
                                    + "'" + StringConvert.ToSqlString(dv[i][colList[j].ToString()].ToString()) + "'";
                        }
                        sql = sql + ")";
                        BusinessParams.BeldeViaDBAccess.ExecNonQuery(sql);
                    }
                }

                // Under the Deleted filter, rows still expose their original emp_id. Each row is
                // removed through Delete, whose false result is turned into an exception so the
                // whole transaction rolls back. This leaves IDValue set to the last id processed.
                dv.RowStateFilter = DataViewRowState.Deleted;
                for (int i = 0; i < dv.Count; i++)
                {
                    IDValue = dv[i]["emp_id"].ToString();
                    if (!Delete()) throw new Exception("删除记录失败");
                }

                //提交事务
                BusinessParams.BeldeViaDBAccess.EndTransaction(true);

                //接受修改
                dv.Table.AcceptChanges();
                ret = true;
            }
            catch (Exception e)
            {
                //回滚事务
                BusinessParams.BeldeViaDBAccess.EndTransaction(false);
                // On failure the transaction is rolled back and AcceptChanges is skipped, so the
                // table keeps its Added, Modified and Deleted states for another attempt.
                ProcessException("更新多条记录失败", e.Message);
            }

            // Runs on both the success and the failure path, so the caller's view is not left
            // filtered to a single row state.
            dv.RowStateFilter = DataViewRowState.CurrentRows;

            return ret;
        }
        public virtual bool Insert()
        {
            bool ret = false;
            // EMP_ID is always overwritten here. To insert with a chosen id, set NewID before
            // calling; a value assigned to EMP_ID directly is lost.
            EMP_ID = NewID;  // 获取最新编号
            string strSql = "INSERT INTO employee(";
            string strSqlValue = ") VALUES (";

            // Every later column starts with a comma, which assumes emp_id has already opened the
            // lists.
            if (EMP_ID != null)
            {
                strSql += "emp_id";
                strSqlValue +=
                    "'" + StringConvert.ToSqlString(EMP_ID) + "'";
            }

            // As in Update, a null property is left out so the database decides that column's
            // value. The date columns are also left out when blank.
            if (EMP_FNAME != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "emp_fname";
                strSqlValue +=
                    "'" + StringConvert.ToSqlString(EMP_FNAME) + "'";
            }

            if (ID_CARD != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "id_card";
                strSqlValue +=
                    "'" + StringConvert.ToSqlString(ID_CARD) + "'";
            }

            if (DEPART_ID != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "depart_id";
                strSqlValue +=
                    "'" + StringConvert.ToSqlString(DEPART_ID) + "'";
            }

            if (BIRTH_DATE != null && BIRTH_DATE.Trim().Length > 0)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "birth_date";
                strSqlValue +=
                    "'" + StringConvert.ToSqlString(BIRTH_DATE) + "'";
            }

            if (SEX != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "sex";
                strSqlValue +=
                    "'" + StringConvert.ToSqlString(SEX) + "'";
            }

            if (PHONE_CODE != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "phone_code";
                strSqlValue +=
                    "'" + StringConvert.ToSqlString(PHONE_CODE) + "'";
            }

            if (ADDRESS != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "address";
                strSqlValue +=
                    "'" + StringConvert.ToSqlString(ADDRESS) + "'";
            }

            if (HIRE_DATE != null && HIRE_DATE.Trim().Length > 0)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "hire_date";
                strSqlValue +=
                    "'" + StringConvert.ToSqlString(HIRE_DATE) + "'";
            }

            if (STATUS_ID != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "status_id";
                strSqlValue +=
                    "'" + StringConvert.ToSqlString(STATUS_ID) + "'";
            }

            if (LEAVE_DATE != null && LEAVE_DATE.Trim().Length > 0)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "leave_date";
                strSqlValue +=
                    "'" + StringConvert.ToSqlString(LEAVE_DATE) + "'";
            }

            if (DIMISSION_TYPE_ID != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "dimission_type_id";
                strSqlValue +=
                    "'" + StringConvert.ToSqlString(DIMISSION_TYPE_ID) + "'";
            }

            if (LEAVE_CAUSE != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "leave_cause";
                strSqlValue +=
                    "'" + StringConvert.ToSqlString(LEAVE_CAUSE) + "'";
            }

            strSql += strSqlValue + ")";
            try
            {
                BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
                ret = true;
            }
            catch (Exception e)
            {
                ProcessException("插入记录失败", e.Message);

            }
            // On failure EMP_ID returns to null, so a following Update takes the Insert path
            // again.
            if (!ret) { IDValue = null; }
            return ret;
        }
        public virtual bool InsertRows(DataView dv)
        {
            bool ret = false;
            // A null or empty view returns false without fetching ids or starting a transaction.
            if (dv == null || dv.Count == 0)
            {
                return false;
            }
            try
            {
                ArrayList colList = new ArrayList();
                // Ids are fetched before the transaction starts, one per row visible in the view.
                // Rows that already have an emp_id leave their id unused.
                String[] newIDs = BusinessParams.BeldeViaDBAccess.GetNewIds("employee", dv.Count);        //批量获取id

                // Unlike UpdateRows, emp_id is included here when the table has that column, and
                // columns follow EREmployeeEnColumn order.
                for (int i = 0; i < EREmployeeEnColumn.Columns.Length; i++)
                {
                    if (dv.Table.Columns[EREmployeeEnColumn.Columns[i]] != null)
                    {
                        colList.Add(EREmployeeEnColumn.Columns[i]);
                    }
                }

                //开始事务
                BusinessParams.BeldeViaDBAccess.BeginTransaction();

                for (int i = 0; i < dv.Count; i++)
                {
                    string strSql = "INSERT INTO employee (";

                    for (int j = 0; j < colList.Count; j++)
                    {
                        if (j > 0)
                        {
                            strSql += ",";
                        }

                        strSql += colList[j];
                    }

                    strSql += ") VALUES (";

                    // A row without an emp_id gets newIDs[i], written back into the caller's
                    // DataRow. This happens before the values loop, so the generated id is what
                    // gets inserted.
                    if (dv[i]["emp_id"] == null || dv[i]["emp_id"].ToString().Length == 0)
                    {
                        dv[i]["emp_id"] = newIDs[i];
                    }

                    for (int j = 0; j < colList.Count; j++)
                    {
                        if (j > 0)
                        {
                            strSql += ",";
                        }
                        // Blank cells become null, and other values are quoted without trimming.
                        if (dv[i][colList[j].ToString()].ToString().Trim().Length == 0)
                            strSql += "null";
                        else
                            strSql +=
                                "'" + StringConvert.ToSqlString(dv[i][colList[j].ToString()].ToString()) + "'";
                    }
                    strSql += ")";

                    BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
                }

                //提交事务
                BusinessParams.BeldeViaDBAccess.EndTransaction(true);
                // AcceptChanges runs only after the commit. A rollback leaves the rows' states
                // pending.
                dv.Table.AcceptChanges();
                ret = true;
            }
            catch (Exception e)
            {
                //回滚事务
                BusinessParams.BeldeViaDBAccess.EndTransaction(false);
                ProcessException("新增多条记录失败", e.Message);
            }
            return ret;
        }
    }
}
