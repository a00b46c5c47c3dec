namespace hr.business.bi
{
	// 基本工资系数维护
	/// <summary>
	/// 基本工资系数用途表的表列信息（英文定义文件）
	/// </summary>
	public struct BaseSalaryFactorRefEnColumn
	{
		/// <summary>
		/// 基本工资系数编号(Key)
		/// </summary>
		public const string BASESALARYFACTORREFID = "basesalaryfactorrefid";
		/// <summary>
		/// 基本工资系数名称(Key)
		/// </summary>
		public const string FACTORNAME = "factorname";
		/// <summary>
		/// 基本工资
		/// </summary>
		public const string BASESALARY = "basesalary";
		/// <summary>
		/// 备注
		/// </summary>
		public const string DESCRIPTION = "description";
		/// <summary>
		/// 基本工资系数用途表所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"basesalaryfactorrefid",
			"factorname",
			"basesalary",
			"description",
		};
	}

	/// <summary>
	/// 基本工资系数用途表的表列信息（中文定义文件）
	/// </summary>
	public struct BaseSalaryFactorRefCnColumn
	{
		/// <summary>
		/// 基本工资系数编号
		/// </summary>
		public const string BASESALARYFACTORREFID = "基本工资系数编号";
		/// <summary>
		/// 基本工资系数名称
		/// </summary>
		public const string FACTORNAME = "基本工资系数名称";
		/// <summary>
		/// 基本工资
		/// </summary>
		public const string BASESALARY = "基本工资";
		/// <summary>
		/// 备注
		/// </summary>
		public const string DESCRIPTION = "备注";
		/// <summary>
		/// 基本工资系数用途表所有字段列表
		/// </summary>
		public static readonly string[] Columns=new string[]
		{
			"基本工资系数编号",
			"基本工资系数名称",
			"基本工资",
			"备注",
		};
	}
}
