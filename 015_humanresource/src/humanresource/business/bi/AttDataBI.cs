using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for ...
	/// </summary>
    public interface AttDataBI : etier.business.common.BaseBI
	{

		/// <summary>
		/// Run before Export or LinkData to check that the attendance data source can be reached.
		/// </summary>
		bool ValidateDBAccess();
		
		/// <summary>
		/// 对考勤数据进行导出
		/// </summary>
		bool Export();

		/// <summary>
		/// 把cuteathr系统的数据，链接到turnisole中去，适用于turnisole，因为要逐步退役
		/// </summary>
		bool LinkData();

	}
}
