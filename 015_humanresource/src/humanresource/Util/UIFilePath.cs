using System;

namespace HumanResource.Util
{
	/// <summary>
	/// 人力资源管理系统主要界面文件的路径
	/// </summary>
	public class UIFilePath
	{
		//主界面文件的路径
		public const string MAINUI="\\ui\\index.htm";
		public const string FLOWUI="\\ui\\liucheng.htm";
		public const string RECRUITUI="\\ui\\zhaopin.htm";
		public const string EMPLOYEEUI="\\ui\\danan.htm";
		public const string SALARYUI="\\ui\\kaoqingongzi.htm";
		public const string LOGISTICSUI="\\ui\\houqin.htm";
		public const string ORGANIZATIONUI="\\ui\\zuzhi.htm";
		public const string SYSTEMINFOUI="\\ui\\xitong.htm";
		public const string BASEINFOUI="\\ui\\jichuxinxi.htm";
		public const string PERFORMANCEUI="\\ui\\kaohe.htm";
		public const string CUSTOMFLOWUI="\\ui\\shenpi.htm";
		public const string TRAININGUI="\\ui\\peixun.htm";
		public const string INSURANCEUI="\\ui\\baoxian.htm";
		public const string ATTENDANCEUI="\\ui\\kaoqin.htm";
		public const string CONSUME="\\ui\\xiaofei.htm";
		/// <summary>
		/// These two end with Version=, so a version string is appended directly. The login
		/// addresses that follow end in a slash and take no parameter.
		/// </summary>
		public const string TRYOUTMAINUI="http://www.softportal.example/User/SoftTryout/?Version="; 
		public const string TRYOUTMAINUI1="http://www.softportal.example/User/SoftTryout/index.asp?Version="; 
		public const string TRYOUTLOGINUI="http://WWW.SOFTPORTAL.EXAMPLE/USER/SOFTTRYOUT/"; 
		public const string TRYOUTLOGINUI1="http://WWW.VENDORSITE.EXAMPLE/USER/SOFTTRYOUT/"; 
	}
}
