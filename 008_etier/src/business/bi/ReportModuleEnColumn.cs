/*
 * Lowercase column names for the report-module table. Columns lists the four in the same order as
 * ReportModuleCnColumn.Columns.
 */
namespace etier.business.bi
{
	public struct ReportModuleEnColumn
	{
		public const string REPORTMODULEID="reportmoduleid";
		public const string REPORTMODULENAME="reportmodulename";
		public const string MODULENAME="modulename";
		public const string DESCRIPTION="description";
		public static readonly string[] Columns=new string[]{REPORTMODULEID,REPORTMODULENAME,MODULENAME,DESCRIPTION} ;
	}
}
