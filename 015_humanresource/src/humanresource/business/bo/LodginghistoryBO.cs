namespace humanresource.business.bo
{
	public class LodgingHistoryBO : DefaultLodginghistoryBO, humanresource.business.bi.LodgingHistoryBI
	{
	}
}
