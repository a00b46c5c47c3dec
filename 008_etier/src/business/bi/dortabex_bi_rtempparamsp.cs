/*
 * Pairs each report-template parameter column's database name (RTempParamsEnColumn) with its
 * Chinese display name (RTempParamsCnColumn). Both Columns arrays list the seven columns in the
 * same order, so an index in one matches the same index in the other: index 2 is "paramname" in
 * one and "参数名称" in the other.
 */
namespace etier.business.bi{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.business.util;
	public struct RTempParamsEnColumn{
		public   const string RTEMPPARAMSID="rtempparamsid";
		public   const string REPORTTEMPLATEID="reporttemplateid";
		public   const string PARAMNAME="paramname";
		public   const string DISPLAYNAME="displayname";
		public   const string DATATYPE="datatype";
		public   const string DEFAULTVALUE="defaultvalue";
		public   const string DESCRIPTION="description";
		/// <summary>
		/// The array repeats the constant values as literals, so renaming a constant means editing
		/// this list as well, at the same position.
		/// </summary>
		public static readonly string []Columns=new string[]{"rtempparamsid","reporttemplateid","paramname","displayname","datatype","defaultvalue","description"};
	}

	public struct RTempParamsCnColumn{
		public   const string RTEMPPARAMSID="参数编号";
		public   const string REPORTTEMPLATEID="报表模板编号";
		public   const string PARAMNAME="参数名称";
		public   const string DISPLAYNAME="显示名称";
		public   const string DATATYPE="数据类型";
		public   const string DEFAULTVALUE="默认值";
		public   const string DESCRIPTION="备注";
		public static readonly string []Columns=new string[]{"参数编号","报表模板编号","参数名称","显示名称","数据类型","默认值","备注"};
	}
}
