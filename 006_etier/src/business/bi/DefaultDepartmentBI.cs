namespace etier.business.bi
{
	/// <summary>
	/// DefaultDepartmentBI 的摘要说明。
	/// </summary>
	public interface DefaultDepartmentBI:BusinessInterface
	{
		/// <summary>
		/// Setters come before getters, which has no effect; fields match DepartmentEnColumn, not
		/// DeptEnColumn.
		/// </summary>
		string PARENTMANAGER
		{
			set;
			get;
		}
		string DEPTID			//系统编号
		{
			set;
			get;
		}
		string DEPTNAME			//系统名称
		{
			set;
			get;
		}
		string PARENTDEPTID		//上级编号
		{
			set;
			get;
		}
		string MANAGER			//负责人
		{
			set;
			get;
		}
		string TELEPHONE		//电话
		{
			set;
			get;
		}
		string DESCRIPTION		//备注
		{
			set;
			get;
		}
		string STATUS			//状态
		{
			set;
			get;
		}
		string ORDERNUMBER		//排序
		{
			set;
			get;
		}
	}
}
