/*
 * Dialog for one area code of the location list. It loads the code named by CountyNO into the four
 * boxes for editing, or starts empty for a new code, and on confirm saves all four fields through
 * the shared LocationConfigBI.
 */
using System;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Adds or edits one area code of the location list (LocationConfigBI): CountyNO is the code
	/// to edit, empty for a new one. IsSave tells LocalConfigForm to reload.
	/// </summary>
	public class AddCtiyCodeForm : HumanResource.common.SimpleDialog
	{
		private System.Windows.Forms.TextBox txtCode = new System.Windows.Forms.TextBox();
		private System.Windows.Forms.TextBox txtProvince = new System.Windows.Forms.TextBox();
		private System.Windows.Forms.TextBox txtCity = new System.Windows.Forms.TextBox();
		private System.Windows.Forms.TextBox txtCounty = new System.Windows.Forms.TextBox();
		private etier.business.bi.LocationConfigBI locationConfigBI = humanresource.business.ABusinessFactory.BusinessFactory.LocationConfigBI;
		private string _countyno = "";
		private bool _issave = false;

		public AddCtiyCodeForm()
		{
			this.Text = "区域信息";
			AddField("区域码：", txtCode);
			AddField("省名称：", txtProvince);
			AddField("城市名称：", txtCity);
			AddField("县名称：", txtCounty);
			this.Load += new EventHandler(AddCtiyCodeForm_Load);
		}

		public string CountyNO
		{
			get{return _countyno;}
			// Null is stored as an empty string, so Load can test Length without a null check.
			set{_countyno = value == null ? "" : value;}
		}

		public bool IsSave
		{
			get{return _issave;}
		}

		private void AddCtiyCodeForm_Load(object sender, EventArgs e)
		{
			// An empty CountyNO means a new code: the boxes stay empty and the code stays
			// editable.
			if (_countyno.Length > 0)
			{
				locationConfigBI.LocationCode = _countyno;
				if (locationConfigBI.Retrieve())
				{
					txtCode.Text = locationConfigBI.LocationCode;
					txtProvince.Text = locationConfigBI.ProvinceName;
					txtCity.Text = locationConfigBI.CityName;
					txtCounty.Text = locationConfigBI.CountyName;
				}
				// The code is the record's key, so it is locked while an existing code is edited.
				txtCode.ReadOnly = true;
			}
		}

		protected override bool CheckValues()
		{
			// The trimmed code needs at least two characters; " 1 " trims to "1" and is rejected.
			if (txtCode.Text.Trim().Length < 2)
			{
				MessageBox.Show("输入区域号码有误，请确认!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			locationConfigBI.LocationCode = txtCode.Text.Trim();
			locationConfigBI.ProvinceName = txtProvince.Text.Trim();
			locationConfigBI.CityName = txtCity.Text.Trim();
			locationConfigBI.CountyName = txtCounty.Text.Trim();
			// Update serves both new and edited codes; its result becomes IsSave and is what
			// CheckValues returns.
			_issave = locationConfigBI.Update();
			return _issave;
		}
	}
}
