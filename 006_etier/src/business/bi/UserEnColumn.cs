/*
 * Lower-case English names for the six User columns. Columns lists them in declaration order,
 * matching UserCnColumn.Columns index for index.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口User实体类的属性的英文列名
	/// </summary>
	public struct UserEnColumn
	{
		public const string USERID = "userid";
		public const string ROLEID = "roleid";
		public const string USERNAME = "username";
		public const string PASSWORD = "password";
		public const string USERSTATUS = "userstatus";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[]{ USERID, ROLEID, USERNAME, PASSWORD, USERSTATUS, DESCRIPTION };
	}
}
