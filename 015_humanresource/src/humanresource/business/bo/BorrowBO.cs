/*
 * Manages material-borrow slips: the header is read through the v_borrow view and saved through
 * the inherited Update, and its lines are handled by BorrowDetailBO. Deleting a slip removes its
 * lines before the header. Auditing walks the slip's lines that are not yet returned and passes
 * their amounts to ResBO.BorrowRes. Unauditing passes the same amounts to ReturnRes. Each then
 * saves ASSESSOR and STATUS with Update.
 */
using System;
using System.Data;
using etier.db;
using etier.business;

using humanresource.business.bi;

namespace humanresource.business.bo
{
    /// <summary>
    /// BorrowBO 的摘要说明。
    /// </summary>
    public class BorrowBO : DefaultBorrowBO, BorrowBI
    {
        /// <summary>
        /// An empty BORROWID is refused before any table is touched, so a blank id never reaches
        /// the line delete as borrowid=''.
        /// </summary>
        public override bool Delete()
        {
            if (BORROWID == null || BORROWID.Length == 0)
            {
                ProcessException("删除领用单失败", "物品领用单编号不能为空！");
                return false;
            }

            BorrowDetailBO detail = new BorrowDetailBO();
            // Lines are deleted first, and the header only after that succeeds; a failed line
            // delete leaves the header in place.
            if (detail.DeleteByCondition("borrowid='" + BORROWID.Replace("'", "''") + "'"))
            {
                return base.Delete();
            }

            ProcessException("删除领用单失败", "删除领细则失败！");
            return false;
        }

        /// <summary>
        /// Reads from v_borrow and appends strWhere verbatim after WHERE, so callers must write it
        /// against v_borrow column names; null or empty returns every slip.
        /// </summary>
        public override DataView QueryByCondition(string strWhere)
        {
            DataView dv = null;
            try
            {

                String strSQL = "SELECT borrowid,deptname,employeeid,employeeno,employeename,borrowdate,warehouseman,assessor,description,status FROM v_borrow";

                if (strWhere != null && strWhere.Length != 0)
                {
                    strSQL += " WHERE " + strWhere;
                }

                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "v_borrow");
                // Captions are set by column name, so each name must exist in the SELECT list
                // above; a missing one returns a null column, and the resulting exception lands in
                // the catch.
                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns["borrowid"].Caption = "领用单号";
                    dv.Table.Columns["deptname"].Caption = "部门名称";
                    dv.Table.Columns["employeeno"].Caption = "员工工号";
                    dv.Table.Columns["employeename"].Caption = "员工姓名";
                    dv.Table.Columns["warehouseman"].Caption = "仓管员";
                    dv.Table.Columns["assessor"].Caption = "审核人";
                    dv.Table.Columns["borrowdate"].Caption = "领用日期";
                    dv.Table.Columns["description"].Caption = "备注";
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                    dv.Table.Columns["status"].Caption = "状态";
                }
            }
            catch (Exception ex)
            {
                ProcessException("检索数据集失败", ex.Message);
            }

            return dv;
        }
        
        /// <summary>
        /// Lists each distinct warehouseman value in t_borrow; on failure it reports the error and
        /// returns null.
        /// </summary>
        public DataView GetAllWareHouseMen()
        {
            DataView dv = null;

            String sql = "SELECT DISTINCT warehouseman FROM t_borrow";
            try
            {
                dv = DBAccessFactory.GetDBAccess().QueryDataView(sql,"warehouseman");
                dv.Table.Columns["warehouseman"].Caption = "仓管员";
            }
            catch (Exception ex)
            {
                ProcessException("获取所有仓管失败", ex.Message);
                dv = null;
            }

            return dv;
        }

        /// <summary>
        /// Returns false and does nothing when BORROWID is empty. Stock is adjusted only for lines
        /// whose hasreturn differs from 是. With no lines, or a null detail view, only ASSESSOR and
        /// STATUS change.
        /// </summary>
        public bool Audit(string auditor)
        {
            if (BORROWID != null && BORROWID.Length > 0)
            {
                BorrowDetailBO detail = new BorrowDetailBO();
                DataView detaildv = detail.QueryByCondition("borrowid='" + BORROWID.Replace("'", "''") + "'");
                if (detaildv != null && detaildv.Count > 0)
                {
                    ResBI res = new ResBO();
                    // Each row's amount is unboxed straight to decimal, so the view must return
                    // amount as a non-null decimal or the cast throws.
                    for (int i = 0; i < detaildv.Count; i++)
                    {
                        if (detaildv[i]["hasreturn"].ToString() != "是") //过滤未归还的
                        {
                            //更新物资库数量
                            res.BorrowRes(detaildv[i]["resid"].ToString(), (decimal)detaildv[i]["amount"]);
                        }
                    }
                }
                ASSESSOR = auditor;
                STATUS = "已审核";
                return Update();
            }

            return false;
        }

        /// <summary>
        /// Mirrors Audit: the same unreturned lines go to ReturnRes with the same amounts, then
        /// ASSESSOR and STATUS are cleared to empty strings and saved.
        /// </summary>
        public bool UnAudit()
        {
            if (BORROWID != null && BORROWID.Length > 0)
            {
                BorrowDetailBO detail = new BorrowDetailBO();
                DataView detaildv = detail.QueryByCondition("borrowid='" + BORROWID.Replace("'", "''") + "'");
                if (detaildv != null && detaildv.Count > 0)
                {
                    ResBI res = new ResBO();
                    for (int i = 0; i < detaildv.Count; i++)
                    {
                        if (detaildv[i]["hasreturn"].ToString() != "是") //过滤未归还的
                        {
                            //更新物资库数量
                            res.ReturnRes(detaildv[i]["resid"].ToString(), (decimal)detaildv[i]["amount"]);
                        }
                    }
                }
                ASSESSOR = "";
                STATUS = "";
                return Update();
            }

            return false;
        }
    }
}
