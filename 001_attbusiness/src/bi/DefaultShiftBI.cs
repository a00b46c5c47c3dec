using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultShiftBI Interface ,DefaultShift 对象定义接口。
    /// 模块编号：01010104 
	/// </summary>
    public interface DefaultShiftBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//班次id
		string SHIFTID {get;set;}

		//班次名称
		string SHIFTNAME {get;set;}

		//起始时间
		string STARTDATE {get;set;}

		//结束时间
		string ENDDATE {get;set;}

		//循环周期单位
		string CYCLEUNIT {get;set;}

		//循环周期
		string CYCLE {get;set;}

		//备注
		string DESCRIPTION {get;set;}

		//班次类型
		string SHIFTTYPE {get;set;}


		#endregion

    }
}
