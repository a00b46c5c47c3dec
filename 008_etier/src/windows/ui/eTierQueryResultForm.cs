/*
 * Shows a DataView of query results in a read-only grid as a modal dialog, where the user can
 * print it, export it or pick a row. The caller sets DataSource before showing the form. Load
 * binds it, and SelectRow gives the grid's current row after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using etier.util;

namespace etier.windows.ui
{
	/// <summary>
	/// eTierQueryResultForm 的摘要说明。
	/// </summary>
	public class eTierQueryResultForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private eTierDataGrid dgMain;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnExport;
		private System.ComponentModel.Container components = null;
		private System.Data.DataView _dvMain=null;

		public eTierQueryResultForm()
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(eTierQueryResultForm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.dgMain = new eTierDataGrid();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.btnExport,
																				 this.btnPrint,
																				 this.btnCancel,
																				 this.btnOK});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 261);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(536, 40);
			this.panel1.TabIndex = 0;
			// 
			// btnExport
			// 
			this.btnExport.Location = new System.Drawing.Point(96, 8);
			this.btnExport.Name = "btnExport";
			this.btnExport.TabIndex = 3;
			this.btnExport.Text = "导出";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(16, 8);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.TabIndex = 2;
			this.btnPrint.Text = "打印";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(448, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(368, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// dgMain
			// 
			this.dgMain.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgMain.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dgMain.CaptionForeColor = System.Drawing.Color.White;
			this.dgMain.DataMember = "";
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMain.FlatMode = true;
			this.dgMain.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgMain.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dgMain.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgMain.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dgMain.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgMain.LinkColor = System.Drawing.Color.Teal;
			this.dgMain.Location = new System.Drawing.Point(0, 0);
			this.dgMain.Name = "dgMain";
			this.dgMain.ReadOnly = true;
			this.dgMain.ReportTitle = "";
			this.dgMain.RowHeaderColor = System.Drawing.Color.White;
			this.dgMain.RowHeaderColumnIndex = -1;
			this.dgMain.Size = new System.Drawing.Size(536, 261);
			this.dgMain.TabIndex = 13;
			this.dgMain.TableStyle = null;
			this.dgMain.UseToolTip = false;
			this.dgMain.eTierDataGridDoubleClick += new etier.windows.ui.eTierDataGrid.DataGridDoubleEventHandler(this.dgMain_eTierDataGridDoubleClick);
			// 
			// eTierQueryResultForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(536, 301);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dgMain,
																		  this.panel1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "eTierQueryResultForm";
			this.Opacity = 0;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "查询结果";
			this.Load += new System.EventHandler(this.eTierQueryResultForm_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Must be set before the form loads, because Load reads it once and binds it to the grid.
		/// </summary>
		public System.Data.DataView DataSource{
			get{return _dvMain;}
			set{_dvMain=value;}
		}

		public int SelectRow{
			get{
				return dgMain.CurrentRowIndex;				
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The form is designed with Opacity 0, so when the view is null or has no rows it closes
		/// without ever being visible. Only with at least one row is it made visible and bound.
		/// </summary>
		private void eTierQueryResultForm_Load(object sender, System.EventArgs e)
		{
			if(_dvMain==null || _dvMain.Count==0){
				this.Close();
				return;
			}
			this.Opacity=1;
			dgMain.DataSource=_dvMain;
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			dgMain.PrintCurrentGrid();
		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			dgMain.ExportAllToExcel();
		}

		/// <summary>
		/// Setting DialogResult on a modal form closes it, so a double-click works like OK; the
		/// caller then reads the grid's current row through SelectRow.
		/// </summary>
		private void dgMain_eTierDataGridDoubleClick( int rowId )
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;			
		}
	}
}
