/*
 * Names the overtime type table's columns as database field names and as Chinese captions. It also
 * declares OvertimeTypeBI, a business interface with no members of its own.
 */
using etier.business;
using etier.db;

namespace att.business.bi
{
    public struct OvertimeTypeEnColumn
	{
		//加班类型编号
		public const string OVERTIMETYPEID = "overtimetypeid";
		//加班类型
		public const string OVERTIMETYPE = "overtimetype";
		//工时比率
		public const string TIMERATIO = "timeratio";
		//备注
		public const string DESCRIPTION = "description";

		/// <summary>
		/// The order is shared with OvertimeTypeCnColumn.Columns, so a field name and its caption
		/// sit at the same index.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			OVERTIMETYPEID
			,OVERTIMETYPE
			,TIMERATIO
			,DESCRIPTION
			};
	}

	public struct OvertimeTypeCnColumn
	{
		//加班类型编号
		public const string OVERTIMETYPEID = "加班类型编号";
		//加班类型
		public const string OVERTIMETYPE = "加班类型";
		//工时比率
		public const string TIMERATIO = "工时比率";
		//备注
		public const string DESCRIPTION = "备注";

		public static readonly string[] Columns = new string[]
			{
			OVERTIMETYPEID
			,OVERTIMETYPE
			,TIMERATIO
			,DESCRIPTION
			};
	}

	/// <summary>
	/// OvertimeTypeBI Interface：OvertimeType 对象的业务接口，即 DefaultOvertimeTypeBI 的全部成员。
	/// </summary>
	public interface OvertimeTypeBI : DefaultOvertimeTypeBI
	{
	}
}
