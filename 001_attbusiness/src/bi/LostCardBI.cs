/*
 * Names the lost card table's columns as database field names and as Chinese captions. It also
 * declares LostCardBI, a business interface that adds nothing to the one it extends. The two
 * structs list the same eight columns in the same order.
 */
using etier.business;
using etier.db;

namespace att.business.bi
{
    public struct LostCardEnColumn
	{
		//挂失编号
		public const string LOSTCARDID = "lostcardid";
		//挂失日期
		public const string LOSTDATE = "lostdate";
		//员工编号
		public const string EMPLOYEEID = "employeeid";
		//挂失卡号
		public const string LOSTCARDNO = "lostcardno";
		//补卡日期
		public const string REPLACEDATE = "replacedate";
		//机器编号
		public const string MACHINEIDS = "machineids";
		//新卡号
		public const string NEWCARDNO = "newcardno";
		//备注
		public const string DESCRIPTION = "description";

		/// <summary>
		/// The order is shared with LostCardCnColumn.Columns, so a field name and its caption can
		/// be paired by index.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			LOSTCARDID
			,LOSTDATE
			,EMPLOYEEID
			,LOSTCARDNO
			,REPLACEDATE
			,MACHINEIDS
			,NEWCARDNO
			,DESCRIPTION
			};
	}

	public struct LostCardCnColumn
	{
		//挂失编号
		public const string LOSTCARDID = "挂失编号";
		//挂失日期
		public const string LOSTDATE = "挂失日期";
		//员工编号
		public const string EMPLOYEEID = "员工编号";
		//挂失卡号
		public const string LOSTCARDNO = "挂失卡号";
		//补卡日期
		public const string REPLACEDATE = "补卡日期";
		//机器编号
		public const string MACHINEIDS = "机器编号";
		//新卡号
		public const string NEWCARDNO = "新卡号";
		//备注
		public const string DESCRIPTION = "备注";

		public static readonly string[] Columns = new string[]
			{
			LOSTCARDID
			,LOSTDATE
			,EMPLOYEEID
			,LOSTCARDNO
			,REPLACEDATE
			,MACHINEIDS
			,NEWCARDNO
			,DESCRIPTION
			};
	}

	/// <summary>
	/// LostCardBI Interface：LostCard 对象的业务接口，即 DefaultLostCardBI 的全部成员。
	/// </summary>
	public interface LostCardBI : DefaultLostCardBI
	{
	}
}
