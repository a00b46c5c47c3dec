/*
 * Dialog that records overtime for several employees at once or edits one existing bill. Load
 * binds the overtime types, sets the times to now truncated to the minute or to 18:00–20:00 of
 * CurrentDate, and, if Retrieve finds the bill named by IDValue, fills the fields and locks the
 * employee list. btnSave_Click validates the input, then SaveValue either updates that one bill or
 * inserts one row per checked employee; either way it refuses when any overlapping overtime
 * exists. IsUpdated becomes true only after a successful save.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using att.business.bi;
using etier.business;

namespace att.apply
{
	/// <summary>
	/// 员工加班登记：新增时可为多名员工登记，修改时只修改一条加班单
	/// </summary>
	public class OvertimeBillDetailForm : System.Windows.Forms.Form
	{
		private bool _bUpdated = false;		//表明数据是否在表单中被修改
		/// <summary>
		/// Set before the dialog is shown; null or empty keeps the default times.
		/// </summary>
		private string _currentdate = null;
		/// <summary>
		/// IDValue lives on this BI object and Retrieve loads into it. The code casts it to
		/// DefaultAttOvertimeBillBI to read and write fields, so the factory must return that type.
		/// </summary>
		private AttOvertimeBillBI _attovertimebillbi = att.business.ABOFactory.BOFactory.GetAttOvertimeBillBI();
		private OvertimeTypeBI _overtimetypebi = att.business.ABOFactory.BOFactory.GetOvertimeTypeBI();
		private AttParamBI _attparambi = att.business.ABOFactory.BOFactory.GetAttParamBI();
		private humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckedListBox clbEmployee;
		private System.Windows.Forms.Button btnSelectEmployee;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cmbovertimetype;
		private System.Windows.Forms.DateTimePicker dtpstarttime;
		private System.Windows.Forms.DateTimePicker dtpendtime;
		private System.Windows.Forms.TextBox txtcountminute;
		private System.Windows.Forms.TextBox txttimeratio;
		private System.Windows.Forms.TextBox txtovertimebillno;
		private System.Windows.Forms.TextBox txtdescription;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;

		public OvertimeBillDetailForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Places a caption in the right-hand column at x 224, 3 pixels below the given row y,
		/// beside the input at that row.
		/// </summary>
		private System.Windows.Forms.Label NewLabel(string text, int y)
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.Text = text;
			label.Location = new System.Drawing.Point(224, y + 3);
			label.Size = new System.Drawing.Size(72, 20);
			return label;
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.clbEmployee = new System.Windows.Forms.CheckedListBox();
			this.btnSelectEmployee = new System.Windows.Forms.Button();
			this.label1 = NewLabel("加班类型", 16);
			this.label2 = NewLabel("开始时间", 46);
			this.label3 = NewLabel("结束时间", 76);
			this.label4 = NewLabel("加班分钟", 106);
			this.label5 = NewLabel("加班倍率", 136);
			this.label6 = NewLabel("加班单号", 166);
			this.label7 = NewLabel("备注", 196);
			this.cmbovertimetype = new System.Windows.Forms.ComboBox();
			this.dtpstarttime = new System.Windows.Forms.DateTimePicker();
			this.dtpendtime = new System.Windows.Forms.DateTimePicker();
			this.txtcountminute = new System.Windows.Forms.TextBox();
			this.txttimeratio = new System.Windows.Forms.TextBox();
			this.txtovertimebillno = new System.Windows.Forms.TextBox();
			this.txtdescription = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			this.groupBox1.Controls.Add(this.clbEmployee);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Size = new System.Drawing.Size(200, 220);
			this.groupBox1.Text = "员工";
			this.clbEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbEmployee.CheckOnClick = true;
			this.btnSelectEmployee.Location = new System.Drawing.Point(8, 236);
			this.btnSelectEmployee.Size = new System.Drawing.Size(88, 23);
			this.btnSelectEmployee.Text = "选择员工";
			this.btnSelectEmployee.Click += new System.EventHandler(this.btnSelectEmployee_Click);
			this.cmbovertimetype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbovertimetype.Location = new System.Drawing.Point(300, 16);
			this.cmbovertimetype.Size = new System.Drawing.Size(160, 20);
			this.dtpstarttime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpstarttime.CustomFormat = "yyyy-MM-dd HH:mm";
			this.dtpstarttime.ShowUpDown = true;
			this.dtpstarttime.Location = new System.Drawing.Point(300, 46);
			this.dtpstarttime.Size = new System.Drawing.Size(160, 21);
			this.dtpstarttime.ValueChanged += new System.EventHandler(this.dtptime_ValueChanged);
			this.dtpendtime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpendtime.CustomFormat = "yyyy-MM-dd HH:mm";
			this.dtpendtime.ShowUpDown = true;
			this.dtpendtime.Location = new System.Drawing.Point(300, 76);
			this.dtpendtime.Size = new System.Drawing.Size(160, 21);
			this.dtpendtime.ValueChanged += new System.EventHandler(this.dtptime_ValueChanged);
			this.txtcountminute.Location = new System.Drawing.Point(300, 106);
			this.txtcountminute.Size = new System.Drawing.Size(160, 21);
			this.txttimeratio.Location = new System.Drawing.Point(300, 136);
			this.txttimeratio.Size = new System.Drawing.Size(160, 21);
			this.txtovertimebillno.Location = new System.Drawing.Point(300, 166);
			this.txtovertimebillno.Size = new System.Drawing.Size(160, 21);
			this.txtdescription.Location = new System.Drawing.Point(300, 196);
			this.txtdescription.Size = new System.Drawing.Size(160, 21);
			this.btnSave.Location = new System.Drawing.Point(304, 236);
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.Text = "保存";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnClose.Location = new System.Drawing.Point(385, 236);
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.ClientSize = new System.Drawing.Size(472, 270);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnSelectEmployee);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.cmbovertimetype);
			this.Controls.Add(this.dtpstarttime);
			this.Controls.Add(this.dtpendtime);
			this.Controls.Add(this.txtcountminute);
			this.Controls.Add(this.txttimeratio);
			this.Controls.Add(this.txtovertimebillno);
			this.Controls.Add(this.txtdescription);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Name = "OvertimeBillDetailForm";
			this.Text = "员工加班登记";
			this.Load += new System.EventHandler(this.OvertimeBillDetailForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#region 属性
		public bool IsUpdated
		{
			get { return _bUpdated; }
			set { _bUpdated = value; }
		}

		/// <summary>
		/// 加班单编号：为空时新增
		/// </summary>
		public string IDValue
		{
			get { return _attovertimebillbi.IDValue; }
			set { _attovertimebillbi.IDValue = value; }
		}

		/// <summary>
		/// 加班日期（日报表中当前记录的日期）
		/// </summary>
		public string CurrentDate
		{
			get { return _currentdate; }
			set { _currentdate = value; }
		}

		/// <summary>
		/// 加班员工
		/// </summary>
		public string EmployeeID
		{
			set
			{
				// Setting this rebinds the list to the single employee with that id; Load then
				// checks every item.
				clbEmployee.DataSource = _employeebi.QueryAllByCondition("employeeid='" + SqlText(value) + "'");
				clbEmployee.ValueMember = "employeeid";
				clbEmployee.DisplayMember = "employeename";
			}
		}
		#endregion

		/// <summary>
		/// Doubles single quotes so the value can sit inside a SQL literal; a null value becomes an
		/// empty string.
		/// </summary>
		private static string SqlText(object value)
		{
			return Convert.ToString(value).Replace("'", "''");
		}

		private void OvertimeBillDetailForm_Load(object sender, System.EventArgs e)
		{
			_attovertimebillbi.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
			cmbovertimetype.DisplayMember = "overtimetype";
			// With timeratio as the ValueMember, SelectedValue yields the ratio that the change
			// handler copies into txttimeratio.
			cmbovertimetype.ValueMember = "timeratio";
			cmbovertimetype.DataSource = _overtimetypebi.QueryByCondition(null);
			// The handler is attached after binding, so binding does not trigger it; Load calls it
			// directly for new bills.
			cmbovertimetype.SelectedIndexChanged += new EventHandler(cmbovertimetype_SelectedIndexChanged);
			// 时间只显示到分钟，打开时也取到分钟，加班分钟才与显示的时间相符
			dtpstarttime.Value = dtpendtime.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
			// A CurrentDate replaces the defaults with 18:00 to 20:00 of that day, which gives 120
			// minutes.
			if (_currentdate != null && _currentdate.Length > 0)
			{
				DateTime date = DateTime.Parse(_currentdate);
				dtpstarttime.Value = date.Date.AddHours(18);
				dtpendtime.Value = date.Date.AddHours(20);
			}
			// Edit mode applies only when IDValue is non-empty and Retrieve succeeds. The disabled
			// employee list set here is what SaveValue tests to choose between update and insert.
			if (IDValue != null && IDValue.Length > 0 && _attovertimebillbi.Retrieve())
			{
				DefaultAttOvertimeBillBI bill = (DefaultAttOvertimeBillBI)_attovertimebillbi;
				EmployeeID = bill.EMPLOYEEID;
				clbEmployee.Enabled = false;
				btnSelectEmployee.Enabled = false;
				cmbovertimetype.Text = bill.OVERTIMETYPE;
				// Setting the pickers and the type fires their change handlers, but the stored
				// minutes and ratio assigned just below overwrite what those handlers computed.
				dtpstarttime.Value = DateTime.Parse(bill.STARTTIME);
				dtpendtime.Value = DateTime.Parse(bill.ENDTIME);
				txtcountminute.Text = bill.COUNTMINUTE;
				txttimeratio.Text = bill.TIMERATIO;
				txtovertimebillno.Text = bill.OVERTIMEBILLNO;
				txtdescription.Text = bill.DESCRIPTION;
			}
			else
			{
				// For a new bill, the ratio and minutes are derived from the controls here.
				cmbovertimetype_SelectedIndexChanged(null, null);
				dtptime_ValueChanged(null, null);
			}
			// Every listed employee starts checked, including the single one shown in edit mode.
			for (int i = 0; i < clbEmployee.Items.Count; i++)
				clbEmployee.SetItemChecked(i, true);
		}

		private void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo);
		}

		private void cmbovertimetype_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmbovertimetype.SelectedValue != null)
				txttimeratio.Text = cmbovertimetype.SelectedValue.ToString();
		}

		private void dtptime_ValueChanged(object sender, EventArgs e)
		{
			// Minutes are truncated: 18:00 to 20:30 gives 150, and an end before the start gives a
			// negative count, which btnSave_Click rejects.
			TimeSpan ts = dtpendtime.Value - dtpstarttime.Value;
			txtcountminute.Text = ((int)ts.TotalMinutes).ToString();
		}

		private void btnSelectEmployee_Click(object sender, System.EventArgs e)
		{
			HumanResource.SelectEmployeeForm f = new HumanResource.SelectEmployeeForm();
			f.ShowDialog();
			// An empty selection keeps the current list; otherwise ids A and B become the
			// condition employeeid in('A','B').
			if (f.SelectIDs != null && f.SelectIDs.Length > 0)
			{
				string condition = "employeeid in('" + SqlText(f.SelectIDs[0]) + "'";
				for (int i = 1; i < f.SelectIDs.Length; i++)
					condition += ",'" + SqlText(f.SelectIDs[i]) + "'";
				condition += ")";
				clbEmployee.DataSource = _employeebi.QueryAllByCondition(condition);
				clbEmployee.ValueMember = "employeeid";
				clbEmployee.DisplayMember = "employeename";
				for (int i = 0; i < clbEmployee.Items.Count; i++)
					clbEmployee.SetItemChecked(i, true);
			}
		}

		private bool SaveValue()
		{
			string starttime = dtpstarttime.Value.ToString("yyyy-MM-dd HH:mm");
			string endtime = dtpendtime.Value.ToString("yyyy-MM-dd HH:mm");
			// 加班不需要审核时，保存即为已审核
			bool needverify = _attparambi.QueryValueByName("加班需要审核") == "是";
			DefaultAttOvertimeBillBI bill = (DefaultAttOvertimeBillBI)_attovertimebillbi;
			// A disabled list means edit mode, as set in Load.
			if (!clbEmployee.Enabled)
			{
				// A stored bill conflicts if the new start or end falls inside it, or if its start
				// falls inside the new range; the bill being edited is excluded by id. BETWEEN is
				// inclusive, so a new 20:00–22:00 conflicts with a stored 18:00–20:00. Times
				// compare correctly as yyyy-MM-dd HH:mm text.
				if (_attovertimebillbi.GetCountByCondition("('" + starttime + "' between starttime and endtime or '" + endtime + "' between starttime and endtime or starttime between '" + starttime + "' and '" + endtime + "') and employeeid='" + SqlText(bill.EMPLOYEEID) + "' and attovertimebillid<>" + IDValue) > 0)
				{
					MessageBox.Show("员工在" + starttime + "至" + endtime + "有加班记录！", "保存失败");
					return false;
				}
				bill.OVERTIMETYPE = cmbovertimetype.Text;
				bill.STARTTIME = starttime;
				bill.ENDTIME = endtime;
				bill.COUNTMINUTE = txtcountminute.Text;
				bill.TIMERATIO = txttimeratio.Text;
				bill.OVERTIMEBILLNO = txtovertimebillno.Text;
				bill.DESCRIPTION = txtdescription.Text;
				// Only the fields assigned above are changed; status and auditor are left as they
				// were.
				return _attovertimebillbi.Update();
			}
			// CheckedItems[0] exists because btnSave_Click refused an empty selection. The ids are
			// joined with ',' to give employeeid in ('A','B').
			string condition = "employeeid in ('" + SqlText(((DataRowView)clbEmployee.CheckedItems[0])["employeeid"]);
			for (int i = 1; i < clbEmployee.CheckedItems.Count; i++)
				condition += "','" + SqlText(((DataRowView)clbEmployee.CheckedItems[i])["employeeid"]);
			condition += "')";
			if (_attovertimebillbi.GetCountByCondition("('" + starttime + "' between starttime and endtime or '" + endtime + "' between starttime and endtime or starttime between '" + starttime + "' and '" + endtime + "') and " + condition) > 0)
			{
				MessageBox.Show("选中的员工中在" + starttime + "至" + endtime + "有加班记录！", "保存失败");
				return false;
			}
			// The 1=2 condition returns the table schema with no rows, giving an empty view to add
			// the new bills to.
			DataView dv = _attovertimebillbi.QueryByCondition("1=2");
			for (int i = 0; i < clbEmployee.CheckedItems.Count; i++)
			{
				DataRowView drv = dv.AddNew();
				drv["employeeid"] = ((DataRowView)clbEmployee.CheckedItems[i])["employeeid"];
				drv["overtimetype"] = cmbovertimetype.Text;
				drv["starttime"] = starttime;
				drv["endtime"] = endtime;
				drv["countminute"] = txtcountminute.Text;
				drv["timeratio"] = txttimeratio.Text;
				drv["overtimebillno"] = txtovertimebillno.Text;
				drv["description"] = txtdescription.Text;
				if (!needverify)
				{
					// Without verification a bill is saved as audited by the logged-in user, so
					// AppGlobalParams.loginBI must already be set.
					drv["status"] = "已审核";
					drv["auditor"] = etier.util.system.AppGlobalParams.loginBI.Username;
				}
				else
					drv["status"] = "初始状态";
				// Commits each new row to the view before the next AddNew.
				drv.EndEdit();
			}
			// All new rows go to the BI in a single InsertRows call.
			return _attovertimebillbi.InsertRows(dv);
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (clbEmployee.CheckedItems.Count == 0)
			{
				MessageBox.Show("请选择加班员工!", "提示");
				return;
			}
			if (cmbovertimetype.Text.Length == 0)
			{
				MessageBox.Show("请选择加班类型!", "提示");
				return;
			}
			// Equal start and end times are rejected as well.
			if (dtpendtime.Value <= dtpstarttime.Value)
			{
				MessageBox.Show("结束时间必须晚于开始时间!", "提示");
				return;
			}
			if (SaveValue())
			{
				// IsUpdated changes only when SaveValue succeeds; a failed overlap check leaves
				// the dialog open.
				_bUpdated = true;
				this.Close();
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
