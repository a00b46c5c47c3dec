using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultEmployeeShiftBI Interface ,DefaultEmployeeShift 对象定义接口。
    /// 模块编号：01010107 
	/// </summary>
    public interface DefaultEmployeeShiftBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//排班id
		string EMPLOYEESHIFTID {get;set;}

		//员工id
		string EMPLOYEEID {get;set;}

		//班次id
		string SHIFTID {get;set;}

		//起始时间
		string STARTDATE {get;set;}

		//结束时间
		string ENDDATE {get;set;}

		//班次类型
		string SHIFTTYPE {get;set;}


		#endregion

    }
}
