/*
 * Lowercase column names for the flow table. Columns uses the same four-entry order as
 * FlowCnColumn.Columns.
 */
namespace etier.business.bi
{
	public struct FlowEnColumn
	{
		public const string FLOWID="flowid";
		public const string FLOWNAME="flowname";
		public const string DESCRIPTION="description";
		public const string FLOWTYPE="flowtype";
		public static readonly string[] Columns=new string[]{FLOWID,FLOWNAME,DESCRIPTION,FLOWTYPE} ;
	}
}
