/*
 * Imports the rows of a chosen Excel sheet into a business object. The steps run in order:
 * browsing lists the sheets, choosing a sheet loads its rows into _importdv and the grid, and the
 * import button converts those rows. Each sheet row is mapped onto an empty copy of the object's
 * table, gets its employeeid from the 工号 column when the table has employee columns, and, with
 * UpdateExisting, is merged into the employee's existing record. All converted rows are then
 * written in one InsertRows or UpdateRows call. Rows that cannot be placed are collected in a copy
 * of the sheet table and listed in a QueryResultForm afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using etier.db;
using etier.report;

namespace HumanResource.common
{
	/// <summary>
	/// Imports the rows of an Excel sheet into a business object, like EducationImportForm: a
	/// sheet column whose header is the Chinese caption or the name of one of the object's
	/// columns fills that column; when the object's rows belong to an employee (its employeeid
	/// and employeeno), the sheet's 工号 column finds the employee. Matched rows are written with InsertRows;
	/// rows without an employee are listed afterwards. OK closes with DialogResult.OK and
	/// IsUpdated set.
	/// </summary>
	public class RecordImportForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtReportPath;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cmbTable;
		private System.Windows.Forms.DataGridView dgMain;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		private etier.business.BusinessInterface _bi = null;
		private bool _isupdated = false;
		/// <summary>
		/// Holds the rows of the chosen sheet. It is null until a sheet has been read, and the
		/// import refuses to run while it is null or empty.
		/// </summary>
		private DataView _importdv = null;
		private string _title = "";

		public RecordImportForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The object is cast to BusinessInterface, so an argument of any other type throws here.
		/// The form then subscribes to the object's error event.
		/// </summary>
		public RecordImportForm(object bi, string title) : this()
		{
			_bi = (etier.business.BusinessInterface)bi;
			_title = title;
			this.Text = title + "导入";
			_bi.FireBusinessError += new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.txtReportPath = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbTable = new System.Windows.Forms.ComboBox();
			this.dgMain = new System.Windows.Forms.DataGridView();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.txtReportPath);
			this.panel1.Controls.Add(this.btnBrowse);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.cmbTable);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(560, 72);
			this.panel1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 18);
			this.label1.Text = "Excel文件：";
			// 
			// txtReportPath
			// 
			this.txtReportPath.Location = new System.Drawing.Point(88, 8);
			this.txtReportPath.Name = "txtReportPath";
			this.txtReportPath.ReadOnly = true;
			this.txtReportPath.Size = new System.Drawing.Size(380, 21);
			this.txtReportPath.TabIndex = 0;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(476, 7);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(72, 23);
			this.btnBrowse.TabIndex = 1;
			this.btnBrowse.Text = "浏览...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 18);
			this.label2.Text = "工作表：";
			// 
			// cmbTable
			// 
			this.cmbTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTable.Location = new System.Drawing.Point(88, 40);
			this.cmbTable.Name = "cmbTable";
			this.cmbTable.Size = new System.Drawing.Size(160, 20);
			this.cmbTable.TabIndex = 2;
			this.cmbTable.SelectedIndexChanged += new System.EventHandler(this.cmbTable_SelectedIndexChanged);
			// 
			// dgMain
			// 
			this.dgMain.AllowUserToAddRows = false;
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMain.Name = "dgMain";
			this.dgMain.ReadOnly = true;
			this.dgMain.TabIndex = 3;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnOK);
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(560, 40);
			this.panel2.TabIndex = 4;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(392, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "导入";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(475, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "关闭";
			// 
			// RecordImportForm
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(560, 420);
			this.Controls.Add(this.dgMain);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "RecordImportForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public bool IsUpdated
		{
			get{return _isupdated;}
		}

		/// <summary>The business object the rows go into; set by the dialog before it is shown.</summary>
		protected etier.business.BusinessInterface BusinessInterface
		{
			get{return _bi;}
			set
			{
				_bi = value;
				_bi.FireBusinessError += new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);
			}
		}

		/// <summary>
		/// When set, a sheet row changes the employee's existing record (found by 工号) instead
		/// of adding one, and the rows are written with UpdateRows.
		/// </summary>
		protected bool UpdateExisting = false;

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog d = new OpenFileDialog();
			d.Title = "选择需要导入的Excel文件";
			d.Filter = "Excel文件(*.xls;*.xlsx)|*.xls;*.xlsx";
			d.CheckFileExists = true;
			if (d.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			try
			{
				txtReportPath.Text = d.FileName;
				IExcelAccess da = DBAccessFactory.GetExcelAccess(d.FileName);
				DataView tables = da.QueryTables();
				cmbTable.Items.Clear();
				foreach (DataRow row in tables.Table.Rows)
				{
					// The third column of each row returned by QueryTables is taken as a sheet
					// name and trimmed.
					cmbTable.Items.Add(row[2].ToString().Trim());
				}
				if (cmbTable.Items.Count > 0)
				{
					// After Clear the index is -1, so setting it to 0 raises SelectedIndexChanged,
					// and the first sheet is read straight away.
					cmbTable.SelectedIndex = 0;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "取得Excel表单定义失败");
			}
		}

		private void cmbTable_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				IExcelAccess da = DBAccessFactory.GetExcelAccess(txtReportPath.Text);
				// The sheet name is bracketed as the table of the query, and the whole sheet is
				// read.
				_importdv = da.QueryDataView("select * from [" + cmbTable.Text + "]", "导入信息");
				dgMain.DataSource = _importdv;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "读取Excel失败");
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (_importdv == null || _importdv.Count == 0)
			{
				MessageBox.Show("请选择有数据的Excel工作表！", "提示");
				return;
			}
			try
			{
				// The condition 1=0 returns the object's columns with no rows. Clone copies that
				// structure, and the first column is treated as the record id.
				DataView schema = _bi.QueryByCondition("1=0");
				DataTable target = schema.Table.Clone();
				string key = target.Columns[0].ColumnName;
				bool byEmployee = target.Columns.Contains("employeeid") && target.Columns.Contains("employeeno");
				string noColumn = null;
				// When both 工号 and employeeno headers are present, the later column in the sheet
				// is the one used.
				foreach (DataColumn c in _importdv.Table.Columns)
				{
					if (c.ColumnName == "工号" || c.ColumnName.ToLower() == "employeeno")
					{
						noColumn = c.ColumnName;
					}
				}
				if (byEmployee && noColumn == null)
				{
					MessageBox.Show("Excel工作表中需要有\"工号\"列！", "导入失败");
					return;
				}
				// The unmatched table has the sheet's own columns, so rejected rows can be
				// imported into it unchanged.
				DataTable unmatched = _importdv.Table.Clone();
				humanresource.business.bi.EmployeeBI employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
				for (int i = 0; i < _importdv.Count; i++)
				{
					DataRow row = target.NewRow();
					foreach (DataColumn c in _importdv.Table.Columns)
					{
						DataColumn t = FindColumn(target, c.ColumnName);
						// Empty cells are skipped, which leaves the target column at its default
						// value.
						if (t != null && _importdv[i][c.ColumnName] != DBNull.Value)
						{
							row[t] = _importdv[i][c.ColumnName];
						}
					}
					if (byEmployee)
					{
						employeebi.EMPLOYEENO = _importdv[i][noColumn].ToString();
						// An empty 工号 goes straight to the unmatched list without a lookup. The
						// same EmployeeBI instance is reused for every row, with EMPLOYEENO set
						// before each retrieve.
						if (_importdv[i][noColumn].ToString().Length == 0 || !employeebi.RetrieveByEmployeeNo())
						{
							unmatched.ImportRow(_importdv[i].Row);
							continue;
						}
						row["employeeid"] = employeebi.IDValue;
					}
					if (UpdateExisting)
					{
						// Only the first existing record found for the employee is used.
						DataView old = _bi.QueryByCondition("employeeid='" + row["employeeid"].ToString().Replace("'", "''") + "'");
						if (old == null || old.Count == 0)
						{
							unmatched.ImportRow(_importdv[i].Row);
							continue;
						}
						// Cells left empty in the sheet take the old values, so only filled cells
						// change the record. Copying the key makes UpdateRows address the old
						// record.
						foreach (DataColumn c in target.Columns)
						{
							if (row[c] == DBNull.Value && old.Table.Columns.Contains(c.ColumnName))
							{
								row[c] = old[0][c.ColumnName];
							}
						}
						row[key] = old[0][key];
					}
					target.Rows.Add(row);
				}
				// When every row ends up unmatched, nothing is written and the success box reports
				// 0 records. A false return from the write keeps the dialog open and leaves
				// IsUpdated false.
				if (target.Rows.Count > 0 && !(UpdateExisting ? _bi.UpdateRows(target.DefaultView) : _bi.InsertRows(target.DefaultView)))
				{
					return;
				}
				_isupdated = true;
				MessageBox.Show("导入成功" + target.Rows.Count + "条记录！", "提示");
				if (unmatched.Rows.Count > 0)
				{
					// The list of rejected rows is shown modally before this dialog closes with
					// OK.
					QueryResultForm fm = new QueryResultForm();
					fm.DataSource = unmatched.DefaultView;
					fm.Text = "导入完成，以下是未导入记录";
					fm.ShowDialog();
				}
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "导入失败");
			}
		}

		/// <summary>The column whose name or caption is the sheet header; the id column never matches.</summary>
		private static DataColumn FindColumn(DataTable target, string header)
		{
			// The loop starts at index 1, so the id column is never filled from the sheet. Names
			// are compared ignoring case, while captions must match exactly. For example, the
			// header "EmployeeNo" matches the column employeeno.
			for (int i = 1; i < target.Columns.Count; i++)
			{
				DataColumn c = target.Columns[i];
				if (string.Compare(c.ColumnName, header, true) == 0 || c.Caption == header)
				{
					return c;
				}
			}
			return null;
		}

		private void bi_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// The object's error text is shown with its operation description as the title of the
			// message box.
			MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
