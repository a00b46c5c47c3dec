namespace att.business.bi
{
	/// <summary>
	/// ServerEmployeeBI 服务器端员工对照的业务接口，即 DefaultServerEmployeeBI 的全部成员。
	/// </summary>
	public interface ServerEmployeeBI : DefaultServerEmployeeBI
	{
	}
}
