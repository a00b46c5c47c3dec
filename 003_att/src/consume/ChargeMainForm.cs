/*
 * Shows charge and refund records in a grid, filtered by a date range and the departments checked
 * in the tree. Query button clicks and tree check changes each call InitDataGrid, which joins the
 * two picker texts and the tree's QueryString into one condition for the business object and
 * rebinds the grid. Toolbar buttons are routed by their Tag: exit closes the form, and every other
 * tag must first pass a role permission check. Opening the card dialog or deleting selected rows
 * reloads the grid only when that action reports a change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace att.consume
{
	public class ChargeMainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// One business object per form instance; it serves both the query and the delete.
		/// </summary>
		private att.business.bi.ChargeRecordBI _chargerecordbi = att.business.ABOFactory.BOFactory.GetChargeRecordBI();
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.ToolBar toolBar2;
		private etier.windows.ui.eTierSplitter splitter1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolBarButton tbbdeleterecord;
		private System.Windows.Forms.ToolBarButton tbbexit;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private HumanResource.common.PrivilegeDeptTreeView tvDept;
		private System.Windows.Forms.DateTimePicker dtpenddate;
		private System.Windows.Forms.DateTimePicker dtpstartdate;
		private System.Windows.Forms.Button btnQuery;
		private System.Windows.Forms.ToolBarButton tbbaddcheck;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton tbbEditOrSave;
		private System.ComponentModel.IContainer components;
		
		public ChargeMainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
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
        
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChargeMainForm));
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.toolBar2 = new System.Windows.Forms.ToolBar();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbbaddcheck = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbbEditOrSave = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbbdeleterecord = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbbexit = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
			this.tvDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.dtpenddate = new System.Windows.Forms.DateTimePicker();
			this.dtpstartdate = new System.Windows.Forms.DateTimePicker();
			this.btnQuery = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgMain
			// 
			this.dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.AlternatingColors = true;
			this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgMain.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMain.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgMain.FilterText = "";
			this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.Always;
			this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgMain.IsShowOrder = false;
			this.dgMain.Location = new System.Drawing.Point(204, 64);
			this.dgMain.Name = "dgMain";
			this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgMain.RecordNavigator = true;
			this.dgMain.RecordNavigatorText = "记录:|到";
			this.dgMain.ReportFooter = "";
			this.dgMain.ReportHeader = "";
			this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
			this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgMain.Size = new System.Drawing.Size(556, 470);
			this.dgMain.TabIndex = 7;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.False;
			// 
			// toolBar2
			// 
			this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButton5,
																						this.tbbaddcheck,
																						this.toolBarButton6,
																						this.tbbEditOrSave,
																						this.toolBarButton1,
																						this.tbbdeleterecord,
																						this.toolBarButton2,
																						this.tbbexit});
			this.toolBar2.ButtonSize = new System.Drawing.Size(39, 30);
			this.toolBar2.DropDownArrows = true;
			this.toolBar2.ImageList = this.imageList1;
			this.toolBar2.Location = new System.Drawing.Point(0, 0);
			this.toolBar2.Name = "toolBar2";
			this.toolBar2.ShowToolTips = true;
			this.toolBar2.Size = new System.Drawing.Size(760, 28);
			this.toolBar2.TabIndex = 8;
			this.toolBar2.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar2.Wrappable = false;
			this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbaddcheck
			// 
			this.tbbaddcheck.ImageIndex = 1;
			this.tbbaddcheck.Tag = "充值处理";
			this.tbbaddcheck.Text = "充值处理";
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbEditOrSave
			// 
			this.tbbEditOrSave.ImageIndex = 1;
			this.tbbEditOrSave.Tag = "退款处理";
			this.tbbEditOrSave.Text = "退款处理";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbdeleterecord
			// 
			this.tbbdeleterecord.ImageIndex = 2;
			this.tbbdeleterecord.Tag = "删除记录";
			this.tbbdeleterecord.Text = "删除记录";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbexit
			// 
			this.tbbexit.ImageIndex = 4;
			this.tbbexit.Tag = "exit";
			this.tbbexit.Text = "退出";
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.BindingControl = this.tvDept;
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitter1.IsControlOnLeft = true;
			this.splitter1.IsControlOnTop = true;
			this.splitter1.IsControlVisible = true;
			this.splitter1.Location = new System.Drawing.Point(192, 28);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(12, 506);
			this.splitter1.TabIndex = 12;
			this.splitter1.TabStop = false;
			// 
			// tvDept
			// 
			this.tvDept.AccessFieldName = null;
			this.tvDept.CheckBoxes = true;
			this.tvDept.DataSource = null;
			this.tvDept.Dock = System.Windows.Forms.DockStyle.Left;
			this.tvDept.HasSetRootID = false;
			this.tvDept.HideSelection = false;
			this.tvDept.IDFieldName = "deptid";
			this.tvDept.IsChecking = false;
			this.tvDept.IsInitializing = false;
			this.tvDept.Location = new System.Drawing.Point(0, 28);
			this.tvDept.Name = "tvDept";
			this.tvDept.OrderFieldName = "ordernumber";
			this.tvDept.ParentFieldName = "parentdeptid";
			this.tvDept.RoleID = null;
			this.tvDept.RootID = "1";
			this.tvDept.RootImageIndex = 0;
			this.tvDept.SelectedID = null;
			this.tvDept.SelectedImageIndex = 2;
			this.tvDept.SelectedText = null;
			this.tvDept.SingleChecked = false;
			this.tvDept.Size = new System.Drawing.Size(192, 506);
			this.tvDept.TabIndex = 10;
			this.tvDept.TextFieldName = "deptname";
			this.tvDept.UncheckedAccessType = null;
			this.tvDept.UserID = null;
			this.tvDept.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvDept_AfterCheck);
			this.tvDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(this.tvDept_FireCheckAll);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.dtpenddate);
			this.panel1.Controls.Add(this.dtpstartdate);
			this.panel1.Controls.Add(this.btnQuery);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(204, 28);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(556, 36);
			this.panel1.TabIndex = 11;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(144, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(24, 23);
			this.label1.TabIndex = 7;
			this.label1.Text = "到";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtpenddate
			// 
			this.dtpenddate.CustomFormat = "yyyy-MM-dd";
			this.dtpenddate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpenddate.Location = new System.Drawing.Point(168, 8);
			this.dtpenddate.Name = "dtpenddate";
			this.dtpenddate.Size = new System.Drawing.Size(112, 21);
			this.dtpenddate.TabIndex = 6;
			// 
			// dtpstartdate
			// 
			this.dtpstartdate.CustomFormat = "yyyy-MM-dd";
			this.dtpstartdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpstartdate.Location = new System.Drawing.Point(24, 8);
			this.dtpstartdate.Name = "dtpstartdate";
			this.dtpstartdate.Size = new System.Drawing.Size(112, 21);
			this.dtpstartdate.TabIndex = 5;
			// 
			// btnQuery
			// 
			this.btnQuery.Location = new System.Drawing.Point(288, 8);
			this.btnQuery.Name = "btnQuery";
			this.btnQuery.TabIndex = 12;
			this.btnQuery.Text = "查询";
			this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
			// 
			// ChargeMainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(760, 534);
			this.Controls.Add(this.dgMain);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.tvDept);
			this.Controls.Add(this.toolBar2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ChargeMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "充值退款管理";
			this.Load += new System.EventHandler(this.ChargeMainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// 初始化表格
		/// </summary>
		private void InitDataGrid()
		{
			// The pickers use the custom yyyy-MM-dd format, so these Text values are date strings
			// placed between quotes in the condition.
			string condition = "chargedate>='" + dtpstartdate.Text + "'"
				+ "and chargedate<='" + dtpenddate.Text + "' and " + this.tvDept.QueryString;
			 dgMain.DataSource= _chargerecordbi.QueryByCondition(condition);
				 // RetrieveStructure rebuilds the grid columns from the newly bound data source.
				 dgMain.RetrieveStructure();
		}
	
		/// <summary>
		/// 充值
		/// </summary>
		private void Charge()
		{
			ReadWriteCardForm rwCardForm = new ReadWriteCardForm();
			rwCardForm.ShowDialog();
			// The grid is reloaded only when the dialog reports that it changed something.
			if(rwCardForm.IsUpdated)
			{
				this.InitDataGrid();
			}
		}
		
		/// <summary>
		/// 删除记录
		/// </summary>
		private void DeleteRecord()
		{
			if (MessageBox.Show("是否要删除选中的充值或退款记录？", "删除", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				if(this.dgMain.SelectedItems.Count>0)
				{
					// Builds "chargerecordid in (5,9)" from selected ids 5 and 9: each id is followed
					// by a comma, and the last comma becomes ")".
					string condition="chargerecordid in (";
					for(int i=0;i<this.dgMain.SelectedItems.Count;i++)
					{
						object chargerecordid=this.dgMain.SelectedItems[i].GetRow().Cells["chargerecordid"].Value;
						// Rows whose id cell is null are skipped.
						if(chargerecordid!=null)
						{
							condition=condition+chargerecordid+",";
						}     
					}
					int j=condition.LastIndexOf(',');
					// If no id was added, the only text is "chargerecordid in (", which has no
					// comma, so j is -1 and nothing is deleted.
					if(j>0)
					{
						condition=condition.Substring(0,j)+")"; 
						if(this._chargerecordbi.DeleteByCondition(condition))
						{
							this.InitDataGrid();
						}
					}
				}
			}
		}
		///权限
		private bool CanAccessFunction(string function)
		{
			// The role of the logged-in user is checked against a fixed process name, with the
			// button's Tag as the function.
			if (!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID, ("充值退款管理"), function))
			{
				MessageBox.Show("你无权访问此功能，请联系管理员！");
				return false;
			}
			return true;
		}
		private void ChargeMainForm_Load(object sender, System.EventArgs e)
		{
			// Loading only fills in the dates; the grid stays empty until a query or a tree check.
			this.dtpstartdate.Text = att.common.GlobalParam.S_STARTDATE;
			this.dtpenddate.Text = att.common.GlobalParam.S_ENDDATE;
		}

		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			this.InitDataGrid();		
		}

		private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				// Exit is matched before the permission check, so closing the form never needs
				// permission.
				if (e.Button.Tag.ToString().ToLower() == "exit")
				{
					this.Close();
					return;
				}

				if (!this.CanAccessFunction(e.Button.Tag.ToString()))
				{
					return;
				}

				switch (e.Button.Tag.ToString())
				{
					case "充值处理":
						this.Charge();
						break;
					// Both the charge and the refund tag open the same card dialog through Charge.
					case "退款处理":
						this.Charge();
						break;
					case "删除记录":
						this.DeleteRecord();
						break;             
				}
			}
			catch (Exception exc)
			{
				// Any exception from a toolbar action ends up here and is shown as a message
				// instead of propagating.
				MessageBox.Show(exc.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// No reload happens while IsChecking is true, so a batch of node check changes does
			// not trigger one query per node.
			if (!this.tvDept.IsChecking)
			{
				InitDataGrid();
			}
		}

		private void tvDept_FireCheckAll(object sender, bool bChecked)
		{
			this.InitDataGrid();
		}
	}
	
}
