/*
 * A dialog that deletes attendance punch records matching the chosen employees, optional time
 * classes and chosen days. Employees come from EmployeeDataView or from the employee picker, time
 * classes are loaded on Load, and btnSelectDate_Click fills a Monday-to-Sunday grid of day
 * checkboxes that it keeps in _alcheckbox. btnDelete_Click reads all three selections and builds
 * one SQL WHERE string for _attrecordbi.DeleteByCondition. The day grid must be generated and
 * ticked before Delete, or Delete stops and asks for a date.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using att.common;
using att.business.bo;
using att.business.bi;
using static att.business.ABOFactory;
using etier.business;
using humanresource.business;

namespace att.data
{
	/// <summary>
	/// AttRecordDeleteForm 的摘要说明。
	/// </summary>
	public class AttRecordDeleteForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ContextMenu cmSelectAllDays;
		private System.Windows.Forms.MenuItem miSelectAll;
		private System.Windows.Forms.MenuItem miClearSelect;
		private System.Windows.Forms.CheckedListBox clbEmployee;
		private System.Windows.Forms.DateTimePicker dtpstartday;
		private System.Windows.Forms.DateTimePicker dtpenddate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnSelectDate;
		private System.Windows.Forms.GroupBox gbTimeClass;
		private System.Windows.Forms.CheckedListBox clbTimeClass;
		private System.Windows.Forms.Button btnSelectAll;
		private System.Windows.Forms.Button btnUnselectall;
		private System.Windows.Forms.Button btnSelectEmployee;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Reset to false on every Load and exposed through IsUpdated.
		/// </summary>
		private bool _bUpdated = false;

		/// <summary>
		/// Runs the delete; its FireBusinessError event is hooked up in AttRecordDeleteForm_Load.
		/// </summary>
		private AttRecordBI _attrecordbi = BOFactory.GetAttRecordBI();
		/// <summary>
		/// Fetches names for the IDs returned by the employee picker in btnSelectEmployee_Click.
		/// </summary>
		private humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;

		public bool IsUpdated
		{
			get	{ return _bUpdated; }
			set	{ _bUpdated = value; }
		}

		public AttRecordDeleteForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.btnClose = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.clbEmployee = new System.Windows.Forms.CheckedListBox();
			this.cmSelectAllDays = new System.Windows.Forms.ContextMenu();
			this.miSelectAll = new System.Windows.Forms.MenuItem();
			this.miClearSelect = new System.Windows.Forms.MenuItem();
			this.dtpenddate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.dtpstartday = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnSelectDate = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.gbTimeClass = new System.Windows.Forms.GroupBox();
			this.clbTimeClass = new System.Windows.Forms.CheckedListBox();
			this.btnSelectAll = new System.Windows.Forms.Button();
			this.btnUnselectall = new System.Windows.Forms.Button();
			this.btnSelectEmployee = new System.Windows.Forms.Button();
			this.groupBox2.SuspendLayout();
			this.gbTimeClass.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(536, 488);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 23);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "取消";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.BackColor = System.Drawing.SystemColors.Control;
			this.btnDelete.Location = new System.Drawing.Point(448, 488);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(72, 23);
			this.btnDelete.TabIndex = 1;
			this.btnDelete.Text = "删除";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// clbEmployee
			// 
			this.clbEmployee.ColumnWidth = 80;
			this.clbEmployee.ContextMenu = this.cmSelectAllDays;
			this.clbEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbEmployee.Location = new System.Drawing.Point(3, 17);
			this.clbEmployee.MultiColumn = true;
			this.clbEmployee.Name = "clbEmployee";
			this.clbEmployee.Size = new System.Drawing.Size(274, 132);
			this.clbEmployee.TabIndex = 81;
			// 
			// cmSelectAllDays
			// 
			this.cmSelectAllDays.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.miSelectAll,
																							this.miClearSelect});
			// 
			// miSelectAll
			// 
			this.miSelectAll.Index = 0;
			this.miSelectAll.Text = "全选";
			this.miSelectAll.Click += new System.EventHandler(this.miSelectAll_Click);
			// 
			// miClearSelect
			// 
			this.miClearSelect.Index = 1;
			this.miClearSelect.Text = "全不选";
			this.miClearSelect.Click += new System.EventHandler(this.miClearSelect_Click);
			// 
			// dtpenddate
			// 
			this.dtpenddate.CustomFormat = "yyyy-MM-dd";
			this.dtpenddate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpenddate.Location = new System.Drawing.Point(328, 176);
			this.dtpenddate.Name = "dtpenddate";
			this.dtpenddate.Size = new System.Drawing.Size(112, 21);
			this.dtpenddate.TabIndex = 85;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 176);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 23);
			this.label1.TabIndex = 86;
			this.label1.Text = "开始日期";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtpstartday
			// 
			this.dtpstartday.CustomFormat = "yyyy-MM-dd";
			this.dtpstartday.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpstartday.Location = new System.Drawing.Point(96, 176);
			this.dtpstartday.Name = "dtpstartday";
			this.dtpstartday.Size = new System.Drawing.Size(112, 21);
			this.dtpstartday.TabIndex = 84;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(248, 176);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 23);
			this.label2.TabIndex = 87;
			this.label2.Text = "结束日期";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.clbEmployee);
			this.groupBox2.Location = new System.Drawing.Point(16, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(280, 152);
			this.groupBox2.TabIndex = 84;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "选择的员工";
			// 
			// btnSelectDate
			// 
			this.btnSelectDate.Location = new System.Drawing.Point(480, 176);
			this.btnSelectDate.Name = "btnSelectDate";
			this.btnSelectDate.Size = new System.Drawing.Size(72, 23);
			this.btnSelectDate.TabIndex = 88;
			this.btnSelectDate.Text = "生成日期";
			this.btnSelectDate.Click += new System.EventHandler(this.btnSelectDate_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 224);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 23);
			this.label3.TabIndex = 89;
			this.label3.Text = "星期一";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(104, 224);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 23);
			this.label4.TabIndex = 90;
			this.label4.Text = "星期二";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(192, 224);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 23);
			this.label5.TabIndex = 91;
			this.label5.Text = "星期三";
			this.label5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(280, 224);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 23);
			this.label6.TabIndex = 92;
			this.label6.Text = "星期四";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(368, 224);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(88, 23);
			this.label7.TabIndex = 93;
			this.label7.Text = "星期五";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.Color.Red;
			this.label8.Location = new System.Drawing.Point(456, 224);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(88, 23);
			this.label8.TabIndex = 94;
			this.label8.Text = "星期六";
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label9
			// 
			this.label9.ForeColor = System.Drawing.Color.Red;
			this.label9.Location = new System.Drawing.Point(544, 224);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(88, 23);
			this.label9.TabIndex = 95;
			this.label9.Text = "星期日";
			this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// gbTimeClass
			// 
			this.gbTimeClass.Controls.Add(this.clbTimeClass);
			this.gbTimeClass.Location = new System.Drawing.Point(368, 8);
			this.gbTimeClass.Name = "gbTimeClass";
			this.gbTimeClass.Size = new System.Drawing.Size(256, 152);
			this.gbTimeClass.TabIndex = 104;
			this.gbTimeClass.TabStop = false;
			this.gbTimeClass.Text = "选择时段";
			// 
			// clbTimeClass
			// 
			this.clbTimeClass.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbTimeClass.Location = new System.Drawing.Point(3, 17);
			this.clbTimeClass.Name = "clbTimeClass";
			this.clbTimeClass.Size = new System.Drawing.Size(250, 132);
			this.clbTimeClass.TabIndex = 80;
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Location = new System.Drawing.Point(32, 488);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(72, 23);
			this.btnSelectAll.TabIndex = 108;
			this.btnSelectAll.Text = "全选";
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// btnUnselectall
			// 
			this.btnUnselectall.Location = new System.Drawing.Point(112, 488);
			this.btnUnselectall.Name = "btnUnselectall";
			this.btnUnselectall.Size = new System.Drawing.Size(72, 23);
			this.btnUnselectall.TabIndex = 109;
			this.btnUnselectall.Text = "全不选";
			this.btnUnselectall.Click += new System.EventHandler(this.btnUnselectall_Click);
			// 
			// btnSelectEmployee
			// 
			this.btnSelectEmployee.Location = new System.Drawing.Point(296, 24);
			this.btnSelectEmployee.Name = "btnSelectEmployee";
			this.btnSelectEmployee.Size = new System.Drawing.Size(72, 23);
			this.btnSelectEmployee.TabIndex = 110;
			this.btnSelectEmployee.Text = "选择员工";
			this.btnSelectEmployee.Click += new System.EventHandler(this.btnSelectEmployee_Click);
			// 
			// AttRecordDeleteForm
			// 
			this.AcceptButton = this.btnDelete;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(642, 527);
			this.Controls.Add(this.btnSelectEmployee);
			this.Controls.Add(this.btnUnselectall);
			this.Controls.Add(this.btnSelectAll);
			this.Controls.Add(this.gbTimeClass);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnSelectDate);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dtpstartday);
			this.Controls.Add(this.dtpenddate);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AttRecordDeleteForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "删除打卡数据";
			this.Load += new System.EventHandler(this.AttRecordDeleteForm_Load);
			this.groupBox2.ResumeLayout(false);
			this.gbTimeClass.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The bound rows need employeeid and employeename columns, because btnDelete_Click reads
		/// employeeid from each checked DataRowView.
		/// </summary>
		public System.Data.DataView EmployeeDataView
		{
			set	
			{
				this.clbEmployee.DataSource = value; 
				this.clbEmployee.DisplayMember = "employeename"; 
				this.clbEmployee.ValueMember = "employeeid"; 
			}
		}

		private AttClassBI _attclassbi = BOFactory.GetAttClassBI();

		private void InitControls()
		{
			// The added expression column builds each label from name and times: a class "A" with
			// 08:00 and 17:00 shows as "A(08:00-17:00)".
			DataView dv = this._attclassbi.QueryByCondition(null);
			if (dv != null && dv.Count > 0)
			{
				DataColumn dc = dv.Table.Columns.Add("显示内容");
				dc.Expression = "ATTCLASSNAME+'('+CHECKINTIME + '-' + CHECKOUTTIME + ')'";
				this.clbTimeClass.DataSource = dv;
				this.clbTimeClass.DisplayMember = "显示内容";
				this.clbTimeClass.ValueMember = "attclassid";
			}

			// The pickers are filled from GlobalParam strings through Text, so those strings must
			// parse as dates.
			this.dtpstartday.Text = GlobalParam.S_STARTDATE;
			this.dtpenddate.Text = GlobalParam.S_ENDDATE;
		}

		private bool ValidateValues()
		{
			return true;
		}

		/// <summary>
		/// Doubles single quotes so a value stays inside its '...' literal: O'Neil becomes O''Neil.
		/// </summary>
		private static string SqlQuote(object value)
		{
			return Convert.ToString(value).Replace("'", "''");
		}
		#region Event

		private void AttRecordDeleteForm_Load(object sender, System.EventArgs e)
		{
			// This subscription is made each time the form loads.
			this._attrecordbi.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);

			this._bUpdated = false;

			this.InitControls();
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// With nothing checked, the picker is opened, and the method returns only if still no
			// employee is checked afterwards.
			if (clbEmployee.CheckedItems.Count == 0)
			{
				MessageBox.Show("请选择员工！");
				this.btnSelectEmployee_Click(null, null);
				if (clbEmployee.CheckedItems.Count == 0)
				{
					return;
				}
			}
			// Two checked employees with IDs 1 and 2 produce employeeid in('1','2').
			string sqlWhere = "employeeid in('" + SqlQuote(((DataRowView)clbEmployee.CheckedItems[0])["employeeid"]) + "'";
			for(int i = 1; i < clbEmployee.CheckedItems.Count; i++)
			{
				sqlWhere += ",'" + SqlQuote(((DataRowView)clbEmployee.CheckedItems[i])["employeeid"]) + "'";
			}
			sqlWhere += ")";

			// Time classes are optional. When some are checked, each adds OR'd between ranges over
			// its check-in and check-out windows, and the outer parentheses keep those ORs from
			// escaping the preceding AND.
			if (clbTimeClass.CheckedItems.Count > 0)
			{
				sqlWhere += " and (checktime between '" + SqlQuote(((DataRowView)clbTimeClass.CheckedItems[0])["startcheckin"]) + "' and '" + SqlQuote(((DataRowView)clbTimeClass.CheckedItems[0])["endcheckin"]) + "' or checktime between '" + SqlQuote(((DataRowView)clbTimeClass.CheckedItems[0])["startcheckout"]) + "' and '" + SqlQuote(((DataRowView)clbTimeClass.CheckedItems[0])["endcheckout"]) + "'";
				for(int i = 0; i < clbTimeClass.CheckedItems.Count; i++)
				{
					sqlWhere += " or checktime between '" + SqlQuote(((DataRowView)clbTimeClass.CheckedItems[i])["startcheckin"]) + "' and '" + SqlQuote(((DataRowView)clbTimeClass.CheckedItems[i])["endcheckin"]) + "' or checktime between '" + SqlQuote(((DataRowView)clbTimeClass.CheckedItems[i])["startcheckout"]) + "' and '" + SqlQuote(((DataRowView)clbTimeClass.CheckedItems[i])["endcheckout"]) + "'";
				}
				sqlWhere += ")";
			}

			//选择日期
			string sdate = "";
			// Gathers the Text of every ticked day box as quoted, comma-separated literals, and
			// the trailing comma is cut at 468.
			foreach (object o in this._alcheckbox)
			{
				CheckBox cb = (CheckBox)o;
				if (cb.Checked)
				{
					sdate += "'" + SqlQuote(cb.Text) + "',";
				}
			}
			// Nothing is deleted when no day box is ticked, which includes the case where no grid
			// was generated.
			if (sdate.Length <= 0)
			{
				MessageBox.Show("请选择日期！");
				return;
			}
			sdate = sdate.Remove(sdate.Length - 1, 1);
			sqlWhere += " and checkdate in(" + sdate + ")";

			// The success message appears only when DeleteByCondition returns true.
			if (this._attrecordbi.DeleteByCondition(sqlWhere))
			{
				MessageBox.Show("删除成功！");
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#region 事件响应
		/// <summary>
		/// 当业务组件发生错误时，显示错误信息，错误的提示方式交由UI决定自己实现
		/// </summary>
		private void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
		#endregion


		#endregion

		/// <summary>
		/// Context-menu action for the employee list.
		/// </summary>
		private void miClearSelect_Click(object sender, System.EventArgs e)
		{
			for(int i = 0; i < this.clbEmployee.Items.Count; i++)
			{
				this.clbEmployee.SetItemChecked(i, false);
			}
		}

		private void miSelectAll_Click(object sender, System.EventArgs e)
		{
			for(int i = 0; i < this.clbEmployee.Items.Count; i++)
			{
				this.clbEmployee.SetItemChecked(i, true);
			}
		}

		/// <summary>
		/// Holds the day checkboxes created by btnSelectDate_Click, which Delete, Select All and
		/// Unselect All read.
		/// </summary>
		private System.Collections.ArrayList _alcheckbox = new ArrayList();
		private void btnSelectDate_Click(object sender, System.EventArgs e)
		{
			// Earlier boxes are taken off the form before regenerating, so grids do not pile up.
			foreach (object item in this._alcheckbox)
			{
				CheckBox c = (CheckBox)item;
				this.Controls.Remove(c);
			}
			this._alcheckbox.Clear();

			// Whole days between the pickers. If the end date is before the start, this is
			// negative, the loop never runs and only the start box appears.
			int iTotalDays = ((TimeSpan)(dtpenddate.Value - dtpstartday.Value)).Days;
			// DayOfWeek gives Sunday as 0, so it is remapped to 7. Columns then run Monday through
			// Sunday under label3 to label9, with Monday at x=16 and Sunday at 544.
			int iDayOfWeek = Convert.ToInt32(dtpstartday.Value.DayOfWeek);
			int iLeft = 16, iTop = 256;
			if (iDayOfWeek == 0)
			{
				iLeft = 544;
				iDayOfWeek = 7;
			}
			else
			{
				iLeft += (88*(iDayOfWeek-1));
			}
			CheckBox cb = new CheckBox();
			cb.Location = new Point(iLeft, iTop);
			cb.Size = new Size(88, 24);
			// The first box takes the picker's text, which is already in yyyy-MM-dd format.
			cb.Text = dtpstartday.Text;
			this.Controls.Add(cb);
			this._alcheckbox.Add(cb);
			for (int i = 1; i <= iTotalDays; i++)
			{
				// Slot n = iDayOfWeek+i-1 gives column n%7 and row n/7, 32 pixels apart. For a
				// Wednesday start (3) with i=5, n is 7, so the box goes in column 0 of row 1, at
				// (16, 288).
				iLeft = 16 + ((iDayOfWeek + i - 1) % 7) * 88;
				iTop  = 256 + ((iDayOfWeek + i - 1) / 7) * 32;
				cb = new CheckBox();
				cb.Location = new Point(iLeft, iTop);
				cb.Size = new Size(88, 24);
				cb.Text = dtpstartday.Value.AddDays(i).ToString("yyyy-MM-dd");
				this.Controls.Add(cb);
				this._alcheckbox.Add(cb);
			}
		}

		private void btnSelectAll_Click(object sender, System.EventArgs e)
		{
			foreach (object cb in this._alcheckbox)
			{
				CheckBox c = (CheckBox)cb;
				c.Checked = true;
			}
		}

		private void btnUnselectall_Click(object sender, System.EventArgs e)
		{
			foreach (object cb in this._alcheckbox)
			{
				CheckBox c = (CheckBox)cb;
				c.Checked = false;
			}
		}

		private void btnSelectEmployee_Click(object sender, System.EventArgs e)
		{
			// The Condition limits the picker to employees listed in t_attuserinfo.
			HumanResource.SelectEmployeeForm sef = new HumanResource.SelectEmployeeForm();
			sef.IsSelectAll = false;
			sef.Condition = "(employeeid in (select EMPLOYEEID from t_attuserinfo))";
			sef.ShowDialog();
			if (sef.SelectIDs!=null && sef.SelectIDs.Length > 0)
			{
				string sqlWhere = "employeeid in('" + SqlQuote(sef.SelectIDs[0]) + "'";
				for(int i = 1; i < sef.SelectIDs.Length; i++)
				{
					sqlWhere += ",'" + SqlQuote(sef.SelectIDs[i]) + "'";
				}
				sqlWhere += ")";

				DataView dv = _employeebi.QueryAllByCondition(sqlWhere);
				DataView dvEmployees = (DataView)this.clbEmployee.DataSource;
				// New employees are merged into the current list only when it already has rows and
				// some are checked, and any ID already in the table is skipped. Otherwise the
				// fetched view replaces the list.
				if (dvEmployees != null && dvEmployees.Count > 0 && this.clbEmployee.CheckedItems.Count > 0)
				{
					for (int i = 0; i < dv.Count; i++)
					{
						if (dvEmployees.Table.Select("employeeid='" + SqlQuote(dv[i]["employeeid"]) + "'").Length == 0)
						{
							DataRowView drv = dvEmployees.AddNew();
							drv["employeeid"] = dv[i]["employeeid"];
							drv["employeename"] = dv[i]["employeename"];
							drv.EndEdit();
						}
					}
				}
				else
				{
					this.clbEmployee.DataSource = dv;
					this.clbEmployee.ValueMember = "employeeid";
					this.clbEmployee.DisplayMember = "employeename";
				}
				// After either path, every employee in the list ends up checked.
				this.miSelectAll_Click(null, null);
			}
		}
	}
}
