using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// Description:  SoftBO实现SoftBI业务逻辑。
	/// </summary>
	public class SoftBO:DefaultSoftBO, BusinessInterface
	{
		/// <summary>
		/// Empty constructor. All behaviour comes from DefaultSoftBO.
		/// </summary>
		public SoftBO()
		{
		}
	}
}
