using etier.business;

namespace att.business.bi{
	/// <summary>
	/// ServerEmployeeBI 的摘要说明。
	/// </summary>
	public struct ServerEmployeeEnColumn
	{
		public const string SERVEREMPLOYEEID ="serveremployeeid";   //主键
		public const string EMPLOYEENO ="employeeno";   //员工编号
		/// <summary>
		/// The order of this array sets the column order of the INSERT and UPDATE statements that
		/// UpdateRows and InsertRows build.
		/// </summary>
		public static readonly string[] Columns ={SERVEREMPLOYEEID,EMPLOYEENO};
	}
	//中文列名
	public struct ServerEmployeeCnColumn
	{
		public const string SERVEREMPLOYEEID ="serveremployeeid";   //serveremployeeid
		public const string EMPLOYEENO ="employeeno";   //employeeno
		/// <summary>
		/// These names match the English ones, so the two column sets hold the same values.
		/// </summary>
		public static readonly string[] Columns = {SERVEREMPLOYEEID,EMPLOYEENO};
	}

	/// <summary>
	/// DefaultServerEmployeeBI Interface ,DefaultServerEmployee 对象定义接口（表 t_serveremployee）。
	/// </summary>
	public interface DefaultServerEmployeeBI : etier.business.BusinessInterface, etier.business.common.BaseBI
	{
		//主键
		string SERVEREMPLOYEEID {get;set;}

		//员工编号
		string EMPLOYEENO {get;set;}
	}
}
