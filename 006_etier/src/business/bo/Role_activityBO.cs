using etier.business.bi;


namespace etier.business.bo
{
	/// <summary>
	/// Summary description for Role_activityBO.
	/// </summary>
	public class Role_activityBO:DefaultRole_activityBO, BusinessInterface
	{
		/// <summary>
		/// Empty constructor. All behaviour comes from DefaultRole_activityBO.
		/// </summary>
		public Role_activityBO()
		{
		}
	}
}
