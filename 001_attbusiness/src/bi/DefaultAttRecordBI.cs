using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultAttRecordBI Interface ,DefaultAttRecord 对象定义接口。
    /// 模块编号：0101010B 
	/// </summary>
    public interface DefaultAttRecordBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string ATTRECORDID {get;set;}

		//考勤机ID
		string ATTMACHINEID {get;set;}

		//员工ID
		string EMPLOYEEID {get;set;}

		//卡号
		string CARDNO {get;set;}

		//考勤日期
		string CHECKDATE {get;set;}

		//打卡时间
		string CHECKTIME {get;set;}

		//考勤时段
		string CHECKTYPE {get;set;}

		//备注
		string DESCRIPTION {get;set;}

		#endregion

    }
}
