/*
 * Chinese captions for the seven module columns, with separate English and Chinese module-name
 * fields. Columns is ordered to match ModuleEnColumn.Columns.
 */
namespace etier.business.bi
{
	public struct ModuleCnColumn
	{
		public const string MODULEID="模块编号";
		public const string PARENTMODULEID="父模块编号";
		public const string ENMODULENAME="英文模块名";
		public const string MODULENAME="中文模块名";
		public const string URL="网址";
		public const string ORDERCOLUMN="排序列";
		public const string DESCRIPTION="描述";
		public static readonly string[] Columns=new string[]{MODULEID,PARENTMODULEID,ENMODULENAME,MODULENAME,URL,ORDERCOLUMN,DESCRIPTION} ;
	}
}
