/*
 * Chinese names for the six OperateLog columns. Columns keeps the same order as
 * OperateLogEnColumn.Columns, so each index names the same field in both arrays.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口OperateLog实体类的属性的中文列名
	/// </summary>
	public struct OperateLogCnColumn
	{
		public const string OPERATELOGID = "操作日志编号logid";
		public const string MODULENAME = "模块名称";
		public const string PROCESSNAME = "操作名称";
		public const string IDVALUE = "操作主键";
		public const string OPERATEDATE = "操作日期";
		public const string OPERATEUSER = "用户";
		public static readonly string[] Columns = new string[]{ OPERATELOGID, MODULENAME, PROCESSNAME, IDVALUE, OPERATEDATE, OPERATEUSER };
	}
}
