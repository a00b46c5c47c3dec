/*
 * Names the three columns of a link row between a role and an assessment item, as lowercase keys
 * and Chinese captions in matching order.
 */
using System.ComponentModel.Design;

namespace salary.business.bi
{
	public struct Role_peitemEnColumn
	{
		public const string ROLE_PEITEMID = "role_peitemid";
		public const string ROLEID = "roleid";
		/// <summary>
		/// Same key text as PEItemEnColumn.PEITEMID.
		/// </summary>
		public const string PEITEMID = "peitemid";
		public static readonly string[] Columns = new string[] {
                 ROLE_PEITEMID,
                 ROLEID,
                 PEITEMID
				 };
	}
	
	public struct Role_peitemCnColumn
	{
		public const string ROLE_PEITEMID = "角色考核项目编号";
		public const string ROLEID = "角色编号";
		public const string PEITEMID = "考核项目编号";
		public static readonly string[] Columns = new string[] {
                 ROLE_PEITEMID,
                 ROLEID,
                 PEITEMID
				 };
	}
}
