/*
 * Lower-case English names for the four Version columns. Columns matches VersionCnColumn.Columns
 * index for index.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Version实体类的属性的英文列名
	/// </summary>
	public struct VersionEnColumn
	{
		public const string VERSIONID = "versionid";
		public const string SOFTID = "softid";
		public const string VERSIONNO = "versionno";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[]{ VERSIONID, SOFTID, VERSIONNO, DESCRIPTION };
	}
}
