/*
 * Overrides the inherited condition query so that charge records are read from the v_chargerecord
 * view, which carries employee and machine names, and each column gets a Chinese caption for
 * display when IsShowChineseColumnName is set.
 */
namespace att.business.bo
{
	using System;
	using System.Data;
	using att.business.bi;
    using etier.db;
	/// <summary>
	/// ChargeRecord 的摘要说明。
	/// </summary>
	public class ChargeRecordBO:DefaultChargeRecordBO,ChargeRecordBI
	{
		#region 重载方法
		
		public override DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				//检索数据集和Data Adapter
				string sql=@"SELECT chargerecordid,chargedate,employeeid,employeeno,employeename,cardno,chargetype,oldbalance,chargeamount,newbalance,machineid,machinename,description FROM v_chargerecord";
				// strWhere goes in verbatim after WHERE, so callers build and quote it themselves;
				// null or empty returns every row of the view.
				if(strWhere!=null&&strWhere.Length!=0)
					sql+=" WHERE "+strWhere;
				dv = DBAccessFactory.GetDBAccess().QueryDataView(sql,"v_chargerecord");
				if(this.IsShowChineseColumnName)
				{
					//美化成中文列名
					dv.Table.Columns["chargerecordid"].Caption="充值编号";
					dv.Table.Columns["chargedate"].Caption="充值日期";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["cardno"].Caption="卡号";
					dv.Table.Columns["chargetype"].Caption="充值类型";
					dv.Table.Columns["oldbalance"].Caption="充值前金额";
					dv.Table.Columns["chargeamount"].Caption="充值额";
					dv.Table.Columns["newbalance"].Caption="充值后金额";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["machineid"].Caption="消费机编号";
					dv.Table.Columns["machinename"].Caption="名称";
					dv.Table.Columns["employeeno"].Caption="员工工号";
					dv.Table.Columns["employeename"].Caption="员工姓名";
				}
			}
			catch(Exception e)
			{
				// If the query throws, dv is still null when returned, so callers must check for
				// null.
				this.ProcessException("检索数据集失败",e.Message);
			}
			return dv;		
		}
		#endregion	
	}
}
