/*
 * Chinese captions for the five flow-object columns. Columns is ordered to match
 * FlowObjectEnColumn.Columns entry for entry.
 */
namespace etier.business.bi
{
	public struct FlowObjectCnColumn
	{
		public const string FLOWOBJECTID="流程对象编号";
		public const string FLOWID="流程编号";
		public const string FLOWOBJECTKEY="流程对象主键";
		public const string STATUS="状态";
		public const string DESCRIPTION="备注";
		public static readonly string[] Columns=new string[]{FLOWOBJECTID,FLOWID,FLOWOBJECTKEY,STATUS,DESCRIPTION} ;
	}
}
