namespace etier.business.bo
{
	/// <summary>
	/// Process管理BO
	/// </summary>
	public class ProcessBO : DefaultProcessBO
	{
	}
}
