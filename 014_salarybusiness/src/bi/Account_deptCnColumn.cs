/*
 * Chinese labels for the three t_account_dept columns; DefaultAccount_deptBO.QueryByCondition sets
 * them as DataColumn captions when Chinese names are enabled.
 */
#pragma warning disable 1591
namespace salary.business.bi
{
	/// <summary>
	/// t_account_dept的中文字段名列表.
	/// </summary>
	public struct Account_deptCnColumn
	{
		public const string ACCOUNT_DEPTID = "帐套部门编号";
		public const string ACCOUNTID = "帐套编号";
		public const string DEPTID = "部门编号";
		public static readonly string[] Columns = new string[] 
		{
		 ACCOUNT_DEPTID
		,ACCOUNTID
		,DEPTID};
	

	}
}
