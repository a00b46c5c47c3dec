/*
 * Maintains the list of work procedures in a dialog with two tabs: a filterable grid and a detail
 * panel, both bound to one DataView supplied by the business object. On load, the grid and text
 * boxes are bound and the buttons are set for browse mode. New and modify switch the form into
 * edit mode, which UpdateButEnabled reflects. Save validates, copies the fields into the business
 * object, calls Update and writes the returned id back into the row. Cancel drops an unsaved new
 * row or rolls back changes. When IsSelect is set, a double-click records the chosen row and
 * closes the form.
 */
namespace HumanResource
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Data;

	using static humanresource.business.ABusinessFactory;
	using etier.windows.ui;

	public class WorkProcedureForm : System.Windows.Forms.Form
	{
		#region 控件定义

		/// <summary>
		/// Shares its currency position with the detail text boxes, so the row selected here is the
		/// one shown and edited on the detail tab.
		/// </summary>
		private etier.windows.ui.eTierDataGrid dgDetails;
		/// <summary>
		/// Assigned in the Load handler; every button and filter handler dereferences it without a
		/// null check.
		/// </summary>
		private System.Data.DataView workproceduredv;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butEixt;
		private System.Windows.Forms.Button butSave;
		private System.Windows.Forms.Button butdel;
		private System.Windows.Forms.Button butmodify;
		private System.Windows.Forms.Button butnewadd;
		private System.Windows.Forms.TextBox txtRemo;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtWorkingName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtWrokingID;
		private System.Windows.Forms.Label label1;

		#endregion
		#region 变量定义
		
		/// <summary>
		/// True while a row is being added or modified; UpdateButEnabled reads it to decide which
		/// controls are usable.
		/// </summary>
		private bool isEdit = false ;
		/// <summary>
		/// Field initializers run before the constructor body, so both business objects exist when
		/// the constructor subscribes to their error events.
		/// </summary>
		private humanresource.business.bi.WorkProcedureBI workprocedureBI = BusinessFactory.WorkProcedureBI ; 
		private humanresource.business.bi.ProductProcedureBI productprocedureBI = BusinessFactory.ProductProcedureBI ;
		private System.Windows.Forms.TextBox txtQuery;
		private System.Windows.Forms.ComboBox cboQuery;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tbList;
		private System.Windows.Forms.TabPage tbInfo;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel pnlDetail;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set when cancel or delete leaves the view with no rows; the new-record handler checks it
		/// before adding a row.
		/// </summary>
		private bool  iscancel = false ;
		/// <summary>
		/// Holds the id of the row opened by modify (cleared by new) and is handed to the business
		/// object on save; selection mode also stores the picked id here.
		/// </summary>
		private string workprocdureid = "" ;
		/// <summary>
		/// Filled only by a double-click in selection mode, together with workprocdurename.
		/// </summary>
		private string workprocdureno = "";
		private string workprocdurename = "" ;
		#endregion

		#region 构造与资源管理

		public WorkProcedureForm()
		{
			InitializeComponent();
			// Errors raised by either business object are surfaced as message boxes through these
			// handlers.
			workprocedureBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(workprocedureBI_FireBusinessError);
			productprocedureBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(productprocedureBI_FireBusinessError);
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

		#endregion

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WorkProcedureForm));
			this.butCancel = new System.Windows.Forms.Button();
			this.butEixt = new System.Windows.Forms.Button();
			this.butSave = new System.Windows.Forms.Button();
			this.butdel = new System.Windows.Forms.Button();
			this.butmodify = new System.Windows.Forms.Button();
			this.butnewadd = new System.Windows.Forms.Button();
			this.dgDetails = new etier.windows.ui.eTierDataGrid();
			this.txtRemo = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtWorkingName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtWrokingID = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtQuery = new System.Windows.Forms.TextBox();
			this.cboQuery = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tbList = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tbInfo = new System.Windows.Forms.TabPage();
			this.pnlDetail = new System.Windows.Forms.Panel();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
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
			this.butCancel.Location = new System.Drawing.Point(304, 368);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(64, 23);
			this.butCancel.TabIndex = 3;
			this.butCancel.Text = "取消";
			this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// butEixt
			// 
			this.butEixt.BackColor = System.Drawing.SystemColors.Control;
			this.butEixt.Location = new System.Drawing.Point(432, 368);
			this.butEixt.Name = "butEixt";
			this.butEixt.Size = new System.Drawing.Size(64, 23);
			this.butEixt.TabIndex = 5;
			this.butEixt.Text = "退出";
			this.butEixt.Click += new System.EventHandler(this.butEixt_Click);
			// 
			// butSave
			// 
			this.butSave.BackColor = System.Drawing.SystemColors.Control;
			this.butSave.Location = new System.Drawing.Point(368, 368);
			this.butSave.Name = "butSave";
			this.butSave.Size = new System.Drawing.Size(64, 23);
			this.butSave.TabIndex = 4;
			this.butSave.Text = "保存";
			this.butSave.Click += new System.EventHandler(this.butSave_Click);
			// 
			// butdel
			// 
			this.butdel.BackColor = System.Drawing.SystemColors.Control;
			this.butdel.Location = new System.Drawing.Point(240, 368);
			this.butdel.Name = "butdel";
			this.butdel.Size = new System.Drawing.Size(64, 23);
			this.butdel.TabIndex = 2;
			this.butdel.Text = "删除";
			this.butdel.Click += new System.EventHandler(this.butdel_Click);
			// 
			// butmodify
			// 
			this.butmodify.BackColor = System.Drawing.SystemColors.Control;
			this.butmodify.Location = new System.Drawing.Point(176, 368);
			this.butmodify.Name = "butmodify";
			this.butmodify.Size = new System.Drawing.Size(64, 23);
			this.butmodify.TabIndex = 1;
			this.butmodify.Text = "修改";
			this.butmodify.Click += new System.EventHandler(this.butmodify_Click);
			// 
			// butnewadd
			// 
			this.butnewadd.BackColor = System.Drawing.SystemColors.Control;
			this.butnewadd.Location = new System.Drawing.Point(112, 368);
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
			this.dgDetails.Size = new System.Drawing.Size(488, 293);
			this.dgDetails.TabIndex = 14;
			this.dgDetails.TableStyle = null;
			this.dgDetails.UseToolTip = false;
			this.dgDetails.DoubleClick += new System.EventHandler(this.dgDetails_DoubleClick);
			// 
			// txtRemo
			// 
			this.txtRemo.Location = new System.Drawing.Point(80, 104);
			this.txtRemo.Multiline = true;
			this.txtRemo.Name = "txtRemo";
			this.txtRemo.Size = new System.Drawing.Size(272, 176);
			this.txtRemo.TabIndex = 3;
			this.txtRemo.Text = "";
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
			// txtWorkingName
			// 
			this.txtWorkingName.Location = new System.Drawing.Point(80, 64);
			this.txtWorkingName.Name = "txtWorkingName";
			this.txtWorkingName.Size = new System.Drawing.Size(272, 21);
			this.txtWorkingName.TabIndex = 1;
			this.txtWorkingName.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 17);
			this.label2.TabIndex = 2;
			this.label2.Text = "工序名称：";
			// 
			// txtWrokingID
			// 
			this.txtWrokingID.Location = new System.Drawing.Point(80, 24);
			this.txtWrokingID.Name = "txtWrokingID";
			this.txtWrokingID.Size = new System.Drawing.Size(272, 21);
			this.txtWrokingID.TabIndex = 0;
			this.txtWrokingID.Text = "";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "工序号：";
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
			this.tabControl1.Size = new System.Drawing.Size(496, 352);
			this.tabControl1.TabIndex = 26;
			// 
			// tbList
			// 
			this.tbList.Controls.Add(this.dgDetails);
			this.tbList.Controls.Add(this.panel1);
			this.tbList.ImageIndex = 1;
			this.tbList.Location = new System.Drawing.Point(4, 23);
			this.tbList.Name = "tbList";
			this.tbList.Size = new System.Drawing.Size(488, 325);
			this.tbList.TabIndex = 0;
			this.tbList.Text = "工序列表";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.txtQuery);
			this.panel1.Controls.Add(this.cboQuery);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(488, 32);
			this.panel1.TabIndex = 0;
			// 
			// tbInfo
			// 
			this.tbInfo.Controls.Add(this.pnlDetail);
			this.tbInfo.ImageIndex = 0;
			this.tbInfo.Location = new System.Drawing.Point(4, 23);
			this.tbInfo.Name = "tbInfo";
			this.tbInfo.Size = new System.Drawing.Size(488, 325);
			this.tbInfo.TabIndex = 1;
			this.tbInfo.Text = "详细信息";
			// 
			// pnlDetail
			// 
			this.pnlDetail.Controls.Add(this.txtWrokingID);
			this.pnlDetail.Controls.Add(this.txtRemo);
			this.pnlDetail.Controls.Add(this.label1);
			this.pnlDetail.Controls.Add(this.txtWorkingName);
			this.pnlDetail.Controls.Add(this.label2);
			this.pnlDetail.Controls.Add(this.label4);
			this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDetail.Location = new System.Drawing.Point(0, 0);
			this.pnlDetail.Name = "pnlDetail";
			this.pnlDetail.Size = new System.Drawing.Size(488, 325);
			this.pnlDetail.TabIndex = 7;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// WorkProcedureForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(514, 408);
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
			this.Name = "WorkProcedureForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "工序管理";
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

		#region 属性
		/// <summary>
		/// Empty until a row is picked by double-click in selection mode; callers read these after
		/// the form closes.
		/// </summary>
		public string WorkprocdureID
		{
			get{return workprocdureid;}
		}

		public string WorkprocdureNo
		{
			get{return workprocdureno;}
		}

		public string WorkprocdureName
		{
			get{return workprocdurename;}
		}
        
		private bool isselect = false ;
		/// <summary>
		/// Write-only switch; when true, a double-click on the grid picks the row and closes the
		/// form.
		/// </summary>
		public bool IsSelect 
		{
			set 
			{
				this.isselect = value ;
			}
		}

		#endregion

		#region 自定义方法
		/// <summary>
		/// With no rows the grid is disabled; otherwise it is made read-only and its Enabled state
		/// is left as the caller set it.
		/// </summary>
		private void CheckDataViewCount()
		{
			if (this.workproceduredv.Count == 0)
			{
				this.dgDetails.ReadOnly = false ;
				this.dgDetails.Enabled = false ;
			}
			else 
			{
				this.dgDetails.ReadOnly = true ;
			}
		}
		
		/// <summary>
		///  更新界面 Button 按钮状态
		/// </summary>
		private void UpdateButEnabled()
		{
			// Edit mode leaves only Save, Cancel and the detail panel usable and locks the grid,
			// so the current position, which Save and Cancel act on, cannot move mid-edit.
			if (isEdit == true)
			{
				this.butnewadd.Enabled = false ;
				this.butmodify.Enabled = false ;
				this.butdel.Enabled = false ;
				this.butSave.Enabled = true ;
				this.butCancel.Enabled = true ;
				this.pnlDetail.Enabled = true ;
				this.dgDetails.Enabled = false ;
			}
			else 
			{
				this.butnewadd.Enabled = true ;
				this.butmodify.Enabled = true ;
				this.butdel.Enabled = true ;
				this.butSave.Enabled = false ;
				this.butCancel.Enabled = false ;
				this.pnlDetail.Enabled = false ;
				this.dgDetails.Enabled = true ;
			}

			// Runs last so an empty view can override the Enabled value set just above.
			CheckDataViewCount();

		}

		/// <summary>
		/// 绑定 DataGrid 
		/// </summary>
		private void BindingDgDeils()
		{
			this.dgDetails.CaptionText = "工序管理";
			// MappingName must equal the table name for the style to apply; an existing first
			// style is reused rather than adding a second.
			if ( this.dgDetails.TableStyles.Count > 0)
			{
				this.dgDetails.TableStyles[0].MappingName = workproceduredv.Table.TableName;
			}
			else 
			{
				System.Windows.Forms.DataGridTableStyle dgTabStyle = new System.Windows.Forms.DataGridTableStyle();
				dgTabStyle.MappingName = workproceduredv.Table.TableName;
				this.dgDetails.TableStyles.Add(dgTabStyle);
			}

			this.dgDetails.TableStyles[0].AlternatingBackColor = Color.Lavender;
			this.dgDetails.TableStyles[0].BackColor = Color.WhiteSmoke ;
			this.dgDetails.TableStyles[0].ForeColor = Color.MidnightBlue ; 
			this.dgDetails.TableStyles[0].GridLineColor = Color.Gainsboro;
			this.dgDetails.TableStyles[0].HeaderBackColor = Color.MidnightBlue;
			this.dgDetails.TableStyles[0].HeaderForeColor = Color.WhiteSmoke ;
			this.dgDetails.TableStyles[0].SelectionBackColor = Color.CadetBlue ;
			this.dgDetails.TableStyles[0].SelectionForeColor = Color.WhiteSmoke;
			// Width 0 hides the id but keeps it as column 0, which the double-click handler reads
			// by position. The four named columns must exist in the table for these lookups to
			// succeed.
			this.dgDetails.TableStyles[0].GridColumnStyles["workprocedureid"].Width = 0;
			this.dgDetails.TableStyles[0].GridColumnStyles["description"].NullText = "";
			this.dgDetails.TableStyles[0].GridColumnStyles["workprocedureid"].NullText = "";
			this.dgDetails.TableStyles[0].GridColumnStyles["workprocedurename"].NullText = "";
			this.dgDetails.TableStyles[0].GridColumnStyles["workprocedureno"].NullText = "";
			this.dgDetails.TableStyles[0].GridColumnStyles["description"].Width = 200;
			this.dgDetails.TableStyles[0].GridColumnStyles["workprocedurename"].Width = 100;
			this.dgDetails.TableStyles[0].GridColumnStyles["workprocedureno"].Width = 100;
		}

		/// <summary>
		///  绑定文本框
		/// </summary>
		private void BindingText()
		{
			// Binding to the same DataView as the grid makes the text boxes follow the grid's
			// current row; adding these bindings a second time would fail because each Text
			// property may be bound only once.
			this.txtWrokingID.DataBindings.Add("Text",this.workproceduredv,"workprocedureno");
			this.txtWorkingName.DataBindings.Add("Text",this.workproceduredv,"workprocedurename"); 
			this.txtRemo.DataBindings.Add("Text",this.workproceduredv,"description"); 
		}

		/// <summary>
		/// 过滤表达式中的字符串值转义
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			// Doubles quotes for a quoted filter literal, e.g. a'b becomes a''b.
			return value.Replace("'", "''");
		}

		/// <summary>
		/// like 表达式中的字符串值转义
		/// </summary>
		private static string EscapeLikeValue(string value)
		{
			// Wildcard and bracket characters are wrapped in brackets so they match literally, and
			// quotes are doubled; e.g. 5%a' becomes 5[%]a''.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (char c in value)
			{
				if (c == '*' || c == '%' || c == '[' || c == ']')
				{
					sb.Append('[').Append(c).Append(']');
				}
				else if (c == '\'')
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

		/// <summary>
		/// 确认是否已经输入完整信息
		/// </summary>
		/// <returns></returns>
		private bool CheckOnlyValue()
		{
			// Number and name must be non-blank after trimming; the first missing one gets focus.
			if (this.txtWrokingID.Text.Trim().Length == 0)
			{
				System.Windows.Forms.MessageBox.Show("请输入工序号!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information) ;
				this.txtWrokingID.Focus() ;
				return false ;
			}
			else if (this.txtWorkingName.Text.Trim().Length == 0)
			{
				System.Windows.Forms.MessageBox.Show("请输入工序号为" + this.txtWrokingID.Text + "的工序名称!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information) ;
				this.txtWorkingName.Focus() ;
				return false ;
			}

			System.Data.DataView dvNew = workproceduredv ;
			// The entered values are written into the current row and committed before the
			// duplicate search, so that row is itself counted.
			dvNew[this.BindingContext[dvNew].Position]["workprocedureno"] = this.txtWrokingID.Text ;
			dvNew[this.BindingContext[dvNew].Position]["workprocedurename"] = this.txtWorkingName.Text ;
			this.BindingContext[dvNew].EndCurrentEdit();
			//取记录个数
			if (dvNew.Table.Select("workprocedureno='" + EscapeFilterValue(this.txtWrokingID.Text) + "'").Length > 1)
			{
				System.Windows.Forms.MessageBox.Show("工序号[" + this.txtWrokingID.Text + "]已存在,请确认!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information) ;
				this.txtWrokingID.Focus() ;
				dvNew[this.BindingContext[dvNew].Position]["workprocedureno"] =  "" ;
				return false ;
			}
			//取记录个数
			if (dvNew.Table.Select("workprocedurename='" + EscapeFilterValue(this.txtWorkingName.Text) + "'").Length > 1)
			{
				System.Windows.Forms.MessageBox.Show("工序名称[" + this.txtWorkingName.Text + "]已存在,请确认!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information) ;
				this.txtWorkingName.Focus() ;
				dvNew[this.BindingContext[dvNew].Position]["workprocedurename"] = "" ;
				return false ;
			}

			return true ;
		}

		#endregion
		#region 界面 Load
		private void WorkingManageForm_Load(object sender, System.EventArgs e)
		{
			// The grid and text boxes must be bound only after the view is fetched, and button
			// states are set last so they reflect the row count.
			this.workproceduredv = workprocedureBI.WorkProcedureDataView ;
			this.dgDetails.DataSource = this.workproceduredv ;
			BindingDgDeils() ;
			this.BindingText() ;
			this.UpdateButEnabled() ;

			if( this.workproceduredv != null ) 
			{
				if( this.workproceduredv.Count == 0 )
				{
					this.dgDetails.Enabled = false ;
				}
			}
			// Item order must match the case numbers in txtQuery_TextChanged: 0 filters by number
			// and 1 by name.
			this.cboQuery.Items.Add("工序号");
			this.cboQuery.Items.Add("工序名称");
			//设置当前选择项
			this.cboQuery.SelectedIndex=0;

		}
		#endregion
		#region 退出
		private void butEixt_Click(object sender, System.EventArgs e)
		{
			this.Close() ;
		}
		#endregion
		#region 新增
		private void butnewadd_Click(object sender, System.EventArgs e)
		{
			// Clearing the query text fires the filter handler, so RowFilter is reset afterwards;
			// with no filter the new row is the last one, and Position = Count-1 moves to it.
			this.txtQuery.Text = "" ;
			this.workproceduredv.RowFilter = "" ;
			//设置修改状态
			this.isEdit = true ;
			UpdateButEnabled() ;
			// An empty id marks the record as new when Save passes it to the business object.
			workprocedureBI.WORKPROCEDUREID = "" ;
			workprocdureid = "" ;
			//如果是使用的撤销时进行修改dgviem状态 
			if (iscancel == true)
			{
				this.CheckDataViewCount() ;
			}
			//添加新纪录
			this.workproceduredv.AddNew() ;
			this.BindingContext[workproceduredv].Position = workproceduredv.Count-1 ;
			this.txtWrokingID.Focus() ;

            CheckDataViewCount();
			//转到明细页面
			this.tabControl1.SelectedTab = this.tbInfo ;
		}
		#endregion
		#region 取消
		private void butCancel_Click(object sender, System.EventArgs e)
		{
			//设置修改状态为否
			this.isEdit = false ;
			UpdateButEnabled() ;

			// A row without an id was never saved and is removed; any other row gets its original
			// values back.
			if (this.BindingContext[workproceduredv].Position > -1)
			{
				//取得当前主键
				string id = workproceduredv[this.BindingContext[workproceduredv].Position]["workprocedureid"].ToString() ;
				//判断是否是新增加的纪录  如果没有主键就删除
				if (id.Length == 0)
				{
					this.workproceduredv[this.BindingContext[workproceduredv].Position].Delete() ;
				}
				else 
				{ 
					//不是新纪录回滚到修改前
					this.workproceduredv[this.BindingContext[workproceduredv].Position].Row.RejectChanges() ; 
				}

				// With the view now empty, the next new record will first re-run the row-count
				// check on the grid.
				if (  this.workproceduredv.Count == 0 )
				{
					iscancel = true ;
				}

				//转到表格列表页面
				this.tabControl1.SelectedTab = this.tbList ;
			}
		}
		#endregion
		#region 保存
		private void butSave_Click(object sender, System.EventArgs e)
		{
			if (CheckOnlyValue())
			{
				// Commits pending binding edits so the row and the text boxes agree before their
				// values are copied.
				this.BindingContext[workproceduredv].EndCurrentEdit();
				//关闭修改状态
				this.isEdit = false ;
				UpdateButEnabled() ;
				this.dgDetails.Enabled = true ;
        
				workprocedureBI.WORKPROCEDUREID = workprocdureid ;
				workprocedureBI.WORKPROCEDURENAME = this.txtWorkingName.Text ;
				workprocedureBI.WORKPROCEDURENO = this.txtWrokingID.Text ;
				workprocedureBI.DESCRIPTION = this.txtRemo.Text ;

				// On failure the form stays in edit mode, so the user can correct the data and
				// save again.
				if (!workprocedureBI.Update())
				{
					//保存失败时保持修改状态
					this.isEdit = true ;
					UpdateButEnabled() ;
					return ;
				}

				//取得修改后的主键
				System.Data.DataView dvTemp = workproceduredv ;
				// Writing the id returned by Update and then accepting the row clears its added or
				// modified state, so a later Cancel rolls back only to these saved values.
				dvTemp[this.BindingContext[dvTemp].Position]["workprocedureid"] = workprocedureBI.WORKPROCEDUREID ;
				//对 dataview Table 提交主键
				dvTemp[this.BindingContext[dvTemp].Position].Row.AcceptChanges();

				//转到表格列表页面
				this.tabControl1.SelectedTab = this.tbList ;
			}
		}
		#endregion
		#region 修改
		private void butmodify_Click(object sender, System.EventArgs e)
		{
			if (workproceduredv.Count >0)
			{
				// Remembers the row's id so Save updates this record instead of treating it as
				// new.
				workprocdureid = workproceduredv[this.BindingContext[workproceduredv].Position]["workprocedureid"].ToString() ;

				this.isEdit = true ;
				UpdateButEnabled() ;
				this.dgDetails.Enabled = false ;
				//转到明细页面
				this.tabControl1.SelectedTab = this.tbInfo ;
			}
		}
		#endregion
		#region 删除
		private void butdel_Click(object sender, System.EventArgs e)
		{
			if (workproceduredv.Count >0)
			{
				System.Data.DataView dvlDel = workproceduredv ;
				string id = dvlDel[this.BindingContext[dvlDel].Position]["workprocedureid"].ToString() ;

				workprocedureBI.WORKPROCEDUREID = id ; 

				// The row is removed from the view only when the business object reports a
				// successful delete.
				if (workprocedureBI.Delete())
				{
					dvlDel[this.BindingContext[dvlDel].Position].Delete() ;
				}

				if (dvlDel.Count == 0)
				{
					iscancel = true ;
				}
			}
		}
		#endregion
		#region 区域
		private void workprocedureBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information) ;

		}

		/// <summary>
		/// Only acts in selection mode; cells 0, 1 and 2 are read by position as id, number and
		/// name, and any exception is shown rather than propagated.
		/// </summary>
		private void dgDetails_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				//选择工序
				if (this.dgDetails.VisibleRowCount > 0)
				{
					if(this.isselect)
					{
						this.workprocdureid = this.dgDetails[this.dgDetails.CurrentRowIndex,0].ToString() ;
                        this.workprocdureno = this.dgDetails[this.dgDetails.CurrentRowIndex, 1].ToString();
						this.workprocdurename = this.dgDetails[this.dgDetails.CurrentRowIndex,2].ToString() ;

						this.Close() ;
					}
				}
			}
			catch (System.Exception err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information) ;

			}
		}

		/// <summary>
		/// Builds a prefix match on the chosen column; e.g. typing A1 with index 0 gives
		/// workprocedureno like 'A1%'. With no selection, the filter is left unchanged.
		/// </summary>
		private void txtQuery_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				switch(this.cboQuery.SelectedIndex)
				{
						//按工序号查询
					case 0:
						this.workproceduredv.RowFilter = "workprocedureno like '" + EscapeLikeValue(this.txtQuery.Text) + "%'" ;
						break ;
						//按工序名称查询
					case 1:
						this.workproceduredv.RowFilter = "workprocedurename like '" + EscapeLikeValue(this.txtQuery.Text) + "%'" ;

						break ;

				}
			}
			catch(System.Exception err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// Reports errors from the product procedure business object in the same way as the work
		/// procedure errors.
		/// </summary>
		private void productprocedureBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information) ;
		}

		#endregion
	}
}
