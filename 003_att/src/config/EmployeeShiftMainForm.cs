/*
 * Assigns one shift over a date range to a set of employees and lists their existing assignments.
 * The set lives in _employeeids, which the caller fills through EmployeeIDs or the user fills
 * through the selection dialog. EmployeeCondition turns that set into the filter InitDataGrid
 * queries with, and adding, deleting and reselecting each reload the grid from it. Load binds the
 * shift list and sets the default dates before any button is used.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using att.business.bi;
using etier.business;

namespace att.config
{
	/// <summary>
	/// 员工排班：为选中的员工安排班次及其有效日期
	/// </summary>
	public class EmployeeShiftMainForm : System.Windows.Forms.Form
	{
		private ArrayList _employeeids = new ArrayList();
		private EmployeeShiftBI _employeeshiftbi = att.business.ABOFactory.BOFactory.GetEmployeeShiftBI();
		private ShiftBI _shiftbi = att.business.ABOFactory.BOFactory.GetShiftBI();

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbShift;
		private System.Windows.Forms.DateTimePicker dtpstartdate;
		private System.Windows.Forms.DateTimePicker dtpenddate;
		private System.Windows.Forms.Button btnSelectEmployee;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.DataGrid dgMain;

		public EmployeeShiftMainForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbShift = new System.Windows.Forms.ComboBox();
			this.dtpstartdate = new System.Windows.Forms.DateTimePicker();
			this.dtpenddate = new System.Windows.Forms.DateTimePicker();
			this.btnSelectEmployee = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.dgMain = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(8, 14);
			this.label1.Size = new System.Drawing.Size(40, 20);
			this.label1.Text = "班次";
			this.cmbShift.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbShift.Location = new System.Drawing.Point(48, 11);
			this.cmbShift.Size = new System.Drawing.Size(140, 20);
			this.label2.Location = new System.Drawing.Point(196, 14);
			this.label2.Size = new System.Drawing.Size(60, 20);
			this.label2.Text = "开始日期";
			this.dtpstartdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpstartdate.CustomFormat = "yyyy-MM-dd";
			this.dtpstartdate.Location = new System.Drawing.Point(256, 11);
			this.dtpstartdate.Size = new System.Drawing.Size(100, 21);
			this.label3.Location = new System.Drawing.Point(364, 14);
			this.label3.Size = new System.Drawing.Size(60, 20);
			this.label3.Text = "结束日期";
			this.dtpenddate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpenddate.CustomFormat = "yyyy-MM-dd";
			this.dtpenddate.Location = new System.Drawing.Point(424, 11);
			this.dtpenddate.Size = new System.Drawing.Size(100, 21);
			this.btnSelectEmployee.Location = new System.Drawing.Point(728, 10);
			this.btnSelectEmployee.Size = new System.Drawing.Size(72, 23);
			this.btnSelectEmployee.Text = "选择员工";
			this.btnSelectEmployee.Click += new System.EventHandler(this.btnSelectEmployee_Click);
			this.btnAdd.Location = new System.Drawing.Point(532, 10);
			this.btnAdd.Size = new System.Drawing.Size(60, 23);
			this.btnAdd.Text = "排班";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.btnDelete.Location = new System.Drawing.Point(596, 10);
			this.btnDelete.Size = new System.Drawing.Size(60, 23);
			this.btnDelete.Text = "删除";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			this.btnClose.Location = new System.Drawing.Point(660, 10);
			this.btnClose.Size = new System.Drawing.Size(60, 23);
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.dgMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dgMain.DataMember = "";
			this.dgMain.Location = new System.Drawing.Point(8, 42);
			this.dgMain.Size = new System.Drawing.Size(792, 360);
			this.dgMain.ReadOnly = true;
			this.dgMain.CaptionText = "员工排班";
			this.ClientSize = new System.Drawing.Size(808, 410);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbShift);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dtpstartdate);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dtpenddate);
			this.Controls.Add(this.btnSelectEmployee);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.dgMain);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "EmployeeShiftMainForm";
			this.Text = "员工排班";
			this.Load += new System.EventHandler(this.EmployeeShiftMainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 要排班的员工编号
		/// </summary>
		public ArrayList EmployeeIDs
		{
			get { return _employeeids; }
			// Null becomes an empty list, so EmployeeCondition can iterate it without a null
			// check.
			set { _employeeids = value == null ? new ArrayList() : value; }
		}

		private string EmployeeCondition()
		{
			// Builds a quoted IN list and doubles quotes inside ids: ids 1001 and A'B give
			// employeeid in ('1001','A''B'). An empty set gives 1=2, which matches nothing, so the
			// grid shows no rows rather than every employee.
			string ids = "";
			foreach (object id in _employeeids)
				ids += "'" + id.ToString().Replace("'", "''") + "',";
			if (ids.Length == 0)
				return "1=2";
			return "employeeid in (" + ids.Substring(0, ids.Length - 1) + ")";
		}

		private void InitDataGrid()
		{
			DataView dv = _employeeshiftbi.QueryByCondition(EmployeeCondition());
			// The grid is read-only: its list offers no new row (else Mono's DataGrid, entered with no
			// shift listed, edits a row that is not there and the window is lost).
			if (dv != null)
				dv.AllowNew = false;
			dgMain.DataSource = dv;
		}

		private void EmployeeShiftMainForm_Load(object sender, System.EventArgs e)
		{
			_employeeshiftbi.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
			// The start date is taken as text from the global setting; the end date defaults to a
			// far-off day.
			dtpstartdate.Text = att.common.GlobalParam.S_STARTDATE;
			dtpenddate.Value = new DateTime(2099, 12, 31);
			cmbShift.DataSource = _shiftbi.QueryByCondition(null);
			cmbShift.DisplayMember = "shiftname";
			cmbShift.ValueMember = "shiftid";
			InitDataGrid();
		}

		private void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo);
		}

		private void btnSelectEmployee_Click(object sender, System.EventArgs e)
		{
			HumanResource.SelectEmployeeForm f = new HumanResource.SelectEmployeeForm();
			// Only employees with a row in t_attuserinfo can be picked; closing the picker with
			// nothing selected keeps the previous set.
			f.Condition = "(employeeid in (select employeeid from t_attuserinfo))";
			f.ShowDialog();
			if (f.SelectIDs != null && f.SelectIDs.Length > 0)
			{
				_employeeids = new ArrayList(f.SelectIDs);
				InitDataGrid();
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			if (cmbShift.SelectedValue == null)
			{
				MessageBox.Show("请选择班次!", "提示");
				return;
			}
			if (dtpenddate.Value.Date < dtpstartdate.Value.Date)
			{
				MessageBox.Show("结束日期不能早于开始日期!", "提示");
				return;
			}
			string startdate = dtpstartdate.Value.ToString("yyyy-MM-dd");
			string enddate = dtpenddate.Value.ToString("yyyy-MM-dd");
			DataRowView drvShift = (DataRowView)cmbShift.SelectedItem;
			DefaultEmployeeShiftBI empshift = (DefaultEmployeeShiftBI)_employeeshiftbi;
			// The overlap test is inclusive: an existing assignment conflicts when it starts on or
			// before the new end and ends on or after the new start, so one that ends on the new
			// start day still counts. yyyy-MM-dd strings compare in date order. A conflicting
			// employee is skipped with a message, and the rest are still scheduled.
			foreach (object id in _employeeids)
			{
				// 同一员工在重叠日期内只能有一个班次
				if (_employeeshiftbi.GetCountByCondition("employeeid='" + id.ToString().Replace("'", "''") + "' and startdate<='" + enddate + "' and enddate>='" + startdate + "'") > 0)
				{
					MessageBox.Show("员工" + id + "在该日期范围内已有排班，请先删除!", "提示");
					continue;
				}
				_employeeshiftbi.IDValue = null;
				empshift.EMPLOYEEID = id.ToString();
				empshift.SHIFTID = cmbShift.SelectedValue.ToString();
				empshift.STARTDATE = startdate;
				empshift.ENDDATE = enddate;
				empshift.SHIFTTYPE = drvShift["shifttype"].ToString();
				_employeeshiftbi.Insert();
			}
			// The grid is reloaded once after the loop, so it shows every row inserted in this
			// pass.
			InitDataGrid();
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			DataView dv = dgMain.DataSource as DataView;
			// With an empty view no index passes this check, so nothing is deleted.
			if (dv == null || dgMain.CurrentRowIndex < 0 || dgMain.CurrentRowIndex >= dv.Count)
			{
				MessageBox.Show("请选中一行!", "提示");
				return;
			}
			if (MessageBox.Show("是否要删除选中的排班？", "删除", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// The row is read from the bound view at the grid's current index, and only its
				// employeeshiftid is used for the delete.
				_employeeshiftbi.IDValue = dv[dgMain.CurrentRowIndex]["employeeshiftid"].ToString();
				if (_employeeshiftbi.Delete())
					InitDataGrid();
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
