/*
 * A Windows Forms dialog for listing, filtering, adding, editing and deleting product rows held in
 * a DataView that ProductBI supplies. The list tab shows the rows in a grid with a prefix filter.
 * The detail tab's text boxes and category controls are bound to the same view, so the binding
 * position decides which row they show and edit. The isEdit flag drives UpdateButEnabled, which
 * switches the buttons, the detail group and the grid between browse and edit modes. Save runs
 * local required-field and duplicate checks in CheckOnlyValue, then copies the fields into
 * ProductBI and calls Update. When IsSelect is set, double-clicking a grid row stores its id, code
 * and name for the caller and closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using etier.windows.ui;
using humanresource.business.bi;
using etier.business;
using static humanresource.business.ABusinessFactory;
namespace HumanResource
{
    /// <summary>
    /// Every button handler uses productdv, which is only assigned in WorkingManageForm_Load, so
    /// the form must have loaded before they run.
    /// </summary>
    public class ProductModifyForm : System.Windows.Forms.Form
    {

        #region

        private etier.windows.ui.eTierDataGrid dgDetails;
        /// <summary>
        /// The one view shared by the grid, the detail bindings and the query filter; it stays null
        /// until the Load handler takes it from ProductBI.
        /// </summary>
        private System.Data.DataView productdv;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butEixt;
        private System.Windows.Forms.Button butSave;
        private System.Windows.Forms.Button butdel;
        private System.Windows.Forms.Button butmodify;
        private System.Windows.Forms.Button butnewadd;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtQuery;
        private System.Windows.Forms.ComboBox cboQuery;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.GroupBox grpInfo;
        private System.Windows.Forms.TextBox txtUnit2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtUnit1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtRemo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtProductName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtProductNO;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tbInfo;
        private System.Windows.Forms.TabPage tbList;
        private System.Windows.Forms.Panel panel1;
        private etier.windows.ui.eTierCategoryControl cboSpec;
        private etier.windows.ui.eTierCategoryControl cboModel;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// True while a row is being added or changed; UpdateButEnabled reads it to choose which
        /// controls are enabled.
        /// </summary>
        private bool isEdit = false;
		/// <summary>
		/// Carries the field values and PRODUCTID used by Update and Delete; the handlers set
		/// PRODUCTID before each call.
		/// </summary>
		private  humanresource.business.bi.ProductBI productBI = humanresource.business.ABusinessFactory.BusinessFactory.ProductBI;
        /// <summary>
        /// Set when a cancel or delete leaves the view empty; butnewadd_Click then runs
        /// CheckDataViewCount once more before adding.
        /// </summary>
        private bool iscancel = false; 
        /// <summary>
        /// Set through IsSelect; a double-click on the grid picks a row only while this is true.
        /// </summary>
        private bool isselect = false;
        /// <summary>
        /// These three are filled only by dgDetails_DoubleClick and read back through the public
        /// properties, so they stay empty if nothing was picked.
        /// </summary>
        private string  productid = "";
        private string  productname = "";
        private string  productno = "";
        private humanresource.business.bi.ProductProcedureBI productprocedureBI = humanresource.business.ABusinessFactory.BusinessFactory.ProductProcedureBI;



        #endregion

        public ProductModifyForm()
		{
			InitializeComponent();

			// Business-layer errors from both objects are shown as message boxes.
			productBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(productBI_FireBusinessError );
            productprocedureBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(productprocedureBI_FireBusinessError);

        }
		/// <summary>
		/// Clean up any resources being used.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProductModifyForm));
            this.butCancel = new System.Windows.Forms.Button();
            this.butEixt = new System.Windows.Forms.Button();
            this.butSave = new System.Windows.Forms.Button();
            this.butdel = new System.Windows.Forms.Button();
            this.butmodify = new System.Windows.Forms.Button();
            this.butnewadd = new System.Windows.Forms.Button();
            this.dgDetails = new etier.windows.ui.eTierDataGrid();
            this.label8 = new System.Windows.Forms.Label();
            this.cboQuery = new System.Windows.Forms.ComboBox();
            this.txtQuery = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tbList = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbInfo = new System.Windows.Forms.TabPage();
            this.grpInfo = new System.Windows.Forms.GroupBox();
            this.cboModel = new etier.windows.ui.eTierCategoryControl();
            this.cboSpec = new etier.windows.ui.eTierCategoryControl();
            this.txtUnit2 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtUnit1 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtRemo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtProductName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtProductNO = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgDetails)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tbList.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tbInfo.SuspendLayout();
            this.grpInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.BackColor = System.Drawing.SystemColors.Control;
            this.butCancel.Location = new System.Drawing.Point(289, 368);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(72, 24);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "取消";
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butEixt
            // 
            this.butEixt.BackColor = System.Drawing.SystemColors.Control;
            this.butEixt.Location = new System.Drawing.Point(435, 368);
            this.butEixt.Name = "butEixt";
            this.butEixt.Size = new System.Drawing.Size(72, 24);
            this.butEixt.TabIndex = 5;
            this.butEixt.Text = "退出";
            this.butEixt.Click += new System.EventHandler(this.butEixt_Click);
            // 
            // butSave
            // 
            this.butSave.BackColor = System.Drawing.SystemColors.Control;
            this.butSave.Location = new System.Drawing.Point(362, 368);
            this.butSave.Name = "butSave";
            this.butSave.Size = new System.Drawing.Size(72, 24);
            this.butSave.TabIndex = 4;
            this.butSave.Text = "保存";
            this.butSave.Click += new System.EventHandler(this.butSave_Click);
            // 
            // butdel
            // 
            this.butdel.BackColor = System.Drawing.SystemColors.Control;
            this.butdel.Location = new System.Drawing.Point(216, 368);
            this.butdel.Name = "butdel";
            this.butdel.Size = new System.Drawing.Size(72, 24);
            this.butdel.TabIndex = 2;
            this.butdel.Text = "删除";
            this.butdel.Click += new System.EventHandler(this.butdel_Click);
            // 
            // butmodify
            // 
            this.butmodify.BackColor = System.Drawing.SystemColors.Control;
            this.butmodify.Location = new System.Drawing.Point(143, 368);
            this.butmodify.Name = "butmodify";
            this.butmodify.Size = new System.Drawing.Size(72, 24);
            this.butmodify.TabIndex = 1;
            this.butmodify.Text = "修改";
            this.butmodify.Click += new System.EventHandler(this.butmodify_Click);
            // 
            // butnewadd
            // 
            this.butnewadd.BackColor = System.Drawing.SystemColors.Control;
            this.butnewadd.Location = new System.Drawing.Point(70, 368);
            this.butnewadd.Name = "butnewadd";
            this.butnewadd.Size = new System.Drawing.Size(72, 24);
            this.butnewadd.TabIndex = 0;
            this.butnewadd.Text = "新增";
            this.butnewadd.Click += new System.EventHandler(this.butnewadd_Click);
            // 
            // dgDetails
            // 
            this.dgDetails.AlternatingBackColor = System.Drawing.Color.GhostWhite;
            this.dgDetails.BackColor = System.Drawing.Color.GhostWhite;
            this.dgDetails.BackgroundColor = System.Drawing.Color.Lavender;
            this.dgDetails.CaptionBackColor = System.Drawing.Color.RoyalBlue;
            this.dgDetails.CaptionForeColor = System.Drawing.Color.White;
            this.dgDetails.DataMember = "";
            this.dgDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDetails.FlatMode = true;
            this.dgDetails.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgDetails.ForeColor = System.Drawing.Color.MidnightBlue;
            this.dgDetails.GridLineColor = System.Drawing.Color.RoyalBlue;
            this.dgDetails.HeaderBackColor = System.Drawing.Color.MidnightBlue;
            this.dgDetails.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.dgDetails.HeaderForeColor = System.Drawing.Color.Lavender;
            this.dgDetails.LinkColor = System.Drawing.Color.Teal;
            this.dgDetails.Location = new System.Drawing.Point(0, 40);
            this.dgDetails.Name = "dgDetails";
            this.dgDetails.ParentRowsBackColor = System.Drawing.Color.Lavender;
            this.dgDetails.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
            this.dgDetails.ReadOnly = true;
            this.dgDetails.ReportTitle = "";
            this.dgDetails.RowHeaderColor = System.Drawing.Color.White;
            this.dgDetails.RowHeaderColumnIndex = -1;
            this.dgDetails.SelectionBackColor = System.Drawing.Color.Teal;
            this.dgDetails.SelectionForeColor = System.Drawing.Color.PaleGreen;
            this.dgDetails.Size = new System.Drawing.Size(496, 285);
            this.dgDetails.TabIndex = 14;
            this.dgDetails.TableStyle = null;
            this.dgDetails.UseToolTip = false;
            this.dgDetails.DoubleClick += new System.EventHandler(this.dgDetails_DoubleClick);
            this.dgDetails.Click += new System.EventHandler(this.dgDetails_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 12);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 17);
            this.label8.TabIndex = 17;
            this.label8.Text = "查询条件：";
            // 
            // cboQuery
            // 
            this.cboQuery.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboQuery.Location = new System.Drawing.Point(72, 10);
            this.cboQuery.Name = "cboQuery";
            this.cboQuery.Size = new System.Drawing.Size(120, 20);
            this.cboQuery.TabIndex = 18;
            // 
            // txtQuery
            // 
            this.txtQuery.Location = new System.Drawing.Point(200, 10);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(280, 21);
            this.txtQuery.TabIndex = 19;
            this.txtQuery.Text = "";
            this.txtQuery.TextChanged += new System.EventHandler(this.txtQuery_TextChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tbList);
            this.tabControl1.Controls.Add(this.tbInfo);
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Location = new System.Drawing.Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(504, 352);
            this.tabControl1.TabIndex = 21;
            // 
            // tbList
            // 
            this.tbList.Controls.Add(this.dgDetails);
            this.tbList.Controls.Add(this.panel1);
            this.tbList.ImageIndex = 1;
            this.tbList.Location = new System.Drawing.Point(4, 23);
            this.tbList.Name = "tbList";
            this.tbList.Size = new System.Drawing.Size(496, 325);
            this.tbList.TabIndex = 1;
            this.tbList.Text = "产品列表";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtQuery);
            this.panel1.Controls.Add(this.cboQuery);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(496, 40);
            this.panel1.TabIndex = 20;
            // 
            // tbInfo
            // 
            this.tbInfo.Controls.Add(this.grpInfo);
            this.tbInfo.ImageIndex = 0;
            this.tbInfo.Location = new System.Drawing.Point(4, 23);
            this.tbInfo.Name = "tbInfo";
            this.tbInfo.Size = new System.Drawing.Size(496, 325);
            this.tbInfo.TabIndex = 0;
            this.tbInfo.Text = "详细信息";
            // 
            // grpInfo
            // 
            this.grpInfo.Controls.Add(this.cboModel);
            this.grpInfo.Controls.Add(this.cboSpec);
            this.grpInfo.Controls.Add(this.txtUnit2);
            this.grpInfo.Controls.Add(this.label6);
            this.grpInfo.Controls.Add(this.txtUnit1);
            this.grpInfo.Controls.Add(this.label7);
            this.grpInfo.Controls.Add(this.label3);
            this.grpInfo.Controls.Add(this.label5);
            this.grpInfo.Controls.Add(this.txtRemo);
            this.grpInfo.Controls.Add(this.label4);
            this.grpInfo.Controls.Add(this.txtProductName);
            this.grpInfo.Controls.Add(this.label2);
            this.grpInfo.Controls.Add(this.txtProductNO);
            this.grpInfo.Controls.Add(this.label1);
            this.grpInfo.Location = new System.Drawing.Point(8, 0);
            this.grpInfo.Name = "grpInfo";
            this.grpInfo.Size = new System.Drawing.Size(480, 320);
            this.grpInfo.TabIndex = 14;
            this.grpInfo.TabStop = false;
            // 
            // cboModel
            // 
            this.cboModel.FormHeight = 0;
            this.cboModel.IsReadonly = false;
            this.cboModel.IsSort = false;
            this.cboModel.KindName = null;
            this.cboModel.Location = new System.Drawing.Point(96, 114);
            this.cboModel.Name = "cboModel";
            this.cboModel.NotIsOnly = false;
            this.cboModel.Size = new System.Drawing.Size(336, 21);
            this.cboModel.TabIndex = 18;
            this.cboModel.TypeName = null;
            // 
            // cboSpec
            // 
            this.cboSpec.FormHeight = 0;
            this.cboSpec.IsReadonly = false;
            this.cboSpec.IsSort = false;
            this.cboSpec.KindName = null;
            this.cboSpec.Location = new System.Drawing.Point(96, 84);
            this.cboSpec.Name = "cboSpec";
            this.cboSpec.NotIsOnly = false;
            this.cboSpec.Size = new System.Drawing.Size(336, 21);
            this.cboSpec.TabIndex = 17;
            this.cboSpec.TypeName = null;
            // 
            // txtUnit2
            // 
            this.txtUnit2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUnit2.Location = new System.Drawing.Point(96, 174);
            this.txtUnit2.Name = "txtUnit2";
            this.txtUnit2.Size = new System.Drawing.Size(336, 21);
            this.txtUnit2.TabIndex = 13;
            this.txtUnit2.Text = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 176);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 17);
            this.label6.TabIndex = 14;
            this.label6.Text = "单位2：";
            // 
            // txtUnit1
            // 
            this.txtUnit1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUnit1.Location = new System.Drawing.Point(96, 144);
            this.txtUnit1.Name = "txtUnit1";
            this.txtUnit1.Size = new System.Drawing.Size(336, 21);
            this.txtUnit1.TabIndex = 11;
            this.txtUnit1.Text = "";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 146);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 17);
            this.label7.TabIndex = 12;
            this.label7.Text = "单位1：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 116);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 17);
            this.label3.TabIndex = 10;
            this.label3.Text = "产品型号：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 86);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 17);
            this.label5.TabIndex = 8;
            this.label5.Text = "产品规格：";
            // 
            // txtRemo
            // 
            this.txtRemo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRemo.Location = new System.Drawing.Point(96, 204);
            this.txtRemo.Multiline = true;
            this.txtRemo.Name = "txtRemo";
            this.txtRemo.Size = new System.Drawing.Size(336, 88);
            this.txtRemo.TabIndex = 3;
            this.txtRemo.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 210);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 17);
            this.label4.TabIndex = 6;
            this.label4.Text = "备注：";
            // 
            // txtProductName
            // 
            this.txtProductName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProductName.Location = new System.Drawing.Point(96, 54);
            this.txtProductName.Name = "txtProductName";
            this.txtProductName.Size = new System.Drawing.Size(336, 21);
            this.txtProductName.TabIndex = 1;
            this.txtProductName.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "产品名称：";
            // 
            // txtProductNO
            // 
            this.txtProductNO.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProductNO.Location = new System.Drawing.Point(96, 24);
            this.txtProductNO.Name = "txtProductNO";
            this.txtProductNO.Size = new System.Drawing.Size(336, 21);
            this.txtProductNO.TabIndex = 0;
            this.txtProductNO.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "产品代号：";
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ProductModifyForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(522, 407);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butEixt);
            this.Controls.Add(this.butSave);
            this.Controls.Add(this.butdel);
            this.Controls.Add(this.butmodify);
            this.Controls.Add(this.butnewadd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProductModifyForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "产品信息管理";
            this.Load += new System.EventHandler(this.WorkingManageForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgDetails)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tbList.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tbInfo.ResumeLayout(false);
            this.grpInfo.ResumeLayout(false);
            this.ResumeLayout(false);


        }
        #endregion

        #region 公共属性
        /// <summary>
        /// The product code of the row picked by double-click, or empty if none was picked.
        /// </summary>
        public string ProductNO
        {
            get
            {
                return productno;
            }
        }
        public string ProductID
        {
            get
            {
                return productid;
            }
        }
        public string ProductName
        {
            get
            {
                return productname;
            }
        }

        /// <summary>
        /// Write-only; set it to true to let a grid double-click pick a row and close the form.
        /// </summary>
        public bool IsSelect
        {

            set
            {
                isselect = value;
            }
        }

        #endregion

        /// <summary>
        /// An empty view disables the grid and clears ReadOnly; a non-empty view only restores
        /// ReadOnly and leaves Enabled as UpdateButEnabled set it.
        /// </summary>
        private void CheckDataViewCount()
        {

            if (productdv.Count == 0)
            {
                dgDetails.ReadOnly = false;
                dgDetails.Enabled = false;
            }
            else
            {
                dgDetails.ReadOnly = true;
            }

        }
        /// <summary>
        /// Edit mode enables only Save, Cancel and the detail group, and browse mode the reverse.
        /// CheckDataViewCount runs last, so an empty view still ends with the grid disabled.
        /// </summary>
        private  void UpdateButEnabled()
		{

			if (isEdit)
			{
				butnewadd.Enabled = false;
				butmodify.Enabled = false;
				butdel.Enabled = false;
				butSave.Enabled = true;
				butCancel.Enabled = true;
				grpInfo.Enabled = true;
				dgDetails.Enabled = false;
				
			}
			else
			{
				butnewadd.Enabled = true;
				butmodify.Enabled = true;
				butdel.Enabled = true;
				butSave.Enabled = false;
				butCancel.Enabled = false;
				grpInfo.Enabled = false;
				dgDetails.Enabled = true;
			}

			CheckDataViewCount();

		
		}


        /// <summary>
        /// Reuses the first table style or creates one mapped to the view's table name, then styles
        /// it. The lookups by name expect productid, productcode, productname, producttype1,
        /// producttype2, unit1, unit2 and description columns. Width 0 hides productid but keeps it
        /// as column 0, which dgDetails_DoubleClick reads.
        /// </summary>
        private void BindingDgDeils()
        {

            dgDetails.CaptionText = "产品信息管理";
            if (dgDetails.TableStyles.Count > 0)
            {
                dgDetails.TableStyles[0].MappingName = productdv.Table.TableName;
            }
            else
            {
                DataGridTableStyle newTableStyle = new DataGridTableStyle();
                newTableStyle.MappingName = productdv.Table.TableName;
                dgDetails.TableStyles.Add(newTableStyle);
            }

            dgDetails.TableStyles[0].AlternatingBackColor = Color.Lavender;
            dgDetails.TableStyles[0].BackColor = Color.WhiteSmoke;
            dgDetails.TableStyles[0].ForeColor = Color.MidnightBlue;
            dgDetails.TableStyles[0].GridLineColor = Color.Gainsboro;
            dgDetails.TableStyles[0].HeaderBackColor = Color.MidnightBlue;
            dgDetails.TableStyles[0].HeaderForeColor = Color.WhiteSmoke;
            dgDetails.TableStyles[0].SelectionBackColor = Color.CadetBlue;
            dgDetails.TableStyles[0].SelectionForeColor = Color.WhiteSmoke;

            dgDetails.TableStyles[0].GridColumnStyles["productid"].Width = 0;
            dgDetails.TableStyles[0].GridColumnStyles["description"].NullText = "";
            dgDetails.TableStyles[0].GridColumnStyles["productcode"].NullText = "";
            dgDetails.TableStyles[0].GridColumnStyles["productname"].NullText = "";
            dgDetails.TableStyles[0].GridColumnStyles["producttype1"].NullText = "";
            dgDetails.TableStyles[0].GridColumnStyles["description"].Width = 200;
            dgDetails.TableStyles[0].GridColumnStyles["producttype2"].NullText = "";
            dgDetails.TableStyles[0].GridColumnStyles["unit1"].NullText = "";
            dgDetails.TableStyles[0].GridColumnStyles["unit2"].NullText = "";


        }

        /// <summary>
        /// Binds each detail control to the current row of productdv, with the category controls
        /// bound through TypeName. It runs once from the Load handler, after productdv is set.
        /// </summary>
        private void BindingText()
		{
            txtProductNO.DataBindings.Add("Text", productdv, "productcode");
            txtProductName.DataBindings.Add("Text", productdv, "productname");
            txtRemo.DataBindings.Add("Text", productdv, "description");
            txtUnit1.DataBindings.Add("Text", productdv, "unit1");
            txtUnit2.DataBindings.Add("Text", productdv, "unit2");
            cboSpec.DataBindings.Add("TypeName", productdv, "producttype1");
            cboModel.DataBindings.Add("TypeName", productdv, "producttype2");

      
		}

        /// <summary>
        /// Checks that code and name are filled, then writes the edits into the current row before
        /// the duplicate checks. Table.Select searches the whole table, including the row being
        /// edited, so only a count above 1 means another row shares the value. Example: rows with
        /// codes A and B, and the edited row typed as B, gives two matches for productcode='B', so
        /// the check fails.
        /// </summary>
        private bool CheckOnlyValue()
		{
            if (txtProductNO.Text.Trim().Length == 0)
            {
                MessageBox.Show("请输入产品号!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtProductNO.Focus();
                return false;
            }
            if (txtProductName.Text.Trim().Length == 0)
            {
                MessageBox.Show("请输入产品号为" + txtProductNO.Text + "的产品名称!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtProductName.Focus();
                return false;
            }
            DataView empDataView = productdv;
            // The trimmed text and category values go into the row here so that the Select calls
            // below see what is about to be saved.
            empDataView[this.BindingContext[empDataView].Position]["productcode"] = txtProductNO.Text.Trim();
            empDataView[this.BindingContext[empDataView].Position]["productname"] = txtProductName.Text.Trim();
            empDataView[this.BindingContext[empDataView].Position]["producttype1"] = cboSpec.TypeName;
            empDataView[this.BindingContext[empDataView].Position]["producttype2"] = cboModel.TypeName;
            empDataView[this.BindingContext[empDataView].Position].EndEdit();
            this.BindingContext[empDataView].EndCurrentEdit();
            // Single quotes are doubled so the typed text can sit inside the filter's quoted
            // literal.
            if (empDataView.Table.Select("productcode='" + txtProductNO.Text.Replace("'", "''") + "'").Length > 1)
            {
                MessageBox.Show("产品号[" + txtProductNO.Text + "]已存在,请确认!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtProductNO.Focus();
                empDataView[this.BindingContext[empDataView].Position]["productcode"] = "";
                return false;
            }

            // A name counts as a duplicate only together with any non-empty spec and model. An
            // empty category is left out of the filter and matches any value; e.g. name X with no
            // spec or model gives just productname='X'.
            System.Text.StringBuilder stringBuilber = new System.Text.StringBuilder();
            stringBuilber.Append("productname='" + txtProductName.Text.Replace("'", "''") + "'");
            if (cboSpec.TypeName != null && cboSpec.TypeName.Trim().Length > 0)
            {
                stringBuilber.Append(" and  producttype1='" + cboSpec.TypeName.Replace("'", "''") + "'");  

            }
            if (cboModel.TypeName != null && cboModel.TypeName.Trim().Length > 0)
            {
                stringBuilber.Append(" and producttype2='" + cboModel.TypeName.Replace("'", "''") + "'");  
  
            }
            if (empDataView.Table.Select(stringBuilber.ToString()).Length > 1)
            {
                MessageBox.Show("产品[" + txtProductName.Text + "]已存在,请确认!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtProductName.Focus();
                empDataView[this.BindingContext[empDataView].Position]["productname"] = "";
                return false;
            }
            return true;
		}


        /// <summary>
        /// The item order fixes the SelectedIndex values 0 to 3 that txtQuery_TextChanged maps to
        /// productcode, productname, producttype1 and producttype2.
        /// </summary>
        private void LoadSpecModel()
        {
            cboQuery.Items.Add("产品代号");
            cboQuery.Items.Add("产品名称");
            cboQuery.Items.Add("产品规格");
            cboQuery.Items.Add("产品型号");
            cboQuery.SelectedIndex = 0;
        }
        /// <summary>
        /// The steps run in order because the grid style and the text bindings both read productdv.
        /// UpdateButEnabled then starts the form in browse mode.
        /// </summary>
        private void WorkingManageForm_Load(object sender, System.EventArgs e)
        {
            InitControls();
            productdv = productBI.ProductDataView;
            dgDetails.DataSource = productdv;
            BindingDgDeils();
            BindingText();

            UpdateButEnabled();
            if (productdv != null && productdv.Count == 0)
            {
                dgDetails.Enabled = false;
            }
            LoadSpecModel();
        }
        /// <summary>
        /// Sets the category kinds and adds to each control the placeholder type that
        /// butnewadd_Click selects by default. Any exception is shown, and loading goes on.
        /// </summary>
        private void InitControls()
        {
            try
            {
                this.cboSpec.KindName = "产品规格";
                this.cboModel.KindName = "产品型号";
                this.cboSpec.InsertNewType("无");
                this.cboModel.InsertNewType("无");
                this.cboSpec.FormTitle = "产品规格";
                this.cboModel.FormTitle = "产品型号";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }
        private void butEixt_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The query and filter are cleared first so the added row shows up as the view's last row,
        /// where Position is then moved. PRODUCTID is emptied; butCancel_Click relies on a new
        /// row's empty productid to tell it from a saved one.
        /// </summary>
        private void butnewadd_Click(object sender, System.EventArgs e)
        {
            txtQuery.Text = "";
            productdv.RowFilter = "";
            cboModel.TypeName = "无";
            cboSpec.TypeName = "无";
            isEdit = true;
            UpdateButEnabled();
            productBI.PRODUCTID = "";
            if (iscancel)
            {
                CheckDataViewCount();
            }
            productdv.AddNew();
            // AddNew appends to the end of the view, so Count - 1 is the new row; e.g. with 5 rows
            // before, the position becomes 5.
            this.BindingContext[productdv].Position = productdv.Count - 1;
            txtProductNO.Focus();
            CheckDataViewCount();
            panel1.Enabled = false;

            tabControl1.SelectedTab = tbInfo;
            txtProductNO.Focus();
        }

        /// <summary>
        /// A row with an empty productid was never saved, so it is removed. Otherwise RejectChanges
        /// restores the row's last accepted values. If this leaves the view empty, iscancel is set
        /// for the next add.
        /// </summary>
        private void butCancel_Click(object sender, System.EventArgs e)
        {
            isEdit = false;
            UpdateButEnabled();
            string id = productdv[this.BindingContext[productdv].Position]["productid"].ToString();
            if (id.Length == 0)
            {
                productdv[this.BindingContext[productdv].Position].Delete();
            }
            else
            {
                productdv[this.BindingContext[productdv].Position].Row.RejectChanges();
            }
            if (productdv.Count == 0)
            {
                iscancel = true;
            }
            panel1.Enabled = true;
            tabControl1.SelectedTab = tbList;

        }

        /// <summary>
        /// Nothing happens unless CheckOnlyValue passes. Then every field is copied into productBI
        /// and Update is called. On success, the id and category values from productBI are written
        /// back, and AcceptChanges makes these the values a later cancel returns to.
        /// </summary>
        private void butSave_Click(object sender, System.EventArgs e)
        {

            if (this.CheckOnlyValue())
            {
                this.BindingContext[productdv].EndCurrentEdit();
                isEdit = false;
                UpdateButEnabled();
                dgDetails.Enabled = true;
                panel1.Enabled = true;
                productBI.PRODUCTNAME = txtProductName.Text;
                productBI.PRODUCTCODE = txtProductNO.Text;
                productBI.DESCRIPTION = txtRemo.Text;
                productBI.PRODUCTTYPE1 = cboSpec.TypeName;
                productBI.PRODUCTTYPE2 = cboModel.TypeName;
                productBI.UNIT1 = txtUnit1.Text;
                productBI.UNIT2 = txtUnit2.Text;
                if (!productBI.Update())
                {
                    // A failed save keeps the edit open, and the id goes back to the row's own.
                    productBI.PRODUCTID = productdv[this.BindingContext[productdv].Position]["productid"].ToString();
                    isEdit = true;
                    UpdateButEnabled();
                    panel1.Enabled = false;
                    return;
                }
                productdv[this.BindingContext[productdv].Position]["productid"] = productBI.PRODUCTID;
                productdv[this.BindingContext[productdv].Position]["producttype1"] = productBI.PRODUCTTYPE1;
                productdv[this.BindingContext[productdv].Position]["producttype2"] = productBI.PRODUCTTYPE2;
                productdv[this.BindingContext[productdv].Position].Row.AcceptChanges();
                tabControl1.SelectedTab = tbList;
            }
           

        }

        /// <summary>
        /// Stores the current row's id in productBI for the later Update in butSave_Click; an empty
        /// view leaves the form unchanged.
        /// </summary>
        private void butmodify_Click(object sender, System.EventArgs e)
        {

            if (productdv.Count > 0)
            {
                isEdit = true;
                UpdateButEnabled();
                dgDetails.Enabled = false;
                panel1.Enabled = false;
                productBI.PRODUCTID = productdv[this.BindingContext[productdv].Position]["productid"].ToString();
                tabControl1.SelectedTab = tbInfo;
            }

        }

        /// <summary>
        /// No confirmation is asked. The row leaves the view only after productBI.Delete returns
        /// true. If that empties the view, iscancel is set.
        /// </summary>
        private void butdel_Click(object sender, System.EventArgs e)
        {

            if (productdv.Count > 0)
            {
                string id = productdv[this.BindingContext[productdv].Position]["productid"].ToString();
                productBI.PRODUCTID = id;
                if (productBI.Delete())
                {
                    productdv[this.BindingContext[productdv].Position].Delete();
                }
                if (productdv.Count == 0)
                {
                    iscancel = true;
                }
            }


        }

        /// <summary>
        /// Shows the business error text, with the operation info as the caption.
        /// </summary>
        private void productBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        private void dgDetails_Click(object sender, System.EventArgs e)
        {
           

        }



        /// <summary>
        /// Reads columns 0, 1 and 2 of the current grid row by position, so it relies on the grid
        /// showing productid, code and name in that order. Any exception is shown instead of
        /// closing the form.
        /// </summary>
        private void dgDetails_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                 if (dgDetails.VisibleRowCount > 0 && isselect)
                 {
                    productid= dgDetails[dgDetails.CurrentRowIndex, 0].ToString();
                    productno= dgDetails[dgDetails.CurrentRowIndex, 1].ToString();
                    productname= dgDetails[dgDetails.CurrentRowIndex, 2].ToString();
                     this.Close();

                 }
            }
            catch (System.Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }



        /// <summary>
        /// Builds a prefix match on the column chosen in cboQuery; e.g. index 1 and text ab gives
        /// productname like 'ab%'. A filter error is shown in a message box and the previous filter
        /// stays.
        /// </summary>
        private void txtQuery_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                switch (cboQuery.SelectedIndex)
                {
                    case 0:
                        productdv.RowFilter = "productcode like '" + txtQuery.Text.Replace("'", "''") + "%'";
                        break;
                    case 1:
                        productdv.RowFilter = "productname like '" + txtQuery.Text.Replace("'", "''") + "%'";

                        break;
                    case 2:
                        productdv.RowFilter = "producttype1 like '" + txtQuery.Text.Replace("'", "''") + "%'";

                        break;
                    case 3:
                        productdv.RowFilter = "producttype2 like '" + txtQuery.Text.Replace("'", "''") + "%'";

                        break;
                }
            }
            catch (System.Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

            }
        }

        /// <summary>
        /// Handles errors from the procedure business object the same way as productBI's.
        /// </summary>
        private void productprocedureBI_FireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

    

    }
}
