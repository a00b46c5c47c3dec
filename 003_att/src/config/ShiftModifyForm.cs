/*
 * Creates or edits a shift header: name, type, date range, cycle unit and length, and description.
 * The form's IDValue is the shift object's own id. An empty id means Save inserts a new shift;
 * otherwise Load fills the fields from the stored shift and Save updates it. IsUpdated becomes
 * true only after a save succeeds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using att.business.bi;
using att.util;
using etier.business;

namespace att.config
{
	/// <summary>
	/// 班次的新增与修改
	/// </summary>
	public class ShiftModifyForm : System.Windows.Forms.Form
	{
		private bool _bUpdated = false;		//表明数据是否被修改
		private ShiftBI _shiftbi = att.business.ABOFactory.BOFactory.GetShiftBI();

		private System.Windows.Forms.TextBox txtshiftname;
		private System.Windows.Forms.ComboBox cmbshifttype;
		private System.Windows.Forms.DateTimePicker dtpstartdate;
		private System.Windows.Forms.DateTimePicker dtpenddate;
		private System.Windows.Forms.ComboBox cmbcycleunit;
		private System.Windows.Forms.NumericUpDown nudcycle;
		private System.Windows.Forms.TextBox txtdescription;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;

		public ShiftModifyForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lays out one label/control pair per row with a 30-pixel pitch: row 2 puts the label at
		/// y=78 and the control at y=75.
		/// </summary>
		private void AddRow(string caption, Control control, int row)
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.Text = caption;
			label.Location = new System.Drawing.Point(16, 18 + row * 30);
			label.Size = new System.Drawing.Size(72, 20);
			control.Location = new System.Drawing.Point(92, 15 + row * 30);
			control.Size = new System.Drawing.Size(180, 21);
			this.Controls.Add(label);
			this.Controls.Add(control);
		}

		private void InitializeComponent()
		{
			this.txtshiftname = new System.Windows.Forms.TextBox();
			this.cmbshifttype = new System.Windows.Forms.ComboBox();
			this.dtpstartdate = new System.Windows.Forms.DateTimePicker();
			this.dtpenddate = new System.Windows.Forms.DateTimePicker();
			this.cmbcycleunit = new System.Windows.Forms.ComboBox();
			this.nudcycle = new System.Windows.Forms.NumericUpDown();
			this.txtdescription = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.cmbshifttype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbshifttype.Items.AddRange(ShiftType.AllTypes);
			this.dtpstartdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpstartdate.CustomFormat = "yyyy-MM-dd";
			this.dtpenddate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpenddate.CustomFormat = "yyyy-MM-dd";
			this.dtpenddate.Value = new DateTime(2099, 12, 31);
			this.cmbcycleunit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbcycleunit.Items.AddRange(new object[] { "天", "周", "月" });
			this.nudcycle.Minimum = 1;
			this.nudcycle.Maximum = 31;
			this.nudcycle.Value = 1;
			AddRow("班次名称", this.txtshiftname, 0);
			AddRow("班次类型", this.cmbshifttype, 1);
			AddRow("开始日期", this.dtpstartdate, 2);
			AddRow("结束日期", this.dtpenddate, 3);
			AddRow("周期单位", this.cmbcycleunit, 4);
			AddRow("周期", this.nudcycle, 5);
			AddRow("备注", this.txtdescription, 6);
			this.btnSave.Text = "保存";
			this.btnSave.Location = new System.Drawing.Point(116, 230);
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnClose.Text = "关闭";
			this.btnClose.Location = new System.Drawing.Point(197, 230);
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClose);
			this.ClientSize = new System.Drawing.Size(292, 268);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "ShiftModifyForm";
			this.Text = "班次维护";
			this.Load += new System.EventHandler(this.ShiftModifyForm_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 数据是否被修改
		/// </summary>
		public bool IsUpdated
		{
			get { return _bUpdated; }
			set { _bUpdated = value; }
		}

		/// <summary>
		/// 班次编号：为空时新增，新增后为新班次的编号
		/// </summary>
		public string IDValue
		{
			get { return _shiftbi.IDValue; }
			set { _shiftbi.IDValue = value; }
		}

		private void ShiftModifyForm_Load(object sender, System.EventArgs e)
		{
			_shiftbi.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
			// These defaults (first type, unit index 1 = 周) apply to new shifts; a retrieved
			// record overwrites them below.
			cmbshifttype.SelectedIndex = 0;
			cmbcycleunit.SelectedIndex = 1;
			// Fields are loaded only when an id is set and the retrieve succeeds; otherwise the
			// form acts as a blank new shift.
			if (IDValue != null && IDValue.Length > 0 && _shiftbi.Retrieve())
			{
				DefaultShiftBI shift = (DefaultShiftBI)_shiftbi;
				txtshiftname.Text = shift.SHIFTNAME;
				cmbshifttype.Text = shift.SHIFTTYPE;
				if (shift.STARTDATE != null && shift.STARTDATE.Length > 0)
					dtpstartdate.Value = DateTime.Parse(shift.STARTDATE);
				if (shift.ENDDATE != null && shift.ENDDATE.Length > 0)
					dtpenddate.Value = DateTime.Parse(shift.ENDDATE);
				cmbcycleunit.Text = shift.CYCLEUNIT;
				if (shift.CYCLE != null && shift.CYCLE.Length > 0)
					nudcycle.Value = decimal.Parse(shift.CYCLE);
				txtdescription.Text = shift.DESCRIPTION;
			}
		}

		private void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo);
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (txtshiftname.Text.Trim().Length == 0)
			{
				MessageBox.Show("班次名称不能为空!", "提示");
				return;
			}
			// Only the date parts are compared, so a start and end on the same day pass.
			if (dtpenddate.Value.Date < dtpstartdate.Value.Date)
			{
				MessageBox.Show("结束日期不能早于开始日期!", "提示");
				return;
			}
			DefaultShiftBI shift = (DefaultShiftBI)_shiftbi;
			shift.SHIFTNAME = txtshiftname.Text.Trim();
			shift.SHIFTTYPE = cmbshifttype.Text;
			shift.STARTDATE = dtpstartdate.Value.ToString("yyyy-MM-dd");
			shift.ENDDATE = dtpenddate.Value.ToString("yyyy-MM-dd");
			shift.CYCLEUNIT = cmbcycleunit.Text;
			shift.CYCLE = nudcycle.Value.ToString();
			shift.DESCRIPTION = txtdescription.Text;
			bool bSaved;
			// An empty id chooses Insert; after a successful insert, IDValue returns the new
			// shift's id.
			if (IDValue == null || IDValue.Length == 0)
				bSaved = _shiftbi.Insert();
			else
				bSaved = _shiftbi.Update();
			// On failure the form stays open and IsUpdated is unchanged.
			if (bSaved)
			{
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
