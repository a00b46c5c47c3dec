/*
 * Holds a single custom column label, named for the end of probation.
 */
namespace HumanResource.Util
{
	public class CustomerColumnNames
	{
		public const string TRYOUTENDDATE = "转正日期"; 
	}
}
