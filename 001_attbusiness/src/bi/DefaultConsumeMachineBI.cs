using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Net;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultConsumeMachineBI Interface ,DefaultConsumeMachine 对象定义接口。
    /// 模块编号：01010602 
	/// </summary>
    public interface DefaultConsumeMachineBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string CONSUMEMACHINEID {get;set;}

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

		//SerialNo
		string SERIALNO {get;set;}

		//RegisterNo
		string REGISTERNO {get;set;}

		/// <summary>
		/// SDK type, stored as text alongside CONNECTTYPE and COMMPWD for this consumption
		/// terminal.
		/// </summary>
		string SDKTYPE {get;set;}

		//通讯密码
		string COMMPWD {get;set;}

		//备注
		string DESCRIPTION {get;set;}

		/// <summary>
		/// Baud rate for a serial connection, as text; IPPORT below applies to a network connection
		/// instead.
		/// </summary>
		string BAUDRATE {get;set;}

		/// <summary>
		/// Network port, kept as text; IConsumeControl exposes it as an int, so the value must
		/// parse as a whole number.
		/// </summary>
		string IPPORT {get;set;}



		#endregion

    }
}
