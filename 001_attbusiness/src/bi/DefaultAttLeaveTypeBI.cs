using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultAttLeaveTypeBI Interface ,DefaultAttLeaveType 对象定义接口。
    /// 模块编号：01010125 
	/// </summary>
    public interface DefaultAttLeaveTypeBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string ATTLEAVETYPEID {get;set;}

		//请假类型
		string ATTLEAVETYPE {get;set;}

		//转换率
		string TIMERATIO {get;set;}

		//备注
		string DESCRIPTION {get;set;}

		#endregion

    }
}
