/*
 * Lower-case English names for the three Soft columns, in the same order as SoftCnColumn.Columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Soft实体类的属性的英文列名
	/// </summary>
	public struct SoftEnColumn
	{
		public const string SOFTID = "softid";
		public const string SOFTNAME = "softname";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[]{ SOFTID, SOFTNAME, DESCRIPTION };
	}
}
