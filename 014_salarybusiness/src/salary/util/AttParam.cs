namespace salary.util
{
	/// <summary>
	/// Summary description for AttParam.
	/// </summary>
	public class AttParam
	{
		public AttParam()
		{
		}
		
		/// <summary>
		/// Static and mutable, so it is shared process-wide. It starts as true.
		/// </summary>
		public static bool S_ISFAKE=true;
	}
}
