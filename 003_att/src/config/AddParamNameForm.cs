/*
 * Modal prompt for a parameter name: OK closes with DialogResult.OK only when the trimmed text is
 * non-empty, Cancel or Escape returns Cancel, and the caller reads the trimmed ParamName.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace att.config
{
	/// <summary>
	/// 增加自定义考勤参数：输入参数名称
	/// </summary>
	public class AddParamNameForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtParamName;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public AddParamNameForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtParamName = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(16, 20);
			this.label1.Size = new System.Drawing.Size(64, 20);
			this.label1.Text = "参数名称";
			this.txtParamName.Location = new System.Drawing.Point(88, 17);
			this.txtParamName.Size = new System.Drawing.Size(200, 21);
			this.txtParamName.Name = "txtParamName";
			this.btnOK.Location = new System.Drawing.Point(120, 56);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(212, 56);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "取消";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(304, 92);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtParamName);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "AddParamNameForm";
			this.Text = "增加考勤参数";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// 输入的参数名称
		/// </summary>
		public string ParamName
		{
			get { return txtParamName.Text.Trim(); }
			set { txtParamName.Text = value; }
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Text made only of spaces trims to empty and keeps the dialog open.
			if (ParamName.Length == 0)
			{
				MessageBox.Show("请输入参数名称!", "提示");
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
