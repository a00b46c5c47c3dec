/*
 * Lower-case English names for the three RoleModule columns. Columns matches
 * RoleModuleCnColumn.Columns index for index.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口RoleModule实体类的属性的英文列名
	/// </summary>
	public struct RoleModuleEnColumn
	{
		public const string ROLEMODULEID = "rolemoduleid";
		public const string ROLEID = "roleid";
		public const string MODULEID = "moduleid";
		public static readonly string[] Columns = new string[]{ ROLEMODULEID, ROLEID, MODULEID };
	}
}
