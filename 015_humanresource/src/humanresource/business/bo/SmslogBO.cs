using etier;
using etier.db;
using etier.business;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	///Smslog 的摘要说明。
	/// </summary>
	public class SmslogBO : DefaultSmslogBO, SmslogBI
	{
	}
}
