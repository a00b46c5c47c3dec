/*
 * Reads and writes rows of the Hrms_Dpt table, either one row at a time through this object's
 * seventeen string properties or many rows at once through a DataView. The single-row methods key
 * on DPTPRCNO, which is also exposed as IDValue. Retrieve fills the properties from that row,
 * Update writes them back or falls through to Insert when the key is blank, and Insert first draws
 * a key from NewID. SQL text is built by string concatenation, and each value is quoted after
 * StringConvert.ToSqlString. Database statements run inside try/catch blocks that hand errors to
 * ProcessException, which logs them, so callers learn of failure only from the return value.
 */
using System;
using System.Data;
using System.Collections;
using etier.db;
using etier.util;
using etier.business;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	using static humanresource.business.ABusinessParams;
    #region Comments
    /// <summary>
    /// 业务逻辑类DefaultShuziDeptBO（实名：部门基本信息）的默认实现。 Model class for ShuziDept
    /// </summary>
    #endregion
    public class DefaultShuziDeptBO : DefaultShuziDeptBI
    {
        #region Fields
        /// <summary>
        /// Backing fields for the column properties, one per Hrms_Dpt column. Update and Insert
        /// treat null as "leave this column out", so a freshly constructed object writes only the
        /// fields that were assigned.
        /// </summary>
        private string dptparnt;
        private string dptprcno;
        private string dptno;
        private string dptname;
        private string dpttypeid;
        private string dptadd;
        private string dptphone;
        private string dptmngr;
        private string dptcntct;
        private string dptcrtdby;
        private string dptcrtdday;
        private string dpthousetype;
        private string dpthousearea;
        private string dpthousecost;
        private string dpthousewatervalue;
        private string dpthouseelectvalue;
        private string dpthousegasvalue;
        /// <summary>
        /// Key set in advance through the NewID setter. The next NewID read hands it out and clears
        /// it, so it is used once.
        /// </summary>
        private string newid; 
        
        /// <summary>
        /// Raised by ProcessException with the error message and a description of the failed
        /// operation. Other handlers may subscribe alongside the logging handler added in the
        /// constructor.
        /// </summary>
        public event BusinessErrorEventHandler FireBusinessError;
        /// <summary>
        /// Backs IsShowChineseColumnName. It defaults to true, so QueryByCondition sets the column
        /// captions unless a caller turns this off.
        /// </summary>
        private bool bChinese = true;
        #endregion // Fields

        #region Constructors
        public DefaultShuziDeptBO()
        {
            // Subscribing here means the event has a handler from construction on, so
            // ProcessException can raise it without a null check and each reported error reaches
            // Log.AddLog.
            this.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
        }
        #endregion // Constructors

        /// <summary>
        /// 处理异常
        /// </summary>
        /// <param name="strOperateInfo">执行的方法，结束描述</param>
        /// <param name="strErrMsg">错误信息</param>
        #region ProcessException
        protected void ProcessException(string strOperateInfo, string strErrMsg)
        {
            // Only the message text travels with the event; the exception object and its stack
            // trace are not passed on.
            FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }
        #endregion
        #region FireBusinessError
        protected void OnFireBusinessError(Object sender, BusinessErrorEventArgs e)
        {
            // Only ErrMsg is logged; this handler does not write the operation description carried
            // in the event args.
            Log.AddLog(e.ErrMsg);
        }
        #endregion

        #region Properties

        public string DPTPARNT
        {
            get { return dptparnt; }
            set { dptparnt = value; }
        }

        /// <summary>
        /// DPTPRCNO is the primary key: Retrieve, Update and Delete each match on DptPrcNo using
        /// this value.
        /// </summary>
        public string DPTPRCNO
        {
            get { return dptprcno; }
            set { dptprcno = value; }
        }

        public string DPTNO
        {
            get { return dptno; }
            set { dptno = value; }
        }

        public string DPTNAME
        {
            get { return dptname; }
            set { dptname = value; }
        }

        public string DPTTYPEID
        {
            get { return dpttypeid; }
            set { dpttypeid = value; }
        }

        public string DPTADD
        {
            get { return dptadd; }
            set { dptadd = value; }
        }

        public string DPTPHONE
        {
            get { return dptphone; }
            set { dptphone = value; }
        }

        public string DPTMNGR
        {
            get { return dptmngr; }
            set { dptmngr = value; }
        }

        public string DPTCNTCT
        {
            get { return dptcntct; }
            set { dptcntct = value; }
        }

        public string DPTCRTDBY
        {
            get { return dptcrtdby; }
            set { dptcrtdby = value; }
        }

        public string DPTCRTDDAY
        {
            get { return dptcrtdday; }
            set { dptcrtdday = value; }
        }

        public string DPTHOUSETYPE
        {
            get { return dpthousetype; }
            set { dpthousetype = value; }
        }

        public string DPTHOUSEAREA
        {
            get { return dpthousearea; }
            set { dpthousearea = value; }
        }

        public string DPTHOUSECOST
        {
            get { return dpthousecost; }
            set { dpthousecost = value; }
        }

        public string DPTHOUSEWATERVALUE
        {
            get { return dpthousewatervalue; }
            set { dpthousewatervalue = value; }
        }

        public string DPTHOUSEELECTVALUE
        {
            get { return dpthouseelectvalue; }
            set { dpthouseelectvalue = value; }
        }

        public string DPTHOUSEGASVALUE
        {
            get { return dpthousegasvalue; }
            set { dpthousegasvalue = value; }
        }

        #region IsShowChineseColumnName
        /// <summary>
        /// 获取或设置是否显示中文列名
        /// </summary>
        public bool IsShowChineseColumnName
        {
            get { return this.bChinese; }
            set { this.bChinese = value; }
        }
        #endregion

        #region IDValue
        /// <summary>
        /// 获取或主键的值
        /// </summary>
        public string IDValue
        {
            // IDValue and DPTPRCNO read and write the same field, so setting either one changes
            // the key that the single-row methods use.
            get { return this.dptprcno; }
            set { this.dptprcno = value; }
        }
        #endregion

        #region NewID
        /// <summary>
        /// 获取一个新的序列值
        /// </summary>
        public virtual string NewID
        {
            get
            {
                // With no preset value, each read makes a new GetNewId call for "u_department";
                // nothing is cached between reads.
                if (this.newid == null)
                {
                    return DBAccessFactory.GetDBAccess().GetNewId("u_department");
                }
                else
                {
                    string strNewID = newid; //读取过即删除，防止回车提交数据会导致重复插入的问题。
                    newid = null;
                    return strNewID;
                }

            }
            // Assigning a value makes only the next read return it, and assigning null cancels a
            // preset key.
            set { newid = value; }
        }
        #endregion
        #endregion // Properties

        #region Methods
        /// <summary>
        /// 根据条件查询记录集
        /// </summary>
        /// <param name="strWhere">
        /// 条件语句(不包含Where)
        /// </param>
        /// <returns>
        /// 记录集的DataView对象
        /// </returns>
        #region QueryByCondition
        public virtual DataView QueryByCondition(string strWhere)
        {
            // The view stays null only if building or running the query throws, so callers must
            // check for null before using it.
            DataView dv = null;
            try
            {
                string strSQL = "SELECT DptParnt,DptPrcNo,DptNo,DptName,DptTypeID,DptAdd,DptPhone,DptMngr,DptCntct,DptCrtdBy,DptCrtdDay,DptHouseType,DptHouseArea,DptHouseCost,DptHouseWaterValue,DptHouseElectValue,DptHouseGasValue FROM Hrms_Dpt";
                // A null or empty condition selects all rows. Otherwise the condition is appended
                // verbatim after WHERE, so it must be valid SQL for this table.
                if (strWhere != null && strWhere.Length != 0)
                {
                    strSQL += " WHERE " + strWhere;
                }
                dv = BusinessParams.BeldeViaDBAccess.QueryDataView(strSQL, "Hrms_Dpt");
                // Each caption is set to the column's own name. If a caption assignment throws,
                // the error is logged, but the view already loaded at the previous step is still
                // returned.
                if (this.IsShowChineseColumnName)
                {
                    dv.Table.Columns["DptParnt"].Caption = "DptParnt";
                    dv.Table.Columns["DptPrcNo"].Caption = "DptPrcNo";
                    dv.Table.Columns["DptNo"].Caption = "DptNo";
                    dv.Table.Columns["DptName"].Caption = "DptName";
                    dv.Table.Columns["DptTypeID"].Caption = "DptTypeID";
                    dv.Table.Columns["DptAdd"].Caption = "DptAdd";
                    dv.Table.Columns["DptPhone"].Caption = "DptPhone";
                    dv.Table.Columns["DptMngr"].Caption = "DptMngr";
                    dv.Table.Columns["DptCntct"].Caption = "DptCntct";
                    dv.Table.Columns["DptCrtdBy"].Caption = "DptCrtdBy";
                    dv.Table.Columns["DptCrtdDay"].Caption = "DptCrtdDay";
                    dv.Table.Columns["DptHouseType"].Caption = "DptHouseType";
                    dv.Table.Columns["DptHouseArea"].Caption = "DptHouseArea";
                    dv.Table.Columns["DptHouseCost"].Caption = "DptHouseCost";
                    dv.Table.Columns["DptHouseWaterValue"].Caption = "DptHouseWaterValue";
                    dv.Table.Columns["DptHouseElectValue"].Caption = "DptHouseElectValue";
                    dv.Table.Columns["DptHouseGasValue"].Caption = "DptHouseGasValue";
                }
            }
            catch (Exception ex)
            {
                this.ProcessException("检索数据集失败", ex.Message);
            }
            return dv;
        }
        #endregion
        /// <summary>
        /// 根据ID来检索对象，如果检索不到数据，返回false
        /// </summary>
        /// <returns>
        /// false: 未检索到数据
        /// </returns>
        #region Retrieve
        public virtual bool Retrieve()
        {
            bool bReturn = false;
            try
            {
                // The ?? "" makes ToSqlString receive a string even when no key is set. The order
                // of the select list fixes the indexes read below: objs[0] is DptParnt, objs[1] is
                // DptPrcNo, and so on up to objs[16], which is DptHouseGasValue.
                string strSQL = "SELECT DptParnt,DptPrcNo,DptNo,DptName,DptTypeID,DptAdd,DptPhone,DptMngr,DptCntct,DptCrtdBy,DptCrtdDay,DptHouseType,DptHouseArea,DptHouseCost,DptHouseWaterValue,DptHouseElectValue,DptHouseGasValue FROM Hrms_Dpt WHERE DptPrcNo='" + StringConvert.ToSqlString(this.DPTPRCNO ?? "") + "'";
                object[] objs = BusinessParams.BeldeViaDBAccess.QueryOneRecord(strSQL);
                // A null result means no row matched. In that case the properties keep their
                // previous values and false is returned.
                if (objs != null)
                {
                    // These indexes follow the SELECT list above, so adding or reordering columns
                    // there needs matching changes here. A DBNull value gives an empty string
                    // through ToString, so a retrieved property is blank rather than null.
                    this.DPTPARNT = objs[0].ToString();
                    this.DPTPRCNO = objs[1].ToString();
                    this.DPTNO = objs[2].ToString();
                    this.DPTNAME = objs[3].ToString();
                    this.DPTTYPEID = objs[4].ToString();
                    this.DPTADD = objs[5].ToString();
                    this.DPTPHONE = objs[6].ToString();
                    this.DPTMNGR = objs[7].ToString();
                    this.DPTCNTCT = objs[8].ToString();
                    this.DPTCRTDBY = objs[9].ToString();
                    this.DPTCRTDDAY = objs[10].ToString();
                    this.DPTHOUSETYPE = objs[11].ToString();
                    this.DPTHOUSEAREA = objs[12].ToString();
                    this.DPTHOUSECOST = objs[13].ToString();
                    this.DPTHOUSEWATERVALUE = objs[14].ToString();
                    this.DPTHOUSEELECTVALUE = objs[15].ToString();
                    this.DPTHOUSEGASVALUE = objs[16].ToString();
                    bReturn = true;
                }
            }
            catch (Exception ex)
            {
                this.ProcessException("检索单条记录失败", ex.Message);
            }
            return bReturn;
        }
        #endregion
        /// <summary>
        /// 根据条件查询数据总数
        /// </summary>
        /// <param name="strWhere">
        /// 条件语句(不包含Where)
        /// </param>
        /// <returns>
        /// 数据总数
        /// </returns>
        #region GetCountByCondition
        public virtual int GetCountByCondition(string strWhere)
        {
            try
            {
                // COUNT(*) comes back as the first column of the single returned record and is
                // parsed through its string form.
                string strSQL = "SELECT COUNT(*) FROM Hrms_Dpt";
                if (strWhere != null && strWhere.Length != 0)
                {
                    strSQL += " WHERE " + strWhere;
                }
                object[] objs = BusinessParams.BeldeViaDBAccess.QueryOneRecord(strSQL);
                if (objs != null)
                {
                    return Convert.ToInt32(objs[0].ToString());
                }
            }
            catch (Exception ex)
            {
                this.ProcessException("根据条件查询记录数失败", ex.Message);
            }
            // -1 marks a failure (a query error or no record), which keeps it distinct from a real
            // count of zero.
            return -1;
        }
        #endregion
        /// <summary>
        /// 删除主键值指定的数据表记录
        /// </summary>
        /// <returns>
        /// false: 若删除失败
        /// </returns>
        #region Delete
        public virtual bool Delete()
        {
            bool bReturn = false;
            // Only a null or empty key is rejected; a key made of spaces still reaches the DELETE.
            // The result means only that the statement ran without an exception, so true also
            // comes back when no row had that key.
            if (this.DPTPRCNO != null && this.DPTPRCNO.Length != 0)
            {
                try
                {
                    string strSQL = "DELETE FROM Hrms_Dpt WHERE DptPrcNo='" + StringConvert.ToSqlString(this.DPTPRCNO) + "'";
                    BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSQL);
                    bReturn = true;
                }
                catch (Exception ex)
                {
                    this.ProcessException("删除记录失败", ex.Message);
                }
            }
            return bReturn;
        }
        #endregion
        /// <summary>
        /// 根据条件删除数据
        /// </summary>
        /// <param name="strWhere">
        /// 删除条件(不包含Where)
        /// </param>
        /// <returns>
        /// false: 若根据条件删除失败
        /// </returns>
        #region DeleteByCondition
        public virtual bool DeleteByCondition(string strWhere)
        {
            bool bReturn = false;
            try
            {
                string strSQL = "DELETE FROM Hrms_Dpt";
                // With a null or empty condition, the statement has no WHERE clause and removes
                // all rows of Hrms_Dpt.
                if (strWhere != null && strWhere.Length != 0)
                {
                    strSQL += " WHERE " + strWhere;
                }
                BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSQL);
                // True only means no exception was thrown; the number of rows removed is not
                // checked.
                bReturn = true;
            }
            catch (Exception ex)
            {
                this.ProcessException("根据条件删除记录失败", ex.Message);
            }
            return bReturn;
        }
        #endregion
        /// <summary>
        /// 更新当前业务对象的数据到数据库表
        /// </summary>
        /// <returns>
        /// false: 更新失败
        /// </returns>
        #region Update
        public virtual bool Update()
        {
            bool bReturn = false;
            // A key that is null or only whitespace sends the call to Insert in the else branch,
            // so Update serves as both save and create.
            if (this.DPTPRCNO != null && this.DPTPRCNO.Trim().Length != 0)
            {
                string strSQL = "UPDATE Hrms_Dpt SET ";
                // The key is written first in the SET list so that each later clause can start
                // with a comma. It sets DptPrcNo to the value it already matches in the WHERE
                // clause.
                if (this.DPTPRCNO != null && this.DPTPRCNO.Trim().Length != 0)
                {
                    strSQL += "DPTPRCNO='" + StringConvert.ToSqlString(this.DPTPRCNO) + "'";
                }

                // A null property leaves its column unchanged, while an empty string overwrites
                // the column with ''. The type id, the creation day and the house area, cost,
                // water, electricity and gas values are also skipped when blank, so this method
                // cannot clear them to ''.
                if (this.DPTPARNT != null)
                {
                    strSQL += ",";
                    strSQL += "DPTPARNT='" + StringConvert.ToSqlString(this.DPTPARNT) + "'";
                }

                if (this.DPTNO != null)
                {
                    strSQL += ",";
                    strSQL += "DptNo='" + StringConvert.ToSqlString(this.DPTNO) + "'";
                }

                if (this.DPTNAME != null)
                {
                    strSQL += ",";
                    strSQL += "DptName='" + StringConvert.ToSqlString(this.DPTNAME) + "'";
                }

                if (this.DPTTYPEID != null && this.DPTTYPEID.Trim().Length != 0)
                {
                    strSQL += ",";
                    strSQL += "DptTypeID='" + StringConvert.ToSqlString(this.DPTTYPEID) + "'";
                }

                if (this.DPTADD != null)
                {
                    strSQL += ",";
                    strSQL += "DptAdd='" + StringConvert.ToSqlString(this.DPTADD) + "'";
                }

                if (this.DPTPHONE != null)
                {
                    strSQL += ",";
                    strSQL += "DptPhone='" + StringConvert.ToSqlString(this.DPTPHONE) + "'";
                }

                if (this.DPTMNGR != null)
                {
                    strSQL += ",";
                    strSQL += "DptMngr='" + StringConvert.ToSqlString(this.DPTMNGR) + "'";
                }

                if (this.DPTCNTCT != null)
                {
                    strSQL += ",";
                    strSQL += "DptCntct='" + StringConvert.ToSqlString(this.DPTCNTCT) + "'";
                }

                if (this.DPTCRTDBY != null)
                {
                    strSQL += ",";
                    strSQL += "DptCrtdBy='" + StringConvert.ToSqlString(this.DPTCRTDBY) + "'";
                }

                if (this.DPTCRTDDAY != null && this.DPTCRTDDAY.Trim().Length != 0)
                {
                    strSQL += ",";
                    strSQL += "DptCrtdDay='" + StringConvert.ToSqlString(this.DPTCRTDDAY) + "'";
                }

                if (this.DPTHOUSETYPE != null)
                {
                    strSQL += ",";
                    strSQL += "DptHouseType='" + StringConvert.ToSqlString(this.DPTHOUSETYPE) + "'";
                }

                if (this.DPTHOUSEAREA != null && this.DPTHOUSEAREA.Trim().Length != 0)
                {
                    strSQL += ",";
                    strSQL += "DptHouseArea='" + StringConvert.ToSqlString(this.DPTHOUSEAREA) + "'";
                }

                if (this.DPTHOUSECOST != null && this.DPTHOUSECOST.Trim().Length != 0)
                {
                    strSQL += ",";
                    strSQL += "DptHouseCost='" + StringConvert.ToSqlString(this.DPTHOUSECOST) + "'";
                }

                if (this.DPTHOUSEWATERVALUE != null && this.DPTHOUSEWATERVALUE.Trim().Length != 0)
                {
                    strSQL += ",";
                    strSQL += "DptHouseWaterValue='" + StringConvert.ToSqlString(this.DPTHOUSEWATERVALUE) + "'";
                }

                if (this.DPTHOUSEELECTVALUE != null && this.DPTHOUSEELECTVALUE.Trim().Length != 0)
                {
                    strSQL += ",";
                    strSQL += "DptHouseElectValue='" + StringConvert.ToSqlString(this.DPTHOUSEELECTVALUE) + "'";
                }

                if (this.DPTHOUSEGASVALUE != null && this.DPTHOUSEGASVALUE.Trim().Length != 0)
                {
                    strSQL += ",";
                    strSQL += "DptHouseGasValue='" + StringConvert.ToSqlString(this.DPTHOUSEGASVALUE) + "'";
                }

                // Example: with DPTPRCNO "D01" and only DPTNAME "Sales" otherwise set, the
                // statement is UPDATE Hrms_Dpt SET DPTPRCNO='D01',DptName='Sales' WHERE
                // DptPrcNo='D01' (shown for values that ToSqlString leaves as they are).
                strSQL += " WHERE DptPrcNo='" + StringConvert.ToSqlString(this.DPTPRCNO) + "'";
                try
                {
                    BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSQL);
                    // As with Delete, success only means no exception, so an update that matches
                    // no row still returns true.
                    bReturn = true;
                }
                catch (Exception ex)
                {
                    this.ProcessException("更新记录失败", ex.Message);
                }
            }
            else  //主键为空的场合
            {
                // The key was blank, so a new row is created. DPTPRCNO then holds the generated
                // key, or null if the insert failed.
                bReturn = Insert();
            }
            return bReturn;
        }
        #endregion

        #region UpdateRows
        /// <summary>
        /// 修改多条记录
        /// </summary>
        /// <param name="dv">需要修改的数据集</param>
        /// <returns>true: 修改成功</returns>
        public virtual bool UpdateRows(DataView dv)
        {
            bool bReturn = false;
            try
            {
                // The columns to write are those named in ShuziDeptEnColumn.Columns that also
                // exist in the view's table, minus DptPrcNo. The key is handled separately, as the
                // WHERE target for updates and as the first column for inserts.
                ArrayList columns = new ArrayList();
                for (int i = 0; i < ShuziDeptEnColumn.Columns.Length; i++)
                {
                    if (ShuziDeptEnColumn.Columns[i]!= "DptPrcNo" && dv.Table.Columns[ShuziDeptEnColumn.Columns[i]] != null)
                    {
                        columns.Add(ShuziDeptEnColumn.Columns[i]);
                    }
                }
                //更新数据
                BusinessParams.BeldeViaDBAccess.BeginTransaction();
                // This visits only rows edited since the last AcceptChanges. The filter is changed
                // twice more below to reach the added rows and then the deleted rows.
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                for (int i = 0; i < dv.Count; i++)
                {
                    // Modified rows with a blank key are skipped silently; they are neither
                    // updated nor inserted.
                    if (dv[i]["DptPrcNo"].ToString().Trim().Length != 0)
                    {
                        string strUpdate = "UPDATE Hrms_Dpt SET ";
                        for (int j = 0; j < columns.Count; j++)
                        {
                            if (j > 0)
                                strUpdate += ",";
                            // Blank or whitespace cells are written as SQL null, and other values
                            // are trimmed before quoting. All listed columns are written, not only
                            // those that changed.
                            if (dv[i][columns[j].ToString()].ToString().Trim().Length == 0)
                            {
                                strUpdate += columns[j] + "=null";
                            }
                            else
                            {
                                strUpdate += columns[j] + "='" + etier.util.StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString().Trim()) + "'";
                            }
                        }
                        strUpdate += " WHERE DptPrcNo='" + etier.util.StringConvert.ToSqlString(dv[i]["DptPrcNo"].ToString()) + "'";
                        BusinessParams.BeldeViaDBAccess.ExecNonQuery(strUpdate);
                    }
                }
                //增加新记录
                dv.RowStateFilter = DataViewRowState.Added;
                // No ids are requested from the sequence when no rows were added.
                if (dv.Count > 0)
                {
                    // One id per added row is drawn up front, whether or not the row already has a
                    // key. strSerno[i] pairs with the i-th added row.
                    string[] strSerno = etier.db.DBAccessFactory.GetDBAccess().GetNewIds("u_department", dv.Count);
                    for (int i = 0; i < dv.Count; i++)
                    {

                        string strInsert = "INSERT INTO Hrms_Dpt (DptPrcNo";
                        for (int j = 0; j < columns.Count; j++)
                        {
                            strInsert += ",";
                            strInsert += columns[j];
                        }
                        // Only an empty key takes the generated id; an existing key, even one of
                        // spaces, is kept. Setting the key does not change the row state, so the
                        // Added view keeps the same rows and count during this loop.
                        if (dv[i]["DptPrcNo"].ToString().Length == 0)
                        {
                            dv[i]["DptPrcNo"] = strSerno[i];
                        }
                        strInsert += ") VALUES ('" + etier.util.StringConvert.ToSqlString(dv[i]["DptPrcNo"].ToString()) + "'";
                        for (int j = 0; j < columns.Count; j++)
                        {
                            strInsert += ",";
                            // Blank cells become null. Unlike the update branch, non-blank values
                            // are quoted without trimming.
                            if (dv[i][columns[j].ToString()].ToString().Trim().Length == 0)
                            {
                                strInsert += "null";
                            }
                            else
                            {
                                strInsert += "'" + etier.util.StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) + "'";
                            }
                        }
                        strInsert += ")";
                        BusinessParams.BeldeViaDBAccess.ExecNonQuery(strInsert);
                    }
                }
                //删除记录
                dv.RowStateFilter = DataViewRowState.Deleted;
                // Under the Deleted filter each row exposes its original values, so the key read
                // here is the one the row had before it was deleted.
                for (int i = 0; i < dv.Count; i++)
                {
                    // Deletion reuses the single-row Delete by setting IDValue, which leaves this
                    // object's key holding the last deleted row's key. Delete swallows its own
                    // errors, so its false result is turned back into an exception here to force a
                    // rollback.
                    this.IDValue = dv[i]["DptPrcNo"].ToString();
                    if (!this.Delete()) throw new Exception("删除记录失败");
                }
                // The commit comes before AcceptChanges, so a failed batch never clears the row
                // states and the changes can be retried.
                BusinessParams.BeldeViaDBAccess.EndTransaction(true);
                dv.Table.AcceptChanges();
                bReturn = true;
            }
            catch (Exception ex)
            {
                // A failure in any of the three phases rolls back the whole batch. The view keeps
                // its pending changes because AcceptChanges was not reached.
                BusinessParams.BeldeViaDBAccess.EndTransaction(false);
                this.ProcessException("更新多条记录失败", ex.Message);
            }
            // This runs on success and failure alike, leaving the view showing modified, added and
            // deleted rows. After a successful AcceptChanges, that set is empty.
            dv.RowStateFilter = DataViewRowState.ModifiedCurrent | DataViewRowState.Added | DataViewRowState.Deleted;
            return bReturn;
        }
        #endregion

        /// <summary>
        /// 插入当前业务对象到数据表
        /// </summary>
        /// <returns>
        /// false: 插入失败
        /// </returns>
        #region Insert
        public virtual bool Insert()
        {
            bool bReturn = false;
            // Any key already in DPTPRCNO is replaced. The next NewID read returns a key preset
            // through the NewID setter if there is one, otherwise a fresh one from the sequence.
            this.DPTPRCNO = NewID;
            string strInsertsql = "INSERT INTO Hrms_Dpt(";
            string strValues = ") VALUES (";
            // The inclusion rules match Update: null properties are left out of the column list,
            // and the seven fields noted there are also left out when blank, so this statement
            // gives those columns no value.
            if (this.DPTPRCNO != null && this.DPTPRCNO.Trim().Length != 0)
            {
                strInsertsql += "DPTPRCNO";
                strValues += "'" + StringConvert.ToSqlString(this.DPTPRCNO) + "'";
            }

            if (this.DPTPARNT != null)
            {
                strInsertsql += ",";
                strValues += ",";
                strInsertsql += "DPTPARNT";
                strValues += "'" + StringConvert.ToSqlString(this.DPTPARNT) + "'";
            }

            if (this.DPTNO != null)
            {
                strInsertsql += ",";
                strValues += ",";
                strInsertsql += "DptNo";
                strValues += "'" + StringConvert.ToSqlString(this.DPTNO) + "'";
            }

            if (this.DPTNAME != null)
            {
                strInsertsql += ",";
                strValues += ",";
                strInsertsql += "DptName";
                strValues += "'" + StringConvert.ToSqlString(this.DPTNAME) + "'";
            }

            if (this.DPTTYPEID != null && this.DPTTYPEID.Trim().Length != 0)
            {
                strInsertsql += ",";
                strValues += ",";
                strInsertsql += "DptTypeID";
                strValues += "'" + StringConvert.ToSqlString(this.DPTTYPEID) + "'";
            }

            if (this.DPTADD != null)
            {
                strInsertsql += ",";
                strValues += ",";
                strInsertsql += "DptAdd";
                strValues += "'" + StringConvert.ToSqlString(this.DPTADD) + "'";
            }

            if (this.DPTPHONE != null)
            {
                strInsertsql += ",";
                strValues += ",";
                strInsertsql += "DptPhone";
                strValues += "'" + StringConvert.ToSqlString(this.DPTPHONE) + "'";
            }

            if (this.DPTMNGR != null)
            {
                strInsertsql += ",";
                strValues += ",";
                strInsertsql += "DptMngr";
                strValues += "'" + StringConvert.ToSqlString(this.DPTMNGR) + "'";
            }

            if (this.DPTCNTCT != null)
            {
                strInsertsql += ",";
                strValues += ",";
                strInsertsql += "DptCntct";
                strValues += "'" + StringConvert.ToSqlString(this.DPTCNTCT) + "'";
            }

            if (this.DPTCRTDBY != null)
            {
                strInsertsql += ",";
                strValues += ",";
                strInsertsql += "DptCrtdBy";
                strValues += "'" + StringConvert.ToSqlString(this.DPTCRTDBY) + "'";
            }

            if (this.DPTCRTDDAY != null && this.DPTCRTDDAY.Trim().Length != 0)
            {
                strInsertsql += ",";
                strValues += ",";
                strInsertsql += "DptCrtdDay";
                strValues += "'" + StringConvert.ToSqlString(this.DPTCRTDDAY) + "'";
            }

            if (this.DPTHOUSETYPE != null)
            {
                strInsertsql += ",";
                strValues += ",";
                strInsertsql += "DptHouseType";
                strValues += "'" + StringConvert.ToSqlString(this.DPTHOUSETYPE) + "'";
            }

            if (this.DPTHOUSEAREA != null && this.DPTHOUSEAREA.Trim().Length != 0)
            {
                strInsertsql += ",";
                strValues += ",";
                strInsertsql += "DptHouseArea";
                strValues += "'" + StringConvert.ToSqlString(this.DPTHOUSEAREA) + "'";
            }

            if (this.DPTHOUSECOST != null && this.DPTHOUSECOST.Trim().Length != 0)
            {
                strInsertsql += ",";
                strValues += ",";
                strInsertsql += "DptHouseCost";
                strValues += "'" + StringConvert.ToSqlString(this.DPTHOUSECOST) + "'";
            }

            if (this.DPTHOUSEWATERVALUE != null && this.DPTHOUSEWATERVALUE.Trim().Length != 0)
            {
                strInsertsql += ",";
                strValues += ",";
                strInsertsql += "DptHouseWaterValue";
                strValues += "'" + StringConvert.ToSqlString(this.DPTHOUSEWATERVALUE) + "'";
            }

            if (this.DPTHOUSEELECTVALUE != null && this.DPTHOUSEELECTVALUE.Trim().Length != 0)
            {
                strInsertsql += ",";
                strValues += ",";
                strInsertsql += "DptHouseElectValue";
                strValues += "'" + StringConvert.ToSqlString(this.DPTHOUSEELECTVALUE) + "'";
            }

            if (this.DPTHOUSEGASVALUE != null && this.DPTHOUSEGASVALUE.Trim().Length != 0)
            {
                strInsertsql += ",";
                strValues += ",";
                strInsertsql += "DptHouseGasValue";
                strValues += "'" + StringConvert.ToSqlString(this.DPTHOUSEGASVALUE) + "'";
            }
            // Example: key "D02" with only DPTNAME "HR" otherwise set gives INSERT INTO
            // Hrms_Dpt(DPTPRCNO,DptName) VALUES ('D02','HR').
            strInsertsql += strValues + ")";
            try
            {
                BusinessParams.BeldeViaDBAccess.ExecNonQuery(strInsertsql);
                bReturn = true;
            }
            catch (Exception ex)
            {
                this.ProcessException("插入记录失败", ex.Message);
            }
            // On failure the generated key is dropped, so the object does not point at a row that
            // was never written, and a later Update will call Insert again.
            if (!bReturn)
            {
                this.IDValue = null;
            }
            return bReturn;
        }
        #endregion

        #region InsertRows
        /// <summary>
        /// 插入多条记录
        /// </summary>
        /// <param name="dv">the data</param>
        /// <returns>true if success to insert</returns>
        public virtual bool InsertRows(DataView dv)
        {
            bool bReturn = false;
            // A null or empty view returns false before any id is requested or any transaction is
            // opened.
            if (dv == null || dv.Count == 0)
            {
                return false;
            }
            try{
                ArrayList columns = new ArrayList();
                // Ids are drawn for all visible rows before the transaction starts, and rows that
                // already have a key leave their id unused. dv.Count follows whatever
                // RowStateFilter the caller set.
                string[] strSerno = etier.db.DBAccessFactory.GetDBAccess().GetNewIds("u_department", dv.Count);
                for (int i = 0; i < ShuziDeptEnColumn.Columns.Length; i++)
                {
                    // Unlike UpdateRows, the key DptPrcNo stays in the list when the table has it,
                    // so it is written in its column position along with the others.
                    if (dv.Table.Columns[ShuziDeptEnColumn.Columns[i]] != null)
                    {
                        columns.Add(ShuziDeptEnColumn.Columns[i]);
                    }
                }
                //增加新记录
                BusinessParams.BeldeViaDBAccess.BeginTransaction();
                {
                    for (int i = 0; i < dv.Count; i++)
                    {
                        string strInsert = "INSERT INTO Hrms_Dpt (";
                        for (int j = 0; j < columns.Count; j++)
                        {
                            if (j > 0)
                                strInsert += ",";
                            strInsert += columns[j];
                        }
                        strInsert += ") VALUES (";
                        // Missing keys are filled from strSerno before the values are read. When
                        // DptPrcNo is among the written columns, the generated key is what gets
                        // inserted.
                        if (dv[i]["DptPrcNo"] == null || dv[i]["DptPrcNo"].ToString().Length == 0)
                        {
                            dv[i]["DptPrcNo"] = strSerno[i];
                        }
                        for (int j = 0; j < columns.Count; j++)
                        {
                            if (j > 0)
                                strInsert += ",";
                            // Blank cells become SQL null, and other values are quoted untrimmed.
                            if (dv[i][columns[j].ToString()].ToString().Trim().Length == 0)
                            {
                                strInsert += "null";
                            }
                            else
                            {
                                strInsert += "'" + etier.util.StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) + "'";
                            }
                        }
                        strInsert += ")";
                        BusinessParams.BeldeViaDBAccess.ExecNonQuery(strInsert);
                    }
                }
                BusinessParams.BeldeViaDBAccess.EndTransaction(true);
                // Changes are accepted only after the commit, so a rolled-back batch keeps its
                // Added rows, and the keys filled in above, for another attempt.
                dv.Table.AcceptChanges();
                bReturn = true;
            }
            catch (Exception ex)
            {
                // All inserts of the batch are undone together; the error is then logged and false
                // is returned.
                BusinessParams.BeldeViaDBAccess.EndTransaction(false);
                this.ProcessException("新增多条记录失败", ex.Message);
            }
            return bReturn;
        }
        #endregion

        #endregion // Methods
    }
}
