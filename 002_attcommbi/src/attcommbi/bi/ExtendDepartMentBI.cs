using System.Data;

namespace attcommbi.bi
{
	/// <summary>
	/// 自定义的 BI：部门：查询全部部门编号（实现见 attcommbi.bo.ExtendDepartMentBO）
	/// </summary>
	public interface ExtendDepartMentBI : etier.business.bi.DepartmentBI
	{
		DataSet QueryAllDepartId();
	}
}
