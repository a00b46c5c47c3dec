/*
 * Lower-case English names for the eight Type columns. KINDID and ATTR1 to ATTR3 use the same
 * strings as KindEnColumn, and Columns matches TypeCnColumn.Columns index for index.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Type实体类的属性的英文列名
	/// </summary>
	public struct TypeEnColumn
	{
		public const string TYPEID = "typeid";
		public const string TYPENAME = "typename";
		public const string KINDID = "kindid";
		public const string PARENTTYPEID = "parenttypeid";
		public const string ATTR1 = "attr1";
		public const string ATTR2 = "attr2";
		public const string ATTR3 = "attr3";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[]{ TYPEID, TYPENAME, KINDID, PARENTTYPEID, ATTR1, ATTR2, ATTR3, DESCRIPTION };
	}
}
