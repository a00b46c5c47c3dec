/*
 * Chinese names for the four Process columns. Columns keeps the order of ProcessEnColumn.Columns,
 * so equal indexes match.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Process实体类的属性的中文列名
	/// </summary>
	public struct ProcessCnColumn
	{
		public const string PROCESSID = "操作编号";
		public const string MODULEID = "模块编号";
		public const string PROCESSNAME = "操作名称";
		public const string DESCRIPTION = "备注";
		public static readonly string[] Columns = new string[]{ PROCESSID, MODULEID, PROCESSNAME, DESCRIPTION };
	}
}
