using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultChargeRecordBI Interface ,DefaultChargeRecord 对象定义接口。
    /// 模块编号：01010131 
	/// </summary>
    public interface DefaultChargeRecordBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string CHARGERECORDID {get;set;}

		//充值日期
		string CHARGEDATE {get;set;}

		//员工
		string EMPLOYEEID {get;set;}

		//卡号
		string CARDNO {get;set;}

		//充值类型
		string CHARGETYPE {get;set;}

		//充值前费额
		string OLDBALANCE {get;set;}

		//充值金额
		string CHARGEAMOUNT {get;set;}

		//充值后余额
		string NEWBALANCE {get;set;}

		//机器
		string MACHINEID {get;set;}

		//备注
		string DESCRIPTION {get;set;}

		#endregion

    }
}
