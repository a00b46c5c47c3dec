using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultAttLeaveBillBI Interface ,DefaultAttLeaveBill 对象定义接口。
    /// 模块编号：01010127 
	/// </summary>
    public interface DefaultAttLeaveBillBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string ATTLEAVEBILLID {get;set;}

		//员工
		string EMPLOYEEID {get;set;}

		//请假类型
		string LEAVETYPE {get;set;}

		//开始时间
		string STARTTIME {get;set;}

		//结束时间
		string ENDTIME {get;set;}

		//考勤天数
		string COUNTDAYS {get;set;}

		//事由
		string REASON {get;set;}

		//状态
		string STATUS {get;set;}

		//审批人
		string AUDITOR {get;set;}

		//备注
		string DESCRIPTION {get;set;}

		//假条编号
		string LEAVEBILLNO {get;set;}

		//转换率
		string TIMERADIO {get;set;}

		//考勤分钟
		string COUNTMINUTES {get;set;}

		#endregion

    }
}
