/*
 * The checkbox starts from the stored parameter. CheckValues writes the parameter, then runs the
 * recalculation and passes its result back. Errors raised by the employee business object are
 * shown through the FireBusinessError handler.
 */
using System;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// 工龄配置: whether the service length counts calendar years (system parameter 是否工龄年)
	/// or months; 计算 stores the choice and recalculates every employee's service length
	/// (EmployeeBI.ServiceLengthAccount).
	/// </summary>
	public class ServicelengthForm : HumanResource.common.SimpleDialog
	{
		private System.Windows.Forms.CheckBox chbYear = new System.Windows.Forms.CheckBox();
		private etier.business.bi.SystemParamBI _systemparambi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
		private humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;

		public ServicelengthForm()
		{
			this.Text = "工龄配置";
			chbYear.Text = "按年计算工龄（否则按月）";
			// Ticked only when the stored value is exactly 是; any other value means months.
			chbYear.Checked = _systemparambi.QueryValueByName("是否工龄年") == "是";
			AddField("", chbYear);
			_employeebi.FireBusinessError += new etier.business.BusinessErrorEventHandler(employeebi_FireBusinessError);
		}

		protected override bool CheckValues()
		{
			// The parameter is saved before the recalculation, so it stays saved even when
			// ServiceLengthAccount returns false.
			_systemparambi.UpdateValue("是否工龄年", chbYear.Checked ? "是" : "否");
			if (_employeebi.ServiceLengthAccount())
			{
				MessageBox.Show("工龄计算完成！", "提示");
				return true;
			}
			return false;
		}

		private void employeebi_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
