/*
 * Collects employee numbers that are typed in or loaded from a text file. On OK it turns them into
 * a SQL condition that selects users by the employees having those numbers. The caller reads
 * EmployeeNOCondition after the dialog returns OK.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace att.consume
{
	/// <summary>
	/// 导入夜宵人员：输入或从文本文件读入员工工号（每行一个，或以逗号分隔），生成查询一卡通用户的条件
	/// </summary>
	public class NightClassUserImportForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Remains null until OK succeeds.
		/// </summary>
		private string _employeenocondition = null;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtEmployeeNos;
		private System.Windows.Forms.Button btnFile;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public NightClassUserImportForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtEmployeeNos = new System.Windows.Forms.TextBox();
			this.btnFile = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(300, 20);
			this.label1.Text = "员工工号（每行一个，或以逗号分隔）";
			this.txtEmployeeNos.Location = new System.Drawing.Point(8, 30);
			this.txtEmployeeNos.Multiline = true;
			this.txtEmployeeNos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtEmployeeNos.Size = new System.Drawing.Size(300, 220);
			this.btnFile.Location = new System.Drawing.Point(8, 258);
			this.btnFile.Size = new System.Drawing.Size(100, 23);
			this.btnFile.Text = "从文件导入";
			this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
			this.btnOK.Location = new System.Drawing.Point(152, 258);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(233, 258);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "取消";
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(316, 290);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtEmployeeNos);
			this.Controls.Add(this.btnFile);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "NightClassUserImportForm";
			this.Text = "导入夜宵人员";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// 按导入的工号查询一卡通用户的条件
		/// </summary>
		public string EmployeeNOCondition
		{
			get { return _employeenocondition; }
		}

		private void btnFile_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "文本文件(*.txt;*.csv)|*.txt;*.csv|所有文件(*.*)|*.*";
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// Reads the file with the system's default ANSI code page and replaces the box's
				// whole contents.
				using (StreamReader reader = new StreamReader(dlg.FileName, System.Text.Encoding.Default))
				{
					txtEmployeeNos.Text = reader.ReadToEnd();
				}
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			ArrayList nos = new ArrayList();
			// For example "A01,A02\r\nA01" yields A01 and A02; empty pieces between separators and
			// repeated numbers are dropped.
			foreach (string no in txtEmployeeNos.Text.Split(new char[] { '\r', '\n', ',', '，', ';', '\t', ' ' }))
			{
				string employeeno = no.Trim();
				if (employeeno.Length > 0 && nos.IndexOf(employeeno) < 0)
					nos.Add(employeeno);
			}
			if (nos.Count == 0)
			{
				MessageBox.Show("请输入员工工号!", "提示");
				return;
			}
			string condition = "";
			foreach (string employeeno in nos)
				condition += ",'" + employeeno.Replace("'", "''") + "'";
			// Substring(1) drops the leading comma, so ",'A01','A02'" becomes "'A01','A02'".
			_employeenocondition = "employeeid in (select employeeid from t_employee where employeeno in (" + condition.Substring(1) + "))";
			this.DialogResult = DialogResult.OK;
		}
	}
}
