/*
 * Maps the seven system-table columns to database names and Chinese captions. The two Columns
 * arrays are index-aligned, so the caption for a database column is found at the same position.
 */
namespace etier.business.bi{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.business.util;
	public struct SystemEnColumn{
		public   const string SYSTEMID="systemid";
		public   const string SYSTEMNAME="systemname";
		public   const string CHINESENAME="chinesename";
		public   const string DESCRIPTION="description";
		public   const string STARTDATE="startdate";
		public   const string ENDDATE="enddate";
		public   const string MANAGER="manager" ;
		/// <summary>
		/// These literals duplicate the constants; "startdate" at index 4 pairs with "开始日期" in
		/// SystemCnColumn.Columns.
		/// </summary>
		public static readonly string []Columns=new string[]{"systemid","systemname","chinesename","description","startdate","enddate","manager"};
	}
	public struct SystemCnColumn{
		public   const string SYSTEMID="系统编号";
		public   const string SYSTEMNAME="系统名称";
		public   const string CHINESENAME="中文名称";
		public   const string DESCRIPTION="备注";
		public   const string STARTDATE="开始日期";
		public   const string ENDDATE="结束日期";
		public   const string MANAGER="管理员" ;
		public static readonly string []Columns=new string[]{"系统编号","系统名称","中文名称","备注","开始日期","结束日期","管理员"};
	}
}
