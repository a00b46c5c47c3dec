/*
 * Chinese captions for the four flow columns, ordered to match FlowEnColumn.Columns index by
 * index.
 */
namespace etier.business.bi
{
	public struct FlowCnColumn
	{
		public const string FLOWID="流程编号";
		public const string FLOWNAME="流程名称";
		public const string DESCRIPTION="备注";
		public const string FLOWTYPE="流程类型";
		public static readonly string[] Columns=new string[]{FLOWID,FLOWNAME,DESCRIPTION,FLOWTYPE} ;
	}
}
