using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultMonthConfigBI Interface ,DefaultMonthConfig 对象定义接口。
    /// 模块编号：01010117 
	/// </summary>
    public interface DefaultMonthConfigBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string MONTHCONFIGID {get;set;}

		//月份
		string WORKMONTH {get;set;}

		//起始日期
		string STARTDATE {get;set;}

		//结束日期
		string ENDDATE {get;set;}

		//备注
		string DESCRIPTION {get;set;}

		#endregion

    }
}
