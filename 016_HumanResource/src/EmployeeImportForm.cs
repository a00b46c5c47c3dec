/*
 * A dialog that imports employee rows from one sheet of an Excel file into the employee tables.
 * Choosing a file fills the sheet list, and choosing a sheet builds a mapping grid that pairs each
 * Excel column with a system field from a drop-down. That drop-down lists the fixed employee
 * fields plus the custom columns. Import selects the mapped columns and renames them to system
 * field names. It then resolves or creates departments, optionally creates positions and fills
 * birthplace, birthday and sex from ID card numbers, drops rows whose ID card number already
 * exists, and inserts the rest into the employee and custom-column tables.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using HumanResource.common;
using etier.business.util;
using etier.windows.ui;
using etier.db;
using etier.report;
using etier.business.common;

namespace HumanResource
{
	public class EmployeeImportForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnImportInsert;
		private System.Windows.Forms.Panel panel1;
		private common.PrivilegeDeptTreeView tvDept;
		/// <summary>
		/// Department view bound to the tree; InitDeptTree replaces it with a fresh query each time
		/// it runs.
		/// </summary>
		private System.Data.DataView _deptDV;
		/// <summary>
		/// Mapping grid rows: column 0 is the Excel header, column 1 the chosen system field (an
		/// empty string means the column is not imported), column 2 the hidden data type. It stays
		/// null until a sheet is loaded, so Import before that fails inside its query step and
		/// reports the error there.
		/// </summary>
		private System.Data.DataView _importFieldDV = null;
		/// <summary>
		/// Drop-down source of system fields: Chinese display name and English field name.
		/// </summary>
		private System.Data.DataView _dbFieldDV = null;
		/// <summary>
		/// Set to true only after the employee insert succeeds; exposed through IsImported.
		/// </summary>
		private bool bImported = false;

		/// <summary>
		/// These business objects keep the last inserted or retrieved record in their properties
		/// (DEPTID, IDValue, KINDID and so on), and Import reads those right after calling AddDept
		/// or Insert.
		/// </summary>
		private etier.business.bi.DepartmentBI _departmentBI = humanresource.business.ABusinessFactory.BusinessFactory.DepartmentBI;
		private etier.business.bi.ParentDeptsBI _parentdeptsBI = etier.business.ABusinessFactory.BusinessFactory.CreateParentDeptsBI();
		private etier.business.bi.IDCardParserBI _idcardparserBI = humanresource.business.ABusinessFactory.BusinessFactory.IDCardParserBI;
		private humanresource.business.bi.EmployeeBI _employeeBI = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
		private humanresource.business.bi.CustomerColumnBI _custBI = humanresource.business.ABusinessFactory.BusinessFactory.CreateEmployeeCustomerColumnBI();
		private humanresource.business.bi.PrivilegeBI _privilegebi = humanresource.business.ABusinessFactory.BusinessFactory.CreatePrivilegeBI();
		private humanresource.business.bi.DeptPositionBI _deptpositionbi = humanresource.business.ABusinessFactory.BusinessFactory.DeptPositionBI;
		private etier.business.bi.TypeBI _typebi = etier.business.ABusinessFactory.BusinessFactory.CreateTypeBI();
		private etier.business.bi.KindBI _kindbi = etier.business.ABusinessFactory.BusinessFactory.CreateKindBI();
		private System.Windows.Forms.ComboBox cmbTableName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Splitter splitter1;
		private etier.windows.ui.janus.JanusDataGrid dgMain;

		private string dbtablename = string.Empty;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chbAutoDept;
		private System.Windows.Forms.CheckBox chbAutoBirthPlace;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.CheckBox chbSex;
		private System.Windows.Forms.Button btnConfigColumn;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.TextBox txtReportPath;
		private System.Windows.Forms.Button btnExcelStyle;
		private System.Windows.Forms.CheckBox chbMultidept;
		private System.Windows.Forms.CheckBox chbGeneratePosition;
		private System.Windows.Forms.CheckBox chbAutoBirthday;

		/// <summary>
		/// Business errors from the department, employee and custom-column objects are shown
		/// through OnFireBusinessError.
		/// </summary>
		public EmployeeImportForm()
		{
			InitializeComponent();
			_departmentBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
			_employeeBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
			_custBI.FireBusinessError +=new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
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
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.btnImportInsert = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tvDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
			this.cmbTableName = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnExcelStyle = new System.Windows.Forms.Button();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.txtReportPath = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnConfigColumn = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chbMultidept = new System.Windows.Forms.CheckBox();
			this.chbSex = new System.Windows.Forms.CheckBox();
			this.chbAutoBirthday = new System.Windows.Forms.CheckBox();
			this.chbAutoBirthPlace = new System.Windows.Forms.CheckBox();
			this.chbAutoDept = new System.Windows.Forms.CheckBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.chbGeneratePosition = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.SuspendLayout();
			// 
			// btnImportInsert
			// 
			this.btnImportInsert.BackColor = System.Drawing.SystemColors.Control;
			this.btnImportInsert.Location = new System.Drawing.Point(280, 48);
			this.btnImportInsert.Name = "btnImportInsert";
			this.btnImportInsert.Size = new System.Drawing.Size(72, 23);
			this.btnImportInsert.TabIndex = 14;
			this.btnImportInsert.Text = "导入";
			this.btnImportInsert.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tvDept);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(224, 559);
			this.panel1.TabIndex = 15;
			// 
			// tvDept
			// 
			this.tvDept.AccessFieldName = null;
			this.tvDept.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tvDept.CheckBoxes = true;
			this.tvDept.DataSource = null;
			this.tvDept.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvDept.HasSetRootID = false;
			this.tvDept.HideSelection = false;
			this.tvDept.IDFieldName = "deptid";
			this.tvDept.IsChecking = false;
			this.tvDept.IsInitializing = false;
			this.tvDept.Location = new System.Drawing.Point(0, 0);
			this.tvDept.Name = "tvDept";
			this.tvDept.OrderFieldName = "ordernumber";
			this.tvDept.ParentFieldName = "parentdeptid";
			this.tvDept.SingleChecked = true;
			this.tvDept.RoleID = null;
			this.tvDept.RootID = "1";
			this.tvDept.RootImageIndex = 0;
			this.tvDept.SelectedID = null;
			this.tvDept.SelectedImageIndex = 2;
			this.tvDept.SelectedText = null;
			this.tvDept.Size = new System.Drawing.Size(224, 559);
			this.tvDept.TabIndex = 4;
			this.tvDept.TextFieldName = "deptname";
			this.tvDept.UncheckedAccessType = null;
			this.tvDept.UserID = null;
			// 
			// cmbTableName
			// 
			this.cmbTableName.Location = new System.Drawing.Point(96, 48);
			this.cmbTableName.Name = "cmbTableName";
			this.cmbTableName.Size = new System.Drawing.Size(176, 20);
			this.cmbTableName.TabIndex = 26;
			this.cmbTableName.SelectedIndexChanged += new System.EventHandler(this.cmbTableName_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(91, 17);
			this.label1.TabIndex = 17;
			this.label1.Text = "请选择表单名：";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnExcelStyle);
			this.panel2.Controls.Add(this.btnBrowse);
			this.panel2.Controls.Add(this.txtReportPath);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.btnConfigColumn);
			this.panel2.Controls.Add(this.btnClose);
			this.panel2.Controls.Add(this.groupBox1);
			this.panel2.Controls.Add(this.cmbTableName);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.btnImportInsert);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(227, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(535, 176);
			this.panel2.TabIndex = 18;
			// 
			// btnExcelStyle
			// 
			this.btnExcelStyle.Location = new System.Drawing.Point(440, 16);
			this.btnExcelStyle.Name = "btnExcelStyle";
			this.btnExcelStyle.TabIndex = 27;
			this.btnExcelStyle.Text = "Excel样式";
			this.btnExcelStyle.Click += new System.EventHandler(this.btnExcelStyle_Click);
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(360, 16);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.TabIndex = 25;
			this.btnBrowse.Text = "浏览...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// txtReportPath
			// 
			this.txtReportPath.Location = new System.Drawing.Point(96, 16);
			this.txtReportPath.Name = "txtReportPath";
			this.txtReportPath.ReadOnly = true;
			this.txtReportPath.Size = new System.Drawing.Size(256, 21);
			this.txtReportPath.TabIndex = 24;
			this.txtReportPath.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(91, 17);
			this.label2.TabIndex = 23;
			this.label2.Text = "请选择文件名：";
			// 
			// btnConfigColumn
			// 
			this.btnConfigColumn.Location = new System.Drawing.Point(360, 48);
			this.btnConfigColumn.Name = "btnConfigColumn";
			this.btnConfigColumn.TabIndex = 22;
			this.btnConfigColumn.Text = "属性配置";
			this.btnConfigColumn.Click += new System.EventHandler(this.btnConfigColumn_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(440, 48);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 21;
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chbGeneratePosition);
			this.groupBox1.Controls.Add(this.chbMultidept);
			this.groupBox1.Controls.Add(this.chbSex);
			this.groupBox1.Controls.Add(this.chbAutoBirthday);
			this.groupBox1.Controls.Add(this.chbAutoBirthPlace);
			this.groupBox1.Controls.Add(this.chbAutoDept);
			this.groupBox1.Location = new System.Drawing.Point(16, 80);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(504, 88);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "选项";
			// 
			// chbMultidept
			// 
			this.chbMultidept.Location = new System.Drawing.Point(152, 24);
			this.chbMultidept.Name = "chbMultidept";
			this.chbMultidept.TabIndex = 22;
			this.chbMultidept.Text = "多级部门";
			this.chbMultidept.Visible = false;
			this.chbMultidept.CheckedChanged += new System.EventHandler(this.chbMultidept_CheckedChanged);
			// 
			// chbSex
			// 
			this.chbSex.Location = new System.Drawing.Point(248, 56);
			this.chbSex.Name = "chbSex";
			this.chbSex.Size = new System.Drawing.Size(88, 24);
			this.chbSex.TabIndex = 21;
			this.chbSex.Text = "生成性别";
			// 
			// chbAutoBirthday
			// 
			this.chbAutoBirthday.Location = new System.Drawing.Point(152, 56);
			this.chbAutoBirthday.Name = "chbAutoBirthday";
			this.chbAutoBirthday.Size = new System.Drawing.Size(88, 24);
			this.chbAutoBirthday.TabIndex = 20;
			this.chbAutoBirthday.Text = "生成生日";
			// 
			// chbAutoBirthPlace
			// 
			this.chbAutoBirthPlace.Location = new System.Drawing.Point(32, 56);
			this.chbAutoBirthPlace.Name = "chbAutoBirthPlace";
			this.chbAutoBirthPlace.Size = new System.Drawing.Size(112, 24);
			this.chbAutoBirthPlace.TabIndex = 19;
			this.chbAutoBirthPlace.Text = "身份证生成籍贯";
			// 
			// chbAutoDept
			// 
			this.chbAutoDept.Location = new System.Drawing.Point(32, 24);
			this.chbAutoDept.Name = "chbAutoDept";
			this.chbAutoDept.TabIndex = 18;
			this.chbAutoDept.Text = "自动匹配部门";
			this.chbAutoDept.CheckedChanged += new System.EventHandler(this.chbAutoDept_CheckedChanged);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(224, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 559);
			this.splitter1.TabIndex = 19;
			this.splitter1.TabStop = false;
			// 
			// dgMain
			// 
			this.dgMain.AlternatingColors = true;
			this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMain.FilterText = "";
			this.dgMain.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgMain.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.IsShowOrder = false;
			this.dgMain.Location = new System.Drawing.Point(227, 176);
			this.dgMain.ModuleName = null;
			this.dgMain.Name = "dgMain";
			this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.AfterRow;
			this.dgMain.RecordNavigator = true;
			this.dgMain.RecordNavigatorText = "记录:|到";
			this.dgMain.ReportFooter = "";
			this.dgMain.ReportHeader = "";
			this.dgMain.ReportModuleName = null;
			this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleRow;
			this.dgMain.Size = new System.Drawing.Size(535, 383);
			this.dgMain.TabIndex = 20;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.UpdatingCell += new Janus.Windows.GridEX.UpdatingCellEventHandler(this.dgMain_UpdatingCell);
			// 
			// chbGeneratePosition
			// 
			this.chbGeneratePosition.Location = new System.Drawing.Point(248, 24);
			this.chbGeneratePosition.Name = "chbGeneratePosition";
			this.chbGeneratePosition.TabIndex = 23;
			this.chbGeneratePosition.Text = "生成职务";
			this.chbGeneratePosition.Visible = true;
			// 
			// EmployeeImportForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(762, 559);
			this.Controls.Add(this.dgMain);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EmployeeImportForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "员工导入";
			this.Load += new System.EventHandler(this.EmployeeImportForm_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// True once an import has inserted employees, so a caller can refresh its own lists after
		/// the dialog closes.
		/// </summary>
		public bool IsImported
		{
			get{ return bImported;}
			set{ bImported = value;}
		}

		/// <summary>
		/// Loads every department (a null condition), binds the view to the tree and selects the
		/// first node; a tree with no nodes makes Nodes[0] throw, which shows the message box.
		/// </summary>
		private void InitDeptTree()
		{
			try
			{
				_deptDV = _departmentBI.QueryByCondition(null);
				tvDept.DataSource = _deptDV;
				tvDept.SelectedNode = tvDept.Nodes[0];
			}catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// The third column of each returned row is taken as the sheet name.
		/// </summary>
		private void InitTableList()
		{
			cmbTableName.Items.Clear();
			if(System.IO.File.Exists(txtReportPath.Text))
			{
				// The sheets through etier's ExcelAccess (no Jet driver here).
				{
					DataTable dt = etier.db.DBAccessFactory.GetExcelAccess(txtReportPath.Text).QueryTables().Table;
					foreach(DataRow dr in dt.Rows)
					{
						cmbTableName.Items.Add(dr[2].ToString().Trim());
					}
				}
			}

			// Setting SelectedIndex after the Clear raises SelectedIndexChanged, so picking a file
			// builds the mapping grid for the first sheet straight away.
			if(cmbTableName.Items.Count>0)
			{
				cmbTableName.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// 初始化DataGrid
		/// </summary>
		private void InitDataGrid()
		{
			// Builds a new table on every call, so any mappings already chosen in the grid are
			// discarded.
			DataTable dt = new DataTable("EmployeeImporter");
			dt.Columns.Add("导入的Excel属性");
			dt.Columns.Add("对应的系统属性");
			dt.Columns.Add("数据类型");
			_importFieldDV = dt.DefaultView;
			dgMain.DataSource = _importFieldDV;
			dgMain.RetrieveStructure();
			// The Excel header cannot be edited, only its mapping; the data type column stays
			// hidden.
			dgMain.RootTable.Columns["导入的Excel属性"].Selectable = false;
			dgMain.RootTable.Columns["导入的Excel属性"].Width = 100;
			dgMain.RootTable.Columns["数据类型"].Visible = false;
			dgMain.RootTable.Columns["对应的系统属性"].Width = 100;
		}

		/// <summary>
		/// 初始化字段列表
		/// </summary>
		private void InitValues()
		{
			// Rebuilds the system field list first, because the drop-down and the auto-match below
			// both read _dbFieldDV.
			try
			{
				//*************************************************
				//数据库字段
				//*************************************************
				DataTable dt = new DataTable("EmployeeColumns");
				dt.Columns.Add("中文名");
				dt.Columns.Add("英文名");

				_dbFieldDV = dt.DefaultView;
				// The blank first row lets the user clear a mapping, which Import treats as "not
				// imported".
				DataRowView dv = _dbFieldDV.AddNew();
				dv[0] = "";
				dv[1] = "";
				dv.EndEdit();

				for(int i=0;i<humanresource.business.bi.EmployeeEnColumn.Columns.Length;i++)
				{
					// employeeid is never offered, because Import adds that column itself just
					// before inserting.
					if(!humanresource.business.bi.EmployeeEnColumn.Columns[i].Equals("employeeid"))
					{
						if(humanresource.business.bi.EmployeeEnColumn.Columns[i].Equals("deptid"))
						{
							// With multi-level departments, deptid takes the first level and
							// parent2name to parent4name carry the deeper levels; Import later
							// turns them into one department id stored in deptid.
							if(!chbMultidept.Checked)
							{
								dv = _dbFieldDV.AddNew();
								dv[0] = "部门名称";
								dv[1] = "deptid";
							}else
							{
								dv = _dbFieldDV.AddNew();
								dv[0] = "一级部门";
								dv[1] = "deptid";
								dv.EndEdit();

								dv = _dbFieldDV.AddNew();
								dv[0] = "二级部门";
								dv[1] = "parent2name";
								dv.EndEdit();

								dv = _dbFieldDV.AddNew();
								dv[0] = "三级部门";
								dv[1] = "parent3name";
								dv.EndEdit();

								dv = _dbFieldDV.AddNew();
								dv[0] = "四级部门";
								dv[1] = "parent4name";
								dv.EndEdit();
							}
						}else
						{
							dv = _dbFieldDV.AddNew();
							dv[0] = humanresource.business.bi.EmployeeCnColumn.Columns[i];
							dv[1] = humanresource.business.bi.EmployeeEnColumn.Columns[i];
						}

						dv.EndEdit();
					}
				}

				//自定义属性
				DataView customerColumnsDV;
				try {
					// Custom columns come from the field list of t_customercolumn, with the same
					// name used for display and value. empid is left out because Import fills it
					// from employeeid. Any failure here is ignored and the list keeps only the
					// fixed fields.
					customerColumnsDV = etier.db.DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn");
					if (customerColumnsDV != null && customerColumnsDV.Count > 0) {
						for (int i = 0; i < customerColumnsDV.Count; i++) {
							if(customerColumnsDV[i]["ColumnName"].ToString()!="empid") {
								dv = _dbFieldDV.AddNew();
								dv[0] = customerColumnsDV[i]["ColumnName"];
								dv[1] = customerColumnsDV[i]["ColumnName"];
								dv.EndEdit();
							}
						}
					}
				}catch {
					
				}

				//*************************************************
				//excel数据源字段
				//*************************************************
				try {
					// If the sheet's columns cannot be read, the message is shown and the existing
					// grid is left as it was.
					IExcelAccess exceldb = etier.db.DBAccessFactory.GetExcelAccess(txtReportPath.Text);
					customerColumnsDV = exceldb.QueryFieldDataView(cmbTableName.Text);
				}catch(Exception ex)
				{
					MessageBox.Show(ex.Message,"取得Excel表单定义失败");
					return;
				}

				if(customerColumnsDV!=null)
				{
					this.InitDataGrid();
					// The drop-down stores the English field name in the cell and shows the
					// Chinese name.
					Janus.Windows.GridEX.GridEXDropDown ddColumnList = dgMain.AddDropDown("对应的系统属性",_dbFieldDV,"英文名","中文名","对应的系统属性");
					ddColumnList.RootTable.Columns[0].Width = 100;
					for(int i=0;i<=customerColumnsDV.Count-1;i++)
					{
						dv = _importFieldDV.AddNew();
						dv[0] = customerColumnsDV[i]["ColumnName"];
						// Auto-matches by header. An Excel column titled 部门名称 equals a display
						// name, so it starts out mapped to deptid; unmatched headers start empty.
						DataRow[] drs = _dbFieldDV.Table.Select("中文名='"+customerColumnsDV[i]["ColumnName"]+"'");
						if(drs.Length>0)
						{
							dv[1] = drs[0][1];
						}else
						{
							dv[1] = "";
						}
						dv[2] = customerColumnsDV[i]["DataType"];
						dv.EndEdit();
					}
				}
			}catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 添加下级部门，返回创建的部门的deptid
		/// </summary>
		/// <param name="deptname">部门名称</param>
		/// <param name="parentid">父部门的deptid</param>
		/// <returns></returns>
		private string AddDept(string deptname,string parentid)
		{
			_departmentBI.DEPTNAME = deptname;
			_departmentBI.PARENTDEPTID = parentid;
			if(_departmentBI.Insert())
			{
				//为导入部门权限
				DataView dv = _privilegebi.QueryByCondition("deptid='"+_departmentBI.PARENTDEPTID+"'");
				if(dv!=null && dv.Count>0)
				{
					for(int i=0;i<dv.Count;i++)
					{
						dv[i]["privilegeid"] = System.DBNull.Value;
						dv[i]["deptid"] = _departmentBI.IDValue;
						dv[i].EndEdit();
					}
					_privilegebi.InsertRows(dv);
				}
				return _departmentBI.DEPTID;
			}
			return null;
		}

		/// <summary>
		/// 导入数据
		/// </summary>
		private void Import()
		{
			// Row index reached by the ID-card loop; it is appended to the message when the outer
			// handler catches an error.
			int cur =0;
			// A missing or unset file opens the browse dialog and stops; the user must press
			// Import again.
			if(txtReportPath.Text.Trim().Length==0 || !System.IO.File.Exists(txtReportPath.Text))
			{
				MessageBox.Show("没有选择导入的Excel文件或者Excel文件不存在！","导入失败");
				btnBrowse_Click(null,null);
				return;
			}

			try
			{
				IExcelAccess exceldb = etier.db.DBAccessFactory.GetExcelAccess(txtReportPath.Text);
				DataView dv;
				string idcardnocolumn=null;
				try
				{
					// Selects only the mapped columns, each name bracketed. Mapping 姓名 and leaving
					// 备注 empty gives "select [姓名] from [sheet]". With nothing mapped, the column
					// list is empty and the query fails into the handler below.
					string sql = "select ";
					for(int i=0;i<_importFieldDV.Count;i++)
					{
						if(_importFieldDV[i][1].ToString().Length!=0)
						{
							sql +="["+_importFieldDV[i][0].ToString()+"],";
						}
					}
					sql = sql.Remove(sql.Length-1,1);
					sql = sql +" from ["+cmbTableName.Text+"]";
					dv = exceldb.QueryDataView(sql,"员工信息");
					// Renames each result column from its Excel header to its system field name,
					// so all later steps use names such as deptid and idcardno. idcardnocolumn
					// keeps the Excel header of the ID column for the rejected-rows query.
					for(int i=0;i<_importFieldDV.Count;i++)
					{
						if(_importFieldDV[i][1].ToString().Length!=0)
						{
							string columnname = _importFieldDV[i][0].ToString();
							string englishname=_importFieldDV[i][1].ToString();
							dv.Table.Columns[columnname].ColumnName = englishname;
							if(englishname=="idcardno")
							{
								idcardnocolumn = columnname;
							}
						}
					}
				}catch (Exception ex) {
					MessageBox.Show(ex.Message,"导入失败");
					return;
				}

				// With auto-matching, the deptid column holds department names at this point and
				// each one is replaced by an id.
				if(chbAutoDept.Checked)
				{
					if(dv.Table.Columns.IndexOf("deptid")>=0)
					{
						if(!chbMultidept.Checked)
						{
							//根据excel的属性生成系统的部门
							DBTreeNode deptnode = (DBTreeNode)tvDept.SelectedNode;
							if(deptnode==null)
							{
								MessageBox.Show("请选中导入的部门!","导入失败");
								return;
							}
							// Names are looked up among the departments returned by the tree's
							// query for the selected node. An unknown name is created under that
							// node and added to dvdt, so three rows named 销售 create it once and
							// reuse it twice. Empty names are left unchanged.
							DataView dvdt					= _departmentBI.QueryByCondition(tvDept.GetQueryString(deptnode,false));
							string deptname;
							for(int i = 0;i<dv.Count;i++)
							{
								deptname = dv[i]["deptid"].ToString();
								if(deptname.Length>0)
								{
									DataRow[] rown = dvdt.Table.Select("deptname='"+deptname+"'");
									if(rown.Length==0)
									{
										if(AddDept(deptname,tvDept.SelectedID)!=null)
										{
											dv[i]["deptid"] = _departmentBI.DEPTID;
											DataRowView dr = dvdt.AddNew();
											dr["deptid"] = _departmentBI.IDValue;
											dr["deptname"] = deptname;
											dr.EndEdit();
										}
									}else
									{
										dv[i]["deptid"] = rown[0]["deptid"];
									}
								}
							}

							//重新取得部门
							_deptDV = _departmentBI.QueryByCondition(null);
							InitDeptTree();
						}else
						{
							if(tvDept.SelectedID!=etier.business.util.Department.ROOTID)
							{
								MessageBox.Show("请选中公司根部门，多级部门导入必须拥有对企业所有部门操作的权限!","提示");
								return;
							}
							// Lookup of every department with its ancestor names in parent1name
							// onward. It grows in memory as departments are created, so later rows
							// find them.
							DataView dvparentdept = _parentdeptsBI.QueryByCondition("deptid in(select deptid from u_department)");
							//取得最大的部门级数
							int maxcolumn = 1;
							if(dv.Table.Columns.IndexOf("parent2name")>=0)
							{
								maxcolumn ++;
								if(dv.Table.Columns.IndexOf("parent3name")>=0)
								{
									maxcolumn ++;
									if(dv.Table.Columns.IndexOf("parent4name")>=0)
									{
										maxcolumn ++;
									}
								}
							}
							// For each row, the levels are walked with a growing match condition,
							// and parentdeptid moves to the department found or created at each
							// level, starting from the root.
							for(int i=0;i<dv.Count;i++)
							{
								string condition="";
								string parentdeptid = etier.business.util.Department.ROOTID;
								string deptname = dv[i]["deptid"].ToString();
								DataRow[] rows=null;
								//取得部门名称
								ArrayList deptnames = new ArrayList();
								if(deptname.Length>0)
								{
									deptnames.Add(deptname);
									condition +="parent1name='"+deptname+"'";
									rows = dvparentdept.Table.Select(condition);
									if(rows.Length==0)
									{
										//不存在部门，添加
										if(this.AddDept(deptname,parentdeptid)!=null)
										{
											DataRowView dr = dvparentdept.AddNew();
											dr["deptid"] = _departmentBI.IDValue;
											dr["parent1name"] = deptname;
											dr.EndEdit();
											parentdeptid = _departmentBI.IDValue;
										}
									}else
									{
										//存在，寻找该部门在本级是否存在，是取得deptid,不是父部门
										for(int j=0;j<rows.Length;j++)
										{
											// Among departments whose first-level name matches,
											// the one with no second-level name is that
											// first-level department itself.
											if(rows[j]["parent2name"].ToString().Length==0)
											{
												parentdeptid = rows[j]["deptid"].ToString();
												break;
											}								
										}
									}
								}else
								{
									// An empty first level keeps the root as parent and requires
									// an empty parent1name in the final match.
									condition +="(parent1name ='' or parent1name is null)";
								}
								
								for(int j=2;j<=maxcolumn;j++)
								{
									deptname = dv[i]["parent"+j+"name"].ToString();
									//取得部门名称
									if(deptname.Length>0)
									{
										deptnames.Add(deptname);
										condition += " and parent"+j+"name='"+deptname+"'";
										rows = dvparentdept.Table.Select(condition);
										if(rows.Length==0)
										{
											//不存在部门，添加
											if(this.AddDept(deptname,parentdeptid)!=null)
											{
												DataRowView dr = dvparentdept.AddNew();
												dr["deptid"] = _departmentBI.IDValue;
												// The new lookup row records the names collected so
												// far as its path, so later rows with the same path
												// match it.
												for(int k=1;k<=deptnames.Count;k++)
												{
													dr["parent"+k+"name"] = deptnames[k-1].ToString();
												}
												dr.EndEdit();
												parentdeptid = _departmentBI.IDValue;
											}
										}else
										{
											//存在，寻找该部门在本级是否存在，是取得deptid,不是父部门
											for(int k=0;k<rows.Length;k++)
											{
												// A match whose next-level name is empty is the
												// department at exactly level j, which becomes the
												// parent for the next level.
												if(rows[k]["parent"+(j+1)+"name"].ToString().Length==0)
												{
													parentdeptid = rows[k]["deptid"].ToString();
													break;
												}								
											}
										}
									}else
									{
										condition +=" and (parent"+j+"name ='' or parent"+j+"name is null)";
									}
								}

								// The final match uses the whole path. For 总部/财务 with three levels
								// mapped, the condition is "parent1name='总部' and parent2name='财务'
								// and (parent3name ='' or parent3name is null)". With no match,
								// the row falls back to the root id.
								rows = dvparentdept.Table.Select(condition);
								if(rows.Length==0)
								{
									dv[i]["deptid"] = etier.business.util.Department.ROOTID;
								}else
								{
									dv[i]["deptid"] = rows[0]["deptid"];
								}
							}
							//重新取得部门
							_deptDV = _departmentBI.QueryByCondition(null);
							InitDeptTree();
						}
					}else
					{
						MessageBox.Show("请选择系统属性'部门名称'所对应的Excel属性","提示");
						return;
					}
				}else
				{
					// Without auto-matching, every row goes to the selected tree department,
					// overwriting any mapped deptid values.
					if(dv.Table.Columns["deptid"]==null)
					{
						dv.Table.Columns.Add("deptid");
					}
					for(int j=0;j<dv.Count;j++)
					{
						dv[j]["deptid"] = tvDept.SelectedID;
					}
				}

				//自动生成职务
				if(chbGeneratePosition.Checked && dv.Table.Columns.IndexOf("positionname")>=0)
				{
					if(!_kindbi.RetrieveByKindName("职务类型"))
					{
						_kindbi.KINDNAME = "职务类型";
						_kindbi.Insert();
					}
					DataView typedv = _typebi.QueryByKindName("职务类型");
					for(int j=0;j<dv.Count;j++)
					{
						string deptid = dv[j]["deptid"].ToString();
						string position = dv[j]["positionname"].ToString();
						if(position.Trim().Length > 0)
						{
							if(this._deptpositionbi.GetCountByCondition("deptid='"+deptid.Replace("'","''")+"' and positionname='"+position.Replace("'","''")+"'")<=0)
							{
								this._deptpositionbi.DEPTID = deptid;
								this._deptpositionbi.POSITIONNAME = position;
								this._deptpositionbi.Insert();
							}
							// Select also sees rows added earlier in this loop, so a position
							// repeated across rows is added as a type only once.
							if(typedv!=null && typedv.Table.Select( "typename='"+position+"'").Length==0)
							{
								DataRowView rowv = typedv.AddNew();
								rowv["kindid"] = _kindbi.KINDID;
								rowv["typename"] = position;
								rowv.EndEdit();
							}
						}
					}
					this._typebi.UpdateRows(typedv);
				}
				string error="";
				//自动生成籍贯/生日/性别
				if((chbAutoBirthPlace.Checked||chbAutoBirthday.Checked||chbSex.Checked))
				{
					if(dv.Table.Columns.IndexOf("idcardno")<0)
					{
						MessageBox.Show("请选择系统属性'身份证号码'所对应的Excel属性","提示");
						return;
					}
					if(chbAutoBirthPlace.Checked && dv.Table.Columns["birthplace"] ==null)
					{
						dv.Table.Columns.Add("birthplace");
					}

					// Any mapped birthday column is dropped and added again as a plain column, so
					// birthdays come only from the ID card. Rows that fail to parse get no
					// birthday.
					if(chbAutoBirthday.Checked)
					{
						if(dv.Table.Columns["birthday"] !=null)
						{
							dv.Table.Columns.Remove("birthday");
						}
						dv.Table.Columns.Add("birthday");
					}

					if(chbSex.Checked && dv.Table.Columns["sex"] ==null)
					{
						dv.Table.Columns.Add("sex");
					}

					// Runs backwards because dv.Delete(j) removes the row from the view; a forward
					// loop would skip the row after each deletion.
					for(int j=dv.Count-1;j>=0;j--)
					{
						cur = j;
						_idcardparserBI.IDCardNo = dv[j]["idcardno"].ToString();
						if(_idcardparserBI.IDCardNo.Length>0)
						{
							// A number already held by an employee removes the row and adds 'A',
							// to the error list. Rows with an empty number are kept without
							// derived fields.
							int count = _employeeBI.GetCountByCondition("idcardno='"+_idcardparserBI.IDCardNo.Replace("'","''")+"'");
							if(count==0)
							{
								if(_idcardparserBI.Parse())
								{
									if(chbAutoBirthPlace.Checked)
									{
										dv[j]["birthplace"] = _idcardparserBI.ProvinceName+"-"+_idcardparserBI.CityName+"-"+_idcardparserBI.CountyName;
									}
									if(chbAutoBirthday.Checked)
									{
										dv[j]["birthday"] = _idcardparserBI.Birthday;
									}
									if(chbSex.Checked )
									{
										dv[j]["sex"] = _idcardparserBI.Sex;
									}
								}
							}else
							{
								error +="'"+_idcardparserBI.IDCardNo.Replace("'","''")+"',";
								dv.Delete(j);
							}
						}
					}
				}

				if(error.Length>0)
				{
					// Turns the collected numbers into an IN clause on the Excel ID column, e.g.
					// "身份证号 in('A','B')", used to re-read the rejected rows.
					error = idcardnocolumn+" in("+error.Substring(0,error.Length-1)+")";
				}

				// An empty employeeid column is added before inserting. After a successful insert
				// it is renamed empid, the key of the custom-column table, and the same rows are
				// inserted there.
				dv.Table.Columns.Add("employeeid");
				bool bln = false;
				bln = _employeeBI.InsertRows(dv);
				if(bln)
				{
					dv.Table.Columns["employeeid"].ColumnName="empid";
					_custBI.InsertRows(dv);
				}
				// With no rejects the user may close the dialog. Otherwise the inserted rows are
				// shown, then the rejected rows, read again from the sheet.
				if(bln)
				{
					bImported = true;
					if(error.Length==0)
					{
						if(MessageBox.Show("导入成功,是否关闭?","导入数据",MessageBoxButtons.YesNo)==DialogResult.Yes)
						{
							this.Close();
						}
					}else
					{
						HumanResource.common.QueryResultForm frm = new HumanResource.common.QueryResultForm();
						frm.DataSource = dv;
						frm.Text = "导入成功记录";
						frm.ShowDialog();

						frm = new HumanResource.common.QueryResultForm();
						string sql = "select * from ["+cmbTableName.Text+"] where "+error;
						frm.DataSource = exceldb.QueryDataView(sql,cmbTableName.Text);
						frm.Text = "导入失败记录：系统中已经拥有相同身份证号码的记录";
						frm.ShowDialog();
					}
				}
			}catch (Exception ex) {
				MessageBox.Show(ex.Message+":"+cur.ToString(),"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Only the department tree is loaded on open; the sheet list waits for a file to be
		/// chosen.
		/// </summary>
		private void EmployeeImportForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				InitDeptTree();
			}catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void btnImport_Click(object sender, System.EventArgs e)
		{
			//导入
			Import();
		}

		/// <summary>
		/// 取得报表文件名
		/// </summary>
		/// <returns></returns>
		private string GetReportPath()
		{
			// Returns the chosen .xls path, or null if the dialog is cancelled or throws.
			try
			{
				System.Windows.Forms.OpenFileDialog filedlg = new System.Windows.Forms.OpenFileDialog();
				filedlg.Title ="选择考勤月报表文件";
				filedlg.Filter="Excel文件(*.xls)|*.xls";
				filedlg.RestoreDirectory=true;
				filedlg.Multiselect=false;
				filedlg.RestoreDirectory=true;
				filedlg.CheckFileExists = true;
				filedlg.CheckPathExists = true;
				if(filedlg.ShowDialog()==DialogResult.OK)        
				{
					return filedlg.FileName;
				}else
				{
					return null;
				}
			}catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return null;
			}
		}

		/// <summary>
		/// Shows business-layer errors raised during inserts, titled with the operation
		/// information.
		/// </summary>
		private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo);
		}

		/// <summary>
		/// Each sheet change rebuilds the drop-down and the grid, discarding mappings made for the
		/// previous sheet.
		/// </summary>
		private void cmbTableName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				InitValues();
			}catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Cancelling the dialog keeps the current path and sheet list.
		/// </summary>
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			string filename = GetReportPath();
			if(filename!=null && filename.Length!=0)
			{
				this.txtReportPath.Text = filename;
				if(System.IO.File.Exists(filename))
				{
					this.InitTableList();
				}
			}
		}

		/// <summary>
		/// After custom columns change, only the drop-down list is rebuilt and reattached; the grid
		/// rows keep their mappings. Here deptid is always the single 部门名称 entry, whatever
		/// chbMultidept says.
		/// </summary>
		private void btnConfigColumn_Click(object sender, System.EventArgs e)
		{
			CustomerColumnConfigForm frm = new CustomerColumnConfigForm();
			frm.ShowDialog();
			if(frm.IsUpdated)
			{
				//重新生成数据表的字段
				try
				{
					DataTable dt = new DataTable("EmployeeColumns");
					dt.Columns.Add("中文名");
					dt.Columns.Add("英文名");

					_dbFieldDV = dt.DefaultView;
					DataRowView dv = _dbFieldDV.AddNew();
					dv[0] = "";
					dv[1] = "";
					dv.EndEdit();

					for(int i=0;i<humanresource.business.bi.EmployeeEnColumn.Columns.Length;i++)
					{
						if(!humanresource.business.bi.EmployeeEnColumn.Columns[i].Equals("employeeid"))
						{
							if(humanresource.business.bi.EmployeeEnColumn.Columns[i].Equals("deptid"))
							{
								dv = _dbFieldDV.AddNew();
								dv[0] = "部门名称";
								dv[1] = "deptid";
							}else
							{
								dv = _dbFieldDV.AddNew();
								dv[0] = humanresource.business.bi.EmployeeCnColumn.Columns[i];
								dv[1] = humanresource.business.bi.EmployeeEnColumn.Columns[i];
							}

							dv.EndEdit();
						}
					}

					//自定义属性*****************************************
					DataView customerColumnsDV;
					try {
						customerColumnsDV = etier.db.DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn");
						if (customerColumnsDV != null && customerColumnsDV.Count > 0) {
							for (int i = 0; i < customerColumnsDV.Count; i++) {
								if(customerColumnsDV[i]["ColumnName"].ToString()!="empid") {
									dv = _dbFieldDV.AddNew();
									dv[0] = customerColumnsDV[i]["ColumnName"];
									dv[1] = customerColumnsDV[i]["ColumnName"];
									dv.EndEdit();
								}
							}
						}
					}catch {
				
					}

					//excel数据源字段：*************************************
					try {
						IExcelAccess exceldb = etier.db.DBAccessFactory.GetExcelAccess(txtReportPath.Text);				
						customerColumnsDV = exceldb.QueryFieldDataView(cmbTableName.Text);
					}catch(Exception ex)
					{
						MessageBox.Show(ex.Message,"取得Excel表单定义失败");
						return;
					}

					if(customerColumnsDV!=null)
					{
						Janus.Windows.GridEX.GridEXDropDown ddColumnList = dgMain.AddDropDown("对应的系统属性",_dbFieldDV,"英文名","中文名","对应的系统属性");
						ddColumnList.RootTable.Columns[0].Width = 100;
					}
				}catch{}
			}
		}

		private void btnExcelStyle_Click(object sender, System.EventArgs e)
		{
			HumanResource.employee.ExcelStyleForm styleForm = new HumanResource.employee.ExcelStyleForm();
			styleForm.ShowDialog();
		}

		/// <summary>
		/// Multi-level import is offered only with auto-matching. Clearing the box raises its
		/// CheckedChanged event only if it was checked, which then rebuilds the field lists.
		/// </summary>
		private void chbAutoDept_CheckedChanged(object sender, System.EventArgs e)
		{
			chbMultidept.Visible = chbAutoDept.Checked;
			chbMultidept.Checked = false;
		}

		/// <summary>
		/// Rebuilds the field list and grid with either one department field or four level fields.
		/// </summary>
		private void chbMultidept_CheckedChanged(object sender, System.EventArgs e)
		{
			InitValues();
		}

		/// <summary>
		/// Rejects a system field already chosen for another Excel column, such as a second column
		/// mapped to name. Empty values are allowed any number of times.
		/// </summary>
		private void dgMain_UpdatingCell(object sender, Janus.Windows.GridEX.UpdatingCellEventArgs e)
		{
			switch(e.Column.Key)
			{
				case "对应的系统属性":
					if(e.Value!=null && e.Value.ToString().Length>0)
					{
						DataView dv_= (DataView)dgMain.DataSource;
						if(dv_.Table.Select("对应的系统属性='"+e.Value+"'").Length>0)
						{
							MessageBox.Show("对应的系统属性已经选择了，不能重复选择！");
							e.Cancel = true;
						}
					}
				break;
			}
		}
	}
}
