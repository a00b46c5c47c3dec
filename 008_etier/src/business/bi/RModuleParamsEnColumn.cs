/*
 * Lowercase column names for report-module parameters: a reportmoduleid plus a name, display name
 * and data type. Columns keeps the shared order.
 */
namespace etier.business.bi
{
	public struct RModuleParamsEnColumn
	{
		public const string RMODULEPARAMSID="rmoduleparamsid";
		public const string REPORTMODULEID="reportmoduleid";
		public const string PARAMNAME="paramname";
		public const string DISPLAYNAME="displayname";
		public const string DATATYPE="datatype";
		public const string DESCRIPTION="description";
		public static readonly string[] Columns=new string[]{RMODULEPARAMSID,REPORTMODULEID,PARAMNAME,DISPLAYNAME,DATATYPE,DESCRIPTION} ;
	}
}
