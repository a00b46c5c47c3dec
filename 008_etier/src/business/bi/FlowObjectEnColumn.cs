/*
 * Lowercase column names for the flow-object table. Columns lists all five in the same order as
 * FlowObjectCnColumn.Columns, so the arrays pair by index.
 */
namespace etier.business.bi
{
	public struct FlowObjectEnColumn
	{
		public const string FLOWOBJECTID="flowobjectid";
		public const string FLOWID="flowid";
		public const string FLOWOBJECTKEY="flowobjectkey";
		public const string STATUS="status";
		public const string DESCRIPTION="description";
		public static readonly string[] Columns=new string[]{FLOWOBJECTID,FLOWID,FLOWOBJECTKEY,STATUS,DESCRIPTION} ;
	}
}
