using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultLostCardBI Interface ,DefaultLostCard 对象定义接口。
    /// 模块编号：01010134 
	/// </summary>
    public interface DefaultLostCardBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string LOSTCARDID {get;set;}

		//挂失日期
		string LOSTDATE {get;set;}

		//员工
		string EMPLOYEEID {get;set;}

		//挂失卡号
		string LOSTCARDNO {get;set;}

		//补办日期
		string REPLACEDATE {get;set;}

		//机器
		string MACHINEIDS {get;set;}

		//新卡号
		string NEWCARDNO {get;set;}

		//备注
		string DESCRIPTION {get;set;}

		#endregion

    }
}
