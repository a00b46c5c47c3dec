/*
 * Names the deptshift table's columns twice, as database field names and as Chinese captions. It
 * also declares the DeptShiftBI business interface, which adds no members of its own.
 */
using etier.business;
using etier.db;

namespace att.business.bi
{
    public struct DeptShiftEnColumn
	{
		//部门班次编号
		public const string DEPTSHIFTID = "deptshiftid";
		//班次编号
		public const string SHIFTID = "shiftid";

		/// <summary>
		/// Position i in this array and in DeptShiftCnColumn.Columns refer to the same column.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			DEPTSHIFTID
			,SHIFTID
			};
	}

	public struct DeptShiftCnColumn
	{
		//部门班次编号
		public const string DEPTSHIFTID = "部门编号";
		//班次编号
		public const string SHIFTID = "班次编号";

		public static readonly string[] Columns = new string[]
			{
			DEPTSHIFTID
			,SHIFTID
			};
	}

	/// <summary>
	/// DeptShiftBI Interface：DeptShift 对象的业务接口，即 DefaultDeptShiftBI 的全部成员。
	/// </summary>
	public interface DeptShiftBI : DefaultDeptShiftBI
	{
	}
}
