/*
 * Maps the four system-parameter columns to database names and Chinese captions; both Columns
 * arrays share one order, e.g. "paramvalue" and "参数值" at index 2.
 */
namespace etier.business.bi{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.business.util;
	public struct SystemParamEnColumn{
		public   const string PARAMID="paramid";
		public   const string PARAMNAME="paramname";
		public   const string PARAMVALUE="paramvalue";
		public   const string DESCRIPTION="description";
		public static readonly string []Columns=new string[]{"paramid","paramname","paramvalue","description"};
	}
	public struct SystemParamCnColumn{
		public   const string PARAMID="参数编号";
		public   const string PARAMNAME="参数名称";
		public   const string PARAMVALUE="参数值";
		public   const string DESCRIPTION="描述";
		public static readonly string []Columns=new string[]{"参数编号","参数名称","参数值","描述"};
	}
}
