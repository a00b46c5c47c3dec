/*
 * Runs a dialog for maintaining the positions of one department. The positions sit in a read-only
 * grid over a DataView, and the current row is edited through bound controls in a group box. The
 * caller sets DeptID, and optionally CurrentPositionID, before the form loads. Load queries the
 * rows, fills the lookup combos and binds everything. New and Modify enter edit mode and load key
 * values into the shared deptpositionBI object. Save writes the controls into the row, checks for
 * duplicate names and calls Update. It can then upload a chosen document and rebuild salary levels
 * when the grade changed. Cancel discards the edit, and isChang reports whether anything was saved
 * or deleted.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// DeptPositionModifyForm 的摘要说明。
	/// </summary>
	public class DeptPositionModifyForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grpInfo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtDeptID;
		private System.Windows.Forms.TextBox txtDeptName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;		
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butEixt;
		private System.Windows.Forms.Button butSave;
		private System.Windows.Forms.Button butdel;
		private System.Windows.Forms.Button butmodify;
		private System.Windows.Forms.Button butnewadd;
		private etier.windows.ui.eTierDataGrid DgDeptDetails;
		private System.Windows.Forms.Button btnSelectDocument;
		private System.Windows.Forms.Label label4;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Department whose positions are shown. It feeds the query, the department-name lookup and
		/// the deptid stamped on each saved row.
		/// </summary>
		private string deptID="";
		/// <summary>
		/// Read for the grid caption and the window title. This class never assigns it after
		/// initialisation.
		/// </summary>
		private string deptName="";
		/// <summary>
		/// True while a new or modified row is being edited. UpdateButEnabled reads it to decide
		/// which controls are enabled.
		/// </summary>
		private bool isEdit=false;
		/// <summary>
		/// When true, double-clicking a grid row records that row's position name in deptpost.
		/// </summary>
		private bool ischoose=false;
		private string deptpost="";
		/// <summary>
		/// Set true after a successful save or delete and exposed through isChang.
		/// </summary>
		private  bool  ischang=false;


		/// <summary>
		/// Shared business object that carries one record from New or Modify through to Save. Its
		/// DESCRIPTION holds the stored grade that Save compares with the chosen grade.
		/// </summary>
		private humanresource.business.bi.DeptPositionBI deptpositionBI=humanresource.business.ABusinessFactory.BusinessFactory.DeptPositionBI;       
		/// <summary>
		/// Used only by Save, to delete and regenerate the salary levels of a position whose grade
		/// changed.
		/// </summary>
		private humanresource.business.bi.SalaryLevelBI _salarylevelBI=humanresource.business.ABusinessFactory.BusinessFactory.CreateSalaryLevelBI();
		/// <summary>
		/// Supplies reference rows (salarylevel, salary, description) that are copied into the
		/// generated salary levels.
		/// </summary>
		private humanresource.business.bi.SalaryLevelRefBI _salarylevelrefBI=humanresource.business.ABusinessFactory.BusinessFactory.CreateSalaryLevelRefBI();

		private humanresource.business.bi.EmployeeBI employeeBI=humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
        private System.Windows.Forms.TextBox txtDocumentname;
		private System.Windows.Forms.Button btnOpen;
		private humanresource.business.bi.DocumentBI _documentbi=humanresource.business.ABusinessFactory.BusinessFactory.DocumentBI;
		/// <summary>
		/// Path picked by btnSelectDocument. It is uploaded after the next successful save and then
		/// reset to null.
		/// </summary>
		private string filePath=null;

		private System.Windows.Forms.ComboBox cboPost;
		private System.Windows.Forms.Button btuSelectEmployee;
		private System.Windows.Forms.TextBox txtDocumentid;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// deptpositionid to make current after loading. A null or empty value leaves the default
		/// row current.
		/// </summary>
		private string _currentid=null;
		private System.Windows.Forms.ComboBox cmbPositionLevel;
		private humanresource.business.bi.PositionLevelBI _positionlevelbi=humanresource.business.ABusinessFactory.BusinessFactory.CreatePositionLevelBI();
		/// <summary>
		/// The department's position rows. The grid and the bound controls share its
		/// CurrencyManager through BindingContext, so Position names the same row for all of them.
		/// </summary>
		private System.Data.DataView deptPostdv;

		private System.Windows.Forms.Label label7;
		private etier.windows.ui.eTierNumTextBox txtEstablishment;
		private System.Windows.Forms.ComboBox cmbShowAlarm;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox cmbAutoRecruit;

		public DeptPositionModifyForm()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeptPositionModifyForm));
			this.grpInfo = new System.Windows.Forms.GroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.cmbShowAlarm = new System.Windows.Forms.ComboBox();
			this.txtEstablishment = new etier.windows.ui.eTierNumTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.cmbPositionLevel = new System.Windows.Forms.ComboBox();
			this.txtDocumentid = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtDocumentname = new System.Windows.Forms.TextBox();
			this.btnOpen = new System.Windows.Forms.Button();
			this.btnSelectDocument = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.btuSelectEmployee = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.cboPost = new System.Windows.Forms.ComboBox();
			this.txtDeptName = new System.Windows.Forms.TextBox();
			this.txtDeptID = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.butCancel = new System.Windows.Forms.Button();
			this.butEixt = new System.Windows.Forms.Button();
			this.butSave = new System.Windows.Forms.Button();
			this.butdel = new System.Windows.Forms.Button();
			this.butmodify = new System.Windows.Forms.Button();
			this.butnewadd = new System.Windows.Forms.Button();
			this.DgDeptDetails = new etier.windows.ui.eTierDataGrid();
			this.label9 = new System.Windows.Forms.Label();
			this.cmbAutoRecruit = new System.Windows.Forms.ComboBox();
			this.grpInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DgDeptDetails)).BeginInit();
			this.SuspendLayout();
			// 
			// grpInfo
			// 
			this.grpInfo.Controls.Add(this.cmbAutoRecruit);
			this.grpInfo.Controls.Add(this.label9);
			this.grpInfo.Controls.Add(this.label8);
			this.grpInfo.Controls.Add(this.cmbShowAlarm);
			this.grpInfo.Controls.Add(this.txtEstablishment);
			this.grpInfo.Controls.Add(this.label7);
			this.grpInfo.Controls.Add(this.cmbPositionLevel);
			this.grpInfo.Controls.Add(this.txtDocumentid);
			this.grpInfo.Controls.Add(this.label6);
			this.grpInfo.Controls.Add(this.txtDocumentname);
			this.grpInfo.Controls.Add(this.btnOpen);
			this.grpInfo.Controls.Add(this.btnSelectDocument);
			this.grpInfo.Controls.Add(this.label4);
			this.grpInfo.Controls.Add(this.btuSelectEmployee);
			this.grpInfo.Controls.Add(this.label5);
			this.grpInfo.Controls.Add(this.cboPost);
			this.grpInfo.Controls.Add(this.txtDeptName);
			this.grpInfo.Controls.Add(this.txtDeptID);
			this.grpInfo.Controls.Add(this.label2);
			this.grpInfo.Controls.Add(this.label1);
			this.grpInfo.Controls.Add(this.label3);
			this.grpInfo.Location = new System.Drawing.Point(8, 8);
			this.grpInfo.Name = "grpInfo";
			this.grpInfo.Size = new System.Drawing.Size(488, 200);
			this.grpInfo.TabIndex = 0;
			this.grpInfo.TabStop = false;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(256, 96);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(66, 17);
			this.label8.TabIndex = 60;
			this.label8.Text = "超编预警：";
			// 
			// cmbShowAlarm
			// 
			this.cmbShowAlarm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbShowAlarm.Items.AddRange(new object[] {
															  "是",
															  "否"});
			this.cmbShowAlarm.Location = new System.Drawing.Point(328, 96);
			this.cmbShowAlarm.Name = "cmbShowAlarm";
			this.cmbShowAlarm.Size = new System.Drawing.Size(136, 20);
			this.cmbShowAlarm.TabIndex = 59;
			// 
			// txtEstablishment
			// 
			this.txtEstablishment.Decimals = -1;
			this.txtEstablishment.DecimalValue = new Decimal(new int[] {0, 0, 0, 0});
			this.txtEstablishment.DoubleValue = 0;
			this.txtEstablishment.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtEstablishment.IntValue = 0;
			this.txtEstablishment.Location = new System.Drawing.Point(80, 96);
			this.txtEstablishment.Name = "txtEstablishment";
			this.txtEstablishment.Size = new System.Drawing.Size(136, 21);
			this.txtEstablishment.TabIndex = 58;
			this.txtEstablishment.Text = "0";
			this.txtEstablishment.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(16, 96);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(66, 17);
			this.label7.TabIndex = 57;
			this.label7.Text = "编制人数：";
			// 
			// cmbPositionLevel
			// 
			this.cmbPositionLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPositionLevel.ItemHeight = 12;
			this.cmbPositionLevel.Location = new System.Drawing.Point(328, 64);
			this.cmbPositionLevel.Name = "cmbPositionLevel";
			this.cmbPositionLevel.Size = new System.Drawing.Size(136, 20);
			this.cmbPositionLevel.TabIndex = 56;
			this.cmbPositionLevel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboPost_KeyPress);
			// 
			// txtDocumentid
			// 
			this.txtDocumentid.Location = new System.Drawing.Point(80, 128);
			this.txtDocumentid.Name = "txtDocumentid";
			this.txtDocumentid.ReadOnly = true;
			this.txtDocumentid.Size = new System.Drawing.Size(136, 21);
			this.txtDocumentid.TabIndex = 54;
			this.txtDocumentid.Text = "";
			this.txtDocumentid.TextChanged += new System.EventHandler(this.txtDocumentid_TextChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 128);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 23);
			this.label6.TabIndex = 55;
			this.label6.Text = "文档编号：";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtDocumentname
			// 
			this.txtDocumentname.Location = new System.Drawing.Point(80, 160);
			this.txtDocumentname.Name = "txtDocumentname";
			this.txtDocumentname.ReadOnly = true;
			this.txtDocumentname.Size = new System.Drawing.Size(272, 21);
			this.txtDocumentname.TabIndex = 50;
			this.txtDocumentname.Text = "";
			// 
			// btnOpen
			// 
			this.btnOpen.BackColor = System.Drawing.SystemColors.Control;
			this.btnOpen.Image = ((System.Drawing.Image)(resources.GetObject("btnOpen.Image")));
			this.btnOpen.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.btnOpen.Location = new System.Drawing.Point(408, 160);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(56, 23);
			this.btnOpen.TabIndex = 52;
			this.btnOpen.Text = "打开";
			this.btnOpen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnSelectDocument
			// 
			this.btnSelectDocument.BackColor = System.Drawing.SystemColors.Control;
			this.btnSelectDocument.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectDocument.Image")));
			this.btnSelectDocument.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.btnSelectDocument.Location = new System.Drawing.Point(352, 160);
			this.btnSelectDocument.Name = "btnSelectDocument";
			this.btnSelectDocument.Size = new System.Drawing.Size(56, 23);
			this.btnSelectDocument.TabIndex = 51;
			this.btnSelectDocument.Text = "选择";
			this.btnSelectDocument.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSelectDocument.Click += new System.EventHandler(this.btnSelectDocument_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 160);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 23);
			this.label4.TabIndex = 53;
			this.label4.Text = "岗位文档：";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btuSelectEmployee
			// 
			this.btuSelectEmployee.BackColor = System.Drawing.SystemColors.Control;
			this.btuSelectEmployee.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btuSelectEmployee.BackgroundImage")));
			this.btuSelectEmployee.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btuSelectEmployee.Location = new System.Drawing.Point(216, 61);
			this.btuSelectEmployee.Name = "btuSelectEmployee";
			this.btuSelectEmployee.Size = new System.Drawing.Size(24, 23);
			this.btuSelectEmployee.TabIndex = 15;
			this.btuSelectEmployee.Click += new System.EventHandler(this.btuSelectEmployee_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(256, 64);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(42, 17);
			this.label5.TabIndex = 7;
			this.label5.Text = "岗级：";
			// 
			// cboPost
			// 
			this.cboPost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPost.ItemHeight = 12;
			this.cboPost.Location = new System.Drawing.Point(80, 64);
			this.cboPost.Name = "cboPost";
			this.cboPost.Size = new System.Drawing.Size(136, 20);
			this.cboPost.TabIndex = 0;
			this.cboPost.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboPost_KeyPress);
			// 
			// txtDeptName
			// 
			this.txtDeptName.Location = new System.Drawing.Point(328, 30);
			this.txtDeptName.Name = "txtDeptName";
			this.txtDeptName.ReadOnly = true;
			this.txtDeptName.Size = new System.Drawing.Size(136, 21);
			this.txtDeptName.TabIndex = 3;
			this.txtDeptName.Text = "";
			// 
			// txtDeptID
			// 
			this.txtDeptID.Location = new System.Drawing.Point(80, 30);
			this.txtDeptID.Name = "txtDeptID";
			this.txtDeptID.ReadOnly = true;
			this.txtDeptID.Size = new System.Drawing.Size(136, 21);
			this.txtDeptID.TabIndex = 2;
			this.txtDeptID.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(256, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 17);
			this.label2.TabIndex = 1;
			this.label2.Text = "部门名称：";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "部门编号：";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(16, 66);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(42, 17);
			this.label3.TabIndex = 1;
			this.label3.Text = "职务：";
			// 
			// butCancel
			// 
			this.butCancel.BackColor = System.Drawing.SystemColors.Control;
			this.butCancel.Location = new System.Drawing.Point(264, 216);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(64, 23);
			this.butCancel.TabIndex = 3;
			this.butCancel.Text = "取消";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// butEixt
			// 
			this.butEixt.BackColor = System.Drawing.SystemColors.Control;
			this.butEixt.Location = new System.Drawing.Point(392, 216);
			this.butEixt.Name = "butEixt";
			this.butEixt.Size = new System.Drawing.Size(64, 23);
			this.butEixt.TabIndex = 5;
			this.butEixt.Text = "退出";
			this.butEixt.Click += new System.EventHandler(this.butEixt_Click);
			// 
			// butSave
			// 
			this.butSave.BackColor = System.Drawing.SystemColors.Control;
			this.butSave.Location = new System.Drawing.Point(328, 216);
			this.butSave.Name = "butSave";
			this.butSave.Size = new System.Drawing.Size(64, 23);
			this.butSave.TabIndex = 4;
			this.butSave.Text = "保存";
			this.butSave.Click += new System.EventHandler(this.butSave_Click);
			// 
			// butdel
			// 
			this.butdel.BackColor = System.Drawing.SystemColors.Control;
			this.butdel.Location = new System.Drawing.Point(200, 216);
			this.butdel.Name = "butdel";
			this.butdel.Size = new System.Drawing.Size(64, 23);
			this.butdel.TabIndex = 2;
			this.butdel.Text = "删除";
			this.butdel.Click += new System.EventHandler(this.butdel_Click);
			// 
			// butmodify
			// 
			this.butmodify.BackColor = System.Drawing.SystemColors.Control;
			this.butmodify.Location = new System.Drawing.Point(136, 216);
			this.butmodify.Name = "butmodify";
			this.butmodify.Size = new System.Drawing.Size(64, 23);
			this.butmodify.TabIndex = 1;
			this.butmodify.Text = "修改";
			this.butmodify.Click += new System.EventHandler(this.butmodify_Click);
			// 
			// butnewadd
			// 
			this.butnewadd.BackColor = System.Drawing.SystemColors.Control;
			this.butnewadd.Location = new System.Drawing.Point(72, 216);
			this.butnewadd.Name = "butnewadd";
			this.butnewadd.Size = new System.Drawing.Size(64, 23);
			this.butnewadd.TabIndex = 0;
			this.butnewadd.Text = "新增";
			this.butnewadd.Click += new System.EventHandler(this.butnewadd_Click);
			// 
			// DgDeptDetails
			// 
			this.DgDeptDetails.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.DgDeptDetails.BackColor = System.Drawing.Color.GhostWhite;
			this.DgDeptDetails.BackgroundColor = System.Drawing.Color.Lavender;
			this.DgDeptDetails.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.DgDeptDetails.CaptionForeColor = System.Drawing.Color.White;
			this.DgDeptDetails.DataMember = "";
			this.DgDeptDetails.FlatMode = true;
			this.DgDeptDetails.Font = new System.Drawing.Font("Tahoma", 8F);
			this.DgDeptDetails.ForeColor = System.Drawing.Color.MidnightBlue;
			this.DgDeptDetails.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.DgDeptDetails.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.DgDeptDetails.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.DgDeptDetails.HeaderForeColor = System.Drawing.Color.Lavender;
			this.DgDeptDetails.LinkColor = System.Drawing.Color.Teal;
			this.DgDeptDetails.Location = new System.Drawing.Point(8, 248);
			this.DgDeptDetails.Name = "DgDeptDetails";
			this.DgDeptDetails.ParentRowsBackColor = System.Drawing.Color.Lavender;
			this.DgDeptDetails.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.DgDeptDetails.ReadOnly = true;
			this.DgDeptDetails.ReportTitle = "";
			this.DgDeptDetails.RowHeaderColor = System.Drawing.Color.White;
			this.DgDeptDetails.RowHeaderColumnIndex = -1;
			this.DgDeptDetails.SelectionBackColor = System.Drawing.Color.Teal;
			this.DgDeptDetails.SelectionForeColor = System.Drawing.Color.PaleGreen;
			this.DgDeptDetails.Size = new System.Drawing.Size(488, 232);
			this.DgDeptDetails.TabIndex = 27;
			this.DgDeptDetails.TableStyle = null;
			this.DgDeptDetails.UseToolTip = false;
			this.DgDeptDetails.DoubleClick += new System.EventHandler(this.DgDeptDetails_DoubleClick);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(256, 128);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(66, 17);
			this.label9.TabIndex = 61;
			this.label9.Text = "自动招聘：";
			// 
			// cmbAutoRecruit
			// 
			this.cmbAutoRecruit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAutoRecruit.Items.AddRange(new object[] {
																"是",
																"否"});
			this.cmbAutoRecruit.Location = new System.Drawing.Point(328, 128);
			this.cmbAutoRecruit.Name = "cmbAutoRecruit";
			this.cmbAutoRecruit.Size = new System.Drawing.Size(136, 20);
			this.cmbAutoRecruit.TabIndex = 62;
			// 
			// DeptPositionModifyForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(514, 503);
			this.Controls.Add(this.DgDeptDetails);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butEixt);
			this.Controls.Add(this.butSave);
			this.Controls.Add(this.butdel);
			this.Controls.Add(this.butmodify);
			this.Controls.Add(this.butnewadd);
			this.Controls.Add(this.grpInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeptPositionModifyForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "部门职务设置";
			this.Load += new System.EventHandler(this.DeptPositionModifyForm_Load);
			this.grpInfo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DgDeptDetails)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
        /// <summary>
        /// 是否新添加职务
        /// </summary>
        public bool isChang
        {
            get
            {
                return ischang;
            }
        }

        /// <summary>
        /// 只允许选择职务
        /// </summary>
        public bool IsChoose
        {
            get
            {
                return ischoose;
            }
            set
            {
                ischoose=value;
            }
        }

        public string DeptID
        {
            get
            {
                return deptID;
            }
            set
            {
                deptID=value;
            }
        }

        public string CurrentPositionID
        {
            get
            {
                return _currentid;
            }
            set
            {
                _currentid=value;
            }
        }



        /// <summary>
        /// 更新按钮的Enabled状态
        /// </summary>
        private void UpdateButEnabled()
        {
            // Edit mode enables only Save, Cancel and the input group. Otherwise the reverse
            // holds, so fields cannot be typed into outside an edit.
            if(isEdit)
            { 
                butnewadd.Enabled=false;
                butmodify.Enabled=false;
                butdel.Enabled=false;
                butSave.Enabled=true;
                butCancel.Enabled=true;
                grpInfo.Enabled=true;
            }
            else
            {
                butnewadd.Enabled=true;
                butmodify.Enabled=true;
                butdel.Enabled=true;
                butSave.Enabled=false;
                butCancel.Enabled=false;
                grpInfo.Enabled=false;
            }
        }


		/// <summary>
		/// 绑定Datagrid的标题
		/// </summary>
		private void BindingDgDeils()
		{
			DgDeptDetails.CaptionText=this.deptName+"职务信息";
		}
		/// <summary>
		/// 用数据绑定文本框
		/// </summary>
		private void Bindtext()
		{
		 
			// Each binding keeps a control's text in step with the current row. The grade combo
			// binds Text to "description", so the grade is stored by its display name. These
			// bindings are added once, from Load.
			cboPost.DataBindings.Add("Text",deptPostdv,"positionname");
			txtDocumentid.DataBindings.Add("Text",deptPostdv,"documentid");
			cmbPositionLevel.DataBindings.Add("Text",deptPostdv,"description");
			txtEstablishment.DataBindings.Add("Text",deptPostdv,"establishment");
			cmbShowAlarm.DataBindings.Add("Text",deptPostdv,"showalarm");
			cmbAutoRecruit.DataBindings.Add("Text",deptPostdv,"autorecruit");
		}



		private void deptpositionBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// Shows errors raised by the business objects as an information box. Both BI objects
			// subscribed in Load report through here.
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void DeptPositionModifyForm_Load(object sender, System.EventArgs e)
		{
			
			// Subscribed every time Load runs.
			deptpositionBI.FireBusinessError+=new etier.business.BusinessErrorEventHandler(deptpositionBI_FireBusinessError);
			employeeBI.FireBusinessError+=new etier.business.BusinessErrorEventHandler(deptpositionBI_FireBusinessError);
            

			// The view must exist before the grid, the bindings and the position lookup at the end
			// of Load use it.
			deptPostdv=deptpositionBI.QueryByDeptID(deptID);
			
			cmbPositionLevel.DisplayMember="positionlevelname";
			cmbPositionLevel.ValueMember="positionlevelid";
			// The grade combo lists level names with their ids. Index -1 clears the automatic
			// first-row selection.
			cmbPositionLevel.DataSource=_positionlevelbi.QueryByCondition(null);
			cmbPositionLevel.SelectedIndex=-1;


			GetPost();

            txtDeptID.Text=this.deptID;
			txtDeptName.Text=etier.business.ABusinessFactory.BusinessFactory.CreateDepartmentBI().GetDeptNameByID(deptID);
			
			DgDeptDetails.DataSource=deptPostdv;
			BindingDgDeils();
			Bindtext();
			isEdit=false;
			this.UpdateButEnabled();

			this.Text=deptName+"职务配置";

			// DataView.Find searches the sort key, so the view is first sorted by deptpositionid.
			// This also reorders the grid.
			if(_currentid!=null && _currentid.Length>0)
			{
				deptPostdv.Sort="deptpositionid";
				this.BindingContext[deptPostdv].Position=deptPostdv.Find(_currentid);
			}
		}

		/// <summary>
		/// Fills the position combo from the type list of kind "职务类型", sorted by name, with no
		/// initial selection.
		/// </summary>
		private void GetPost()
		{
			etier.business.bi.TypeBI typebi=humanresource.business.ABusinessFactory.BusinessFactory.TypeBI;
			//绑定职务
			cboPost.DisplayMember = "typename";
			cboPost.ValueMember = "typeid";
			System.Data.DataView dv = typebi.QueryByKindName("职务类型");
			dv.Sort="typename";
			cboPost.DataSource=dv;
			cboPost.SelectedIndex=-1;
		}
		/// <summary>
		/// Clears the BI key fields for a new record. The empty DESCRIPTION makes any chosen grade
		/// count as a change on save. AddNew appends the row at the end, so Position Count-1 moves
		/// the bound controls onto it. The grid is disabled so the current row cannot change
		/// mid-edit.
		/// </summary>
		private void butnewadd_Click(object sender, System.EventArgs e)
		{
			isEdit=true;
			UpdateButEnabled();
			deptpositionBI.DEPTPOSITIONID="";
			deptpositionBI.DESCRIPTION="";
			deptpositionBI.DOCUMENTID=null;
			deptPostdv.AddNew();
			this.BindingContext[deptPostdv].Position=deptPostdv.Count-1;
			cboPost.Focus();
			DgDeptDetails.Enabled=false;
			cboPost.Text="";
		}

		/// <summary>
		/// Does nothing on an empty view. Otherwise it copies the current row's id, grade and
		/// document id into the BI, so Save can compare against the stored grade. Because of "as
		/// string", a DBNull document id becomes null.
		/// </summary>
		private void butmodify_Click(object sender, System.EventArgs e)
		{
			if(deptPostdv.Count>0)
			{
				isEdit=true;
				UpdateButEnabled();
				DgDeptDetails.Enabled=false;
				deptpositionBI.DEPTPOSITIONID=deptPostdv[this.BindingContext[deptPostdv].Position]["deptpositionid"].ToString();
				deptpositionBI.DESCRIPTION=deptPostdv[this.BindingContext[deptPostdv].Position]["description"].ToString();
				deptpositionBI.DOCUMENTID=deptPostdv[this.BindingContext[deptPostdv].Position]["documentid"] as string;
 				
				cboPost.Focus();
			}
		}

		/// <summary>
		/// Deletes through the business layer first, then removes the row from the view. No
		/// confirmation is asked.
		/// </summary>
		private void butdel_Click(object sender, System.EventArgs e)
		{
			if(deptPostdv.Count>0)
            {
			    deptpositionBI.DEPTPOSITIONID=deptPostdv[this.BindingContext[deptPostdv].Position]["deptpositionid"].ToString();
				deptpositionBI.Delete();
				deptPostdv[this.BindingContext[deptPostdv].Position].Delete();
				ischang=true;
			}
		}

		/// <summary>
		/// An empty deptpositionid marks a row added by New and never saved, so that row is
		/// deleted. Otherwise RejectChanges restores the values from the last AcceptChanges.
		/// Errors, such as indexing an empty view, are shown rather than thrown.
		/// </summary>
		private void butCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				isEdit=false;
				UpdateButEnabled();
				string DeptPositionID=deptPostdv[this.BindingContext[deptPostdv].Position]["deptpositionid"].ToString();
				if(DeptPositionID.Length==0)
                {
					deptPostdv[this.BindingContext[deptPostdv].Position].Delete();
				}
				else
				{
					deptPostdv[this.BindingContext[deptPostdv].Position].Row.RejectChanges();
				}
				DgDeptDetails.Enabled=true;
			}
			catch(Exception ex)
			{
                MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Rejects an empty position name. It then copies the control values into the grid's
		/// current row and commits the pending edit with EndEdit, so Table.Select sees the new
		/// name.
		/// </summary>
		private void butSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(cboPost.Text.Trim().Length==0)
				{
					MessageBox.Show("职务不能为空!" ,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					cboPost.Focus();
					return;
				}
				//能否检查岗位语句中在本部门
				System.Data.DataView dv=this.deptPostdv;
				string tmpshowalarm=cmbShowAlarm.Text;
				string tmpautorecruit=this.cmbAutoRecruit.Text;
				string tmpdescription=cmbPositionLevel.Text;
				string tmppositionname=cboPost.Text;
				dv[this.DgDeptDetails.CurrentRowIndex]["showalarm"]=tmpshowalarm;
                dv[this.DgDeptDetails.CurrentRowIndex]["autorecruit"]=tmpautorecruit;
				dv[this.DgDeptDetails.CurrentRowIndex]["description"]=tmpdescription;
				dv[this.DgDeptDetails.CurrentRowIndex]["positionname"]=tmppositionname;

				dv[this.DgDeptDetails.CurrentRowIndex]["deptid"]=this.deptID;
				// int.Parse throws on non-numeric headcount text, and the catch below shows the
				// message.
				dv[this.DgDeptDetails.CurrentRowIndex]["establishment"]=int.Parse(this.txtEstablishment.Text);

                dv[this.DgDeptDetails.CurrentRowIndex].EndEdit();

				// The current row matches its own name, so more than one match means another row
				// already uses it. On a duplicate the name is cleared and edit mode stays.
				if(dv.Table.Select("positionname='"+this.cboPost.Text+"'").Length>1)
				{
					MessageBox.Show("职务["+this.cboPost.Text+"]已存在,请确认!" ,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					cboPost.Focus();
					dv[this.BindingContext[dv].Position]["positionname"]="";
					return;
				}
					
					deptpositionBI.DEPTID=deptID;

					// This local shadows the ischang field. It only tracks whether the grade
					// changed; the field itself is set at the end via this.
					bool ischang=false;

					// Salary levels are rebuilt only when the grade text differs from the grade
					// stored for this position (empty for a new one). Editing only the name,
					// headcount or flags keeps the existing levels.
					if(deptpositionBI.DESCRIPTION!=tmpdescription)
					{
						ischang=true;
						deptpositionBI.DESCRIPTION=	tmpdescription;
					}
					deptpositionBI.POSITIONNAME=tmppositionname;
					deptpositionBI.ESTABLISHMENT=this.txtEstablishment.Text;
					deptpositionBI.SHOWALARM=tmpshowalarm;
					deptpositionBI.AUTORECRUIT=tmpautorecruit;
						// When Update returns false, nothing below runs and the form stays in edit
						// mode.
						if(deptpositionBI.Update())
						{
							if(this.filePath!=null && this.filePath.Length!=0)
							{
								// A failed upload clears the shown name. On success the document
								// is reloaded by the BI's DOCUMENTID to display its stored name.
								if(deptpositionBI.UpdateAssociatedFile(this.filePath)==false)
								{
									txtDocumentname.Text="";
								}
								else
								{
									_documentbi.IDValue=deptpositionBI.DOCUMENTID;
									if(_documentbi.Retrieve())
									{
										btnOpen.Visible=true;
										this.txtDocumentname.Text=_documentbi.DOCUMENTNAME;
									}
								}
								this.filePath=null;
							}
							if(ischang)
							{

								// Removes the position's current salary levels before new ones are
								// generated.
								_salarylevelBI.DeleteByCondition("deptpositionid="+deptpositionBI.DEPTPOSITIONID);
								//自动生成职务工资等级.
								DataView dv_lev=_salarylevelBI.QueryByCondition("1=2");
								if(dv_lev!=null)
								{
									DataView dv_lev_s=(DataView)cmbPositionLevel.DataSource;
									// SelectedIndex indexes the combo's DataSource view directly,
									// which matches because the combo lists that view in its own
									// order. If no grade is selected, no levels are generated.
									if(cmbPositionLevel.SelectedIndex>=0)
									{
										string bottomsalarylevel=dv_lev_s[cmbPositionLevel.SelectedIndex]["bottomsalarylevel"].ToString();
										string topsalarylevel=dv_lev_s[cmbPositionLevel.SelectedIndex]["topsalarylevel"].ToString();
										
										if(bottomsalarylevel.Length>0 && topsalarylevel.Length>0)
										{
											// With bottom 3 and top 5 the filter is
											// "salarylevel>=3 and salarylevel<=5". Each reference
											// row returned becomes a level named "1", "2", "3" in
											// returned order, copying its salary and description.
											// UpdateRows then saves the batch.
											string strfilter="salarylevel>="+bottomsalarylevel+" and salarylevel<="+topsalarylevel;
											DataView dv_levref=_salarylevelrefBI.QueryByCondition(strfilter);
											if(dv_levref!=null && dv_levref.Count>0)
											{
												for(int i=0;i<dv_levref.Count;i++)
												{
													DataRowView drv=dv_lev.AddNew();
													drv["salarylevelid"]=DBNull.Value;
													drv["deptpositionid"]=this.deptpositionBI.DEPTPOSITIONID;
													drv["salarylevelname"]=(i+1).ToString();
													drv["salary"]=dv_levref[i]["salary"].ToString();
													drv["description"]=dv_levref[i]["description"].ToString();
													drv.EndEdit();
												}
												_salarylevelBI.UpdateRows(dv_lev);
											}
										}
									}
								}
							}

							MessageBox.Show("更新成功!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information); 

							//修改datarow的值
							deptPostdv[this.BindingContext[deptPostdv].Position]["deptpositionid"]=deptpositionBI.DEPTPOSITIONID;
							deptPostdv[this.BindingContext[deptPostdv].Position]["positionname"]=deptpositionBI.POSITIONNAME;
							deptPostdv[this.BindingContext[deptPostdv].Position]["description"]=deptpositionBI.DESCRIPTION;
							deptPostdv[this.BindingContext[deptPostdv].Position]["documentid"]=deptpositionBI.DOCUMENTID;
							deptPostdv[this.BindingContext[deptPostdv].Position]["establishment"]=deptpositionBI.ESTABLISHMENT;
							deptPostdv[this.BindingContext[deptPostdv].Position]["showalarm"]=deptpositionBI.SHOWALARM;
							deptPostdv[this.BindingContext[deptPostdv].Position]["autorecruit"]=deptpositionBI.AUTORECRUIT;
							
							isEdit=false;
							this.UpdateButEnabled();
							DgDeptDetails.Enabled=true;
						    // Marks every row unchanged. A later Cancel's RejectChanges therefore
						    // reverts only to this point.
						    deptPostdv.Table.AcceptChanges();
							this.ischang=true;
						}
				
					}
				
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		private void butEixt_Click(object sender, System.EventArgs e)
		{
            this.Close();
		}


		private void cboPost_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Swallows every key press in the position and grade combos, so a value can only be
			// chosen from the list.
			e.Handled=true;
		}

		private void DgDeptDetails_DoubleClick(object sender, System.EventArgs e)
		{
			if(this.ischoose)
			{
				this.deptpost=this.deptPostdv[this.BindingContext[this.deptPostdv].Position]["positionname"].ToString();
			}

		}

		/// <summary>
		/// Opens PositionConfigForm in select mode. The position list is reloaded before the
		/// returned ids are applied. int.Parse errors are caught below, and the grade is set only
		/// when one was returned.
		/// </summary>
		private void btuSelectEmployee_Click(object sender, System.EventArgs e)
		{
			try
			{
				PositionConfigForm frm=new PositionConfigForm();
				frm.IsSelect=true;
				DialogResult dr=frm.ShowDialog();
				GetPost();
				if(dr==DialogResult.OK)
				{
					cboPost.SelectedValue=int.Parse(frm.PositionID);
					if(frm.PositionLevelID!=null && frm.PositionLevelID.Length>0)
					{
						cmbPositionLevel.SelectedValue=int.Parse(frm.PositionLevelID);
					}
				}
			}
            catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		
		}

		/// <summary>
		/// Only remembers the chosen file; the upload happens on the next successful save.
		/// </summary>
		private void btnSelectDocument_Click(object sender, System.EventArgs e)
		{
			try
			{
				OpenFileDialog opfd=new OpenFileDialog();
				opfd.FilterIndex=2;
				opfd.RestoreDirectory=true;
				if(opfd.ShowDialog()==DialogResult.OK && opfd.FileName!=null && opfd.FileName.Length!=0)
				{
					txtDocumentname.Text=opfd.FileName;
					filePath=opfd.FileName;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Does nothing without a document id. A non-empty path returned by OpenFile is passed to
		/// Process.Start, which opens it with the shell's associated program.
		/// </summary>
		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			if(this.txtDocumentid.Text.Length==0)
			{
				return;
			}
			_documentbi.DOCUMENTID=this.txtDocumentid.Text;
			string savepath;
			savepath=_documentbi.OpenFile();
			if(savepath!=null && savepath.Length!=0)
			{
				System.Diagnostics.Process.Start(savepath);
			}
		}

		/// <summary>
		/// Fires when the binding moves to a row with a different documentid. An empty id clears
		/// the name and disables Open; otherwise the document's name is looked up and shown.
		/// </summary>
		private void txtDocumentid_TextChanged(object sender, System.EventArgs e)
		{
			if(this.txtDocumentid.Text.Length==0)
			{
				this.txtDocumentname.Text="";
				this.btnOpen.Enabled=false;
				return;
			}
			else
				this.btnOpen.Enabled=true;

			_documentbi.DOCUMENTID=this.txtDocumentid.Text;
			if(_documentbi.Retrieve())
			{
				this.txtDocumentname.Text=_documentbi.DOCUMENTNAME;
				this.btnOpen.Visible=true;
			}


		}
	}
}
