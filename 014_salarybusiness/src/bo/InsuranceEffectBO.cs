/*
 * Queries insurance enrollment rows from v_insuranceeffect, left-joined to the custom-column
 * table, with an optional caller-supplied filter. When IsShowChineseColumnName is set, it relabels
 * the known columns with Chinese captions and drops the join key column. Errors go to
 * ProcessException.
 */
using System;

using etier.business;
using etier.db;
using salary.business.bi;

namespace salary.business.bo
{
	/// <summary>
	/// 保险投保接口实现类
	/// </summary>
	public class InsuranceEffectBO:DefaultInsuranceEffectBO,InsuranceEffectBI
	{
		public InsuranceEffectBO()
		{
		}

		/// <summary>
		/// 检索投保各个字段意义名称{已重载}
		/// </summary>
		/// <param name="strWhere"></param>
		/// <returns></returns>
		public override System.Data.DataView QueryByCondition(string strWhere)
		{
			// Starts as null, so a failed query returns null; a failure during relabeling returns
			// the view already filled.
			System.Data.DataView dv=null;
			try
			{
				// The left outer join keeps every enrollment row; rows without custom columns get
				// nulls in b.*.
				string strSql="SELECT insuranceeffectid,insuranceregisterid,employeename,employeeno,insurancename,insuranceno,registerdate,periods,effectdate,expirationdate,amount,personalamount,companyamount,salarymonth,description,b.* FROM v_insuranceeffect LEFT OUTER JOIN t_customercolumn_insuranceeffect b ON  v_insuranceeffect.insuranceeffectid = b.customercolumn_insuranceeffectid";
				// A null or empty filter returns all rows; otherwise the text is appended
				// unchanged, e.g. "amount>0" gives "... WHERE amount>0".
				if(strWhere!=null && strWhere.Length!=0)
				{strSql+=" WHERE "+strWhere;}
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"v_insuranceeffect");
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["insuranceeffectid"].Caption="投保编号";
					dv.Table.Columns["insuranceregisterid"].Caption="登记编号";
					dv.Table.Columns["effectdate"].Caption="投保日期";
					dv.Table.Columns["expirationdate"].Caption="失效日期";
					dv.Table.Columns["amount"].Caption="投保基数";
					dv.Table.Columns["personalamount"].Caption="个人支付金额";
					dv.Table.Columns["companyamount"].Caption="公司支付金额";
					dv.Table.Columns["salarymonth"].Caption="工资月份";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["insurancename"].Caption="保险名称";
					dv.Table.Columns["insuranceno"].Caption="保险单号";
					dv.Table.Columns["registerdate"].Caption="登记日期";
					dv.Table.Columns["periods"].Caption="投保周期";
					dv.Table.Columns["employeeno"].Caption="员工工号";
					dv.Table.Columns["employeename"].Caption="员工姓名";
					// Removed only in this branch, because it repeats insuranceeffectid.
					dv.Table.Columns.Remove("customercolumn_insuranceeffectid");
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索数据集失败",ex.Message);
			}
			return dv;
		}
	
	}
}
