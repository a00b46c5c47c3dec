using etier.business;

namespace att.business.bi{
	/// <summary>
	/// ServerEmployeeBI 的摘要说明。
	/// </summary>
	public struct ServerEmployeeEnColumn
	{
		public const string SERVEREMPLOYEEID ="serveremployeeid";   //主键
		public const string EMPLOYEENO ="employeeno";   //员工编号
		public static readonly string[] Columns ={SERVEREMPLOYEEID,EMPLOYEENO};
	}
	//中文列名
	public struct ServerEmployeeCnColumn
	{
		public const string SERVEREMPLOYEEID ="serveremployeeid";   //serveremployeeid
		public const string EMPLOYEENO ="employeeno";   //employeeno
		public static readonly string[] Columns = {SERVEREMPLOYEEID,EMPLOYEENO};
	}
}
