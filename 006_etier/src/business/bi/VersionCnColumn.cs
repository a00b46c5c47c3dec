/*
 * Chinese names for the four Version columns. Columns keeps the order of VersionEnColumn.Columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Version实体类的属性的中文列名
	/// </summary>
	public struct VersionCnColumn
	{
		public const string VERSIONID = "版本编号";
		public const string SOFTID = "软件编号";
		public const string VERSIONNO = "版本号";
		public const string DESCRIPTION = "备注";
		public static readonly string[] Columns = new string[]{ VERSIONID, SOFTID, VERSIONNO, DESCRIPTION };
	}
}
