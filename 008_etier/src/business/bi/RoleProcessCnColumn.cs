/*
 * Holds the Chinese display names for the role-process columns; Columns lists all three in the
 * same order as the constants.
 */
namespace etier.business.bi{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.business.util;
	public struct RoleProcessCnColumn{
		public   const string ROLEPROCESSID="角色操作编号";
		public   const string ROLEID="角色编号";
		public   const string PROCESSID="操作编号";
		public static readonly string []Columns=new string[]{"角色操作编号","角色编号","操作编号"};
	}
}
