/*
 * Lists the seven columns of an assessment item, with lowercase keys in PEItemEnColumn and Chinese
 * captions in PEItemCnColumn kept in the same order so the two Columns arrays pair up by index.
 */
using System.ComponentModel.Design;

namespace salary.business.bi
{
	public struct PEItemEnColumn
	{
		public const string PEITEMID = "peitemid";
		public const string ITEMCODE = "itemcode";
		public const string ITEMNAME = "itemname";
		public const string ITEMCLASS = "itemclass";
		public const string DESCRIPTION = "description";
		/// <summary>
		/// Two formula columns follow DESCRIPTION: DISPLAYFORMULAR, captioned 显示公式 (display
		/// formula), and DBFORMULAR, captioned 数据公式 (data formula); they sit at indexes 5 and 6.
		/// </summary>
		public const string DISPLAYFORMULAR = "displayformular";
		public const string DBFORMULAR = "dbformular";
		public static readonly string[] Columns = new string[] {
                 PEITEMID,
                 ITEMCODE,
                 ITEMNAME,
                 ITEMCLASS,
                 DESCRIPTION,
                 DISPLAYFORMULAR,
                 DBFORMULAR
				 };
	}
	
	public struct PEItemCnColumn
	{
		public const string PEITEMID = "考核项目编号";
		public const string ITEMCODE = "考核项目代码";
		public const string ITEMNAME = "考核项目名称";
		public const string ITEMCLASS = "考核项目类型";
		public const string DESCRIPTION = "备注";
		public const string DISPLAYFORMULAR = "显示公式";
		public const string DBFORMULAR = "数据公式";
		public static readonly string[] Columns = new string[] {
                 PEITEMID,
                 ITEMCODE,
                 ITEMNAME,
                 ITEMCLASS,
                 DESCRIPTION,
                 DISPLAYFORMULAR,
                 DBFORMULAR
				 };
	}
}
