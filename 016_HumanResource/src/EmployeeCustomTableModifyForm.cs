/*
 * A dialog that edits employee custom-table values, or adds one set of values for several checked
 * employees. On Load it subscribes to business-error events from both business objects. It then
 * runs InitControls, which can open the employee picker when IDValue is empty, and InitValue,
 * which binds the grid and sets column editors from the table structure. Whether Save inserts or
 * updates is decided by btnSelectEmployee.Enabled, which InitValue turns off when IDValue is set.
 * Save needs at least one checked employee; on success it sets IsUpdated and closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using etier.util;
using etier.business;
using etier.business.common;
using etier.windows.ui;

using static humanresource.business.ABusinessFactory;
using humanresource.business.bi;

namespace HumanResource
{
	/// <summary>
	/// EmployeeCustomTableModifyForm 的摘要说明。
	/// </summary>
	public class EmployeeCustomTableModifyForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox2;
		private etier.windows.ui.janus.JanusDataGrid dgCustomeColumn;
		private System.Windows.Forms.Button btnSelectEmployee;
		private System.Windows.Forms.GroupBox gbEmployee;
		private System.Windows.Forms.CheckedListBox clbEmployee;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.ContextMenu cmSelectAllEmployees;
		private System.Windows.Forms.MenuItem miSelectAll;
		private System.Windows.Forms.MenuItem miClearSelect;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set true only after SaveValue succeeds, and reset to false on each Load, so callers can
		/// read IsUpdated after the dialog closes to know whether data changed.
		/// </summary>
		private bool _bUpdated = false;
		/// <summary>
		/// Null or empty means new-entry mode. A non-empty value means edit mode, where the
		/// employee list is fixed to the record's employee and the picker is disabled.
		/// </summary>
		private string _idvalue = null; 
	
		private humanresource.business.bi.EmployeeBI _employeeBI = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
		private humanresource.business.bi.EmployeeCustomTableBI _custBI = humanresource.business.ABusinessFactory.BusinessFactory.CreateEmployeeCustomTableBI();


		public EmployeeCustomTableModifyForm()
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
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.dgCustomeColumn = new etier.windows.ui.janus.JanusDataGrid();
			this.btnSelectEmployee = new System.Windows.Forms.Button();
			this.gbEmployee = new System.Windows.Forms.GroupBox();
			this.clbEmployee = new System.Windows.Forms.CheckedListBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.cmSelectAllEmployees = new System.Windows.Forms.ContextMenu();
			this.miSelectAll = new System.Windows.Forms.MenuItem();
			this.miClearSelect = new System.Windows.Forms.MenuItem();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgCustomeColumn)).BeginInit();
			this.gbEmployee.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.dgCustomeColumn);
			this.groupBox2.Location = new System.Drawing.Point(216, 16);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(288, 408);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "自定义信息";
			// 
			// dgCustomeColumn
			// 
			this.dgCustomeColumn.AlternatingColors = true;
			this.dgCustomeColumn.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgCustomeColumn.BackColor = System.Drawing.Color.GhostWhite;
			this.dgCustomeColumn.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
			this.dgCustomeColumn.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgCustomeColumn.CardWidth = 256;
			this.dgCustomeColumn.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgCustomeColumn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgCustomeColumn.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.None;
			this.dgCustomeColumn.FilterText = "";
			this.dgCustomeColumn.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgCustomeColumn.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgCustomeColumn.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgCustomeColumn.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgCustomeColumn.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgCustomeColumn.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgCustomeColumn.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgCustomeColumn.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgCustomeColumn.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgCustomeColumn.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgCustomeColumn.IsShowOrder = false;
			this.dgCustomeColumn.Location = new System.Drawing.Point(3, 17);
			this.dgCustomeColumn.Name = "dgCustomeColumn";
			this.dgCustomeColumn.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgCustomeColumn.RecordNavigator = true;
			this.dgCustomeColumn.RecordNavigatorText = "记录:|到";
			this.dgCustomeColumn.ReportFooter = "";
			this.dgCustomeColumn.ReportHeader = "";
			this.dgCustomeColumn.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgCustomeColumn.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgCustomeColumn.Size = new System.Drawing.Size(282, 388);
			this.dgCustomeColumn.TabIndex = 2;
			this.dgCustomeColumn.TabKeyBehavior = Janus.Windows.GridEX.TabKeyBehavior.NextCell;
			this.dgCustomeColumn.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgCustomeColumn.View = Janus.Windows.GridEX.View.GroupByBox;
			// 
			// btnSelectEmployee
			// 
			this.btnSelectEmployee.Location = new System.Drawing.Point(16, 440);
			this.btnSelectEmployee.Name = "btnSelectEmployee";
			this.btnSelectEmployee.Size = new System.Drawing.Size(96, 23);
			this.btnSelectEmployee.TabIndex = 87;
			this.btnSelectEmployee.Text = "重新选择员工";
			this.btnSelectEmployee.Click += new System.EventHandler(this.btnSelectEmployee_Click);
			// 
			// gbEmployee
			// 
			this.gbEmployee.Controls.Add(this.clbEmployee);
			this.gbEmployee.Location = new System.Drawing.Point(16, 16);
			this.gbEmployee.Name = "gbEmployee";
			this.gbEmployee.Size = new System.Drawing.Size(192, 408);
			this.gbEmployee.TabIndex = 86;
			this.gbEmployee.TabStop = false;
			this.gbEmployee.Text = "选择的员工";
			// 
			// clbEmployee
			// 
			this.clbEmployee.ColumnWidth = 80;
			this.clbEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbEmployee.Location = new System.Drawing.Point(3, 17);
			this.clbEmployee.MultiColumn = true;
			this.clbEmployee.Name = "clbEmployee";
			this.clbEmployee.Size = new System.Drawing.Size(186, 388);
			this.clbEmployee.TabIndex = 81;
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(424, 440);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 23);
			this.btnClose.TabIndex = 89;
			this.btnClose.Text = "取消";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.SystemColors.Control;
			this.btnSave.Location = new System.Drawing.Point(344, 440);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(72, 23);
			this.btnSave.TabIndex = 88;
			this.btnSave.Text = "确定";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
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
			// EmployeeCustomTableModifyForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(522, 479);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnSelectEmployee);
			this.Controls.Add(this.gbEmployee);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EmployeeCustomTableModifyForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "详细信息";
			this.Load += new System.EventHandler(this.EmployeeCustomTableModifyForm_Load);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgCustomeColumn)).EndInit();
			this.gbEmployee.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Data

		public bool IsUpdated
		{
			get{ return _bUpdated; }
			set{ _bUpdated = value;}
		}
		public string IDValue
		{
			get{ return _idvalue;}
			set{ _idvalue = value;}
		}

		/// <summary>
		/// Write-only. It must be set before the form loads, because Load subscribes to, and
		/// InitValue reads from, whichever instance _custBI holds at that time.
		/// </summary>
		public humanresource.business.bi.EmployeeCustomTableBI EmployeeCustomTableBI
		{
			set{ _custBI = value;}
		}

		#endregion

		#region 私有函数

		/// <summary>
		/// 保存自定义信息
		/// </summary>
		/// <returns></returns>
		private bool SaveValue()
		{
			// The cast relies on InitValue having bound a DataView.
			DataView source = (DataView)dgCustomeColumn.DataSource;
			if(source != null)
			{
				// The Enabled state of the picker button doubles as the mode flag: enabled means
				// insert mode, disabled means edit mode.
				if (this.btnSelectEmployee.Enabled)
				{
					foreach (
						DataRowView dataRowView in this.clbEmployee.CheckedItems)
					{
						// Insert mode reuses row 0 for every checked employee. It clears the first
						// column and writes that employee's id, commits the edit, then passes the
						// whole view to InsertRows. With three employees checked, InsertRows runs
						// three times on the same row. The first failure returns false, and
						// earlier inserts are not undone.
						source[0][0] = System.DBNull.Value;
						source[0]["employeeid"] = dataRowView["employeeid"].ToString();
						source[0].EndEdit();
						if(!_custBI.InsertRows(source))
							return false;
					}
					return true;
				}
				else
				{
					// Edit mode hands the bound view, with any grid edits, to UpdateValue.
					return _custBI.UpdateValue(source);
				}
			}
			// With no bound view the save reports failure, so btnSave_Click keeps the form open.
			return false;
		}

		/// <summary>
		/// 转义条件中的单引号
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string QuoteValue(object value)
		{
			// Doubles each single quote for use inside a quoted filter literal, e.g. a'b becomes
			// a''b. Null yields an empty string.
			return value == null ? "" : value.ToString().Replace("'", "''");
		}

		/// <summary>
		/// 初始化值
		/// </summary>
		/// <param name="idvalue"></param>
		private void InitValue(string idvalue)
		{
			DataView dv = _custBI.GetTableValue(idvalue);
			// Blocking grid adds and deletes keeps the rows returned by GetTableValue, which
			// SaveValue needs because it writes into row 0.
			dv.AllowDelete = false;
			dv.AllowNew = false;
            dgCustomeColumn.DataSource = dv;

			// Columns exist only after RetrieveStructure, so it must follow the DataSource
			// assignment and precede any column access. The first two columns are then hidden.
			dgCustomeColumn.RetrieveStructure();
			dgCustomeColumn.RootTable.Columns[0].Visible = false;
			dgCustomeColumn.RootTable.Columns[1].Visible = false;

			//设置日期类型与小类类型的控制
			DataView tbStructure = _custBI.GatTableStructure();
			// Each structure row names a grid column by dbcolumnname, so that column must exist in
			// the view. Date columns get a calendar editor. Number columns default to 0 with no
			// format.
			for(int i = 0; i< tbStructure.Count; i++)
			{
				if(tbStructure[i]["datatype"].ToString() == "日期类型")
				{
					this.dgCustomeColumn.RootTable.Columns[tbStructure[i]["dbcolumnname"].ToString()].EditType = Janus.Windows.GridEX.EditType.Calendar;
					this.dgCustomeColumn.RootTable.Columns[tbStructure[i]["dbcolumnname"].ToString()].EditTarget = Janus.Windows.GridEX.EditTarget.Value;
				}
				else if(tbStructure[i]["datatype"].ToString() == "小类类型")
				{
					// The drop-down items come from the type BI, queried by the column's
					// chinesename, and each item uses typename as both value and text.
					this.dgCustomeColumn.RootTable.Columns[tbStructure[i]["dbcolumnname"].ToString()].EditType = Janus.Windows.GridEX.EditType.DropDownList;
					this.dgCustomeColumn.RootTable.Columns[tbStructure[i]["dbcolumnname"].ToString()].HasValueList = true;
					Janus.Windows.GridEX.GridEXValueListItemCollection valueList = this.dgCustomeColumn.RootTable.Columns[tbStructure[i]["dbcolumnname"].ToString()].ValueList;

					// Clearing first avoids duplicate items if the list was already filled.
					if (valueList.Count > 0)
						valueList.Clear();

					DataView dvType = etier.business.ABusinessFactory.BusinessFactory.CreateTypeBI().QueryByKindName(tbStructure[i]["chinesename"].ToString());
					for(int j = 0; j < dvType.Count; j ++)
					{
						valueList.Add(new Janus.Windows.GridEX.GridEXValueListItem(dvType[j]["typename"], dvType[j]["typename"].ToString()));
					}
				}
				else if(tbStructure[i]["datatype"].ToString() == "数字类型")
				{
					this.dgCustomeColumn.RootTable.Columns[tbStructure[i]["dbcolumnname"].ToString()].DefaultValue = 0;
					this.dgCustomeColumn.RootTable.Columns[tbStructure[i]["dbcolumnname"].ToString()].FormatString = "";
				}
			}

			if (_idvalue != null && _idvalue.Length >0)
			{
                // In edit mode the employee id is read from row 0 of the bound view. The checklist
                // is rebound to that one employee and checked, so ValidateValues passes, and then
                // locked. The grid keeps its own view, since only the local variable is
                // reassigned.
                dv = _employeeBI.QuerySimpleByCondition("employeeid ='" + QuoteValue(dv[0]["employeeid"]) + "'");
				this.clbEmployee.DataSource = dv;
				this.clbEmployee.ValueMember="employeeid";
				this.clbEmployee.DisplayMember = "employeename";
				this.miSelectAll_Click(null,null);

				this.clbEmployee.Enabled = false;
				this.btnSelectEmployee.Enabled = false;
			}
		}
		



		/// <summary>
		/// 初始化界面，按钮可见性
		/// </summary>
		private void InitControls()
		{
			// Runs before InitValue, so in new-entry mode the picker opens before the grid is
			// bound. If items are already listed, they are all checked instead.
			if (_idvalue == null || _idvalue.Length == 0)
			{
				if(this.clbEmployee.Items.Count == 0)
				{
					btnSelectEmployee_Click(null,null);
				}
				else
					this.miSelectAll_Click(null,null);
			}
		}

		/// <summary>
		/// 验证用户输入值是否有效
		/// </summary>
		/// <returns></returns>
		private bool ValidateValues()
		{
			// Also applies in edit mode, where InitValue has pre-checked the single employee.
			if(this.clbEmployee.CheckedItems.Count <= 0)
			{
				MessageBox.Show("请选择员工！","提示");
				return false;
			}
			return true;
		}
		#region 事件 Load , OnFireBusinessError
		/// <summary>
		/// Load 事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EmployeeCustomTableModifyForm_Load(object sender, EventArgs e)
		{
			// Both handlers are added on each Load, and business errors surface through
			// OnFireBusinessError as message boxes.
			_custBI.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
			_employeeBI.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);


			_bUpdated = false;
			InitControls();
			InitValue(_idvalue);
		}
		/// <summary>
		/// 当BI层出现运行错误时，会发生此事件，显示错误信息
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		#endregion

		#region 事件 btnSave_Click , btnClose_Click
		/// <summary>
		/// 保存事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSave_Click(object sender, EventArgs e)
		{
			if(ValidateValues())
			{
				if (SaveValue())
				{
					// If SaveValue fails, the form stays open and IsUpdated stays false.
					_bUpdated = true;
					this.Close();
				}
			}
		}

		/// <summary>
		/// 关闭按钮事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		#endregion

		#region 事件 btnSelectEmployee_Click,miClearSelect_Click,miSelectAll_Click
		/// <summary>
		/// 重新选择员工
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSelectEmployee_Click(object sender, System.EventArgs e)
		{
			SelectEmployeeForm selForm = new SelectEmployeeForm();
			selForm.ShowDialog();
			if(selForm.SelectIDs != null && selForm.SelectIDs.Length >0)
			{
				// Builds an IN filter from the picked ids, e.g. A and B give employeeid
				// in('A','B'). If the picker returns no ids, the current list is left unchanged.
				string strFilter="employeeid in('"+QuoteValue(selForm.SelectIDs[0])+"'";
				for(int i = 1;i< selForm.SelectIDs.Length;i++)
				{
					strFilter+=",'"+QuoteValue(selForm.SelectIDs[i])+"'";
				}
				strFilter+=")";

				DataView dv = _employeeBI.QueryAllByCondition(strFilter);
				this.clbEmployee.DataSource = dv;
				this.clbEmployee.ValueMember="employeeid";
				this.clbEmployee.DisplayMember = "employeename";
				this.miSelectAll_Click(null,null);
			}
		}

		/// <summary>
		/// 全不选
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miClearSelect_Click(object sender, System.EventArgs e)
		{
			// Unchecks every listed employee. After this, Save is rejected by ValidateValues until
			// something is checked again.
			for (int i = 0; i < this.clbEmployee.Items.Count; i++)
			{
				this.clbEmployee.SetItemChecked(i, false);
			}
		}
		
		/// <summary>
		/// 全选
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miSelectAll_Click(object sender, System.EventArgs e)
		{
			// Checks every listed employee. It is also called directly after each rebinding of the
			// checklist.
			for (int i = 0; i < this.clbEmployee.Items.Count; i++)
			{
				this.clbEmployee.SetItemChecked(i, true);
			}
		}
		#endregion

		#endregion
	}

}
