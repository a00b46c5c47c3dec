using System;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Asks for the database password again before a destructive step.
	/// </summary>
	public class InputPasswordForm : HumanResource.common.SimpleDialog
	{
		private System.Windows.Forms.TextBox txtPassword = new System.Windows.Forms.TextBox();

		public InputPasswordForm()
		{
			this.Text = "输入数据库密码";
			txtPassword.PasswordChar = '*';
			AddField("密码：", txtPassword);
		}

		public string Password
		{
			get{return txtPassword.Text;}
		}
	}
}
