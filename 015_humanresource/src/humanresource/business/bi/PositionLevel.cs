namespace humanresource.business.bi
{
	/// <summary> 岗级 resid:PositionLevel </summary>
	public interface PositionLevelBI : DefaultPositionLevelBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
	/// <summary> 岗级(英文字段名) PositionLevelEnColumn </summary>
	public struct PositionLevelEnColumn
	{
		/// <summary> 岗级编号 </summary>
		public const string POSITIONLEVELID = "positionlevelid"; 
		/// <summary> 岗级名称 </summary>
		public const string POSITIONLEVELNAME = "positionlevelname"; 
		/// <summary> 薪级下限 </summary>
		public const string BOTTOMSALARYLEVEL = "bottomsalarylevel"; 
		/// <summary> 薪级上限 </summary>
		public const string TOPSALARYLEVEL = "topsalarylevel"; 
		/// <summary> 基本工资参考 </summary>
		public const string BASESALARY = "basesalary"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "description";

		/// <summary>
		/// Six field names aligned with PositionLevelCnColumn.Columns. "bottomsalarylevel" at index
		/// 2 comes before "topsalarylevel" at index 3, and their labels follow the same order.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"positionlevelid",
				"positionlevelname",
				"bottomsalarylevel",
				"topsalarylevel",
				"basesalary",
				"description"
			};
	}
	/// <summary> 岗级(中文字段名) PositionLevelCnColumn </summary>
	public struct PositionLevelCnColumn
	{
		/// <summary> 岗级编号 </summary>
		public const string POSITIONLEVELID = "岗级编号"; 
		/// <summary> 岗级名称 </summary>
		public const string POSITIONLEVELNAME = "岗级名称"; 
		/// <summary> 薪级下限 </summary>
		public const string BOTTOMSALARYLEVEL = "薪级下限"; 
		/// <summary> 薪级上限 </summary>
		public const string TOPSALARYLEVEL = "薪级上限"; 
		/// <summary> 基本工资参考 </summary>
		public const string BASESALARY = "基本工资参考"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "备注";

		/// <summary>
		/// Parallels PositionLevelEnColumn.Columns. 薪级下限 and 薪级上限 must stay at indexes 2 and 3 to
		/// match their field names.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"岗级编号",
				"岗级名称",
				"薪级下限",
				"薪级上限",
				"基本工资参考",
				"备注"
			};
	}
}
