/*
 * Chinese captions for the three organisation-level columns, ordered like
 * OrgLevelEnColumn.Columns.
 */
namespace etier.business.bi
{
	public struct OrgLevelCnColumn
	{
		public const string ORGLEVELID="组织级别编号";
		public const string ORGLEVELNAME="组织级别名称";
		public const string DESCRIPTION="备注";
		public static readonly string[] Columns=new string[]{ORGLEVELID,ORGLEVELNAME,DESCRIPTION} ;
	}
}
