/*
 * Names the six columns of an assessment sub-item in lowercase key and Chinese caption form, both
 * Columns arrays holding the same fields in the same order.
 */
using System.ComponentModel.Design;

namespace salary.business.bi
{
	public struct PESubItemEnColumn
	{
		public const string PESUBITEMID = "pesubitemid";
		/// <summary>
		/// PEITEMID and PELEVELID reuse the key texts of PEItemEnColumn.PEITEMID and
		/// PELevelEnColumn.PELEVELID.
		/// </summary>
		public const string PEITEMID = "peitemid";
		public const string PELEVELID = "pelevelid";
		public const string PESUBITEMNAME = "pesubitemname";
		public const string WEIGHTED = "weighted";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[] {
                 PESUBITEMID,
                 PEITEMID,
                 PELEVELID,
                 PESUBITEMNAME,
                 WEIGHTED,
                 DESCRIPTION
				 };
	}
	
	public struct PESubItemCnColumn
	{
		public const string PESUBITEMID = "考核小项编号";
		public const string PEITEMID = "考核项目编号";
		public const string PELEVELID = "责任级别编号";
		public const string PESUBITEMNAME = "考核小项名称";
		/// <summary>
		/// Caption 权重 means weight; it sits at index 4 in Columns.
		/// </summary>
		public const string WEIGHTED = "权重";
		public const string DESCRIPTION = "备注";
		public static readonly string[] Columns = new string[] {
                 PESUBITEMID,
                 PEITEMID,
                 PELEVELID,
                 PESUBITEMNAME,
                 WEIGHTED,
                 DESCRIPTION
				 };
	}
}
