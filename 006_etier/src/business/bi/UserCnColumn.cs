/*
 * Chinese names for the six User columns. Columns keeps the same order as UserEnColumn.Columns, so
 * equal indexes name one field.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口User实体类的属性的中文列名
	/// </summary>
	public struct UserCnColumn
	{
		public const string USERID = "用户编号";
		public const string ROLEID = "角色编号";
		public const string USERNAME = "用户名";
		public const string PASSWORD = "密码";
		public const string USERSTATUS = "用户状态";
		public const string DESCRIPTION = "备注";
		public static readonly string[] Columns = new string[]{ USERID, ROLEID, USERNAME, PASSWORD, USERSTATUS, DESCRIPTION };
	}
}
