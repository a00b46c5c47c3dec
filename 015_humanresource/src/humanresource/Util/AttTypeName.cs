/*
 * Fixed display names for the attendance program types. Types holds all nine in declaration order
 * with NONE first, and ConnectInfo.GetAttType falls back to NONE when no type is stored.
 */
namespace HumanResource.Util
{
	public class AttTypeName
	{
		public const string NONE = "无"; 
		public const string BELDEVIA = "依时利"; 
		public const string EVTATIA = "华软"; 
		public const string JINDIE= "金蝶"; 
		public const string ZHONGKA = "中卡"; 
		public const string SHUZI = "数智"; 
		public const string KEMI = "科密"; 
		public const string ZHONGKONG = "中控"; 
		public const string QITA = "其它"; 
		public static readonly string[] Types = {NONE,BELDEVIA,
									EVTATIA,
									JINDIE,
									ZHONGKA,
									SHUZI,
									KEMI,
									ZHONGKONG,
									QITA};
	}
}
