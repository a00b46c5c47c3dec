/*
 * Holds eleven column names, from lodginghistoryid at index 0 to description at 10; the entries of
 * the readonly array stay writable.
 */
namespace humanresource.business.bi
{
	/// <summary>
	/// 住宿历史表 t_lodginghistory 的列名，与 DefaultLodginghistoryBO 的查询列同序
	/// </summary>
	public struct LodginghistoryEnColumn
	{
		public static readonly string[] Columns = new string[] {
			"lodginghistoryid",
			"dormitoryname",
			"dormitoryaddress",
			"roomno",
			"bedno",
			"startdate",
			"enddate",
			"employeeid",
			"employeeno",
			"employeename",
			"description"
		};
	}
}
