namespace humanresource.business.bi
{
	/// <summary> 家庭成员 resid:FamilyMember </summary>
	public partial interface FamilyMemberBI
	{
	}
	/// <summary> 家庭成员(英文字段名) FamilyMemberEnColumn </summary>
	public struct FamilyMemberEnColumn
	{
		/// <summary> 成员编号 </summary>
		public const string FAMILYMEMBERID = "familymemberid"; 
		/// <summary> 员工编号 </summary>
		public const string EMPLOYEEID = "employeeid"; 
		/// <summary> 成员姓名 </summary>
		public const string MEMBERNAME = "membername"; 
		/// <summary> 与本人关系 </summary>
		public const string RELATIONSHIP = "relationship"; 
		/// <summary> 工作单位 </summary>
		public const string WORKPLACE = "workplace"; 
		/// <summary> 现职务 </summary>
		public const string POSTION = "postion"; 
		/// <summary> 联系电话 </summary>
		public const string TELEPHONE = "telephone"; 
		/// <summary> 备注 </summary>
		public const string DESCRIPTION = "description"; 
		/// <summary> 家庭成员类型 </summary>
		public const string MEMBERTYPE = "membertype"; 
		/// <summary> 性别 </summary>
		public const string SEX = "sex"; 
		/// <summary> 出生日期 </summary>
		public const string BIRTHDAY = "birthday"; 
		/// <summary> 家庭地址 </summary>
		public const string ADDRESS = "address";

		/// <summary>
		/// Lists the field names in the same order as the constants above, twelve entries. This
		/// type has no matching Chinese label struct, so any code pairing columns with labels by
		/// index has nothing to pair against here. The field name "postion" is kept as spelled
		/// because it must match the stored column.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"familymemberid",
				"employeeid",
				"membername",
				"relationship",
				"workplace",
				"postion",
				"telephone",
				"description",
				"membertype",
				"sex",
				"birthday",
				"address"
			};
	}
}
