/*
 * Maps the eight type-table columns to database names and Chinese captions. Both Columns arrays
 * follow the same order, so a column and its caption share an index.
 */
namespace etier.business.bi{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.business.util;
	public struct TypeEnColumn{
		public   const string TYPEID="typeid" ;
		public   const string TYPENAME="typename" ;
		public   const string KINDID="kindid" ;
		public   const string PARENTTYPEID="parenttypeid" ;
		public   const string ATTR1="attr1" ;
		public   const string ATTR2="attr2" ;
		public   const string ATTR3="attr3" ;
		public   const string DESCRIPTION="description" ;
		/// <summary>
		/// "parenttypeid" at index 3 pairs with "上级小类编号"; attr1 to attr3 occupy indexes 4 to 6 in
		/// both lists.
		/// </summary>
		public static readonly string []Columns=new string[]{"typeid","typename","kindid","parenttypeid","attr1","attr2","attr3","description"};
	}
	public struct TypeCnColumn{
		public   const string TYPEID="小类编号" ;
		public   const string TYPENAME="小类名称" ;
		public   const string KINDID="大类编号" ;
		public   const string PARENTTYPEID="上级小类编号" ;
		public   const string ATTR1="自定义属性一" ;
		public   const string ATTR2="自定义属性二" ;
		public   const string ATTR3="自定义属性三" ;
		public   const string DESCRIPTION="描述" ;
		public static readonly string []Columns=new string[]{"小类编号","小类名称","大类编号","上级小类编号","自定义属性一","自定义属性二","自定义属性三","描述"};
	}
}
