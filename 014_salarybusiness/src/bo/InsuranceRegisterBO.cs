/*
 * Loads insurance registration records from a view, left-joined to a table of custom columns, with
 * an optional raw WHERE clause appended. The join key column is then dropped, and Chinese captions
 * are set when the inherited flag is on. A failure at any step is passed to ProcessException.
 */
using System;
using System.Data;
using etier.db;
using etier.util;
using etier.business.common;

namespace salary.business.bo
{
	/// <summary>
	/// 员工保险登记表的业务逻辑层类。
	/// （备注：如需扩展此BO，请将修改好的文件拷贝至业务逻辑目录render.business.dev.bo）。
	/// </summary>
	public class InsuranceRegisterBO : DefaultInsuranceRegisterBO, salary.business.bi.InsuranceRegisterBI
	{
		public InsuranceRegisterBO()
		{
		}
        public override DataView QueryByCondition(string strWhere)
        {
            DataView dv = null;
            try
            {
                // The LEFT OUTER JOIN keeps registrations that have no custom-column row, whose
                // b.* values come back as nulls. b.* also brings in customercolumn_insuranceid,
                // which holds the same value as insuranceregisterid.
                string sql = @"SELECT insuranceregisterid,registerdate,employeeid,employeeno,employeename,idcardno,insurancename,insuranceno,periods,defaultamount,personalamount,companyamount,lasteffectdate,expirationdate,description,iscancel,canceldate,cancelcause,b.* FROM v_insuranceregister LEFT OUTER JOIN t_customercolumn_insurance b ON  v_insuranceregister.insuranceregisterid = b.customercolumn_insuranceid";
                if (strWhere != null && strWhere.Length != 0)
                {
                    // strWhere is appended verbatim, so any literal values in it must already be
                    // escaped and quoted by the caller.
                    sql = sql + " WHERE " + strWhere;
                }
                dv = DBAccessFactory.GetDBAccess().QueryDataView(sql, "v_insuranceregister");
                // Removes the join key that b.* added, so callers see only the registration
                // columns and the custom columns.
                dv.Table.Columns.Remove("customercolumn_insuranceid");
                if (this.IsShowChineseColumnName)
                {
                    dv.Table.Columns["insuranceregisterid"].Caption = "登记编号";
                    dv.Table.Columns["registerdate"].Caption = "登记日期";
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                    dv.Table.Columns["insurancename"].Caption = "保险名称";
                    dv.Table.Columns["insuranceno"].Caption = "保险单号";
                    dv.Table.Columns["defaultamount"].Caption = "默认投保基数";
                    dv.Table.Columns["personalamount"].Caption = "个人支付金额";
                    dv.Table.Columns["companyamount"].Caption = "公司支付金额";
                    dv.Table.Columns["lasteffectdate"].Caption = "最新投保日期";
                    dv.Table.Columns["expirationdate"].Caption = "最新失效日期";
                    dv.Table.Columns["description"].Caption = "备注";
                    dv.Table.Columns["iscancel"].Caption = "是否退保";
                    dv.Table.Columns["canceldate"].Caption = "退保日期";
                    dv.Table.Columns["cancelcause"].Caption = "退保原因";
                    dv.Table.Columns["periods"].Caption = "投保周期";
                    dv.Table.Columns["employeeno"].Caption = "员工工号";
                    dv.Table.Columns["employeename"].Caption = "员工姓名";
                    dv.Table.Columns["idcardno"].Caption = "身份证号码";
                }
            }
            catch (System.Exception e)
            {
                this.ProcessException("检索数据集失败", e.Message);
            }
            // dv is null only when the query itself failed. If the column removal or a caption
            // step throws after the query, the view already loaded is still returned.
            return dv;
        }
	}
}
