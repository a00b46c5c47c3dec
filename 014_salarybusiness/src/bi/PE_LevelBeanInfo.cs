/*
 * Names the four responsibility level columns, as lowercase keys in PELevelEnColumn and Chinese
 * captions in PELevelCnColumn, in the same order.
 */
using System.ComponentModel.Design;

namespace salary.business.bi
{
	public struct PELevelEnColumn
	{
		public const string PELEVELID = "pelevelid";
		public const string PELEVELNAME = "pelevelname";
		public const string PELEVELVALUE = "pelevelvalue";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[] {
                 PELEVELID,
                 PELEVELNAME,
                 PELEVELVALUE,
                 DESCRIPTION
				 };
	}
	
	public struct PELevelCnColumn
	{
		public const string PELEVELID = "责任级别编号";
		public const string PELEVELNAME = "责任级别";
		/// <summary>
		/// Captioned 责任分值 (responsibility score); PerformanceDetailCnColumn uses 考核分值 for the same
		/// pelevelvalue key.
		/// </summary>
		public const string PELEVELVALUE = "责任分值";
		public const string DESCRIPTION = "备注";
		public static readonly string[] Columns = new string[] {
                 PELEVELID,
                 PELEVELNAME,
                 PELEVELVALUE,
                 DESCRIPTION
				 };
	}
}
