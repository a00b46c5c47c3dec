namespace salary.business.bi
{
	/// <summary>
	/// 工资项目表 t_salaryitem 的列名，与 DefaultSalaryItemBO 的查询列同序
	/// </summary>
	public struct SalaryItemEnColumn
	{
		public static readonly string[] Columns = new string[] {
			"salaryitemid",
			"accountid",
			"itemname",
			"itemtype",
			"displayformular",
			"dbformular",
			"description",
			"oid"
		};
	}
}
