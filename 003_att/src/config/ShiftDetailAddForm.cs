/*
 * Adds detail rows to a shift: one row for each day number in a chosen range and for each checked
 * time slot. Load reads the shift to find how many days its cycle has, which sets the upper bound
 * of both day pickers. Save skips any (shift, day, slot) combination that already exists. It then
 * inserts the rest through a single reused detail object, and IsUpdated tells the caller whether
 * anything was added.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using att.business.bi;
using etier.business;

namespace att.config
{
	/// <summary>
	/// 为班次增加时段明细：选择天号范围（从0开始）和时间段
	/// </summary>
	public class ShiftDetailAddForm : System.Windows.Forms.Form
	{
		private bool _bUpdated = false;
		private string _shiftid = null;
		private string _shifttype = null;
		private DataView _detaildataview = null;
		private ShiftBI _shiftbi = att.business.ABOFactory.BOFactory.GetShiftBI();
		private ShiftDetailBI _shiftdetailbi = att.business.ABOFactory.BOFactory.GetShiftDetailBI();
		private AttClassBI _attclassbi = att.business.ABOFactory.BOFactory.GetAttClassBI();

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown nudstartday;
		private System.Windows.Forms.NumericUpDown nudendday;
		private System.Windows.Forms.CheckedListBox clbAttClass;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;

		public ShiftDetailAddForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.nudstartday = new System.Windows.Forms.NumericUpDown();
			this.nudendday = new System.Windows.Forms.NumericUpDown();
			this.clbAttClass = new System.Windows.Forms.CheckedListBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(12, 16);
			this.label1.Size = new System.Drawing.Size(70, 20);
			this.label1.Text = "开始天号";
			this.nudstartday.Location = new System.Drawing.Point(84, 13);
			this.nudstartday.Size = new System.Drawing.Size(60, 21);
			this.nudstartday.Minimum = 0;
			this.label2.Location = new System.Drawing.Point(156, 16);
			this.label2.Size = new System.Drawing.Size(70, 20);
			this.label2.Text = "结束天号";
			this.nudendday.Location = new System.Drawing.Point(228, 13);
			this.nudendday.Size = new System.Drawing.Size(60, 21);
			this.nudendday.Minimum = 0;
			this.clbAttClass.Location = new System.Drawing.Point(12, 44);
			this.clbAttClass.Size = new System.Drawing.Size(276, 180);
			this.clbAttClass.CheckOnClick = true;
			this.btnSave.Location = new System.Drawing.Point(132, 234);
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.Text = "保存";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnClose.Location = new System.Drawing.Point(213, 234);
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.ClientSize = new System.Drawing.Size(300, 268);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.nudstartday);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.nudendday);
			this.Controls.Add(this.clbAttClass);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "ShiftDetailAddForm";
			this.Text = "增加班次时段";
			this.Load += new System.EventHandler(this.ShiftDetailAddForm_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 班次明细的数据视图（班次管理窗口当前显示的明细）
		/// </summary>
		public DataView DetailDataView
		{
			get { return _detaildataview; }
			set { _detaildataview = value; }
		}

		/// <summary>
		/// 班次类型
		/// </summary>
		public string ShiftType
		{
			get { return _shifttype; }
			set { _shifttype = value; }
		}

		/// <summary>
		/// 班次编号
		/// </summary>
		public string IDValue
		{
			get { return _shiftid; }
			set { _shiftid = value; }
		}

		/// <summary>
		/// 是否增加了明细
		/// </summary>
		public bool IsUpdated
		{
			get { return _bUpdated; }
			set { _bUpdated = value; }
		}

		private void ShiftDetailAddForm_Load(object sender, System.EventArgs e)
		{
			// Business errors raised by the detail object are shown as message boxes while saving.
			_shiftdetailbi.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
			// 周期天数：按周期单位换算（天=1，周=7，月=31）
			int days = 31;
			// If no shift id is given or the retrieve fails, the cycle defaults to 31 days.
			_shiftbi.IDValue = _shiftid;
			if (_shiftid != null && _shiftbi.Retrieve())
			{
				// The cast requires the factory's ShiftBI to be a DefaultShiftBI; otherwise it
				// throws InvalidCastException.
				DefaultShiftBI shift = (DefaultShiftBI)_shiftbi;
				int cycle = 1;
				// CYCLE is parsed as a decimal and then truncated; for unit 周 with CYCLE "2", days
				// = 14, so day numbers run 0..13.
				if (shift.CYCLE != null && shift.CYCLE.Length > 0)
					cycle = (int)decimal.Parse(shift.CYCLE);
				if (shift.CYCLEUNIT == "天")
					days = cycle;
				else if (shift.CYCLEUNIT == "周")
					days = 7 * cycle;
				else
					days = 31 * cycle;
			}
			// 天号从0开始（周：0为星期一，6为星期日；月：第k个月第d日为k*31+d-1）
			nudstartday.Maximum = days > 0 ? days - 1 : 0;
			// Both pickers share the same maximum, and the end picker defaults to the last day, so
			// the default range covers the whole cycle.
			nudendday.Maximum = nudstartday.Maximum;
			nudendday.Value = nudendday.Maximum;
			clbAttClass.DataSource = _attclassbi.QueryByCondition(null);
			clbAttClass.DisplayMember = "attclassname";
			clbAttClass.ValueMember = "attclassid";
		}

		private void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo);
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (clbAttClass.CheckedItems.Count == 0)
			{
				MessageBox.Show("请选择时间段!", "提示");
				return;
			}
			int startday = (int)nudstartday.Value, endday = (int)nudendday.Value;
			if (endday < startday)
			{
				MessageBox.Show("结束天号不能小于开始天号!", "提示");
				return;
			}
			DefaultShiftDetailBI detail = (DefaultShiftDetailBI)_shiftdetailbi;
			// Up to (endday - startday + 1) × checked slots inserts: days 0..6 with 2 slots gives
			// at most 14 rows.
			for (int day = startday; day <= endday; day++)
			{
				foreach (object item in clbAttClass.CheckedItems)
				{
					DataRowView drv = (DataRowView)item;
					string attclassid = drv["attclassid"].ToString();
					// 同一天已有该时段的不重复增加
					if (_shiftdetailbi.GetCountByCondition("shiftid='" + _shiftid.Replace("'", "''") + "' and startday='" + day + "' and attclassid='" + attclassid.Replace("'", "''") + "'") > 0)
						continue;
					// 下班时间早于上班时间的时段跨天
					int crossday = string.Compare(drv["checkouttime"].ToString(), drv["checkintime"].ToString()) < 0 ? 1 : 0;
					// Clearing the id makes Insert create a new row instead of reusing the
					// previous one.
					_shiftdetailbi.IDValue = null;
					detail.SHIFTID = _shiftid;
					detail.STARTDAY = day.ToString();
					// A slot with check-in "22:00" and check-out "06:00" compares lower, so day 3
					// gets ENDDAY 4.
					detail.ENDDAY = (day + crossday).ToString();
					detail.ATTCLASSID = attclassid;
					detail.COUNTOVERTIME = "0";
					// On the first failed insert the form stays open; rows already inserted
					// remain, and IsUpdated is true if any of them succeeded.
					if (_shiftdetailbi.Insert())
						_bUpdated = true;
					else
						return;
				}
			}
			this.Close();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
