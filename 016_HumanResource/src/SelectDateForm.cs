using System;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Asks for a date and a note (e.g. moving out of a bed, leaving). StrDate is yyyy-MM-dd.
	/// </summary>
	public class SelectDateForm : HumanResource.common.SimpleDialog
	{
		protected System.Windows.Forms.DateTimePicker dtpDate = new System.Windows.Forms.DateTimePicker();
		protected System.Windows.Forms.TextBox txtDesc = new System.Windows.Forms.TextBox();

		public SelectDateForm()
		{
			this.Text = "选择日期";
			dtpDate.CustomFormat = "yyyy-MM-dd";
			dtpDate.Format = DateTimePickerFormat.Custom;
			AddField("日期：", dtpDate);
			AddField("说明：", txtDesc);
		}

		public string StrDate
		{
			get{return dtpDate.Value.ToString("yyyy-MM-dd");}
		}

		public string StrDesc
		{
			get{return txtDesc.Text.Trim();}
		}
	}
}
