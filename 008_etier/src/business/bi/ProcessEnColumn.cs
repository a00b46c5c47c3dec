/*
 * Lowercase column names for the process table, where each process carries a moduleid. Columns
 * matches ProcessCnColumn's order.
 */
namespace etier.business.bi
{
	public struct ProcessEnColumn
	{
		public const string PROCESSID="processid";
		public const string MODULEID="moduleid";
		public const string PROCESSNAME="processname";
		public const string DESCRIPTION="description";
		public static readonly string[] Columns=new string[]{PROCESSID,MODULEID,PROCESSNAME,DESCRIPTION} ;
	}
}
