namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for Smslog: 短信日志
	/// </summary>
	public interface SmslogBI : DefaultSmslogBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
