namespace HumanResource
{
	/// <summary>
	/// Excel import of a custom table (自定义功能): common.RecordImportForm on the CustomTableBI the
	/// caller sets.
	/// </summary>
	public class CustomTableImportForm : HumanResource.common.RecordImportForm
	{
		private humanresource.business.bi.CustomTableBI _custombi = null;

		public CustomTableImportForm()
		{
			this.Text = "自定义功能导入";
		}

		public humanresource.business.bi.CustomTableBI CustomTableBI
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
