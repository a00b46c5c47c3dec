namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for LodgingHistory: 住宿历史
	/// </summary>
	public interface LodgingHistoryBI : DefaultLodginghistoryBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
