/*
 * Names the three columns of a link row between an assessment rule and an assessment item, as
 * lowercase keys and as Chinese captions in matching order.
 */
using System.ComponentModel.Design;

namespace salary.business.bi
{
	public struct PERule_PEItemEnColumn
	{
		public const string PERULE_PEITEMID = "perule_peitemid";
		/// <summary>
		/// These key texts equal PERuleEnColumn.PERULEID and PEItemEnColumn.PEITEMID.
		/// </summary>
		public const string PERULEID = "peruleid";
		public const string PEITEMID = "peitemid";
		public static readonly string[] Columns = new string[] {
                 PERULE_PEITEMID,
                 PERULEID,
                 PEITEMID
				 };
	}
	
	public struct PERule_PEItemCnColumn
	{
		public const string PERULE_PEITEMID = "规则项目编号";
		public const string PERULEID = "考核规则编号";
		public const string PEITEMID = "考核项目编号";
		public static readonly string[] Columns = new string[] {
                 PERULE_PEITEMID,
                 PERULEID,
                 PEITEMID
				 };
	}
}
