/*
 * Maps the eight system-module columns to database names (SystemModuleEnColumn) and Chinese
 * captions (SystemModuleCnColumn). Both Columns arrays list the columns in one shared order, so
 * either list can be used to look up the other by index.
 */
namespace etier.business.bi{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.business.util;
	public struct SystemModuleEnColumn{
		public   const string MODULEID="moduleid";
		public   const string SYSTEMID="systemid";
		public   const string MODULENAME="modulename";
		public   const string CHINESENAME="chinesename";
		public   const string DESCRIPTION="description";
		public   const string BUILDDATE="builddate";	
		public   const string CHANGEDATE="changedate";
		public   const string MANAGER="manager" ;
		/// <summary>
		/// Order matters for index lookups: "builddate" and "changedate" sit at indexes 5 and 6
		/// here and in the Cn list.
		/// </summary>
		public static readonly string []Columns=new string[]{"moduleid","systemid","modulename","chinesename","description","builddate","changedate","manager"};
	}
	public struct SystemModuleCnColumn{
		public   const string MODULEID="模块编号";
		public   const string SYSTEMID="系统编号";
		public   const string MODULENAME="模块名称";
		public   const string CHINESENAME="中文名称";
		public   const string DESCRIPTION="备注";
		public   const string BUILDDATE="创建日期";
		public   const string CHANGEDATE="最后修改日期";
		public   const string MANAGER="管理员" ;
		public static readonly string []Columns=new string[]{"模块编号","系统编号","模块名称","中文名称","备注","创建日期","最后修改日期","管理员"};
	}
}
