/*
 * A Windows Forms dialog that lists, adds, edits, deletes and optionally picks records of kind
 * "职务类型" held by TypeBI. The grid and the three detail controls share one DataView, _dvMain. They
 * follow the same BindingContext position, so moving in the grid changes what the detail tab
 * shows. The isEdit flag switches the form between browsing and editing through UpdateButEnabled.
 * Save runs CheckOnlyValue, fills TypeBI from the controls, calls Update and then accepts the row
 * locally. When IsSelect is set, a double-click or the select button copies the current row into
 * fields that callers read through the public properties.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using etier.business;
using etier.business.bi;

using etier.windows.ui;

namespace HumanResource 
{
	public class PositionConfigForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butEixt;
		private System.Windows.Forms.Button butSave;
		private System.Windows.Forms.Button butdel;
		private System.Windows.Forms.Button butmodify;
		private System.Windows.Forms.Button butnewadd;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtQuery;
		private System.Windows.Forms.ComboBox cboQuery;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tbList;
		private System.Windows.Forms.TabPage tbInfo;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TextBox txtTypeName;
		private System.Windows.Forms.ComboBox cmbPositionLevel;
		private etier.windows.ui.eTierDataGrid dgDetails;
		private System.Windows.Forms.Panel pnlDetail;
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.Button btnSelect;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The view returned by QueryByKindName. The grid, the bound detail controls and the query
        /// filter all work on it, and rows are reached by the BindingContext position or by the
        /// grid's CurrentRowIndex.
        /// </summary>
        private System.Data.DataView _dvMain;
        /// <summary>
        /// True from a new or modify click until a successful save or a cancel; UpdateButEnabled
        /// reads it to set every button and panel.
        /// </summary>
        private bool isEdit = false;
        private TypeBI _typebi = etier.business.ABusinessFactory.BusinessFactory.CreateTypeBI();
        private KindBI _kindbi = etier.business.ABusinessFactory.BusinessFactory.CreateKindBI();
        private humanresource.business.bi.PositionLevelBI _positionlevelbi = humanresource.business.ABusinessFactory.BusinessFactory.CreatePositionLevelBI();
        /// <summary>
        /// Set when a cancel or delete leaves the view empty; butnewadd_Click then calls
        /// CheckDataViewCount before adding a row.
        /// </summary>
        private bool iscancel = false;
		/// <summary>
		/// butnewadd clears this and butmodify sets it from the current row; butSave passes it to
		/// TypeBI as TYPEID. In select mode it also returns the picked id.
		/// </summary>
		private string _typeid = "";
		private string _typename = "";
		private string _attr1 = "";
        private string _attr2 = "";

		/// <summary>
		/// Decides what a double-click does: return the row and close in select mode, or only show
		/// the detail tab.
		/// </summary>
		private bool isselect = false;

		public PositionConfigForm()
		{
			InitializeComponent();

            // Only _typebi reports business errors here; _kindbi and _positionlevelbi have no
            // handler attached.
            this._typebi.FireBusinessError += new BusinessErrorEventHandler(_typebi_FireBusinessError);
		}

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
		private void InitializeComponent()
		{ 
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HumanResource.PositionConfigForm));
			this.butCancel = new System.Windows.Forms.Button();
			this.butEixt = new System.Windows.Forms.Button();
			this.butSave = new System.Windows.Forms.Button();
			this.butdel = new System.Windows.Forms.Button();
			this.butmodify = new System.Windows.Forms.Button();
			this.butnewadd = new System.Windows.Forms.Button();
			this.dgDetails = new etier.windows.ui.eTierDataGrid();
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtTypeName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtQuery = new System.Windows.Forms.TextBox();
			this.cboQuery = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tbList = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tbInfo = new System.Windows.Forms.TabPage();
			this.pnlDetail = new System.Windows.Forms.Panel();
			this.cmbPositionLevel = new System.Windows.Forms.ComboBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnSelect = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgDetails)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tbList.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tbInfo.SuspendLayout();
			this.pnlDetail.SuspendLayout();
			this.SuspendLayout();
			// 
			// butCancel
			// 
			this.butCancel.BackColor = System.Drawing.SystemColors.Control;
			this.butCancel.Location = new System.Drawing.Point(304, 352);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(64, 23);
			this.butCancel.TabIndex = 3;
			this.butCancel.Text = "取消";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// butEixt
			// 
			this.butEixt.BackColor = System.Drawing.SystemColors.Control;
			this.butEixt.Location = new System.Drawing.Point(432, 352);
			this.butEixt.Name = "butEixt";
			this.butEixt.Size = new System.Drawing.Size(64, 23);
			this.butEixt.TabIndex = 5;
			this.butEixt.Text = "退出";
			this.butEixt.Click += new System.EventHandler(this.butEixt_Click);
			// 
			// butSave
			// 
			this.butSave.BackColor = System.Drawing.SystemColors.Control;
			this.butSave.Location = new System.Drawing.Point(368, 352);
			this.butSave.Name = "butSave";
			this.butSave.Size = new System.Drawing.Size(64, 23);
			this.butSave.TabIndex = 4;
			this.butSave.Text = "保存";
			this.butSave.Click += new System.EventHandler(this.butSave_Click);
			// 
			// butdel
			// 
			this.butdel.BackColor = System.Drawing.SystemColors.Control;
			this.butdel.Location = new System.Drawing.Point(240, 352);
			this.butdel.Name = "butdel";
			this.butdel.Size = new System.Drawing.Size(64, 23);
			this.butdel.TabIndex = 2;
			this.butdel.Text = "删除";
			this.butdel.Click += new System.EventHandler(this.butdel_Click);
			// 
			// butmodify
			// 
			this.butmodify.BackColor = System.Drawing.SystemColors.Control;
			this.butmodify.Location = new System.Drawing.Point(176, 352);
			this.butmodify.Name = "butmodify";
			this.butmodify.Size = new System.Drawing.Size(64, 23);
			this.butmodify.TabIndex = 1;
			this.butmodify.Text = "修改";
			this.butmodify.Click += new System.EventHandler(this.butmodify_Click);
			// 
			// butnewadd
			// 
			this.butnewadd.BackColor = System.Drawing.SystemColors.Control;
			this.butnewadd.Location = new System.Drawing.Point(112, 352);
			this.butnewadd.Name = "butnewadd";
			this.butnewadd.Size = new System.Drawing.Size(64, 23);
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
			this.dgDetails.Location = new System.Drawing.Point(0, 32);
			this.dgDetails.Name = "dgDetails";
			this.dgDetails.ParentRowsBackColor = System.Drawing.Color.Lavender;
			this.dgDetails.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.dgDetails.ReadOnly = true;
			this.dgDetails.ReportTitle = "";
			this.dgDetails.RowHeaderColor = System.Drawing.Color.White;
			this.dgDetails.RowHeaderColumnIndex = -1;
			this.dgDetails.SelectionBackColor = System.Drawing.Color.Teal;
			this.dgDetails.SelectionForeColor = System.Drawing.Color.PaleGreen;
			this.dgDetails.Size = new System.Drawing.Size(484, 265);
			this.dgDetails.TabIndex = 14;
			this.dgDetails.TableStyle = null;
			this.dgDetails.UseToolTip = false;
			this.dgDetails.DoubleClick += new System.EventHandler(this.dgDetails_DoubleClick);
			// 
			// txtDesc
			// 
			this.txtDesc.Location = new System.Drawing.Point(88, 104);
			this.txtDesc.Multiline = true;
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.Size = new System.Drawing.Size(384, 176);
			this.txtDesc.TabIndex = 3;
			this.txtDesc.Text = "";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(16, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(42, 17);
			this.label4.TabIndex = 6;
			this.label4.Text = "备注：";
			// 
			// txtTypeName
			// 
			this.txtTypeName.Location = new System.Drawing.Point(88, 24);
			this.txtTypeName.Name = "txtTypeName";
			this.txtTypeName.Size = new System.Drawing.Size(272, 21);
			this.txtTypeName.TabIndex = 1;
			this.txtTypeName.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 17);
			this.label2.TabIndex = 2;
			this.label2.Text = "职务名称：";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(42, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "岗级：";
			// 
			// txtQuery
			// 
			this.txtQuery.Location = new System.Drawing.Point(192, 8);
			this.txtQuery.Name = "txtQuery";
			this.txtQuery.Size = new System.Drawing.Size(280, 21);
			this.txtQuery.TabIndex = 25;
			this.txtQuery.Text = "";
			this.txtQuery.TextChanged += new System.EventHandler(this.txtQuery_TextChanged);
			// 
			// cboQuery
			// 
			this.cboQuery.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboQuery.Location = new System.Drawing.Point(80, 8);
			this.cboQuery.Name = "cboQuery";
			this.cboQuery.Size = new System.Drawing.Size(112, 20);
			this.cboQuery.TabIndex = 24;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(16, 8);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(66, 17);
			this.label8.TabIndex = 23;
			this.label8.Text = "查询条件：";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tbList);
			this.tabControl1.Controls.Add(this.tbInfo);
			this.tabControl1.ImageList = this.imageList1;
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(496, 328);
			this.tabControl1.TabIndex = 26;
			// 
			// tbList
			// 
			this.tbList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbList.Controls.Add(this.dgDetails);
			this.tbList.Controls.Add(this.panel1);
			this.tbList.ImageIndex = 1;
			this.tbList.Location = new System.Drawing.Point(4, 23);
			this.tbList.Name = "tbList";
			this.tbList.Size = new System.Drawing.Size(488, 301);
			this.tbList.TabIndex = 0;
			this.tbList.Text = "企业职务列表";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.txtQuery);
			this.panel1.Controls.Add(this.cboQuery);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(484, 32);
			this.panel1.TabIndex = 0;
			// 
			// tbInfo
			// 
			this.tbInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbInfo.Controls.Add(this.pnlDetail);
			this.tbInfo.ImageIndex = 0;
			this.tbInfo.Location = new System.Drawing.Point(4, 23);
			this.tbInfo.Name = "tbInfo";
			this.tbInfo.Size = new System.Drawing.Size(488, 301);
			this.tbInfo.TabIndex = 1;
			this.tbInfo.Text = "详细信息";
			// 
			// pnlDetail
			// 
			this.pnlDetail.Controls.Add(this.cmbPositionLevel);
			this.pnlDetail.Controls.Add(this.txtDesc);
			this.pnlDetail.Controls.Add(this.label4);
			this.pnlDetail.Controls.Add(this.txtTypeName);
			this.pnlDetail.Controls.Add(this.label2);
			this.pnlDetail.Controls.Add(this.label1);
			this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDetail.Location = new System.Drawing.Point(0, 0);
			this.pnlDetail.Name = "pnlDetail";
			this.pnlDetail.Size = new System.Drawing.Size(484, 297);
			this.pnlDetail.TabIndex = 7;
			// 
			// cmbPositionLevel
			// 
			this.cmbPositionLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPositionLevel.Location = new System.Drawing.Point(88, 64);
			this.cmbPositionLevel.Name = "cmbPositionLevel";
			this.cmbPositionLevel.Size = new System.Drawing.Size(272, 20);
			this.cmbPositionLevel.TabIndex = 7;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnSelect
			// 
			this.btnSelect.Location = new System.Drawing.Point(8, 352);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.TabIndex = 27;
			this.btnSelect.Text = "选择";
			this.btnSelect.Visible = false;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// PositionConfigForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(514, 391);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butEixt);
			this.Controls.Add(this.butSave);
			this.Controls.Add(this.butdel);
			this.Controls.Add(this.butmodify);
			this.Controls.Add(this.butnewadd);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PositionConfigForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "企业职务管理";
			this.Load += new System.EventHandler(this.WorkingManageForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgDetails)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tbList.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tbInfo.ResumeLayout(false);
			this.pnlDetail.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region 对外接口
		/// <summary>
		/// 职务ID 
		/// </summary>
		public string PositionID
		{
			get{return _typeid;}
		}
		/// <summary>
		/// 职务名称
		/// </summary>
		public string PositionName
		{
			get{return _typename;}
		}
		/// <summary>
		/// 岗级名称
		/// </summary>
		public string PositionLevel
		{
			get{return _attr1;}
        }
        /// <summary>
        /// 岗级ID
        /// </summary>
        public string PositionLevelID
        {
            get { return _attr2; }
        }

		/// <summary>
		/// 是否选择
		/// </summary>
		public bool IsSelect
		{
			// Write-only. Callers set it before showing the form to turn on pick mode and show the
			// select button.
			set
			{
				isselect = value;
				btnSelect.Visible = value;
			}
		}
		#endregion

		#region 控件状态更新
		/// <summary>
		///  更新DataGrid 按钮的可用性
		/// </summary>
		private void CheckDataViewCount()
		{
			#region
			// An empty view disables the grid. Otherwise only ReadOnly is reset, and Enabled stays
			// as UpdateButEnabled left it.
			if(_dvMain.Count==0)
			{
				dgDetails.ReadOnly=false;
				dgDetails.Enabled = false;
			}
			else
			{
				dgDetails.ReadOnly=true;
			}
			#endregion
		}
		/// <summary>
		/// 更新按钮状态
		/// </summary>
		private void UpdateButEnabled()
		{
			// Edit mode locks the grid and the list actions and unlocks the detail panel; browse
			// mode does the opposite.
			if(isEdit)
			{
				butnewadd.Enabled = false;
				butmodify.Enabled = false;
				butdel.Enabled = false;
				butSave.Enabled = true;
				butCancel.Enabled = true;
				dgDetails.Enabled = false;
				pnlDetail.Enabled = true;

			}
			else
			{
				butnewadd.Enabled = true;
				butmodify.Enabled = true;
				butdel.Enabled = true;
				butSave.Enabled = false;
				butCancel.Enabled = false;
				dgDetails.Enabled = true;
				pnlDetail.Enabled = false;
			}
			CheckDataViewCount();
		}

		/// <summary>
		/// 绑定Grid
		/// </summary>
		private void BindingDgDeils()
		{
			#region
			dgDetails.CaptionText = "企业职务管理";
			// An existing style is reused and remapped, so repeated calls from
			// txtQuery_TextChanged do not stack up styles.
			if (dgDetails.TableStyles.Count>0)
			{
				dgDetails.TableStyles[0].MappingName=_dvMain.Table.TableName;
			}
			else
			{
				DataGridTableStyle dgts = new DataGridTableStyle();
				dgts.MappingName=_dvMain.Table.TableName;
				dgDetails.TableStyles.Add(dgts);
			}
			dgDetails.TableStyles[0].AlternatingBackColor = System.Drawing.Color.Lavender;
			dgDetails.TableStyles[0].BackColor = System.Drawing.Color.WhiteSmoke;
			dgDetails.TableStyles[0].ForeColor = System.Drawing.Color.MidnightBlue;
			dgDetails.TableStyles[0].GridLineColor = System.Drawing.Color.Gainsboro;
			dgDetails.TableStyles[0].HeaderBackColor = System.Drawing.Color.MidnightBlue;
			dgDetails.TableStyles[0].HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			dgDetails.TableStyles[0].SelectionBackColor = System.Drawing.Color.CadetBlue;
			dgDetails.TableStyles[0].SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			// These columns are hidden by zero width, so the table from QueryByKindName must
			// contain every column named here.
			dgDetails.TableStyles[0].GridColumnStyles["attr2"].Width=0;
			dgDetails.TableStyles[0].GridColumnStyles["attr3"].Width=0;
			dgDetails.TableStyles[0].GridColumnStyles["kindid"].Width=0;
			dgDetails.TableStyles[0].GridColumnStyles["parenttypeid"].Width=0;
			dgDetails.TableStyles[0].GridColumnStyles["typeid"].Width=0;
			dgDetails.TableStyles[0].GridColumnStyles["attr1"].NullText="";
			dgDetails.TableStyles[0].GridColumnStyles["description"].NullText="";
			dgDetails.TableStyles[0].GridColumnStyles["typename"].NullText="";
							
			dgDetails.TableStyles[0].GridColumnStyles["attr1"].HeaderText="岗级";
			dgDetails.TableStyles[0].GridColumnStyles["description"].HeaderText="备注";
			dgDetails.TableStyles[0].GridColumnStyles["typename"].HeaderText="职务名称";
			#endregion
		}

		/// <summary>
		/// 界面控件绑定
		/// </summary>
		private void BindingText()
		{
			#region
			// Bindings are added once, in Load; adding a second binding for the same property of a
			// control throws.
			txtTypeName.DataBindings.Add("Text",_dvMain,"typename");
			cmbPositionLevel.DataBindings.Add("Text",_dvMain,"attr1");
			txtDesc.DataBindings.Add("Text",_dvMain,"description");
			#endregion
		}

		/// <summary>
		/// 保存时检查用户填写数据的合法性
		/// </summary>
		/// <returns></returns>
		private bool CheckOnlyValue()
		{
			#region
			// A name that is empty after trimming is refused before anything is written into the
			// row.
			if(txtTypeName.Text.Trim().Length==0)
			{
				MessageBox.Show("请输入职务名称!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				txtTypeName.Focus();
				return false;
			}

			// The edits are copied into the current row before the duplicate check, so
			// Table.Select counts that row too, unless it is a new row not yet in the table.
			// A count above that therefore means some other row already has the same name.
			_dvMain[dgDetails.CurrentRowIndex]["attr1"] = cmbPositionLevel.Text;
			_dvMain[dgDetails.CurrentRowIndex]["typename"] = txtTypeName.Text;
			_dvMain[dgDetails.CurrentRowIndex]["attr2"] = cmbPositionLevel.SelectedValue;
			_dvMain[dgDetails.CurrentRowIndex]["description"] = txtDesc.Text;

			if(_dvMain.Table.Select("typename='"+txtTypeName.Text.Replace("'","''")+"'").Length>(_dvMain[dgDetails.CurrentRowIndex].IsNew?0:1))
			{
				MessageBox.Show("职务名称["+txtTypeName.Text+"]已存在,请确认!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				txtTypeName.Focus();
				_dvMain[dgDetails.CurrentRowIndex]["typename"] = "";
				return false;
			}
			return true;
			#endregion

		}

		/// <summary>
		/// 转义过滤表达式中 like 的值
		/// </summary>
		private static string EscapeLikeValue(string value)
		{
			// Wildcard and bracket characters are wrapped in brackets and quotes are doubled.
			// Example: "A*B'" becomes "A[*]B''", which matches those characters literally in a
			// like filter.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach(char c in value)
			{
				if(c == '*' || c == '%' || c == '[' || c == ']')
				{
					sb.Append('[').Append(c).Append(']');
				}
				else if(c == '\'')
				{
					sb.Append("''");
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		#endregion

		#region 窗体级事件
		private void WorkingManageForm_Load(object sender, System.EventArgs e)
		{
			this.cmbPositionLevel.DisplayMember = "positionlevelname";
			this.cmbPositionLevel.ValueMember = "positionlevelid";
			// The level list is bound before the text bindings. The Text binding to attr1 then
			// picks the matching display name in the list.
			this.cmbPositionLevel.DataSource = this._positionlevelbi.QueryByCondition(null);

            // Every record on this form belongs to this kind name; butSave creates the kind record
            // if it is missing.
            _dvMain = _typebi.QueryByKindName("职务类型");
			dgDetails.DataSource=_dvMain;	
			BindingDgDeils();

			BindingText();

			UpdateButEnabled();
			if(_dvMain!=null&&_dvMain.Count==0)
				dgDetails.Enabled = false;

			// The item order must match the case numbers in txtQuery_TextChanged: 0 filters on
			// typename, 1 on attr1.
			cboQuery.Items.Add("职务名称");
			cboQuery.Items.Add("岗级");

			cboQuery.SelectedIndex = 0;
		}
		#endregion
		#region 按钮事件

		private void butEixt_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 新增时设置文本框为可输入状态，显示空
		/// </summary>
		private void butnewadd_Click(object sender, System.EventArgs e)
		{
            // The filter is cleared so the new row, whose fields are still empty, stays in the
            // view and Count-1 below points at it.
            txtQuery.Text = "";
			_dvMain.RowFilter="";
			isEdit = true;
			UpdateButEnabled();
			
			_typebi.IDValue = "";
			_typeid = "";

			if(iscancel)
			{
				CheckDataViewCount();
			}

			_dvMain.AddNew();
			// AddNew appends the row, and moving the position to it makes the bound boxes edit the
			// new row.
			this.BindingContext[_dvMain].Position = _dvMain.Count-1;
			txtTypeName.Focus();

			CheckDataViewCount();
            tabControl1.SelectedTab = tbInfo; ;
		}

		/// <summary>
		/// 取消设置所有文本框为只读
		/// </summary>
		private void butCancel_Click(object sender, System.EventArgs e)
		{
			// A row with an empty typeid has never been saved, so it is deleted; a saved row has
			// its edits reverted instead.
			isEdit=false;
			UpdateButEnabled();
			if(this.BindingContext[_dvMain].Position>-1)
			{
				string key = _dvMain[this.BindingContext[_dvMain].Position]["typeid"].ToString();
				if(key.Length == 0)
				{
					_dvMain[this.BindingContext[_dvMain].Position].Delete();
				}
				else
				{
					_dvMain[this.BindingContext[_dvMain].Position].Row.RejectChanges();
				}

				if(_dvMain.Count == 0)
				{
					iscancel = true;
				}

				tabControl1.SelectedTab = tbList; ;
			}
		}

		/// <summary>
		/// 保存时插入或更新数据库
		/// </summary>
		private void butSave_Click(object sender, System.EventArgs e)
		{
			#region
			if(CheckOnlyValue())
			{
				_typebi.TYPEID = _typeid;
				// Finds the kind record, or inserts it, so that IDValue holds the kind id used for
				// KINDID.
				if(!_kindbi.RetrieveByKindName("职务类型"))
				{
					_kindbi.KINDNAME="职务类型";
					_kindbi.Insert();
				}
				_typebi.KINDID=_kindbi.IDValue;
				_typebi.TYPENAME= txtTypeName.Text;
				_typebi.ATTR1 = this.cmbPositionLevel.Text;
                // SelectedValue is null when no level is selected, for example when the level list
                // is empty.
                if (cmbPositionLevel.SelectedValue != null)
                {
                    _typebi.ATTR2 = cmbPositionLevel.SelectedValue.ToString();
                }
                else
                {
                    _typebi.ATTR2 = null;
                }
				_typebi.DESCRIPTION= this.txtDesc.Text;

				// A record refused (a name saved meanwhile) stays in edit, as one refused by
				// CheckOnlyValue does, so it is changed or cancelled.
				if(_typebi.Update())
				{
					isEdit = false;
					UpdateButEnabled();
					dgDetails.Enabled = true;
					this.BindingContext[_dvMain].EndCurrentEdit();
					// The id returned by the save is stored in the row and the row accepted, so a
					// later Cancel or Delete treat it as a saved row with these values.
					_dvMain[dgDetails.CurrentRowIndex]["typeid"] = _typebi.IDValue;
					_dvMain[dgDetails.CurrentRowIndex].Row.AcceptChanges();
                    tabControl1.SelectedTab = tbList;
				}
			}
			#endregion
		}

		/// <summary>
		/// 修改时设置文本框为可输入状态
		/// </summary>
		private void butmodify_Click(object sender, System.EventArgs e)
		{
			#region
			if (_dvMain.Count>0)
			{
				// Remembers the row's id so that the following save writes to this record.
				_typeid = _dvMain[this.BindingContext[_dvMain].Position]["typeid"].ToString();
				isEdit = true;
				UpdateButEnabled();
				dgDetails.Enabled = false;
                tabControl1.SelectedTab = tbInfo;
			}
			#endregion
		}

		/// <summary>
		/// 删除时，删除指定ID的记录，并重新定位索引
		/// </summary>
		private void butdel_Click(object sender, System.EventArgs e)
		{
			if(_dvMain.Count>0)
			{
				// The row is removed from the view only when the business delete succeeds.
				string key = _dvMain[this.BindingContext[_dvMain].Position]["typeid"].ToString();
				_typebi.IDValue = key;
				if(_typebi.Delete())
				{
					_dvMain[this.BindingContext[_dvMain].Position].Delete();
				}
				if(_dvMain.Count == 0)
				{
					iscancel = true;
				}
			}
		}

		private void dgDetails_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				// Reads the four columns at the current position; any exception, such as a missing
				// column, is shown in a message box instead of being thrown.
				if(dgDetails.VisibleRowCount>0)
				{
					if(isselect)
					{
						_typeid = _dvMain[this.BindingContext[_dvMain].Position]["typeid"].ToString();
						_typename = _dvMain[this.BindingContext[_dvMain].Position]["typename"].ToString();
						_attr1 = _dvMain[this.BindingContext[_dvMain].Position]["attr1"].ToString();
                        _attr2 = _dvMain[this.BindingContext[_dvMain].Position]["attr2"].ToString();
						// Setting DialogResult before Close lets a caller that used ShowDialog see
						// OK and then read the position properties.
						this.DialogResult = DialogResult.OK;
						this.Close();
					}
					else
					{
						tabControl1.SelectedTab = tbInfo;
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}		
		}

		private void txtQuery_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Mono's CurrencyManager keeps its position when a filter leaves fewer rows, and the
				// bound boxes then fail on it: the list is filtered from its first row. Mono's DataGrid
				// fails once an empty list gets rows again, and takes the focus from the query box when
				// the position moves, so both are done with the grid unbound.
				dgDetails.DataSource=null;
				if(_dvMain.Count>0)
				{
					// The position is moved to the first row before filtering while the view still
					// has rows; an empty view has no valid position to set.
					this.BindingContext[_dvMain].Position = 0;
				}
				switch(cboQuery.SelectedIndex)
				{
					case 0:
						// A prefix match. Example: typing "经" keeps the rows whose name starts
						// with that text; empty text matches every name that is not null.
						_dvMain.RowFilter ="typename like '"+EscapeLikeValue(txtQuery.Text)+"%'";
						break;
					case 1:
						_dvMain.RowFilter ="attr1 like '"+EscapeLikeValue(txtQuery.Text)+"%'";						
						break;

				}
				// The grid is rebound, and its style is applied again, after the filter changes.
				dgDetails.DataSource=_dvMain;
				BindingDgDeils();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

        private void _typebi_FireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            // ErrMsg is shown as the message and OperateInfo as the caption.
            MessageBox.Show(e.ErrMsg, e.OperateInfo);
        }

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			// Shares the double-click path; the handler ignores its sender and event arguments, so
			// nulls are passed.
			this.dgDetails_DoubleClick(null,null);
		}
		#endregion
	}
}
