/*
 * Chinese captions for the six report-module parameter columns. Columns is ordered to match
 * RModuleParamsEnColumn.Columns, pairing captions and names by index.
 */
namespace etier.business.bi
{
	public struct RModuleParamsCnColumn
	{
		public const string RMODULEPARAMSID="参数编号";
		public const string REPORTMODULEID="报表模块编号";
		public const string PARAMNAME="参数名称";
		public const string DISPLAYNAME="显示名称";
		public const string DATATYPE="数据类型";
		public const string DESCRIPTION="备注";
		public static readonly string[] Columns=new string[]{RMODULEPARAMSID,REPORTMODULEID,PARAMNAME,DISPLAYNAME,DATATYPE,DESCRIPTION} ;
	}
}
