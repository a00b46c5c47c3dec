namespace att.util
{
	/// <summary>
	/// MachineConnType 设备通讯方式类型
	/// </summary>
	public class MachineConnType
	{
		/// <summary>
		/// 通讯方式类型常量定义
		/// </summary>
		public const string	TCPIP="TCP/IP";

        /// <summary>
        /// 采用RS232/RS485串口通讯
        /// </summary>
		public const string	RS232="RS232/RS485";

		/// <summary>
		/// 采用USB通讯
		/// </summary>
		public const string	USB="USB";

        /// <summary>
        /// 所有设置通讯方式类型
        /// </summary>
		public static readonly string[] AllTypes = new string[]{TCPIP,USB,RS232};
	}
}
