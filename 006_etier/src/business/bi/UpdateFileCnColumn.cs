/*
 * Chinese names for the four UpdateFile columns. Columns keeps the same order as
 * UpdateFileEnColumn.Columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口UpdateFile实体类的属性的中文列名
	/// </summary>
	public struct UpdateFileCnColumn
	{
		public const string UPDATEFILEID = "更新文件编号";
		public const string VERSIONNOS = "版本号";
		public const string FILENAME = "文件名称";
		public const string DESCRIPTION = "备注";
		public static readonly string[] Columns = new string[]{ UPDATEFILEID, VERSIONNOS, FILENAME, DESCRIPTION };
	}
}
