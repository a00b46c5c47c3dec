/*
 * Lowercase names of the three organisation-level columns. Columns matches OrgLevelCnColumn's
 * order.
 */
namespace etier.business.bi
{
	public struct OrgLevelEnColumn
	{
		public const string ORGLEVELID="orglevelid";
		public const string ORGLEVELNAME="orglevelname";
		public const string DESCRIPTION="description";
		public static readonly string[] Columns=new string[]{ORGLEVELID,ORGLEVELNAME,DESCRIPTION} ;
	}
}
