/*
 * Column names of t_flowobject_file, as constants and as an ordered three-entry array.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 英文列名常量集 表名:t_flowobject_file 。
	/// 最后更改日期：2004年12月2日 
	/// </summary>
	public struct FlowObject_FileEnColumn
	{

		//流程对象附件编号
		public const string FLOWOBJECT_FILEID = "flowobject_fileid";

		//流程对象编号
		public const string FLOWOBJECTID = "flowobjectid";

		//文件编号
		public const string FILEID = "fileid";

		/// <summary>
		/// Same order as FlowObject_FileCnColumn.Columns.
		/// </summary>
		public static readonly string[] Columns = 
		{
			"flowobject_fileid",
			"flowobjectid",
			"fileid"
		};
	}
}
