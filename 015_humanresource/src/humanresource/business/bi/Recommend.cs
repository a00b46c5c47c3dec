namespace humanresource.business.bi
{
	/// <summary> 内部推荐 resid:Recommend </summary>
	public interface RecommendBI : DefaultRecommendBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
	/// <summary> 内部推荐(英文字段名) RecommendEnColumn </summary>
	public struct RecommendEnColumn
	{
		/// <summary> 推荐编号 </summary>
		public const string RECOMMENDID = "recommendid"; 
		/// <summary> 被推荐人员工编号 </summary>
		public const string RECOMMENDEEID = "recommendeeid"; 
		/// <summary> 推荐人员工编号 </summary>
		public const string RECOMMENDERID = "recommenderid"; 
		/// <summary> 推荐人姓名 </summary>
		public const string RECOMMENDERNAME = "recommendername"; 
		/// <summary> 联系电话 </summary>
		public const string TELEPHONE = "telephone"; 
		/// <summary> 联系地址 </summary>
		public const string ADDRESS = "address"; 
		/// <summary> 描述 </summary>
		public const string DESCRIPTION = "description";

		/// <summary>
		/// Seven field names aligned with RecommendCnColumn.Columns. "recommendeeid" at index 1 and
		/// "recommenderid" at index 2 differ by only a few letters, so check their order when
		/// editing.
		/// </summary>
		public static readonly string[] Columns = 
			{
				"recommendid",
				"recommendeeid",
				"recommenderid",
				"recommendername",
				"telephone",
				"address",
				"description"
			};
	}
	/// <summary> 内部推荐(中文字段名) RecommendCnColumn </summary>
	public struct RecommendCnColumn
	{
		/// <summary> 推荐编号 </summary>
		public const string RECOMMENDID = "推荐编号"; 
		/// <summary> 被推荐人员工编号 </summary>
		public const string RECOMMENDEEID = "被推荐人员工编号"; 
		/// <summary> 推荐人员工编号 </summary>
		public const string RECOMMENDERID = "推荐人员工编号"; 
		/// <summary> 推荐人姓名 </summary>
		public const string RECOMMENDERNAME = "推荐人姓名"; 
		/// <summary> 联系电话 </summary>
		public const string TELEPHONE = "联系电话"; 
		/// <summary> 联系地址 </summary>
		public const string ADDRESS = "联系地址"; 
		/// <summary> 描述 </summary>
		public const string DESCRIPTION = "描述";

		/// <summary>
		/// Index-aligned with RecommendEnColumn.Columns, so 被推荐人员工编号 at index 1 labels
		/// "recommendeeid".
		/// </summary>
		public static readonly string[] Columns = 
			{
				"推荐编号",
				"被推荐人员工编号",
				"推荐人员工编号",
				"推荐人姓名",
				"联系电话",
				"联系地址",
				"描述"
			};
	}
}
