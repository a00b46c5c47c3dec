/*
 * Imports one Excel sheet into the monthly report rows of the month given to SetAttMonth. Browse
 * lists the workbook's sheets; OK reads the chosen sheet and that month's report rows, matches
 * each Excel row to an employee by ID or by employee number, copies non-blank cells into matching
 * att columns of that employee's rows, then saves all report rows in one UpdateRows call.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using att.business.bi;
using etier.business;

namespace att.data
{
	/// <summary>
	/// 导入Excel考勤表到月报表：按员工工号（或员工编号）对应月报记录，按列名（或项目名称）对应月报项目
	/// </summary>
	public class MonthReportImportForm : System.Windows.Forms.Form
	{
		private string _attmonth = null;
		private AttMonthReportBI _attmonthreportbi = att.business.ABOFactory.BOFactory.GetAttMonthReportBI();
		private humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblMonth;
		private System.Windows.Forms.TextBox txtReportPath;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.ComboBox cmbTable;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public MonthReportImportForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblMonth = new System.Windows.Forms.Label();
			this.txtReportPath = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.cmbTable = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(12, 16);
			this.label1.Size = new System.Drawing.Size(64, 20);
			this.label1.Text = "考勤月份";
			this.lblMonth.Location = new System.Drawing.Point(80, 16);
			this.lblMonth.Size = new System.Drawing.Size(120, 20);
			this.label2.Location = new System.Drawing.Point(12, 46);
			this.label2.Size = new System.Drawing.Size(64, 20);
			this.label2.Text = "Excel文件";
			this.txtReportPath.Location = new System.Drawing.Point(80, 43);
			this.txtReportPath.Size = new System.Drawing.Size(240, 21);
			this.txtReportPath.ReadOnly = true;
			this.btnBrowse.Location = new System.Drawing.Point(326, 42);
			this.btnBrowse.Size = new System.Drawing.Size(50, 23);
			this.btnBrowse.Text = "浏览";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			this.label3.Location = new System.Drawing.Point(12, 76);
			this.label3.Size = new System.Drawing.Size(64, 20);
			this.label3.Text = "工作表";
			this.cmbTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTable.Location = new System.Drawing.Point(80, 73);
			this.cmbTable.Size = new System.Drawing.Size(240, 20);
			this.btnOK.Location = new System.Drawing.Point(220, 110);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "导入";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(301, 110);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "取消";
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(388, 146);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblMonth);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtReportPath);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmbTable);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "MonthReportImportForm";
			this.Text = "导入Excel考勤表";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// 设置导入的考勤月份
		/// </summary>
		public void SetAttMonth(string attmonth)
		{
			_attmonth = attmonth;
			lblMonth.Text = attmonth;
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Excel文件(*.xls;*.xlsx)|*.xls;*.xlsx";
			if (dlg.ShowDialog() != DialogResult.OK)
				return;
			txtReportPath.Text = dlg.FileName;
			cmbTable.Items.Clear();
			try
			{
				etier.report.IExcelAccess excel = etier.db.DBAccessFactory.GetExcelAccess(dlg.FileName);
				DataView view = excel.QueryTables();
				foreach (DataRow row in view.Table.Rows)
					cmbTable.Items.Add(row[2].ToString().Trim());
				if (cmbTable.Items.Count > 0)
					cmbTable.SelectedIndex = 0;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "读取Excel文件失败");
			}
		}

		/// <summary>
		/// 按列名或标题找月报表中对应的列
		/// </summary>
		private DataColumn FindColumn(DataTable table, string name)
		{
			foreach (DataColumn col in table.Columns)
			{
				// Column names match case-insensitively, captions exactly; the first match in
				// column order wins.
				if (string.Compare(col.ColumnName, name, true) == 0 || col.Caption == name)
					return col;
			}
			return null;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// _attmonth is set only by SetAttMonth, which must be called before importing.
			if (_attmonth == null || _attmonth.Length == 0)
			{
				MessageBox.Show("请先选择考勤月份!", "提示");
				return;
			}
			if (txtReportPath.Text.Length == 0 || cmbTable.Text.Length == 0)
			{
				MessageBox.Show("请选择Excel文件和工作表!", "提示");
				return;
			}
			try
			{
				etier.report.IExcelAccess excel = etier.db.DBAccessFactory.GetExcelAccess(txtReportPath.Text);
				DataView dvExcel = excel.QueryDataView("select * from [" + cmbTable.Text + "]", cmbTable.Text);
				// Single quotes are doubled so the month stays inside the quoted filter value.
				DataView dvReport = _attmonthreportbi.QueryByCondition("workmonth='" + _attmonth.Replace("'", "''") + "'");
				if (dvExcel == null || dvReport == null)
					return;
				// 员工列：工号对应员工编号，或直接为员工编号
				string empnocol = null, empidcol = null;
				foreach (DataColumn col in dvExcel.Table.Columns)
				{
					// If several columns match, the last one of each kind is kept.
					if (col.ColumnName == "工号" || col.ColumnName == "员工工号" || string.Compare(col.ColumnName, "employeeno", true) == 0)
						empnocol = col.ColumnName;
					else if (col.ColumnName == "员工编号" || string.Compare(col.ColumnName, "employeeid", true) == 0)
						empidcol = col.ColumnName;
				}
				if (empnocol == null && empidcol == null)
				{
					MessageBox.Show("Excel表中必须有\"工号\"（员工工号）或\"员工编号\"列!", "提示");
					return;
				}
				// The employee list is loaded only when a number column exists, the only case in
				// which the lookup below uses it.
				DataView dvEmployee = empnocol != null ? _employeebi.QueryAllByCondition(null) : null;
				int iAttCol = dvReport.Table.Columns.IndexOf("att00");
				int count = 0;
				foreach (DataRowView drvExcel in dvExcel)
				{
					string employeeid = null;
					if (empidcol != null)
						employeeid = drvExcel[empidcol].ToString().Trim();
					// The ID column wins; the number lookup runs only when the ID is missing or
					// blank.
					if ((employeeid == null || employeeid.Length == 0) && empnocol != null)
					{
						dvEmployee.RowFilter = "employeeno='" + drvExcel[empnocol].ToString().Trim().Replace("'", "''") + "'";
						if (dvEmployee.Count > 0)
							employeeid = dvEmployee[0]["employeeid"].ToString();
					}
					if (employeeid == null || employeeid.Length == 0)
						continue;
					// Excel rows with no employee, or with no report record for the month, are
					// skipped and not counted.
					dvReport.RowFilter = "employeeid='" + employeeid.Replace("'", "''") + "'";
					if (dvReport.Count == 0)
						continue;
					foreach (DataColumn col in dvExcel.Table.Columns)
					{
						DataColumn target = FindColumn(dvReport.Table, col.ColumnName);
						// 只导入考勤项目列（att开头的列）
						if (target == null || (iAttCol >= 0 && target.Ordinal < iAttCol) || target.ColumnName.IndexOf("att") != 0)
							continue;
						object value = drvExcel[col.ColumnName];
						// Blank cells leave the existing report value unchanged.
						if (value == null || value.ToString().Trim().Length == 0)
							continue;
						// Every report row of that employee for the month gets the value.
						for (int i = 0; i < dvReport.Count; i++)
							dvReport[i][target.ColumnName] = value;
					}
					// Counts each matched employee, even when no cell was copied.
					count++;
				}
				// The filter is cleared so UpdateRows receives every report row of the month, not
				// just the last employee's.
				dvReport.RowFilter = "";
				if (_attmonthreportbi.UpdateRows(dvReport))
				{
					MessageBox.Show("成功导入" + count + "名员工的考勤数据!", "提示");
					this.DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "导入失败");
			}
		}
	}
}
