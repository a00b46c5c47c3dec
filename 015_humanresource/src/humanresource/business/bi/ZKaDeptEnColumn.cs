namespace humanresource.business.bi
{
	/// <summary>
	/// 考勤机部门表 Dept 的列名，与 DefaultZKaDeptBO 的查询列同序
	/// </summary>
	public struct ZKaDeptEnColumn
	{
		public static readonly string[] Columns = new string[] {
			"DEPTNO",
			"PXNO",
			"DEPTNAME",
			"PARENTNO",
			"DEPTNO2",
			"EDITTAG"
		};
	}
}
