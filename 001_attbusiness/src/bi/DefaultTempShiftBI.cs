using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultTempShiftBI Interface ,DefaultTempShift 对象定义接口。
	/// </summary>
    public interface DefaultTempShiftBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//id
		string TEMPSHIFTID {get;set;}

		//员工id
		string EMPLOYEEID {get;set;}

		//起始时间
		string STARTDATE {get;set;}

		//结束时间
		string ENDDATE {get;set;}

		//考勤班次id
		string ATTCLASSID {get;set;}

		//计加班次数
		string COUNTOVERTIME {get;set;}

		//备注
		string DESCRIPTION {get;set;}

		#endregion

    }
}
