/*
 * Login dialog. btnOK_Click rejects a blank user name, then creates a LoginBI through
 * ABusinessFactory.BusinessFactory and calls Login with the trimmed user name and the password as
 * typed. On success it stores that LoginBI in AppGlobalParams.loginBI, sets DialogResult to OK and
 * closes the form. Callers should test DialogResult before relying on that global.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using etier.business;
using etier.business.bi;
using etier.util.system;

namespace att.tools
{
	/// <summary>
	/// 用户权限验证：配置设备前用系统用户登录（etier 的 LoginBI），成功时 DialogResult.OK，
	/// 用户保存在 AppGlobalParams.loginBI。Written from AttRetrieveForm.btnConfigDevice_Click.
	/// </summary>
	public class LoginForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public LoginForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblUser = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblUser.Location = new System.Drawing.Point(24, 24);
			this.lblUser.Size = new System.Drawing.Size(64, 20);
			this.lblUser.Text = "用户名：";
			this.txtUser.Location = new System.Drawing.Point(96, 20);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(160, 21);
			this.lblPassword.Location = new System.Drawing.Point(24, 56);
			this.lblPassword.Size = new System.Drawing.Size(64, 20);
			this.lblPassword.Text = "密  码：";
			this.txtPassword.Location = new System.Drawing.Point(96, 52);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(160, 21);
			this.btnOK.Location = new System.Drawing.Point(96, 92);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(181, 92);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "取消";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 132);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblUser, this.txtUser, this.lblPassword, this.txtPassword, this.btnOK, this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoginForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "用户权限验证";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (this.txtUser.Text.Trim().Length == 0)
			{
				MessageBox.Show("请输入用户名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txtUser.Focus();
				return;
			}
			try
			{
				LoginBI loginbi = ABusinessFactory.BusinessFactory.CreateAppLoginBI();
				// The password is not trimmed, so leading or trailing spaces count toward it.
				if (loginbi.Login(this.txtUser.Text.Trim(), this.txtPassword.Text))
				{
					AppGlobalParams.loginBI = loginbi;
					this.DialogResult = DialogResult.OK;
					this.Close();
					return;
				}
				// After a failed login the password text is selected for retyping. Exceptions are
				// shown as errors and leave the dialog open.
				MessageBox.Show("用户名或密码错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.txtPassword.SelectAll();
				this.txtPassword.Focus();
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
