/*
 * Maps the six user-table columns to database names and Chinese captions. The two Columns arrays
 * are index-aligned, e.g. "userstatus" and "用户状态" at index 4.
 */
namespace etier.business.bi{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.business.util;
	public struct UserEnColumn{
		public   const string USERID="userid";
		public   const string ROLEID="roleid";
		public   const string USERNAME="username";
		public   const string PASSWORD="password";
		public   const string USERSTATUS="userstatus";
		public   const string DESCRIPTION="description";
		public static readonly string []Columns=new string[]{"userid","roleid","username","password","userstatus","description"};
	}
	public struct UserCnColumn{
		public   const string USERID="用户编号";
		public   const string ROLEID="角色编号";
		public   const string USERNAME="用户名";
		public   const string PASSWORD="密码";
		public   const string USERSTATUS="用户状态";
		public   const string DESCRIPTION="备注";
		public static readonly string []Columns=new string[]{"用户编号","角色编号","用户名","密码","用户状态","备注"};
	}
}
