/*
 * Chinese names for the seven Kind columns, three of them custom attributes. Columns follows the
 * same order as KindEnColumn.Columns, so equal indexes match.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Kind实体类的属性的中文列名
	/// </summary>
	public struct KindCnColumn
	{
		public const string KINDID = "大类编号";
		public const string KINDNAME = "大类名称";
		public const string PARENTKINDID = "上级大类编号";
		public const string ATTR1 = "自定义属性一";
		public const string ATTR2 = "自定义属性二";
		public const string ATTR3 = "自定义属性三";
		public const string DESCRIPTION = "描述";
		public static readonly string[] Columns = new string[]{ KINDID, KINDNAME, PARENTKINDID, ATTR1, ATTR2, ATTR3, DESCRIPTION };
	}
}
