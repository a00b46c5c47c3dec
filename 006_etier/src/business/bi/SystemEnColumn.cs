/*
 * Lower-case English names for the seven System columns. Columns lists them in declaration order,
 * matching SystemCnColumn.Columns; for example, index 6 is MANAGER in both.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口System实体类的属性的英文列名
	/// </summary>
	public struct SystemEnColumn
	{
		public const string SYSTEMID = "systemid";
		public const string SYSTEMNAME = "systemname";
		public const string CHINESENAME = "chinesename";
		public const string DESCRIPTION = "description";
		public const string STARTDATE = "startdate";
		public const string ENDDATE = "enddate";
		public const string MANAGER = "manager";
		public static readonly string[] Columns = new string[]{ SYSTEMID, SYSTEMNAME, CHINESENAME, DESCRIPTION, STARTDATE, ENDDATE, MANAGER };
	}
}
