/*
 * Chinese captions for the four report-module columns, ordered to match
 * ReportModuleEnColumn.Columns entry for entry.
 */
namespace etier.business.bi
{
	public struct ReportModuleCnColumn
	{
		public const string REPORTMODULEID="报表模块编号";
		public const string REPORTMODULENAME="报表模块名称";
		public const string MODULENAME="所属模块";
		public const string DESCRIPTION="备注";
		public static readonly string[] Columns=new string[]{REPORTMODULEID,REPORTMODULENAME,MODULENAME,DESCRIPTION} ;
	}
}
