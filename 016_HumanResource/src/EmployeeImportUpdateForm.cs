namespace HumanResource
{
	/// <summary>
	/// 员工信息更新的Excel导入：common.RecordImportForm on humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI.
	/// </summary>
	public class EmployeeImportUpdateForm : HumanResource.common.RecordImportForm
	{
		public EmployeeImportUpdateForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI, "员工信息更新")
		{
			this.UpdateExisting = true;
		}

		/// <summary>Whether any employee was changed.</summary>
		public bool IsImported
		{
			get{return this.IsUpdated;}
		}
	}
}
