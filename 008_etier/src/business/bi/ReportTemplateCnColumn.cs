/*
 * Chinese captions for the six report-template columns, which include a report module id and file
 * fields. Columns matches ReportTemplateEnColumn's order.
 */
namespace etier.business.bi
{
	public struct ReportTemplateCnColumn
	{
		public const string REPORTTEMPLATEID="报表编号";
		public const string REPORTMODULEID="报表模块编号";
		public const string REPORTTEMPLATENAME="报表名称";
		public const string FILEID="文件编号";
		public const string FILENAME="文件名";
		public const string TEMPLATETYPE="报表类型";
		public static readonly string[] Columns=new string[]{REPORTTEMPLATEID,REPORTMODULEID,REPORTTEMPLATENAME,FILEID,FILENAME,TEMPLATETYPE} ;
	}
}
