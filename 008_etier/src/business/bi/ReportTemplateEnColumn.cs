/*
 * Lowercase column names for report templates, carrying both fileid and filename alongside
 * reportmoduleid. Columns lists the six in the order shared with ReportTemplateCnColumn.Columns.
 */
namespace etier.business.bi
{
	public struct ReportTemplateEnColumn
	{
		public const string REPORTTEMPLATEID="reporttemplateid";
		public const string REPORTMODULEID="reportmoduleid";
		public const string REPORTTEMPLATENAME="reporttemplatename";
		public const string FILEID="fileid";
		public const string FILENAME="filename";
		public const string TEMPLATETYPE="templatetype";
		public static readonly string[] Columns=new string[]{REPORTTEMPLATEID,REPORTMODULEID,REPORTTEMPLATENAME,FILEID,FILENAME,TEMPLATETYPE} ;
	}
}
