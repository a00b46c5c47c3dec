namespace etier.business.bo
{
	/// <summary>
	/// Soft管理BO
	/// </summary>
	public class SoftBO : DefaultSoftBO
	{
	}
}
