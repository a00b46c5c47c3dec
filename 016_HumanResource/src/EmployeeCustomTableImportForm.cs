namespace HumanResource
{
	/// <summary>
	/// Excel import of an employee custom sub-table: common.RecordImportForm on the
	/// EmployeeCustomTableBI the caller sets.
	/// </summary>
	public class EmployeeCustomTableImportForm : HumanResource.common.RecordImportForm
	{
		private humanresource.business.bi.EmployeeCustomTableBI _custombi = null;

		public EmployeeCustomTableImportForm()
		{
			this.Text = "自定义子集导入";
		}

		public humanresource.business.bi.EmployeeCustomTableBI EmployeeCustomTableBI
		{
			get{return _custombi;}
			set
			{
				_custombi = value;
				this.BusinessInterface = (etier.business.BusinessInterface)value;
			}
		}
	}
}
