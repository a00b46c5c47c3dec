/*
 * Fixed choice lists: Wedlock gives married and unmarried, Politics four affiliations, and
 * WrokQuerys the process number and process name fields.
 */
namespace HumanResource.Util
{
	public struct FastnessItem
	{
		public  const string PartyMember = "党员";
		public  const string Member = "团员";
		public  const string Mass = "群众";
		public  const string Other = "其他";
		public  const string Matrimony = "已婚";
		public  const string Discoverture = "未婚";

		public  const string WrokNo = "工序号";      		
		public  const string WrokName="工序名称";
		public static readonly string[] Wedlock = {Matrimony, Discoverture};
		public static readonly string[] Politics = {PartyMember,Member,Mass,Other};
		public static readonly string[] WrokQuerys = {WrokNo, WrokName};
	}
}
