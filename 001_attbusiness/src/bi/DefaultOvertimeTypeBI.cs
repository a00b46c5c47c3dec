using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultOvertimeTypeBI Interface ,DefaultOvertimeType 对象定义接口。
    /// 模块编号：01010122 
	/// </summary>
    public interface DefaultOvertimeTypeBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string OVERTIMETYPEID {get;set;}

		//加班类型
		string OVERTIMETYPE {get;set;}

		//转换率
		string TIMERATIO {get;set;}

		//备注
		string DESCRIPTION {get;set;}

		#endregion

    }
}
