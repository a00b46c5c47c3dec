/*
 * Category labels for stored documents, including contracts, photos, record histories and three
 * numbered custom sets.
 */
namespace HumanResource.Util
{
	public class DocumentTypes
	{
		public const string CONTRACT = "合同文档"; 
		public const string PICTURE = "照片"; 
 
		public const string POSITION = "岗位文档"; 
		public const string IDCOPY = "身份证复印件"; 
		public const string SALESCONTRACT="销售合同"; 
		public const string CONTACTDOCUMENT="联系文档"; 

		public const string EDUCATION = "学习经历文档";
		public const string WORKEXPERIENCE = "工作经历文档";
		public const string TRANSFER = "异动文档";
		public const string REWARD = "奖罚文档";
		public const string TRAINING = "培训文档";
		public const string RESUME = "简历文档";

		public const string EMPLOYEETABLE1="自定义1文档";
		public const string EMPLOYEETABLE2="自定义2文档";
		public const string EMPLOYEETABLE3="自定义3文档";

		/// <summary>
		/// This order differs from the declarations: IDCOPY comes before POSITION, and RESUME is
		/// the one constant not included, so it is not offered through Types.
		/// </summary>
		public static readonly string[] Types = {CONTRACT,PICTURE,IDCOPY,POSITION,SALESCONTRACT,CONTACTDOCUMENT,EDUCATION,WORKEXPERIENCE,TRANSFER,REWARD,TRAINING,EMPLOYEETABLE1,EMPLOYEETABLE2,EMPLOYEETABLE3}; 


	}
}
