/*
 * Defines the two flow-kind labels; Types lists the custom flow first, then the system flow.
 */
namespace etier.business.util
{
	public class FlowType
	{
		public const string CUSTOMEFLOW="自定义流程";
		public const string SYSTEMFLOW="系统流程";

		public static readonly string[] Types=new string[]
		{				
			CUSTOMEFLOW,SYSTEMFLOW
		};
		
	}
}
