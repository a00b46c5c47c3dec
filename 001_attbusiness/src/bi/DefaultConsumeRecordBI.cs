using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultConsumeRecordBI Interface ,DefaultConsumeRecord 对象定义接口。
    /// 模块编号：01010130 
	/// </summary>
    public interface DefaultConsumeRecordBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string CONSUMERECORDID {get;set;}

		//员工
		string EMPLOYEEID {get;set;}

		//卡号
		string CARDNO {get;set;}

		//消费日期
		string CONSUMEDATE {get;set;}

		//消费时间
		string CONSUMETIME {get;set;}

		//消费金额
		string CONSUMEAMOUNT {get;set;}

		//余额
		string BALANCE {get;set;}

		//机器
		string MACHINEID {get;set;}

		//备注
		string DESCRIPTION {get;set;}

		//审批人
		string AUDITOR {get;set;}

		//消费类型
		string CONSUMETYPE {get;set;}

		#endregion

    }
}
