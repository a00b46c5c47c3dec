using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultShiftDetailBI Interface ,DefaultShiftDetail 对象定义接口。
    /// 模块编号：01010105 
	/// </summary>
    public interface DefaultShiftDetailBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string SHIFTDETAILID {get;set;}

		//SHIFTID
		string SHIFTID {get;set;}

		//起始天数
		string STARTDAY {get;set;}

		//结束天数
		string ENDDAY {get;set;}

		//考勤班次
		string ATTCLASSID {get;set;}

		//计加班次数
		string COUNTOVERTIME {get;set;}



		#endregion

    }
}
