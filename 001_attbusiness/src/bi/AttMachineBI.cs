using System.Xml.Serialization;
using etier.business;
using etier.business.common;

namespace att.business.bi
{
	/// <summary>
	/// Vefify is spelled this way in both the time-clock and terminal interfaces; callers depend on
	/// that name.
	/// </summary>
	public interface AttMachineBI : DefaultAttMachineBI, BusinessInterface, BaseBI
	{
        /// <summary>
        /// 验证设备的序列号和注册码
        /// </summary>
        /// <param name="serialno">序列号</param>
        /// <param name="regno">注册码</param>
        /// <returns></returns>
		bool Vefify(string serialno, string regno);
	}
}
