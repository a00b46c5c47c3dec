/*
 * Names the shift detail table's columns as database field names and as Chinese captions. It also
 * declares ShiftDetailBI, which adds no members to the interface it extends.
 */
using etier.business;
using etier.db;

namespace att.business.bi
{
    public struct ShiftDetailEnColumn
	{
		//班次明细编号
		public const string SHIFTDETAILID = "shiftdetailid";
		//班次编号
		public const string SHIFTID = "shiftid";
		//开始天号
		public const string STARTDAY = "startday";
		//结束天号
		public const string ENDDAY = "endday";
		//时段编号
		public const string ATTCLASSID = "attclassid";
		//加班分数
		public const string COUNTOVERTIME = "countovertime";

		/// <summary>
		/// The order matches ShiftDetailCnColumn.Columns, so a field name and its caption share an
		/// index.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			SHIFTDETAILID
			,SHIFTID
			,STARTDAY
			,ENDDAY
			,ATTCLASSID
			,COUNTOVERTIME
			};
	}

	public struct ShiftDetailCnColumn
	{
		//班次明细编号
		public const string SHIFTDETAILID = "班次明细编号";
		//班次编号
		public const string SHIFTID = "班次编号";
		//开始天号
		public const string STARTDAY = "开始天号";
		//结束天号
		public const string ENDDAY = "结束天号";
		//时段编号
		public const string ATTCLASSID = "时段编号";
		//加班分数
		public const string COUNTOVERTIME = "加班分数";

		public static readonly string[] Columns = new string[]
			{
			SHIFTDETAILID
			,SHIFTID
			,STARTDAY
			,ENDDAY
			,ATTCLASSID
			,COUNTOVERTIME
			};
	}

	/// <summary>
	/// ShiftDetailBI Interface：ShiftDetail 对象的业务接口，即 DefaultShiftDetailBI 的全部成员。
	/// </summary>
	public interface ShiftDetailBI : DefaultShiftDetailBI
	{
	}
}
