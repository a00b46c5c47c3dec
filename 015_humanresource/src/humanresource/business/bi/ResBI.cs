using etier.business;

namespace humanresource.business.bi
{
	/// <summary>
	/// 资源
	/// </summary>
	public partial interface ResBI : humanresource.business.bi.DefaultResBI
	{
		/// <summary>
		/// 借资源
		/// </summary>
		/// <param name="amount">借出的数量</param>
		bool BorrowRes(string resid, decimal amount);

		/// <summary>
		/// 还资源
		/// </summary>
		/// <param name="amount">还的数量</param>
		bool ReturnRes(string resid, decimal amount);
	}
}
