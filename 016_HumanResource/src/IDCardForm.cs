/*
 * Collects the fields of a resident ID card in a dialog of ten labelled text boxes, which are
 * public so the caller can read them after the dialog closes. The CheckValues override refuses the
 * input, with a message, when the name or ID number is blank or the birthday does not parse.
 */
using System;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Reads a resident ID card for a new employee. No card reader is reachable here, so the card's
	/// fields are typed in; EmployeeInfoModifyForm takes them from the public fields after OK.
	/// </summary>
	public class IDCardForm : HumanResource.common.SimpleDialog
	{
		public System.Windows.Forms.TextBox txtName = new System.Windows.Forms.TextBox();
		public System.Windows.Forms.TextBox txtSex = new System.Windows.Forms.TextBox();
		public System.Windows.Forms.TextBox txtPeople = new System.Windows.Forms.TextBox();
		public System.Windows.Forms.TextBox txtBirthday = new System.Windows.Forms.TextBox();
		public System.Windows.Forms.TextBox txtAddress = new System.Windows.Forms.TextBox();
		public System.Windows.Forms.TextBox txtIDNo = new System.Windows.Forms.TextBox();
		public System.Windows.Forms.TextBox txtIssuedOrg = new System.Windows.Forms.TextBox();
		public System.Windows.Forms.TextBox txtFrom = new System.Windows.Forms.TextBox();
		public System.Windows.Forms.TextBox txtTo = new System.Windows.Forms.TextBox();
		public System.Windows.Forms.TextBox txtLatestAddress = new System.Windows.Forms.TextBox();
		public System.Windows.Forms.PictureBox pbZhaopian = new System.Windows.Forms.PictureBox();
		/// <summary>
		/// Held only for the caller; nothing in this class reads it.
		/// </summary>
		private string _deptid = null;

		public IDCardForm()
		{
			this.Text = "身份证读取";
			AddField("姓名：", txtName);
			AddField("性别：", txtSex);
			AddField("民族：", txtPeople);
			AddField("出生日期：", txtBirthday);
			AddField("住址：", txtAddress);
			AddField("身份证号：", txtIDNo);
			AddField("签发机关：", txtIssuedOrg);
			AddField("有效期起：", txtFrom);
			AddField("有效期止：", txtTo);
			AddField("最新住址：", txtLatestAddress);
		}

		/// <summary>The department the new employee goes to.</summary>
		public string DeptID
		{
			get{return _deptid;}
			set{_deptid = value;}
		}

		protected override bool CheckValues()
		{
			DateTime birthday;
			// Trim makes a name or ID number made only of spaces count as empty.
			if (txtName.Text.Trim().Length == 0 || txtIDNo.Text.Trim().Length == 0)
			{
				MessageBox.Show("姓名和身份证号不能为空！", "提示");
				return false;
			}
			// TryParse uses the current culture, so for example 1990-05-01 is accepted; the parsed
			// date itself is not used.
			if (!DateTime.TryParse(txtBirthday.Text, out birthday))
			{
				MessageBox.Show("出生日期格式不正确！", "提示");
				return false;
			}
			return true;
		}
	}
}
