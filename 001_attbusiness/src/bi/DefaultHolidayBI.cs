using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultHolidayBI Interface ,DefaultHoliday 对象定义接口。
    /// 模块编号：01010100 
	/// </summary>
    public interface DefaultHolidayBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string HOLIDAYID {get;set;}

		//节日名称
		string HOLIDAYNAME {get;set;}

		//开始时间
		string STARTTIME {get;set;}

		//结束时间
		string ENDTIME {get;set;}

		//类型
		string HOLIDAYTYPE {get;set;}

		//备注
		string DESCRIPTION {get;set;}

		#endregion

    }
}
