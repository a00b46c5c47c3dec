namespace etier.business.bi
{
	/// <summary>
	/// DBUpdateBI 的摘要说明。
	/// </summary>
	public interface DBUpdateBI:DefaultDBUpdateBI
	{
    /// <summary>
    /// DBUpdateBO returns 0 when the table is empty or the read fails.
    /// </summary>
    int GetMaxUpdateNO();
	}
}
