/*
 * Lowercase names of the three flow-to-file columns. Columns matches Flow_FileCnColumn's order.
 */
namespace etier.business.bi
{
	public struct Flow_FileEnColumn
	{
		public const string FLOW_FILEID="flow_fileid";
		public const string FLOWID="flowid";
		public const string FILEID="fileid";
		public static readonly string[] Columns=new string[]{FLOW_FILEID,FLOWID,FILEID} ;
	}
}
