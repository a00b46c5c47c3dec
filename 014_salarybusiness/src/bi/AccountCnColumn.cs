/*
 * Chinese names for the four t_account columns, one constant each; Columns lists them in the same
 * order as AccountEnColumn.Columns.
 */
#pragma warning disable 1591
namespace salary.business.bi
{
	/// <summary>
	/// t_account的中文字段名列表.
	/// </summary>
	public struct AccountCnColumn
	{
		public const string ACCOUNTID = "帐套编号";
		public const string ACCOUNTNAME = "帐套名称";
		public const string ACCOUNTSTATUS = "帐套状态";
		public const string DESCRIPTION = "描述";
		public static readonly string[] Columns = new string[] 
		{
		 ACCOUNTID
		,ACCOUNTNAME
		,ACCOUNTSTATUS
		,DESCRIPTION};
	

	}
}
