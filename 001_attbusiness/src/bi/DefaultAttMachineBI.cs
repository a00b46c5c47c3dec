using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Net;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultAttMachineBI Interface ,DefaultAttMachine 对象定义接口。
    /// 模块编号：01010106 
	/// </summary>
    public interface DefaultAttMachineBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string ATTMACHINEID {get;set;}

		//考勤机编号
		string ATTMACHINENO {get;set;}

		//考勤机名称
		string MACHINENAME {get;set;}

		//型号
		string SPEC {get;set;}

		//连接类型
		string CONNECTTYPE {get;set;}

		//IPAddress
		string IPADDRESS {get;set;}

		//SerialPort
		string SERIALPORT {get;set;}

		//备注
		string DESCRIPTION {get;set;}

		/// <summary>
		/// Holds the SDK type as text; it is separate from CONNECTTYPE, which selects between the
		/// IP and serial port settings.
		/// </summary>
		string SDKTYPE {get;set;}

		//通讯密码
		string COMMPWD {get;set;}

		/// <summary>
		/// Baud rate, kept as text like every other column here; it applies only when the machine
		/// connects over a serial port.
		/// </summary>
		string BAUDRATE {get;set;}

		//端口
		string IPPORT {get;set;}



		#endregion

    }
}
