/*
 * Lower-case English names for the four UpdateFile columns. Columns matches
 * UpdateFileCnColumn.Columns index for index.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口UpdateFile实体类的属性的英文列名
	/// </summary>
	public struct UpdateFileEnColumn
	{
		public const string UPDATEFILEID = "updatefileid";
		public const string VERSIONNOS = "versionnos";
		public const string FILENAME = "filename";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[]{ UPDATEFILEID, VERSIONNOS, FILENAME, DESCRIPTION };
	}
}
