/*
 * Maps the six item format fields to their lowercase keys in ItemFormatEnColumn and to Chinese
 * captions in ItemFormatCnColumn, listed in the same order in both Columns arrays so that one
 * index finds a key and its caption.
 */
using System.ComponentModel.Design;

namespace salary.business.bi
{
	public struct ItemFormatEnColumn
	{
		public const string ITEMFORMATID = "itemformatid";
		public const string ITEMFORMATNAME = "itemformatname";
		public const string ACCOUNTID = "accountid";
		public const string DISPLAYITEMS = "displayitems";
		public const string PAYEDITEMNAME = "payeditemname";
		public const string PAYEDTAXITEMNAME = "payedtaxitemname";
		public static readonly string[] Columns = new string[] {
                 ITEMFORMATID,
                 ITEMFORMATNAME,
                 ACCOUNTID,
                 DISPLAYITEMS,
                 PAYEDITEMNAME,
                 PAYEDTAXITEMNAME
				 };
	}
	
	public struct ItemFormatCnColumn
	{
		/// <summary>
		/// Captioned as the salary group number (工资组编号); PayedItemFormatCnColumn captions the same
		/// itemformatid key as 项目格式编号.
		/// </summary>
		public const string ITEMFORMATID = "工资组编号";
		public const string ITEMFORMATNAME = "工资组名称";
		public const string ACCOUNTID = "帐套编号";
		public const string DISPLAYITEMS = "显示项目";
		public const string PAYEDITEMNAME = "应发项";
		public const string PAYEDTAXITEMNAME = "权限";
		public static readonly string[] Columns = new string[] {
                 ITEMFORMATID,
                 ITEMFORMATNAME,
                 ACCOUNTID,
                 DISPLAYITEMS,
                 PAYEDITEMNAME,
                 PAYEDTAXITEMNAME
				 };
	}
}
