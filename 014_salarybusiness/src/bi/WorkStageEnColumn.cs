/*
 * Provides the work-stage table's column names as one shared static array.
 */
namespace salary.business.bi
{
	/// <summary>
	/// 工段表 t_workstage 的列名，与 DefaultWorkStageBO 的查询列同序
	/// </summary>
	public struct WorkStageEnColumn
	{
		/// <summary>
		/// Holds ten names, with workstageid first and factor last.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"workstageid",
			"productno",
			"productname",
			"workprocedureno",
			"workprocedurename",
			"stageorder",
			"worktime",
			"price",
			"description",
			"factor"
		};
	}
}
