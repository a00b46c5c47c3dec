/*
 * Lower-case English names for the four Process columns. Columns lists them in the same order as
 * ProcessCnColumn.Columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Process实体类的属性的英文列名
	/// </summary>
	public struct ProcessEnColumn
	{
		public const string PROCESSID = "processid";
		public const string MODULEID = "moduleid";
		public const string PROCESSNAME = "processname";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[]{ PROCESSID, MODULEID, PROCESSNAME, DESCRIPTION };
	}
}
