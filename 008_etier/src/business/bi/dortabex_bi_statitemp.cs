/*
 * Maps the nine statistic-item columns to database names and Chinese captions, with both Columns
 * arrays in matching order. In this file the ABusinessFactory alias resolves to
 * etier.business.util.CSharpBusiness, not to etier.business.ABusinessFactory.
 */
namespace etier.business.bi{
	using ABusinessFactory=etier.business.util.CSharpBusiness;
	using etier.business.util;
	public struct StatItemEnColumn{
		public   const string STATITEMID="statitemid";
		public   const string STATNAME="statname";
		public   const string STATITEMNAME="statitemname";
		public   const string TABLENAME="tablename";
		public   const string FIELDNAME="fieldname";
		public   const string ISNUMBER="isnumber";
		public   const string ISGROUP="isgroup";
		public   const string STATSQL="statsql";
		public   const string DESCRIPTION="description";
		/// <summary>
		/// The literals repeat the constants above; index 7 ("statsql") lines up with "统计SQL" in
		/// StatItemCnColumn.Columns, so both lists must change together.
		/// </summary>
		public static readonly string []Columns=new string[]{"statitemid","statname","statitemname","tablename","fieldname","isnumber","isgroup","statsql","description"};
	}

	public struct StatItemCnColumn{	
		public   const string STATITEMID="统计项目编号";
		public   const string STATNAME="统计名称";
		public   const string STATITEMNAME="统计项目名称";
		public   const string TABLENAME="表名";
		public   const string FIELDNAME="字段名";
		public   const string ISNUMBER="是否数字";
		public   const string ISGROUP="是否分组";
		public   const string STATSQL="统计SQL";
		public   const string DESCRIPTION="备注";
		public static readonly string []Columns=new string[]{"统计项目编号","统计名称","统计项目名称","表名","字段名","是否数字","是否分组","统计SQL","备注"};
	}
}
