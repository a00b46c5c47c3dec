using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Net;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultIssueMachineBI Interface ,DefaultIssueMachine 对象定义接口。
    /// 模块编号：01010604 
	/// </summary>
    public interface DefaultIssueMachineBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string ISSUEMACHINEID {get;set;}

		//机号
		string MACHINENO {get;set;}

		//机器名称
		string MACHINENAME {get;set;}

		//型号
		string SPEC {get;set;}

		//连接类型
		string CONNECTTYPE {get;set;}

		//IPAddress
		string IPADDRESS {get;set;}

		//SDKType
		string SDKTYPE {get;set;}

		//通讯密码
		string COMMPWD {get;set;}

		//备注
		string DESCRIPTION {get;set;}



		#endregion

    }
}
