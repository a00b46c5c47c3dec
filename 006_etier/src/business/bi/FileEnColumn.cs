/*
 * Holds the eight column names of t_file as constants and as an ordered Columns array. The array
 * pairs by position with FileCnColumn.Columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 英文列名常量集 表名:t_file 。
	/// 最后更改日期：2004年12月2日 
	/// </summary>
	public struct FileEnColumn
	{

		//文件编号
		public const string FILEID = "fileid";

		//文件名称
		public const string FILENAME = "filename";

		//文件类型
		public const string FILETYPE = "filetype";

		//物理名称
		public const string PHYSICALNAME = "physicalname";

		//创建日期
		public const string CREATEDATE = "createdate";

		//修改日期
		public const string CHANGEDATE = "changedate";

		//是否压缩
		public const string ISZIPPED = "iszipped";

		//备注
		public const string DESCRIPTION = "description";

		/// <summary>
		/// These are literal copies of the constants above. Editing one without the other makes
		/// them disagree, and the order must stay aligned with FileCnColumn.
		/// </summary>
		public static readonly string[] Columns = 
		{
			"fileid",
			"filename",
			"filetype",
			"physicalname",
			"createdate",
			"changedate",
			"iszipped",
			"description"
		};
	}
}
