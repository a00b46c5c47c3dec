/*
 * Database column names of t_account as constants; Columns keeps the order of
 * AccountCnColumn.Columns, so index i pairs a column with its Chinese name.
 */
#pragma warning disable 1591
namespace salary.business.bi
{
	/// <summary>
	/// t_account的英文字段名列表.
	/// </summary>
	public struct AccountEnColumn
	{
		public const string ACCOUNTID = "accountid";
		public const string ACCOUNTNAME = "accountname";
		public const string ACCOUNTSTATUS = "accountstatus";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[] 
		{
		 ACCOUNTID
		,ACCOUNTNAME
		,ACCOUNTSTATUS
		,DESCRIPTION};
	

	}
}
