/*
 * Edits the system parameter "attrecordimportsql", stored as "description;expression". Load splits
 * the stored value into the two boxes, and Save joins them again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using etier.business;
using etier.business.bi;

namespace att.data
{
	/// <summary>
	/// 考勤记录导入表达式：维护系统参数"attrecordimportsql"（格式：说明;选择列表，导入时执行 select 选择列表 from [表]）
	/// </summary>
	public class AttRecordImportSqlForm : System.Windows.Forms.Form
	{
		private SystemParamBI _systemparambi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtExpression;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;

		public AttRecordImportSqlForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.txtExpression = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(12, 14);
			this.label1.Size = new System.Drawing.Size(80, 20);
			this.label1.Text = "说明";
			this.txtName.Location = new System.Drawing.Point(96, 11);
			this.txtName.Size = new System.Drawing.Size(360, 21);
			this.label2.Location = new System.Drawing.Point(12, 42);
			this.label2.Size = new System.Drawing.Size(440, 20);
			this.label2.Text = "导入字段表达式（select 与 from 之间的部分，为空时导入全部字段）";
			this.txtExpression.Location = new System.Drawing.Point(12, 64);
			this.txtExpression.Multiline = true;
			this.txtExpression.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtExpression.Size = new System.Drawing.Size(444, 140);
			this.btnSave.Location = new System.Drawing.Point(300, 214);
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.Text = "保存";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnClose.Location = new System.Drawing.Point(381, 214);
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.ClientSize = new System.Drawing.Size(468, 248);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtExpression);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "AttRecordImportSqlForm";
			this.Text = "考勤记录导入表达式";
			this.Load += new System.EventHandler(this.Form_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void Form_Load(object sender, System.EventArgs e)
		{
			string value = _systemparambi.QueryValueByName("attrecordimportsql");
			if (value != null && value.Length > 0)
			{
				// For example "daily;a,b" fills "daily" and "a,b"; only the text before a second
				// ';' in the expression is shown.
				string[] parts = value.Split(';');
				txtName.Text = parts[0];
				if (parts.Length >= 2)
					txtExpression.Text = parts[1];
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// ';' separates the two parts, so a description containing one would be split wrongly
			// on the next load.
			if (txtName.Text.IndexOf(';') >= 0)
			{
				MessageBox.Show("说明中不能含有';'!", "提示");
				return;
			}
			string expression = txtExpression.Text.Trim();
			// An empty expression stores the description alone, which Load reads back with an
			// empty expression.
			string value = expression.Length == 0 ? txtName.Text : txtName.Text + ";" + expression;
			if (_systemparambi.UpdateValue("attrecordimportsql", value))
			{
				MessageBox.Show("保存成功!", "提示");
				this.Close();
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
