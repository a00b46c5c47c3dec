/*
 * Maps the ten UI-object columns to database names (UIObjectEnColumn) and Chinese captions
 * (UIObjectCnColumn). Both Columns arrays list the columns in one order, so a caption is found at
 * the index of its database name.
 */
namespace etier.business.bi{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.business.util;
	public struct UIObjectEnColumn{
		public   const string UIOBJECTID="uiobjectid";
		public   const string SYSTEMID="systemid";
		public   const string MODULEID="moduleid";
		public   const string UIOBJECTNAME="uiobjectname";
		public   const string CHINESENAME="chinesename";
		public   const string UIOBJECTTYPE="uiobjecttype";
		public   const string DESCRIPTION="description";
		public   const string BUILDDATE="builddate";
		public   const string CHANGEDATE="changedate";
		public   const string MANAGER="manager" ;
		/// <summary>
		/// The literals repeat the constants above; moving or adding a column here needs the same
		/// change in UIObjectCnColumn.Columns to keep indexes aligned, e.g. "uiobjecttype" at index
		/// 5.
		/// </summary>
		public static readonly string []Columns=new string[]{"uiobjectid","systemid","moduleid","uiobjectname","chinesename","uiobjecttype","description","builddate","changedate","manager"};
	}
	public struct UIObjectCnColumn{
		public   const string UIOBJECTID="界面对象编号";
		public   const string SYSTEMID="系统编号";
		public   const string MODULEID="模块编号";
		public   const string UIOBJECTNAME="界面对象名称";
		public   const string CHINESENAME="中文名称";
		public   const string UIOBJECTTYPE="界面对象类型";
		public   const string DESCRIPTION="备注";
		public   const string BUILDDATE="创建日期";
		public   const string CHANGEDATE="最后修改日期";
		public   const string MANAGER="管理员" ;
		public static readonly string []Columns=new string[]{"界面对象编号","系统编号","模块编号","界面对象名称","中文名称","界面对象类型","备注","创建日期","最后修改日期","管理员"};
	}
}
