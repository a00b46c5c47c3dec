/*
 * Types lists education levels from lowest to highest, with OTHERS last, and Compare relies on
 * that order.
 */
namespace HumanResource.Util
{
	public class DegreeNames
	{
		public  const string LITTLESCHOOL = "小学"; 
		public  const string MIDDLESCHOOL = "中学"; 
		public  const string SENIORSHCOOL = "高中"; 
		public  const string GRADUATE = "大专"; 
		public  const string SCHOLAR = "学士"; 
		public  const string POSTGRADUATE = "硕士"; 
		public  const string DOCTOR = "博士"; 
		public  const string POSTDOCTOR = "博士后"; 
		public  const string OTHERS = "其它"; 
		public static readonly string[] Types = {LITTLESCHOOL,MIDDLESCHOOL,SENIORSHCOOL,GRADUATE,SCHOLAR,POSTGRADUATE,DOCTOR,POSTDOCTOR,OTHERS}; 
	


		/// <summary>
		/// Walks Types upward and returns 1 when degree2 is met first and -1 when degree1 is, so 1
		/// means degree1 ranks higher. Compare(博士, 高中) hits 高中 at index 2 and returns 1. OTHERS is
		/// never checked, so two unlisted values give 0.
		/// </summary>
		public static int  Compare(string degree1,string degree2 )
		{
			if( degree1 == degree2 )
			{
				return 0; 
			}
			else 
			{
				for (int i = 0 ; i<Types.Length-1 ; i++)
				{
					if( degree2 == Types[i])
						return 1; 
					if( degree1 == Types[i])
						return -1; 
				}
				return 0; 
			}
		}

	}
}
