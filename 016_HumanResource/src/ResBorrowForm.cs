/*
 * Runs a dialog that creates or edits item requisition slips, with one header per employee and a
 * grid of detail rows. Edit must run before the form is shown: it loads the header through
 * borrowBI and fills borrowDetaildv, the detail view that Load binds to the grid, butAdd_Click
 * extends and butOk_Click saves. Edit disables the employee list, and the disabled list is the
 * edit marker that Load and butOk_Click check. Otherwise the form is a new slip and saving inserts
 * one header per checked employee, each with its own copy of the detail rows. IsSave reports
 * whether a save went through.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using etier.business;
using humanresource.business;
using static humanresource.business.ABusinessFactory;
using humanresource.business.bi;
namespace HumanResource
{
	/// <summary>
	/// ResBorrowForm 的摘要说明。
	/// </summary>
	public class ResBorrowForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grporder;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtResBorrowid;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dtpDate;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cboWarehouSeman;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.GroupBox grpDetails;
		private System.Windows.Forms.Button butExit;
		private System.Windows.Forms.Button butOk;
		private etier.windows.ui.eTierDataGrid dgDetails;

		/// <summary>
		/// borrowBI holds the header being edited, and Load reads its IDValue to tell a new slip
		/// from an existing one.
		/// </summary>
		private humanresource.business.bi.BorrowBI borrowBI = BusinessFactory.BorrowBI;
		private humanresource.business.bi.BorrowDetailBI borrowDetailBI=BusinessFactory.BorrowDetailBI;
		private EmployeeBI _employeebi = BusinessFactory.EmployeeBI;
		
		
		#region 变量
		
		/// <summary>
		/// Shared by the grid, the detail dialog and the save code, and filled only by Edit, so
		/// Edit is needed even for a new slip (with an empty id).
		/// </summary>
		private System.Data.DataView borrowDetaildv;
		/// <summary>
		/// Set true only after a successful save and exposed through IsSave.
		/// </summary>
		private bool _isUpdated=false;
		private System.Windows.Forms.Button butAdd;
		private System.Windows.Forms.Button butDetel;
		private System.Windows.Forms.ToolTip toolTip1;
		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckedListBox clbEmployee;
		private System.Windows.Forms.Button btnSelectEmployee;
		private System.Windows.Forms.ContextMenu cmSelectAllEmployees;
		private System.Windows.Forms.MenuItem miSelectAll;
		private System.Windows.Forms.MenuItem miClearSelect;
		private System.Windows.Forms.TextBox txtAuditor;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ResBorrowForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// Business-layer errors from either object are shown in message boxes by the handlers
			// below.
			this.borrowBI.FireBusinessError +=new BusinessErrorEventHandler(borrowBI_FireBusinessError);
			this.borrowDetailBI.FireBusinessError+=new etier.business.BusinessErrorEventHandler(borrowDetailBI_FireBusinessError);
			 
			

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
			this.grporder = new System.Windows.Forms.GroupBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.cboWarehouSeman = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.dtpDate = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.txtResBorrowid = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.grpDetails = new System.Windows.Forms.GroupBox();
			this.dgDetails = new etier.windows.ui.eTierDataGrid();
			this.butAdd = new System.Windows.Forms.Button();
			this.butDetel = new System.Windows.Forms.Button();
			this.butExit = new System.Windows.Forms.Button();
			this.butOk = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.clbEmployee = new System.Windows.Forms.CheckedListBox();
			this.cmSelectAllEmployees = new System.Windows.Forms.ContextMenu();
			this.miSelectAll = new System.Windows.Forms.MenuItem();
			this.miClearSelect = new System.Windows.Forms.MenuItem();
			this.btnSelectEmployee = new System.Windows.Forms.Button();
			this.txtAuditor = new System.Windows.Forms.TextBox();
			this.grporder.SuspendLayout();
			this.grpDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgDetails)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grporder
			// 
			this.grporder.Controls.Add(this.txtAuditor);
			this.grporder.Controls.Add(this.txtDescription);
			this.grporder.Controls.Add(this.label7);
			this.grporder.Controls.Add(this.label6);
			this.grporder.Controls.Add(this.cboWarehouSeman);
			this.grporder.Controls.Add(this.label5);
			this.grporder.Controls.Add(this.dtpDate);
			this.grporder.Controls.Add(this.label2);
			this.grporder.Controls.Add(this.txtResBorrowid);
			this.grporder.Controls.Add(this.label1);
			this.grporder.Location = new System.Drawing.Point(184, 16);
			this.grporder.Name = "grporder";
			this.grporder.Size = new System.Drawing.Size(400, 120);
			this.grporder.TabIndex = 0;
			this.grporder.TabStop = false;
			// 
			// txtDescription
			// 
			this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDescription.Location = new System.Drawing.Point(72, 88);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(312, 21);
			this.txtDescription.TabIndex = 7;
			this.txtDescription.Text = "";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(16, 88);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(42, 17);
			this.label7.TabIndex = 12;
			this.label7.Text = "备注：";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(200, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(54, 17);
			this.label6.TabIndex = 10;
			this.label6.Text = "审核人：";
			// 
			// cboWarehouSeman
			// 
			this.cboWarehouSeman.Location = new System.Drawing.Point(72, 56);
			this.cboWarehouSeman.Name = "cboWarehouSeman";
			this.cboWarehouSeman.Size = new System.Drawing.Size(121, 20);
			this.cboWarehouSeman.TabIndex = 5;
			this.toolTip1.SetToolTip(this.cboWarehouSeman, "请输入仓管员");
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(16, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(54, 17);
			this.label5.TabIndex = 8;
			this.label5.Text = "仓管员：";
			// 
			// dtpDate
			// 
			this.dtpDate.CustomFormat = "yyyy-MM-dd";
			this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpDate.Location = new System.Drawing.Point(264, 24);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new System.Drawing.Size(120, 21);
			this.dtpDate.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(200, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(42, 17);
			this.label2.TabIndex = 2;
			this.label2.Text = "时间：";
			// 
			// txtResBorrowid
			// 
			this.txtResBorrowid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtResBorrowid.Location = new System.Drawing.Point(72, 24);
			this.txtResBorrowid.Name = "txtResBorrowid";
			this.txtResBorrowid.ReadOnly = true;
			this.txtResBorrowid.Size = new System.Drawing.Size(120, 21);
			this.txtResBorrowid.TabIndex = 0;
			this.txtResBorrowid.Text = "";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(42, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "单号：";
			// 
			// grpDetails
			// 
			this.grpDetails.Controls.Add(this.dgDetails);
			this.grpDetails.Controls.Add(this.butAdd);
			this.grpDetails.Controls.Add(this.butDetel);
			this.grpDetails.Location = new System.Drawing.Point(184, 152);
			this.grpDetails.Name = "grpDetails";
			this.grpDetails.Size = new System.Drawing.Size(400, 216);
			this.grpDetails.TabIndex = 1;
			this.grpDetails.TabStop = false;
			// 
			// dgDetails
			// 
			this.dgDetails.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgDetails.BackColor = System.Drawing.Color.GhostWhite;
			this.dgDetails.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgDetails.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dgDetails.CaptionForeColor = System.Drawing.Color.White;
			this.dgDetails.DataMember = "";
			this.dgDetails.Dock = System.Windows.Forms.DockStyle.Top;
			this.dgDetails.FlatMode = true;
			this.dgDetails.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dgDetails.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgDetails.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dgDetails.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgDetails.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dgDetails.HeaderForeColor = System.Drawing.Color.Lavender;
			this.dgDetails.LinkColor = System.Drawing.Color.Teal;
			this.dgDetails.Location = new System.Drawing.Point(3, 17);
			this.dgDetails.Name = "dgDetails";
			this.dgDetails.ParentRowsBackColor = System.Drawing.Color.Lavender;
			this.dgDetails.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.dgDetails.ReadOnly = true;
			this.dgDetails.ReportTitle = "";
			this.dgDetails.RowHeaderColor = System.Drawing.Color.White;
			this.dgDetails.RowHeaderColumnIndex = -1;
			this.dgDetails.SelectionBackColor = System.Drawing.Color.Teal;
			this.dgDetails.SelectionForeColor = System.Drawing.Color.PaleGreen;
			this.dgDetails.Size = new System.Drawing.Size(394, 160);
			this.dgDetails.TabIndex = 6;
			this.dgDetails.TableStyle = null;
			this.dgDetails.UseToolTip = false;
			// 
			// butAdd
			// 
			this.butAdd.BackColor = System.Drawing.SystemColors.Control;
			this.butAdd.Location = new System.Drawing.Point(8, 184);
			this.butAdd.Name = "butAdd";
			this.butAdd.TabIndex = 0;
			this.butAdd.Text = "添加明细";
			this.butAdd.Click += new System.EventHandler(this.butAdd_Click);
			// 
			// butDetel
			// 
			this.butDetel.BackColor = System.Drawing.SystemColors.Control;
			this.butDetel.Location = new System.Drawing.Point(96, 184);
			this.butDetel.Name = "butDetel";
			this.butDetel.TabIndex = 1;
			this.butDetel.Text = "删除明细";
			this.butDetel.Click += new System.EventHandler(this.butDetel_Click);
			// 
			// butExit
			// 
			this.butExit.BackColor = System.Drawing.SystemColors.Control;
			this.butExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butExit.Location = new System.Drawing.Point(496, 384);
			this.butExit.Name = "butExit";
			this.butExit.TabIndex = 1;
			this.butExit.Text = "关闭";
			this.butExit.Click += new System.EventHandler(this.butExit_Click);
			// 
			// butOk
			// 
			this.butOk.BackColor = System.Drawing.SystemColors.Control;
			this.butOk.Location = new System.Drawing.Point(408, 384);
			this.butOk.Name = "butOk";
			this.butOk.TabIndex = 0;
			this.butOk.Text = "确定";
			this.butOk.Click += new System.EventHandler(this.butOk_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.clbEmployee);
			this.groupBox1.Location = new System.Drawing.Point(8, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(168, 352);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "选择的员工";
			// 
			// clbEmployee
			// 
			this.clbEmployee.ColumnWidth = 80;
			this.clbEmployee.ContextMenu = this.cmSelectAllEmployees;
			this.clbEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbEmployee.Location = new System.Drawing.Point(3, 17);
			this.clbEmployee.MultiColumn = true;
			this.clbEmployee.Name = "clbEmployee";
			this.clbEmployee.Size = new System.Drawing.Size(162, 324);
			this.clbEmployee.TabIndex = 82;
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
			// btnSelectEmployee
			// 
			this.btnSelectEmployee.Location = new System.Drawing.Point(8, 384);
			this.btnSelectEmployee.Name = "btnSelectEmployee";
			this.btnSelectEmployee.Size = new System.Drawing.Size(96, 23);
			this.btnSelectEmployee.TabIndex = 86;
			this.btnSelectEmployee.Text = "重新选择员工";
			this.btnSelectEmployee.Click += new System.EventHandler(this.btnSelectEmployee_Click);
			// 
			// txtAuditor
			// 
			this.txtAuditor.Location = new System.Drawing.Point(264, 56);
			this.txtAuditor.Name = "txtAuditor";
			this.txtAuditor.ReadOnly = true;
			this.txtAuditor.Size = new System.Drawing.Size(120, 21);
			this.txtAuditor.TabIndex = 13;
			this.txtAuditor.Text = "";
			// 
			// ResBorrowForm
			// 
			this.AcceptButton = this.butOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.butExit;
			this.ClientSize = new System.Drawing.Size(594, 423);
			this.Controls.Add(this.btnSelectEmployee);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.butOk);
			this.Controls.Add(this.butExit);
			this.Controls.Add(this.grpDetails);
			this.Controls.Add(this.grporder);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ResBorrowForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "物品领用单";
			this.Load += new System.EventHandler(this.ResBorrowForm_Load);
			this.grporder.ResumeLayout(false);
			this.grpDetails.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgDetails)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public bool IsSave
		{
			get{return this._isUpdated;}
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside '...' in the query conditions built
		/// here, e.g. O'Neil becomes O''Neil.
		/// </summary>
		private static string SqlQuote(object value)
		{
			return Convert.ToString(value).Replace("'","''");
		}
		
		/// <summary>
		/// Only the new-slip path calls this, because in edit mode the list is disabled and already
		/// holds the slip's employee.
		/// </summary>
		private bool ValidateValues()
		{
			if(this.clbEmployee.CheckedItems.Count<=0)
			{
				MessageBox.Show("请选择员工！","提示");
				return false;
			}
			return true;
		}

		private void butAdd_Click(object sender, System.EventArgs e)
		{
			ResBorrowDetailsForm frm = new ResBorrowDetailsForm();
			// AddNew appends at the end of the view, so Count-1 addresses the new row; its
			// description starts at 0 and the detail dialog edits the row in place through dv.
			this.borrowDetaildv.AddNew();
			this.borrowDetaildv[this.borrowDetaildv.Count-1]["description"]=0;
			
			frm.dv=this.borrowDetaildv[this.borrowDetaildv.Count-1];
			frm.BorrowID=this.txtResBorrowid.Text;
			frm.ShowDialog();
		
		}

		private void butExit_Click(object sender, System.EventArgs e)
		{
			this.Close();			
		}
		public void Edit(string Borrowid)
		{
			try
			{
				// An empty id means a new slip, so the header fields stay blank and only the
				// detail query below runs.
				if(Borrowid.Length!=0)
				{
					this.borrowBI.IDValue=Borrowid;
					if(this.borrowBI.Retrieve())
					{
						this.txtResBorrowid.Text=Borrowid;
						// The list is reduced to the slip's one employee, checked and then locked;
						// the disabled state marks edit mode for Load and butOk_Click.
						System.Data.DataView dv =this._employeebi.QuerySimpleByCondition("employeeid='"+SqlQuote(this.borrowBI.EMPLOYEEID)+"'");
						this.clbEmployee.DataSource=dv;
						this.clbEmployee.ValueMember="employeeid";
						this.clbEmployee.DisplayMember = "employeename";
						for(int i=0;i<this.clbEmployee.Items.Count;i++)
						{
							this.clbEmployee.SetItemChecked(i,true);
						}
						this.clbEmployee.Enabled = false;
						this.btnSelectEmployee.Enabled = false;
						this.cboWarehouSeman.Text=this.borrowBI.WAREHOUSEMAN;
						this.dtpDate.Text=this.borrowBI.BORROWDATE;
						this.txtDescription.Text=this.borrowBI.DESCRIPTION;
						this.txtAuditor.Text = this.borrowBI.ASSESSOR;
					}
				}
				// Runs for both new and existing slips, so borrowDetaildv is set whichever path
				// was taken.
				borrowDetaildv = this.borrowDetailBI.QueryByCondition("borrowid='"+SqlQuote(Borrowid)+"'");
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		private void ResBorrowForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				// For a new slip with no employees chosen yet, the picker opens before the form
				// appears.
				if(this.borrowBI.IDValue == null || this.borrowBI.IDValue.Length == 0)
				{
					if(this.clbEmployee.Items.Count == 0)
					{
						this.btnSelectEmployee_Click(null,null);
					}
				}
				System.Data.DataView dv = this.borrowBI.GetAllWareHouseMen();
				this.cboWarehouSeman.DisplayMember = "warehouseman";
				this.cboWarehouSeman.DataSource = dv;
				// Binding selects the first warehouseman, so an edited slip gets its own back.
				if(this.clbEmployee.Enabled==false) this.cboWarehouSeman.Text=this.borrowBI.WAREHOUSEMAN;
				this.dgDetails.DataSource = borrowDetaildv;

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}

		}
	
		private void borrowBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
		
		private void borrowDetailBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void butDetel_Click(object sender, System.EventArgs e)
		{
			// CurrentRowIndex is -1 when the grid has no current row. Because the grid is bound to
			// borrowDetaildv, a valid index addresses the same row in the view.
			if(this.dgDetails.CurrentRowIndex >-1)
			{
				this.borrowDetaildv.Delete(this.dgDetails.CurrentRowIndex);
			}
		}

		/// <summary>
		/// In edit mode the single loaded header is updated. Otherwise one header is inserted per
		/// checked employee, and the detail rows are inserted again for each of them.
		/// </summary>
		private void butOk_Click(object sender, System.EventArgs e)
		{
			if (this.clbEmployee.Enabled==false)  //编辑
			{
				//已经审核的领用申请单不能编辑
				if (this.borrowBI.STATUS == "已审核")
				{
					MessageBox.Show("已经审核的领用单据不能修改！","提示");
					return;
				}
				else
				{

					this.borrowBI.DESCRIPTION=this.txtDescription.Text;
					this.borrowBI.WAREHOUSEMAN=this.cboWarehouSeman.Text;
					this.borrowBI.BORROWDATE=this.dtpDate.Text;
					if(this.borrowBI.Update())
					{
						// Detail rows added during the edit have an empty borrowid, so they are
						// given the slip's id before UpdateRows saves the view.
						for(int i=0;i<borrowDetaildv.Count;i++)
						{
							if(this.borrowDetaildv[i]["borrowid"].ToString().Length==0)
							{
								this.borrowDetaildv[i]["borrowid"]=this.borrowBI.BORROWID;
							}
						}
						this.borrowDetailBI.UpdateRows(this.borrowDetaildv);
						MessageBox.Show("保存成功!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						this._isUpdated = true;
						this.Close();
					}
				}
			}
			else//增加
			{
				if (this.ValidateValues())
				{
					// The condition "1=2" matches nothing, which returns an empty view with the
					// header table's columns to hold the new rows.
					System.Data.DataView empBorrowDV = this.borrowBI.QueryByCondition("1=2");
					for(int i=0;i<this.clbEmployee.CheckedItems.Count;i++)
					{
						System.Data.DataRowView newdrv = empBorrowDV.AddNew();
						newdrv["employeeid"]=((System.Data.DataRowView)this.clbEmployee.CheckedItems[i])["employeeid"];
						newdrv["warehouseman"] = this.cboWarehouSeman.Text;
						newdrv["borrowdate"] = this.dtpDate.Text;
						newdrv["description"]  = this.txtDescription.Text;
						newdrv["employeename"]=((System.Data.DataRowView)this.clbEmployee.CheckedItems[i])["employeename"];
						newdrv["employeeno"]=((System.Data.DataRowView)this.clbEmployee.CheckedItems[i])["employeeno"];
						newdrv.EndEdit();
					}

					// The loop below reads borrowid back from empBorrowDV, so it depends on the
					// inserted rows carrying their new ids.
					if(this.borrowBI.InsertRows(empBorrowDV))
					{
						
						// The same detail rows are reused for every header. Each pass clears
						// borrowdetailsid and points borrowid at the next header before inserting,
						// so three employees and two detail rows give three InsertRows calls over
						// the same two rows.
						for(int j=0;j<empBorrowDV.Count;j++)
						{
							for(int i=0;i<this.borrowDetaildv.Count;i++)
							{
								this.borrowDetaildv[i]["borrowdetailsid"]=System.DBNull.Value;
								this.borrowDetaildv[i]["borrowid"]=empBorrowDV[j]["borrowid"];
								this.borrowDetaildv[i].EndEdit();
							}
							this.borrowDetailBI.InsertRows(this.borrowDetaildv);
						}
						MessageBox.Show("保存成功!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						this._isUpdated = true;
						this.Close();
					}
				}
			}
		}

		private void btnSelectEmployee_Click(object sender, System.EventArgs e)
		{
			SelectEmployeeForm frm = new SelectEmployeeForm();
			frm.ShowDialog();
			// A cancelled or empty pick leaves the current list unchanged.
			if(frm.SelectIDs!=null && frm.SelectIDs.Length>0)
			{
				// Builds an IN list, e.g. IDs a and b give employeeid in('a','b').
				string condition = "employeeid in('"+SqlQuote(frm.SelectIDs[0])+"'";
				for(int i=1;i<frm.SelectIDs.Length;i++)
				{
					condition+=",'"+SqlQuote(frm.SelectIDs[i])+"'";
				}
				condition+=")";
				System.Data.DataView dv = this._employeebi.QuerySimpleByCondition(condition);
				this.clbEmployee.DataSource=dv;
				this.clbEmployee.ValueMember="employeeid";
				this.clbEmployee.DisplayMember = "employeename";
				// Every loaded employee starts out checked, and the context menu can check or
				// uncheck them all.
				for(int i=0;i<this.clbEmployee.Items.Count;i++)
				{
					this.clbEmployee.SetItemChecked(i,true);
				}
			}
		}

		/// <summary>
		/// Unchecking everyone makes ValidateValues block a new save until someone is checked
		/// again.
		/// </summary>
		private void miClearSelect_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<this.clbEmployee.Items.Count;i++)
			{
				this.clbEmployee.SetItemChecked(i,false);
			}
		}

		private void miSelectAll_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<this.clbEmployee.Items.Count;i++)
			{
				this.clbEmployee.SetItemChecked(i,true);
			}
		}
	}
}
