/*
 * Three probation outcomes: continue probation, confirm in post, or dismiss.
 */
namespace HumanResource.Util
{
	public class EndTryoutType
	{
		public  const string STAYTRYOUT = "继续试用"; 
		public  const string CURRENT = "予以定岗"; 
		public  const string STOP = "辞退"; 
		public static readonly string[] Types = {STAYTRYOUT,CURRENT,STOP}; 
	}
}
