using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultDeptShiftBI Interface ,DefaultDeptShift 对象定义接口。
    /// 模块编号：01010110 
	/// </summary>
    public interface DefaultDeptShiftBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//排班id
		string DEPTSHIFTID {get;set;}

		//班次id
		string SHIFTID {get;set;}

		#endregion

    }
}
