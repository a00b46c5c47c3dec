namespace salary.business.bi
{
	/// <summary>
	/// BusinessInterface for Account_dept: 帐套部门
	/// </summary>
	public interface Account_deptBI : DefaultAccount_deptBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
