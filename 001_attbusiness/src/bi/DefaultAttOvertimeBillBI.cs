using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultAttOvertimeBillBI Interface ,DefaultAttOvertimeBill 对象定义接口。
    /// 模块编号：01010128 
	/// </summary>
    public interface DefaultAttOvertimeBillBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string ATTOVERTIMEBILLID {get;set;}

		//员工
		string EMPLOYEEID {get;set;}

		//加班类型
		string OVERTIMETYPE {get;set;}

		//开始时间
		string STARTTIME {get;set;}

		//结束时间
		string ENDTIME {get;set;}

		//考勤分钟数
		string COUNTMINUTE {get;set;}

		//状态
		string STATUS {get;set;}

		//审批人
		string AUDITOR {get;set;}

		//备注
		string DESCRIPTION {get;set;}

		//加班单编号
		string OVERTIMEBILLNO {get;set;}

		//转换率
		string TIMERATIO {get;set;}



		#endregion

    }
}
