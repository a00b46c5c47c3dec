using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultAttUserInfoBI Interface ,DefaultAttUserInfo 对象定义接口。
    /// 模块编号：01010503 
	/// </summary>
    public interface DefaultAttUserInfoBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string ATTUSERINFOID {get;set;}

		//员工ID
		string EMPLOYEEID {get;set;}

		//登记号
		string ENROLLNO {get;set;}

		//卡号
		string CARDNO {get;set;}

		//卡金额
		string AMOUNT {get;set;}

		//密码
		string PASSWORD {get;set;}

		//权限
		string PRIVILEGE {get;set;}

		//备注
		string DESCRIPTION {get;set;}

		//卡状态
		string CARDSTATUS {get;set;}

		#endregion

    }
}
