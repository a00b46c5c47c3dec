/*
 * Lowercase names of the three columns holding a flow-object id and a file id. Columns keeps that
 * order.
 */
namespace etier.business.bi
{
	public struct FlowObject_FileEnColumn
	{
		public const string FLOWOBJECT_FILEID="flowobject_fileid";
		public const string FLOWOBJECTID="flowobjectid";
		public const string FILEID="fileid";
		public static readonly string[] Columns=new string[]{FLOWOBJECT_FILEID,FLOWOBJECTID,FILEID} ;
	}
}
