/*
 * Lowercase column names for the kind table, with parentkindid and three attribute columns.
 * Columns keeps the order used by KindCnColumn.Columns.
 */
namespace etier.business.bi
{
	public struct KindEnColumn
	{
		public const string KINDID="kindid";
		public const string KINDNAME="kindname";
		public const string PARENTKINDID="parentkindid";
		public const string ATTR1="attr1";
		public const string ATTR2="attr2";
		public const string ATTR3="attr3";
		public const string DESCRIPTION="description";
		public static readonly string[] Columns=new string[]{KINDID,KINDNAME,PARENTKINDID,ATTR1,ATTR2,ATTR3,DESCRIPTION} ;
	}
}
