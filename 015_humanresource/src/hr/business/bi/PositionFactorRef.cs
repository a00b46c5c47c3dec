namespace hr.business.bi
{
	/// <summary> 岗位薪资系数参照 resid:PositionFactorRef </summary>
	public interface PositionFactorRefBI : DefaultPositionFactorRefBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
	/// <summary> 岗位薪资系数参照(英文字段名) PositionFactorRefEnColumn </summary>
	public struct PositionFactorRefEnColumn
	{
		/// <summary> 岗薪系数编号 </summary>
		public const string POSITIONFACTORREFID = "positionfactorrefid"; 
		/// <summary> 岗薪系数名称 </summary>
		public const string FACTORNAME = "factorname"; 
		/// <summary> 岗位薪资 </summary>
		public const string POSITIONPAY = "positionpay"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "description";

		/// <summary>
		/// Four field names aligned with PositionFactorRefCnColumn.Columns. This type is declared
		/// in hr.business.bi.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"positionfactorrefid",
				"factorname",
				"positionpay",
				"description"
			};
	}
	/// <summary> 岗位薪资系数参照(中文字段名) PositionFactorRefCnColumn </summary>
	public struct PositionFactorRefCnColumn
	{
		/// <summary> 岗薪系数编号 </summary>
		public const string POSITIONFACTORREFID = "岗薪系数编号"; 
		/// <summary> 岗薪系数名称 </summary>
		public const string FACTORNAME = "岗薪系数名称"; 
		/// <summary> 岗位薪资 </summary>
		public const string POSITIONPAY = "岗位薪资"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "备注";

		/// <summary>
		/// Index-aligned with PositionFactorRefEnColumn.Columns, for example index 2 pairs
		/// "positionpay" with 岗位薪资.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"岗薪系数编号",
				"岗薪系数名称",
				"岗位薪资",
				"备注"
			};
	}
}
