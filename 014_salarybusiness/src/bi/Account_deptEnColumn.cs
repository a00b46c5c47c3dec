/*
 * Column names of t_account_dept; DefaultAccount_deptBO finds DataView columns by these names and
 * builds its SQL column lists from Columns, in this order.
 */
#pragma warning disable 1591
namespace salary.business.bi
{
	/// <summary>
	/// t_account_dept的英文字段名列表.
	/// </summary>
	public struct Account_deptEnColumn
	{
		public const string ACCOUNT_DEPTID = "account_deptid";
		public const string ACCOUNTID = "accountid";
		public const string DEPTID = "deptid";
		public static readonly string[] Columns = new string[] 
		{
		 ACCOUNT_DEPTID
		,ACCOUNTID
		,DEPTID};
	

	}
}
