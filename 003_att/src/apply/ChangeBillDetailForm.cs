/*
 * Shows and edits one shift-change bill: its number, type and reason, the employees it covers, and
 * the time slots that replace their shifts. On Load the form hooks the bill's error event, runs
 * InitControls and then InitValue. InitValue either fills the form from a stored bill or prepares
 * empty views. Saving writes the header, rewrites the bill's employee links from the checked list,
 * and audits the bill at once unless the "调班需要审核" parameter is "是". Slot edits are made on the
 * shared `_dvchangeafter` view and stored straight away. After each change the before-shift grid
 * is rebuilt for the selected employee over the dates in the after-shift grid.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using att.business;
using att.business.bi;
using static att.business.ABOFactory;
using etier.util.system;
using humanresource.business.bi;
using humanresource.business;

namespace att.apply
{
	public class ChangeBillDetailForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.MenuItem miSelectAll;
		private System.Windows.Forms.MenuItem miClearSelect;
		private System.Windows.Forms.CheckedListBox clbEmployee;
		private System.Windows.Forms.Button btnSelectEmployee;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ContextMenu cmSelectAllEmployees;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtreason;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtchangebillno;
		private System.Windows.Forms.Button btnAddTimeClass;
		private System.Windows.Forms.Button btnDeleteTimeClass;
		private etier.windows.ui.eTierCategoryControl typchangetype;
		private etier.windows.ui.janus.JanusDataGrid dgAfterShift;
		private etier.windows.ui.janus.JanusDataGrid dgBeforeShift;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set to true after a successful save, including the save that btnAddTimeClass_Click runs
		/// before adding slots to a new bill.
		/// </summary>
		private bool _bUpdated = false;
		/// <summary>
		/// Holds the current bill; IDValue, Retrieve, Update and Audit all act on this one object.
		/// </summary>
		private AttChangeBillBI _attchangebillbi = BOFactory.GetAttChangeBillBI();
		private ChangeAfterDetailBI _changeafterdetailbi = BOFactory.GetChangeAfterDetailBI();
		private EmployeeShiftBI _employeeshiftbi = BOFactory.GetEmployeeShiftBI();
		private EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
		private AttParamBI _attparambi = BOFactory.GetAttParamBI();
		private AttChangeEmployeeBI _attchangeemployeebi = BOFactory.GetAttChangeEmployeeBI();
		/// <summary>
		/// Working set of after-change detail rows for the bill; it is null until InitValue builds
		/// it, and slot add/remove edits it before UpdateRows stores it.
		/// </summary>
		private DataView _dvchangeafter = null;
		/// <summary>
		/// Default date handed to ChangeBillShiftAddForm; it is only ever set through CurrentDate.
		/// </summary>
		private string _selecteddate = null;

		public ChangeBillDetailForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            this.btnSave = new System.Windows.Forms.Button();
            this.clbEmployee = new System.Windows.Forms.CheckedListBox();
            this.cmSelectAllEmployees = new System.Windows.Forms.ContextMenu();
            this.miSelectAll = new System.Windows.Forms.MenuItem();
            this.miClearSelect = new System.Windows.Forms.MenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.typchangetype = new etier.windows.ui.eTierCategoryControl();
            this.txtchangebillno = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtreason = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnSelectEmployee = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dgAfterShift = new etier.windows.ui.janus.JanusDataGrid();
            this.btnAddTimeClass = new System.Windows.Forms.Button();
            this.btnDeleteTimeClass = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.dgBeforeShift = new etier.windows.ui.janus.JanusDataGrid();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAfterShift)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgBeforeShift)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(704, 472);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(72, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "取消";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.Location = new System.Drawing.Point(624, 472);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(72, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "确定";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // clbEmployee
            // 
            this.clbEmployee.ColumnWidth = 80;
            this.clbEmployee.ContextMenu = this.cmSelectAllEmployees;
            this.clbEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbEmployee.Location = new System.Drawing.Point(3, 17);
            this.clbEmployee.MultiColumn = true;
            this.clbEmployee.Name = "clbEmployee";
            this.clbEmployee.Size = new System.Drawing.Size(202, 420);
            this.clbEmployee.TabIndex = 81;
            this.clbEmployee.SelectedIndexChanged += new System.EventHandler(this.clbEmployee_SelectedIndexChanged);
            // 
            // cmSelectAllEmployees
            // 
            this.cmSelectAllEmployees.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.typchangetype);
            this.groupBox1.Controls.Add(this.txtchangebillno);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtreason);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(232, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(560, 112);
            this.groupBox1.TabIndex = 83;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "调班日期";
            // 
            // typchangetype
            // 
            this.typchangetype.FormHeight = 0;
            this.typchangetype.IsReadonly = false;
            this.typchangetype.IsSort = false;
            this.typchangetype.KindName = null;
            this.typchangetype.Location = new System.Drawing.Point(336, 32);
            this.typchangetype.Name = "typchangetype";
            this.typchangetype.NotIsOnly = false;
            this.typchangetype.Size = new System.Drawing.Size(176, 21);
            this.typchangetype.TabIndex = 115;
            this.typchangetype.TypeName = "";
            // 
            // txtchangebillno
            // 
            this.txtchangebillno.Location = new System.Drawing.Point(104, 32);
            this.txtchangebillno.Name = "txtchangebillno";
            this.txtchangebillno.Size = new System.Drawing.Size(128, 21);
            this.txtchangebillno.TabIndex = 114;
            this.txtchangebillno.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(256, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 23);
            this.label2.TabIndex = 111;
            this.label2.Text = "调班类型";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtreason
            // 
            this.txtreason.Location = new System.Drawing.Point(104, 64);
            this.txtreason.Multiline = true;
            this.txtreason.Name = "txtreason";
            this.txtreason.Size = new System.Drawing.Size(440, 40);
            this.txtreason.TabIndex = 109;
            this.txtreason.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 23);
            this.label1.TabIndex = 92;
            this.label1.Text = "调班原因";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 23);
            this.label3.TabIndex = 91;
            this.label3.Text = "调班单号";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.clbEmployee);
            this.groupBox2.Location = new System.Drawing.Point(16, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(208, 440);
            this.groupBox2.TabIndex = 84;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选择的员工";
            // 
            // btnSelectEmployee
            // 
            this.btnSelectEmployee.Location = new System.Drawing.Point(24, 472);
            this.btnSelectEmployee.Name = "btnSelectEmployee";
            this.btnSelectEmployee.Size = new System.Drawing.Size(96, 23);
            this.btnSelectEmployee.TabIndex = 85;
            this.btnSelectEmployee.Text = "重新选择员工";
            this.btnSelectEmployee.Click += new System.EventHandler(this.btnSelectEmployee_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dgAfterShift);
            this.groupBox3.Location = new System.Drawing.Point(232, 304);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(560, 152);
            this.groupBox3.TabIndex = 104;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "调班后班次";
            // 
            // dgAfterShift
            // 
            this.dgAfterShift.AlternatingColors = true;
            this.dgAfterShift.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgAfterShift.BackColor = System.Drawing.Color.GhostWhite;
            this.dgAfterShift.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.dgAfterShift.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgAfterShift.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgAfterShift.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgAfterShift.FilterText = "";
            this.dgAfterShift.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.dgAfterShift.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgAfterShift.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgAfterShift.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgAfterShift.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgAfterShift.GroupByBoxVisible = false;
            this.dgAfterShift.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgAfterShift.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgAfterShift.HeaderFormatStyle.Font = ((System.Drawing.Font)(new System.Drawing.Font("Tahoma", 8F)));
            this.dgAfterShift.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgAfterShift.IsShowOrder = false;
            this.dgAfterShift.Location = new System.Drawing.Point(3, 17);
            this.dgAfterShift.Name = "dgAfterShift";
            this.dgAfterShift.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.AfterRow;
            this.dgAfterShift.RecordNavigator = true;
            this.dgAfterShift.RecordNavigatorText = "记录:|到";
            this.dgAfterShift.ReportFooter = "";
            this.dgAfterShift.ReportHeader = "";
            this.dgAfterShift.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgAfterShift.SelectionMode = Janus.Windows.GridEX.SelectionMode.SingleSelection;
            this.dgAfterShift.Size = new System.Drawing.Size(554, 132);
            this.dgAfterShift.TabIndex = 109;
            this.dgAfterShift.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            // 
            // btnAddTimeClass
            // 
            this.btnAddTimeClass.Location = new System.Drawing.Point(240, 472);
            this.btnAddTimeClass.Name = "btnAddTimeClass";
            this.btnAddTimeClass.TabIndex = 105;
            this.btnAddTimeClass.Text = "选择时段";
            this.btnAddTimeClass.Click += new System.EventHandler(this.btnAddTimeClass_Click);
            // 
            // btnDeleteTimeClass
            // 
            this.btnDeleteTimeClass.Location = new System.Drawing.Point(328, 472);
            this.btnDeleteTimeClass.Name = "btnDeleteTimeClass";
            this.btnDeleteTimeClass.TabIndex = 106;
            this.btnDeleteTimeClass.Text = "取消时段";
            this.btnDeleteTimeClass.Click += new System.EventHandler(this.btnDeleteTimeClass_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.dgBeforeShift);
            this.groupBox4.Location = new System.Drawing.Point(232, 136);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(560, 160);
            this.groupBox4.TabIndex = 107;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "调班前班次";
            // 
            // dgBeforeShift
            // 
            this.dgBeforeShift.AlternatingColors = true;
            this.dgBeforeShift.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgBeforeShift.BackColor = System.Drawing.Color.GhostWhite;
            this.dgBeforeShift.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.dgBeforeShift.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgBeforeShift.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgBeforeShift.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgBeforeShift.FilterText = "";
            this.dgBeforeShift.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.dgBeforeShift.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgBeforeShift.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgBeforeShift.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgBeforeShift.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgBeforeShift.GroupByBoxVisible = false;
            this.dgBeforeShift.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgBeforeShift.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgBeforeShift.HeaderFormatStyle.Font = ((System.Drawing.Font)(new System.Drawing.Font("Tahoma", 8F)));
            this.dgBeforeShift.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgBeforeShift.IsShowOrder = false;
            this.dgBeforeShift.Location = new System.Drawing.Point(3, 17);
            this.dgBeforeShift.Name = "dgBeforeShift";
            this.dgBeforeShift.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.AfterRow;
            this.dgBeforeShift.RecordNavigator = true;
            this.dgBeforeShift.RecordNavigatorText = "记录:|到";
            this.dgBeforeShift.ReportFooter = "";
            this.dgBeforeShift.ReportHeader = "";
            this.dgBeforeShift.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgBeforeShift.SelectionMode = Janus.Windows.GridEX.SelectionMode.SingleSelection;
            this.dgBeforeShift.Size = new System.Drawing.Size(554, 140);
            this.dgBeforeShift.TabIndex = 109;
            this.dgBeforeShift.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            // 
            // ChangeBillDetailForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(810, 511);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.btnDeleteTimeClass);
            this.Controls.Add(this.btnAddTimeClass);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnSelectEmployee);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeBillDetailForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "员工调班登记";
            this.Load += new System.EventHandler(this.ChangeBillDetailForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgAfterShift)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgBeforeShift)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		#region 属性访问
		/// <summary>
		/// 更新标识，窗体显示前为false，点击保存按钮并成功更新后为true
		/// </summary>
		public bool IsUpdated
		{
			get { return _bUpdated; }
			set { _bUpdated = value; }
		}		

		/// <summary>
		/// 获得或者设置id
		/// </summary>
		public string IDValue
		{
			// Setting this before the form is shown makes Load treat the bill as an existing one
			// and retrieve it.
			get { return _attchangebillbi.IDValue; }
			set { _attchangebillbi.IDValue = value; }
		}

		public string CurrentDate
		{
			set {_selecteddate = value; }
		}

		public string EmployeeIDs
		{
			set
			{
				
				// A null or empty value leaves the employee list as it is.
				if (value != null && value.Length > 0)
				{
					string[] ids = value.Split(',');
					string idlist = "";
					for (int k = 0; k < ids.Length; k++)
					{
						string id = ids[k];
						string trimmed = id.Trim();
						// Only an id wrapped in single quotes is trimmed and unwrapped; others
						// keep their spaces. Example: "'A01',O'B" becomes 'A01','O''B', because
						// every id is requoted with inner quotes doubled.
						if (trimmed.Length >= 2 && trimmed.StartsWith("'") && trimmed.EndsWith("'"))
						{
							id = trimmed.Substring(1, trimmed.Length - 2).Replace("''", "'");
						}
						if (k > 0)
						{
							idlist += ",";
						}
						idlist += "'" + id.Replace("'", "''") + "'";
					}
					
					DataView dv = this._employeebi.QueryAllByCondition("employeeid in(" + idlist + ")");
					clbEmployee.DataSource = dv;
					clbEmployee.ValueMember = "employeeid";
					clbEmployee.DisplayMember = "employeename";
				}
			}
		}
		#endregion

		#region 私有成员函数
		/// <summary>
		/// 初始化窗体控件
		/// </summary>
		private void InitControls()
		{
			//如果IDValue为空，默认全选
			if (IDValue == null || IDValue.Length == 0)
			{
				
				//如果不存在，先选择员工
				if (clbEmployee.Items.Count==0)
				{
					// For a new bill with no preset employees the picker opens at once; otherwise
					// every listed employee is checked.
					btnSelectEmployee_Click(null,null);
				}
				else
				{
					//全选
					miSelectAll_Click(null,null);
				}
			}

			//调班类型
			typchangetype.KindName = "调班类型";

		}

		/// <summary>
		/// 保存数据
		/// </summary>
		private bool SaveValue()
		{
			//调班单号
			this._attchangebillbi.CHANGEBILLNO = this.txtchangebillno.Text;
			//调班类型
			this._attchangebillbi.CHANGETYPE = this.typchangetype.TypeName;
			//调班原因
			this._attchangebillbi.REASON = this.txtreason.Text;

			// If Update fails, nothing else is written and false is returned; the error text
			// arrives through OnFireBusinessError.
			if (_attchangebillbi.Update())
			{
				// Links are replaced wholesale: all rows for the bill are deleted, then one row is
				// inserted per checked employee. The "1=2" query yields an empty view with the
				// table's columns to add to.
				_attchangeemployeebi.DeleteByCondition("attchangebillid=" + this.IDValue);
				DataView changeEmployee = _attchangeemployeebi.QueryByCondition("1=2");

				for(int k=0;k<this.clbEmployee.CheckedItems.Count;k++)
				{
					DataRowView drv = changeEmployee.AddNew();
				
					drv["attchangebillid"] = this.IDValue;

					// Checked items are DataRowView because the list is always bound to a
					// DataView.
					drv["employeeid"] = ((DataRowView)this.clbEmployee.CheckedItems[k])["employeeid"];

					drv.EndEdit();
				}

				_attchangeemployeebi.InsertRows(changeEmployee);

				//是否需要审核
				string needaudit = _attparambi.QueryValueByName("调班需要审核");
				// Any value other than exactly "是", including null, audits the bill immediately as
				// the logged-in user.
				if(needaudit != "是")
				{
					_attchangebillbi.Audit(AppGlobalParams.loginBI.Username);
				}

				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 根据主键在界面上显示其内容
		/// </summary>
		/// <param name="idvalue">主键</param>
		private void InitValue(string idvalue)
		{
			if (idvalue != null && idvalue.Length != 0)
			{
				this._attchangebillbi.IDValue = idvalue;

				// If Retrieve fails, the form stays blank and the grids keep no data source.
				if (this._attchangebillbi.Retrieve())
				{
					DataView dvChangeEmployee = this._attchangeemployeebi.QueryByCondition("attchangebillid=" + this._attchangebillbi.IDValue + "");
					//显示员工
					clbEmployee.DataSource = dvChangeEmployee;
					clbEmployee.ValueMember = "employeeid";
					clbEmployee.DisplayMember = "employeename";
					//全选
					miSelectAll_Click(null,null);

					//调班单号
					txtchangebillno.Text = this._attchangebillbi.CHANGEBILLNO;
					//调班原因
					txtreason.Text = this._attchangebillbi.REASON;
					
					//调班类型
					typchangetype.TypeName = this._attchangebillbi.CHANGETYPE;

					dgAfterShift.DataSource = _changeafterdetailbi.QueryShiftDetailByChangeBillID(idvalue);
					dgAfterShift.RetrieveStructure();
				
					// The grid shows a display query, while edits go through this separately
					// loaded view of raw detail rows.
					_dvchangeafter = this._changeafterdetailbi.QueryByCondition("attchangebillid=" + idvalue);
				
				
					clbEmployee_SelectedIndexChanged(null,null);
	
					// An audited bill is read-only here: every editing button, Save included, is
					// disabled, so only Cancel is left.
					if (this._attchangebillbi.STATUS == "已审核")
					{
						this.btnAddTimeClass.Enabled = false;
						this.btnDeleteTimeClass.Enabled = false;
						this.btnSelectEmployee.Enabled = false;
						this.btnSave.Enabled = false;
					}
				}
			}
			else
			{
				// New bill: empty grid structure, an empty working view, and a 14-digit timestamp
				// as the default bill number.
				dgAfterShift.DataSource = _changeafterdetailbi.QueryShiftDetailByChangeBillID(null);
				dgAfterShift.RetrieveStructure();
				this._dvchangeafter = this._changeafterdetailbi.QueryByCondition("1=2");

				this.txtchangebillno.Text = System.DateTime.Now.ToString("yyyyMMddHHmmss");
	
			}
		}

		/// <summary>
		/// 验证窗体数据
		/// </summary>
		private bool ValidateValues()
		{
			//获取选择的员工
			if (clbEmployee.CheckedItems.Count<=0)
			{
				MessageBox.Show("请选择员工！","提示");
				return false;
			}
			return true;
		}
		#endregion

		#region 事件响应
		//加载
		private void ChangeBillDetailForm_Load(object sender, System.EventArgs e)
		{
			this._attchangebillbi.FireBusinessError += new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
			_bUpdated = false;
			InitControls();
			// Runs after InitControls, so an existing bill's employees replace whatever
			// InitControls bound or checked.
			InitValue(this._attchangebillbi.IDValue);
		}

		//单击保存按钮
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (ValidateValues())
			{
				if (SaveValue())
				{
					_bUpdated = true;
					// The caller can read IsUpdated after the dialog closes to decide whether to
					// refresh.
					this.Close();
				}			
			}
		}

		//单击返回按钮
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 处理业务层的错误
		/// </summary>
		/// <param name="sender">事件激发者</param>
		/// <param name="e">事件参数</param>
		private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show(e.ErrMsg,e.OperateInfo,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
		}

		//编辑菜单全不选
		private void miClearSelect_Click(object sender, System.EventArgs e)
		{
			for(int k=0;k<this.clbEmployee.Items.Count;k++)
			{
				this.clbEmployee.SetItemChecked(k,false);
			}
		}
		
		//编辑菜单全选
		private void miSelectAll_Click(object sender, System.EventArgs e)
		{
			for(int k=0;k<this.clbEmployee.Items.Count;k++)
			{
				this.clbEmployee.SetItemChecked(k,true);
			}
		}

		//选择员工
		private void btnSelectEmployee_Click(object sender, System.EventArgs e)
		{
			HumanResource.SelectEmployeeForm sef = new HumanResource.SelectEmployeeForm();
			sef.IsSelectAll = false;
			// The picker only offers employees that have a row in t_attuserinfo.
			sef.Condition = "(employeeid in (select EMPLOYEEID from t_attuserinfo))";
			sef.ShowDialog();
			
			if(sef.SelectIDs != null && sef.SelectIDs.Length > 0)
			{
				string wherecondition = "employeeid in('" + sef.SelectIDs[0].Replace("'","''") + "'";
				for(int k=1;k<sef.SelectIDs.Length;k++)
				{
					wherecondition += ",'" + sef.SelectIDs[k].Replace("'","''") + "'";
				}
				wherecondition += ")";

				DataView selectEmployee = this._employeebi.QueryAllByCondition(wherecondition);
				//已经在当中的员工
				DataView curEmployee = (DataView)this.clbEmployee.DataSource;

				// Merging happens only when the list has rows and at least one is checked;
				// otherwise the list is replaced by the new selection. New ids are appended only
				// when absent from the bound table.
				if(curEmployee != null && curEmployee.Count > 0 && this.clbEmployee.CheckedItems.Count > 0)
				{
					for(int k=0;k<selectEmployee.Count;k++)
					{
						//不存在则添加
						if(curEmployee.Table.Select("employeeid='" + selectEmployee[k]["employeeid"] + "'").Length == 0)
						{
							DataRowView drv = curEmployee.AddNew();
				
							drv["employeeid"] = selectEmployee[k]["employeeid"];
							
							drv["employeename"] = selectEmployee[k]["employeename"];

							drv.EndEdit();
						}
					}
				}
				else
				{
                    clbEmployee.DataSource = selectEmployee;
					clbEmployee.ValueMember = "employeeid";
					clbEmployee.DisplayMember = "employeename";
				}
			
				//全选
				miSelectAll_Click(null,null);
			}
		}

		//选择调班时间
		private void btnAddTimeClass_Click(object sender, System.EventArgs e)
		{
			// Detail rows carry attchangebillid, so a new bill is validated and saved first; if
			// that fails, no slot dialog opens.
			if(IDValue == null || IDValue.Length == 0)
			{
				if(ValidateValues() && SaveValue())
				{
					_bUpdated = true;
				}
				else
				{
					return;
				}
			}
			ChangeBillShiftAddForm cbsaf = new ChangeBillShiftAddForm();
			cbsaf.SelectedDate = _selecteddate;
			if(cbsaf.ShowDialog() == DialogResult.OK)
			{
				string date = cbsaf.SelectedDate;
				DataView dvTimeClass = cbsaf.SelectedTimeClass;
				
				// Limits the overlap check and the day-off deletion below to rows on the chosen
				// date.
				_dvchangeafter.RowFilter="startdate='" + cbsaf.SelectedDate + "'";
			
				ArrayList invalite = new ArrayList();
				if(dvTimeClass != null)
				{
					for(int k=0;k<dvTimeClass.Count;k++)
					{
						string stime = dvTimeClass[k]["checkintime"].ToString();
						string etime = dvTimeClass[k]["checkouttime"].ToString();
						int tag = 0;
						// Times are compared as strings, so they must share one fixed-width
						// format. Example: new 14:00–18:00 against existing 08:00–12:00 passes,
						// because "14:00" > "12:00". Any existing overnight slot (checkout ≤
						// checkin) rejects every new slot starting at or after its start.
						for(;tag<_dvchangeafter.Count;tag++)
						{
							string beforestime = _dvchangeafter[tag]["checkintime"].ToString();
							string beforeetime = _dvchangeafter[tag]["checkouttime"].ToString();
							//没有重叠
							if(stime.CompareTo(beforestime) < 0)
							{
								if(etime.CompareTo(beforestime) < 0)
								{
									continue;
								}
								else
								{
									//重叠，不能选择
									invalite.Add(date + "不能添加时段" + dvTimeClass[k]["显示内容"]);
									// -1 marks a rejected slot; a loop that finishes without a
									// break leaves tag equal to Count, so the slot is added.
									tag = -1;
									break;
								}
							}
							else
							{
								//重叠，不能选择
								if(stime.CompareTo(beforeetime) <= 0 || beforeetime.CompareTo(beforestime) <= 0)
								{
									invalite.Add(date + "不能添加时段" + dvTimeClass[k]["显示内容"]);
									tag = -1;
									break;
								}
							}
						}

						if(tag!=-1)
						{
							DataRowView drv = _dvchangeafter.AddNew();
						
							drv["attclassid"] = dvTimeClass[k]["attclassid"];

							drv["countovertime"] = dvTimeClass[k]["countovertime"];

							drv["startdate"] = date;

							// A check-in later than check-out means an overnight slot, so its end
							// date is the next day.
							if(stime.CompareTo(etime) > 0)
							{
								drv["enddate"] = System.DateTime.Parse(date).AddDays(1).ToString("yyyy-MM-dd");
							}
							else
							{
								drv["enddate"] = date;
							}

							drv["checkintime"] = stime;
							
							drv["checkouttime"] = etime;

							drv.EndEdit();
						}
					}
				}
				else
				{
					//全天不上班，删除以前时段
					for(int k=_dvchangeafter.Count-1;k>=0;k--)
					{
						_dvchangeafter.Delete(k);
					}
					DataRowView drv = _dvchangeafter.AddNew();
						
					drv["attclassid"] = -1;

					drv["startdate"] = date;

					drv["enddate"] = date;
				
					drv.EndEdit();
				}

				// The filter is cleared so every row, not just that date's, gets the bill id and
				// is saved.
				_dvchangeafter.RowFilter = null;

				if(invalite.Count > 0)
				{
					string info = "";
					for(int k=0;k<invalite.Count;k++)
					{
						info += invalite[k].ToString() + ",";
					}
					MessageBox.Show(info);
				}

				for(int k=0;k<_dvchangeafter.Count;k++)
				{
					_dvchangeafter[k]["attchangebillid"] = IDValue;
				}
				if(_changeafterdetailbi.UpdateRows(_dvchangeafter))
				{
					dgAfterShift.DataSource = _changeafterdetailbi.QueryShiftDetailByChangeBillID(IDValue);
					dgAfterShift.RetrieveStructure();
					clbEmployee_SelectedIndexChanged(null,null);
				}
			}
	
		}

		//取消时段
		private void btnDeleteTimeClass_Click(object sender, System.EventArgs e)
		{
			if(dgAfterShift.DataSource != null && dgAfterShift.Row >=0)
			{
				// The selected row's "名称" value is matched against startdate, so every slot on
				// that date is removed together.
				string info = dgAfterShift.GetValue("名称").ToString();
				for(int k=_dvchangeafter.Count-1;k>=0;k--)
				{
					if(info.CompareTo(_dvchangeafter[k]["startdate"])==0)
					{
						_dvchangeafter.Delete(k);
					}
				}

				if(_changeafterdetailbi.UpdateRows(_dvchangeafter))
				{
					dgAfterShift.DataSource = _changeafterdetailbi.QueryShiftDetailByChangeBillID(IDValue);
					dgAfterShift.RetrieveStructure();
					clbEmployee_SelectedIndexChanged(null,null);
				}
			}
		}

		//选择员工时变刷新调班前班次
		private void clbEmployee_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Rebuilt only when an employee is selected and the after grid has rows; the dates
			// come from each after row's "名称" cell.
			if((clbEmployee.SelectedValue!=null) && ((Janus.Windows.GridEX.GridEX)dgAfterShift).RowCount > 0)
			{
				string[] dates = new string[((Janus.Windows.GridEX.GridEX)dgAfterShift).RowCount];

				for(int k=0;k<((Janus.Windows.GridEX.GridEX)dgAfterShift).RowCount;k++)
				{
					dates[k] = ((Janus.Windows.GridEX.GridEX)dgAfterShift).GetRow(k).Cells["名称"].Value.ToString();
				}
				dgBeforeShift.DataSource = _employeeshiftbi.QueryEmployeeShiftDetail(dates,clbEmployee.SelectedValue.ToString());
				dgBeforeShift.RetrieveStructure();
			}
			else
			{
				dgBeforeShift.DataSource = null;
			}
		}
		#endregion
	}
}
