/*
 * Edits report modules, their parameters, their report templates and each template's parameters.
 * Modules are shown in a tree grouped by module name. Picking a leaf loads that module through
 * _reportmodulebi and fills the module-parameter grid and the template grid. Picking a template
 * row loads that template's parameters. The save handlers write the parent id into every row
 * before passing the whole view to the matching UpdateRows. _reportmodulebi.IDValue is the shared
 * current-module state read by the save, delete and link handlers.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using etier.business;
using etier.business.bi;
using etier.windows.ui.janus;

namespace HumanResource.report
{
	/// <summary>
	/// 报表配置
	/// </summary>
	public class ReportConfigForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Splitter splitter3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtreportmodulename;
		private System.Windows.Forms.TextBox txtmodulename;
		private System.Windows.Forms.TextBox txtreportmoduledesc;
		private System.Windows.Forms.Button btnsavemodule;

		private JanusDataGrid dgmoduleparam;
		private JanusDataGrid dgtempparams;
		private JanusDataGrid dgtemp;
		private System.Windows.Forms.Button btndeletetemp;
		private System.Windows.Forms.Button btnsavetemp;
		private System.Windows.Forms.Button btndeletemodule;
		private System.Windows.Forms.Button btnlinkfile;
		private System.Windows.Forms.TreeView tvModule;
		private System.Windows.Forms.ImageList ilDept;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Holds the module last retrieved in tvModule_AfterSelect; the save and delete handlers
		/// act on whatever IDValue it still carries.
		/// </summary>
		private ReportModuleBI _reportmodulebi = etier.business.ABusinessFactory.BusinessFactory.CreateReportModuleBI();
		private ReportTemplateBI _reporttempbi = etier.business.ABusinessFactory.BusinessFactory.CreateReportTemplateBI();
		private RModuleParamsBI _reportparamsbi = etier.business.ABusinessFactory.BusinessFactory.CreateRModuleParamsBI();
		private RTempParamsBI _tempparamsbi = etier.business.ABusinessFactory.BusinessFactory.CreateRTempParamsBI();
		private FileBI _filebi = etier.business.ABusinessFactory.BusinessFactory.CreateFileBI();

		public ReportConfigForm()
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReportConfigForm));
			this.tvModule = new System.Windows.Forms.TreeView();
			this.ilDept = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dgmoduleparam = new etier.windows.ui.janus.JanusDataGrid();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.btndeletemodule = new System.Windows.Forms.Button();
			this.btnsavemodule = new System.Windows.Forms.Button();
			this.txtreportmoduledesc = new System.Windows.Forms.TextBox();
			this.txtmodulename = new System.Windows.Forms.TextBox();
			this.txtreportmodulename = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.panel2 = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.dgtempparams = new etier.windows.ui.janus.JanusDataGrid();
			this.splitter3 = new System.Windows.Forms.Splitter();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnlinkfile = new System.Windows.Forms.Button();
			this.btndeletetemp = new System.Windows.Forms.Button();
			this.btnsavetemp = new System.Windows.Forms.Button();
			this.dgtemp = new etier.windows.ui.janus.JanusDataGrid();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgmoduleparam)).BeginInit();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgtempparams)).BeginInit();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgtemp)).BeginInit();
			this.SuspendLayout();
			// 
			// tvModule
			// 
			this.tvModule.Dock = System.Windows.Forms.DockStyle.Left;
			this.tvModule.ImageIndex = 1;
			this.tvModule.ImageList = this.ilDept;
			this.tvModule.Location = new System.Drawing.Point(0, 0);
			this.tvModule.Name = "tvModule";
			this.tvModule.SelectedImageIndex = 2;
			this.tvModule.Size = new System.Drawing.Size(200, 621);
			this.tvModule.TabIndex = 0;
			this.tvModule.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvModule_AfterSelect);
			// 
			// ilDept
			// 
			this.ilDept.ImageSize = new System.Drawing.Size(16, 16);
			this.ilDept.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilDept.ImageStream")));
			this.ilDept.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(200, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 621);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(203, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(605, 304);
			this.panel1.TabIndex = 2;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.dgmoduleparam);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(328, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(277, 304);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "报表模块参数";
			// 
			// dgmoduleparam
			// 
			this.dgmoduleparam.AcceptsEscape = false;
			this.dgmoduleparam.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgmoduleparam.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgmoduleparam.AlternatingColors = true;
			this.dgmoduleparam.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgmoduleparam.BackColor = System.Drawing.Color.GhostWhite;
			this.dgmoduleparam.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgmoduleparam.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgmoduleparam.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Flat;
			this.dgmoduleparam.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgmoduleparam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgmoduleparam.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Flat;
			this.dgmoduleparam.FilterText = "";
			this.dgmoduleparam.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.dgmoduleparam.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgmoduleparam.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgmoduleparam.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgmoduleparam.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgmoduleparam.GroupByBoxVisible = false;
			this.dgmoduleparam.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgmoduleparam.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgmoduleparam.HeaderFormatStyle.Font = new Font("Tahoma",8.000000F);
			this.dgmoduleparam.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgmoduleparam.IsShowOrder = false;
			this.dgmoduleparam.Location = new System.Drawing.Point(3, 17);
			this.dgmoduleparam.ModuleName = null;
			this.dgmoduleparam.Name = "dgmoduleparam";
			this.dgmoduleparam.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgmoduleparam.RecordNavigator = true;
			this.dgmoduleparam.RecordNavigatorText = "记录:|到";
			this.dgmoduleparam.ReportFooter = "";
			this.dgmoduleparam.ReportHeader = "";
			this.dgmoduleparam.ReportModuleName = null;
			this.dgmoduleparam.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgmoduleparam.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgmoduleparam.Size = new System.Drawing.Size(271, 284);
			this.dgmoduleparam.TabIndex = 9;
			this.dgmoduleparam.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgmoduleparam.DoubleClick += new EventHandler(dgmoduleparam_DoubleClick);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.label3);
			this.panel3.Controls.Add(this.btndeletemodule);
			this.panel3.Controls.Add(this.btnsavemodule);
			this.panel3.Controls.Add(this.txtreportmoduledesc);
			this.panel3.Controls.Add(this.txtmodulename);
			this.panel3.Controls.Add(this.txtreportmodulename);
			this.panel3.Controls.Add(this.label2);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(328, 304);
			this.panel3.TabIndex = 0;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 23);
			this.label3.TabIndex = 7;
			this.label3.Text = "备注：";
			// 
			// btndeletemodule
			// 
			this.btndeletemodule.Location = new System.Drawing.Point(248, 272);
			this.btndeletemodule.Name = "btndeletemodule";
			this.btndeletemodule.Size = new System.Drawing.Size(56, 23);
			this.btndeletemodule.TabIndex = 6;
			this.btndeletemodule.Text = "删除";
			this.btndeletemodule.Click += new System.EventHandler(this.btndeletemodule_Click);
			// 
			// btnsavemodule
			// 
			this.btnsavemodule.Location = new System.Drawing.Point(184, 272);
			this.btnsavemodule.Name = "btnsavemodule";
			this.btnsavemodule.Size = new System.Drawing.Size(56, 23);
			this.btnsavemodule.TabIndex = 5;
			this.btnsavemodule.Text = "保存";
			this.btnsavemodule.Click += new System.EventHandler(this.btnsavemodule_Click);
			// 
			// txtreportmoduledesc
			// 
			this.txtreportmoduledesc.Location = new System.Drawing.Point(16, 112);
			this.txtreportmoduledesc.Multiline = true;
			this.txtreportmoduledesc.Name = "txtreportmoduledesc";
			this.txtreportmoduledesc.Size = new System.Drawing.Size(296, 152);
			this.txtreportmoduledesc.TabIndex = 4;
			this.txtreportmoduledesc.Text = "";
			// 
			// txtmodulename
			// 
			this.txtmodulename.Location = new System.Drawing.Point(112, 56);
			this.txtmodulename.Name = "txtmodulename";
			this.txtmodulename.ReadOnly = true;
			this.txtmodulename.Size = new System.Drawing.Size(200, 21);
			this.txtmodulename.TabIndex = 3;
			this.txtmodulename.Text = "";
			// 
			// txtreportmodulename
			// 
			this.txtreportmodulename.Location = new System.Drawing.Point(112, 24);
			this.txtreportmodulename.Name = "txtreportmodulename";
			this.txtreportmodulename.ReadOnly = true;
			this.txtreportmodulename.Size = new System.Drawing.Size(200, 21);
			this.txtreportmodulename.TabIndex = 2;
			this.txtreportmodulename.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "所属模块：";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "报表模块名称：";
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter2.Location = new System.Drawing.Point(203, 304);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(605, 3);
			this.splitter2.TabIndex = 3;
			this.splitter2.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.groupBox2);
			this.panel2.Controls.Add(this.splitter3);
			this.panel2.Controls.Add(this.groupBox3);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(203, 307);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(605, 314);
			this.panel2.TabIndex = 4;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.dgtempparams);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point(331, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(274, 314);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "报表参数";
			// 
			// dgtempparams
			// 
			this.dgtempparams.AcceptsEscape = false;
			this.dgtempparams.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgtempparams.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgtempparams.AlternatingColors = true;
			this.dgtempparams.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgtempparams.BackColor = System.Drawing.Color.GhostWhite;
			this.dgtempparams.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgtempparams.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgtempparams.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Flat;
			this.dgtempparams.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgtempparams.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgtempparams.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Flat;
			this.dgtempparams.FilterText = "";
			this.dgtempparams.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.dgtempparams.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgtempparams.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgtempparams.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgtempparams.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgtempparams.GroupByBoxVisible = false;
			this.dgtempparams.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgtempparams.GroupTotals = Janus.Windows.GridEX.GroupTotals.Inherit;
			this.dgtempparams.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgtempparams.HeaderFormatStyle.Font = new Font("Tahoma",8.000000F);
			this.dgtempparams.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgtempparams.IsShowOrder = false;
			this.dgtempparams.Location = new System.Drawing.Point(3, 17);
			this.dgtempparams.ModuleName = null;
			this.dgtempparams.Name = "dgtempparams";
			this.dgtempparams.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgtempparams.RecordNavigator = true;
			this.dgtempparams.RecordNavigatorText = "记录:|到";
			this.dgtempparams.ReportFooter = "";
			this.dgtempparams.ReportHeader = "";
			this.dgtempparams.ReportModuleName = null;
			this.dgtempparams.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgtempparams.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgtempparams.Size = new System.Drawing.Size(268, 294);
			this.dgtempparams.TabIndex = 9;
			this.dgtempparams.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			// 
			// splitter3
			// 
			this.splitter3.Location = new System.Drawing.Point(328, 0);
			this.splitter3.Name = "splitter3";
			this.splitter3.Size = new System.Drawing.Size(3, 314);
			this.splitter3.TabIndex = 4;
			this.splitter3.TabStop = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.btnlinkfile);
			this.groupBox3.Controls.Add(this.btndeletetemp);
			this.groupBox3.Controls.Add(this.btnsavetemp);
			this.groupBox3.Controls.Add(this.dgtemp);
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBox3.Location = new System.Drawing.Point(0, 0);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(328, 314);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "报表信息";
			// 
			// btnlinkfile
			// 
			this.btnlinkfile.Location = new System.Drawing.Point(16, 280);
			this.btnlinkfile.Name = "btnlinkfile";
			this.btnlinkfile.TabIndex = 13;
			this.btnlinkfile.Text = "关联文件";
			this.btnlinkfile.Click += new System.EventHandler(this.btnlinkfile_Click);
			// 
			// btndeletetemp
			// 
			this.btndeletetemp.Location = new System.Drawing.Point(248, 280);
			this.btndeletetemp.Name = "btndeletetemp";
			this.btndeletetemp.Size = new System.Drawing.Size(56, 23);
			this.btndeletetemp.TabIndex = 12;
			this.btndeletetemp.Text = "删除";
			this.btndeletetemp.Click += new System.EventHandler(this.btndeletetemp_Click);
			// 
			// btnsavetemp
			// 
			this.btnsavetemp.Location = new System.Drawing.Point(184, 280);
			this.btnsavetemp.Name = "btnsavetemp";
			this.btnsavetemp.Size = new System.Drawing.Size(56, 23);
			this.btnsavetemp.TabIndex = 11;
			this.btnsavetemp.Text = "保存";
			this.btnsavetemp.Click += new System.EventHandler(this.btnsavetemp_Click);
			// 
			// dgtemp
			// 
			this.dgtemp.AcceptsEscape = false;
			this.dgtemp.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgtemp.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgtemp.AlternatingColors = true;
			this.dgtemp.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgtemp.BackColor = System.Drawing.Color.GhostWhite;
			this.dgtemp.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgtemp.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgtemp.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Flat;
			this.dgtemp.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgtemp.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Flat;
			this.dgtemp.FilterText = "";
			this.dgtemp.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.dgtemp.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgtemp.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgtemp.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgtemp.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgtemp.GroupByBoxVisible = false;
			this.dgtemp.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgtemp.GroupTotals = Janus.Windows.GridEX.GroupTotals.Inherit;
			this.dgtemp.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgtemp.HeaderFormatStyle.Font = new Font("Tahoma",8.000000F);
			this.dgtemp.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgtemp.IsShowOrder = false;
			this.dgtemp.Location = new System.Drawing.Point(3, 10);
			this.dgtemp.ModuleName = null;
			this.dgtemp.Name = "dgtemp";
			this.dgtemp.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgtemp.RecordNavigator = true;
			this.dgtemp.RecordNavigatorText = "记录:|到";
			this.dgtemp.ReportFooter = "";
			this.dgtemp.ReportHeader = "";
			this.dgtemp.ReportModuleName = null;
			this.dgtemp.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgtemp.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgtemp.Size = new System.Drawing.Size(351, 262);
			this.dgtemp.TabIndex = 10;
			this.dgtemp.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgtemp.SelectionChanged += new System.EventHandler(this.dgtemp_SelectionChanged);
			// 
			// ReportConfigForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(808, 621);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.tvModule);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ReportConfigForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "报表配置";
			this.Load += new System.EventHandler(this.ReportConfigForm_Load);
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgmoduleparam)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgtempparams)).EndInit();
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgtemp)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// 最初化界面
		/// </summary>
		private void InitControls()
		{
			tvModule.Nodes.Clear();
			// Both edit panels stay disabled until a leaf node is selected and its module is
			// retrieved.
			panel1.Enabled = panel2.Enabled = false;
			DataView dv = _reportmodulebi.QueryByCondition(null);
                        if (dv != null && dv.Count > 0)
			{
				// Rows must be grouped by module name, because the loop opens a new parent only
				// when the name differs from the previous parent; sorted rows A, A, B give two
				// parents, while unsorted A, B, A would give three.
				dv.Sort = "modulename";
				// The first parent is made before the loop, so at i = 0 the names match and no
				// duplicate parent is added.
				TreeNode node = tvModule.Nodes.Add(dv[0]["modulename"].ToString());
				for (int i = 0; i < dv.Count; i++)
				{
					if (!dv[i]["modulename"].ToString().Equals(node.Text))
						node = tvModule.Nodes.Add(dv[i]["modulename"].ToString());
					TreeNode newnode = new TreeNode(dv[i]["reportmodulename"].ToString());
					// Only leaves get a Tag; parent nodes keep a null Tag, which
					// tvModule_AfterSelect uses to ignore them.
					newnode.Tag = dv[i]["reportmoduleid"];
					node.Nodes.Add(newnode);
				}
				tvModule.ExpandAll();
			}
		}

		private void ReportConfigForm_Load(object sender, System.EventArgs e)
		{
			InitControls();
		}

		private void tvModule_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (tvModule.SelectedNode != null && tvModule.SelectedNode.Tag != null)
			{
				_reportmodulebi.IDValue = tvModule.SelectedNode.Tag.ToString();
				if (_reportmodulebi.Retrieve())
				{
					panel1.Enabled = panel2.Enabled = true;
					txtmodulename.Text = _reportmodulebi.MODULENAME;
					txtreportmoduledesc.Text = _reportmodulebi.DESCRIPTION;
					txtreportmodulename.Text = _reportmodulebi.REPORTMODULENAME;
					// The id is concatenated straight into the filter text.
					dgmoduleparam.DataSource = _reportparamsbi.QueryByCondition("reportmoduleid=" + _reportmodulebi.IDValue);
					dgmoduleparam.RetrieveStructure();
					dgtemp.DataSource = _reporttempbi.QueryByCondition("reportmoduleid=" + _reportmodulebi.IDValue);
					dgtemp.RetrieveStructure();
					// After the grid structure is read, the column is turned into a drop-down
					// filled from ReportType.Types; this is skipped when it is already a
					// drop-down, so items are not added twice.
					if (dgtemp.RootTable.Columns["templatetype"].EditType != EditType.DropDownList)
					{
						dgtemp.RootTable.Columns["templatetype"].ColumnType=ColumnType.Text; 
						dgtemp.RootTable.Columns["templatetype"].EditType=EditType.DropDownList;
						dgtemp.RootTable.Columns["templatetype"].HasValueList=true;
						GridEXValueListItemCollection vlist=dgtemp.RootTable.Columns["templatetype"].ValueList;
						for (int i = 0; i < etier.util.ReportType.Types.Length; i++)
						{
							vlist.Add(new GridEXValueListItem(etier.util.ReportType.Types[i],etier.util.ReportType.Types[i]));
						}
					}
				}
			}
		}

		private void dgtemp_SelectionChanged(object sender, System.EventArgs e)
		{
			// A non-record current row, such as the new-row line, clears the template-parameter
			// grid.
			if (dgtemp.GetRow().RowType == RowType.Record)
			{
				dgtempparams.DataSource = _tempparamsbi.QueryByCondition("reporttemplateid=" + dgtemp.GetValue("reporttemplateid"));
				dgtempparams.RetrieveStructure();
			}
			else
				dgtempparams.DataSource = null;
		}

		private void btndeletemodule_Click(object sender, System.EventArgs e)
		{
			// The conditions short-circuit: the prompt appears only when a module id is set, and
			// Delete runs only after Yes; on success the tree is rebuilt and the panels are
			// disabled again.
			if (_reportmodulebi.IDValue != null && _reportmodulebi.IDValue.Length > 0 && 
				MessageBox.Show("是否真的要删除报表模块，以及报表模块包含的所有报表？","提示",MessageBoxButtons.YesNo) == DialogResult.Yes && _reportmodulebi.Delete())
			{
				InitControls();
			}
		}

		private void btnsavemodule_Click(object sender, System.EventArgs e)
		{
			_reportmodulebi.DESCRIPTION = txtreportmoduledesc.Text;
			// Parameters are saved only if the module update succeeds. Every row, including rows
			// just added in the grid, is stamped with the module id first. The success message
			// appears only when the grid has a data source.
			if (_reportmodulebi.Update())
			{
				DataView dv = (DataView)dgmoduleparam.DataSource;
				if (dv != null)
				{
					for (int i=0; i < dv.Count; i++)
					{
						dv[i]["reportmoduleid"] = _reportmodulebi.IDValue;
						dv[i].EndEdit();
					}
					_reportparamsbi.UpdateRows(dv);
                                        MessageBox.Show("报表模块保存成功！");
				}
			}		
		}

		private void btnlinkfile_Click(object sender, System.EventArgs e)
		{
			if (dgtemp.GetRow().RowType == RowType.Record)
			{
				Object reporttemplateid = dgtemp.GetValue("reporttemplateid");
				// A template row that has not been saved has no id yet, so nothing is linked.
				if (reporttemplateid != null && reporttemplateid.ToString().Length > 0)
				{
					OpenFileDialog openFileDialog1 = new OpenFileDialog();
					openFileDialog1.FilterIndex = 2 ;
					openFileDialog1.RestoreDirectory = true ;
					if (openFileDialog1.ShowDialog() == DialogResult.OK && openFileDialog1.FileName != null && openFileDialog1.FileName.Length > 0)
					{
						Object fileid = dgtemp.GetValue("fileid");
						// With no file id, a new file record named after the template is inserted
						// and its id written into the row; otherwise the existing file record is
						// reused. In both cases the chosen file's content is then loaded and its
						// physical name stored in the row.
						if (fileid == null || fileid.ToString().Length == 0)
						{
							_filebi.FILENAME = dgtemp.GetValue("reporttemplatename").ToString();
							if (_filebi.Insert())
								dgtemp.SetValue("fileid",_filebi.IDValue);
						}
						else
							_filebi.FILEID = fileid.ToString();
						if (_filebi.UpdateFromFile(openFileDialog1.FileName))
							dgtemp.SetValue("filename",_filebi.PHYSICALNAME);				
						// Commits pending grid edits before the save handler writes all template
						// rows.
						dgtemp.UpdateData();
						btnsavetemp_Click(null,null);
					}
				}
			}
		}

		private void btndeletetemp_Click(object sender, System.EventArgs e)
		{
			// Deletes only the current row in the grid data, without saving.
			dgtemp.Delete();
		}

		private void btnsavetemp_Click(object sender, System.EventArgs e)
		{
			DataView dv = (DataView)dgtemp.DataSource;
			if (dv != null)
			{
				int i;				
				for (i=0; i<dv.Count; i++)
				{
					dv[i]["reportmoduleid"] = _reportmodulebi.IDValue;		
					dv[i].EndEdit();
				}
				DataView paramdv = (DataView)dgtempparams.DataSource;
				// The current row is remembered and restored after the update, so template
				// parameters are stamped with the selected template's id, including an id assigned
				// during the save.
				int row = dgtemp.Row;
				if (_reporttempbi.UpdateRows(dv))
				{
					dgtemp.Row = row;
					if (dgtemp.GetRow().RowType == RowType.Record && paramdv != null)
					{
						for (i=0; i<paramdv.Count; i++)
						{
							paramdv[i]["reporttemplateid"] = dgtemp.GetValue("reporttemplateid");							
							paramdv[i].EndEdit();
						}
						_tempparamsbi.UpdateRows(paramdv);
						dgtempparams.DataSource = paramdv;
					}
					MessageBox.Show("报表保存成功！");
				}
			}
		}

		/// <summary>
		/// Double-clicking a module parameter copies its name, display name and data type into the
		/// current template's parameters.
		/// </summary>
		private void dgmoduleparam_DoubleClick(object sender, EventArgs e)
		{
			if (dgmoduleparam.Row >= 0)
			{
				if (dgtempparams.DataSource != null)
				{
					DataView dv = (DataView)dgtempparams.DataSource;
					// Table.Select searches the whole underlying table rather than the view, so a
					// parameter name already present anywhere in it is not added again.
					if (dv.Table.Select("paramname='"+ dgmoduleparam.GetValue("paramname")+ "'").Length == 0)
					{
					DataRowView newrow = dv.AddNew();
						newrow["paramname"] = dgmoduleparam.GetValue("paramname");
						newrow["displayname"] = dgmoduleparam.GetValue("displayname");
						newrow["datatype"] = dgmoduleparam.GetValue("datatype");					
						newrow.EndEdit();
					}
				}
			}
		}
	}
}
