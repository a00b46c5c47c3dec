/*
 * Chinese names for the three RoleModule columns, in the same order as RoleModuleEnColumn.Columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口RoleModule实体类的属性的中文列名
	/// </summary>
	public struct RoleModuleCnColumn
	{
		public const string ROLEMODULEID = "角色模块编号";
		public const string ROLEID = "角色编号";
		public const string MODULEID = "模块编号";
		public static readonly string[] Columns = new string[]{ ROLEMODULEID, ROLEID, MODULEID };
	}
}
