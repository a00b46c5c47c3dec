/*
 * Lower-case English names for the six OperateLog columns. Columns lists them in declaration
 * order, matching OperateLogCnColumn.Columns; for example, index 3 is IDVALUE, named there as the
 * operation key.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口OperateLog实体类的属性的英文列名
	/// </summary>
	public struct OperateLogEnColumn
	{
		public const string OPERATELOGID = "operatelogid";
		public const string MODULENAME = "modulename";
		public const string PROCESSNAME = "processname";
		public const string IDVALUE = "idvalue";
		public const string OPERATEDATE = "operatedate";
		public const string OPERATEUSER = "operateuser";
		public static readonly string[] Columns = new string[]{ OPERATELOGID, MODULENAME, PROCESSNAME, IDVALUE, OPERATEDATE, OPERATEUSER };
	}
}
