/*
 * Provides a window for managing lost-card records, filtered by a date range and the departments
 * checked in the tree. The filter is built from the two date pickers and the tree's QueryString,
 * sent to _lostcardbi, and the result is bound to dgMain. Toolbar buttons open the register or
 * replace dialogs for the current row, or delete the selected rows. Every button except exit first
 * passes a role permission check. The grid is reloaded after a dialog reports IsUpdated or a
 * delete succeeds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace att.consume
{
	/// <summary>
	/// 挂失解挂管理
	/// </summary>
	public class LostMainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Multiple selection is enabled so DeleteRecord can remove several rows at once.
		/// </summary>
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
		private System.Windows.Forms.ToolBarButton tbbEditLost;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbbReplace;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.ComponentModel.IContainer components;

		//业务实体
		att.business.bi.LostCardBI _lostcardbi=att.business.ABOFactory.BOFactory.GetLostCardBI();

		/// <summary>
		/// 构造函数
		/// </summary>
		public LostMainForm()
		{
			//初始化
			InitializeComponent();
		}

		/// <summary>
		/// 清理资源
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

		/// <summary>
		/// 窗体组件初始化
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LostMainForm));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolBar2 = new System.Windows.Forms.ToolBar();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbbaddcheck = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbbEditLost = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbbEditOrSave = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbbReplace = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.tbbdeleterecord = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbbexit = new System.Windows.Forms.ToolBarButton();
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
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
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// toolBar2
			// 
			this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButton5,
																						this.tbbaddcheck,
																						this.toolBarButton6,
																						this.tbbEditLost,
																						this.toolBarButton4,
																						this.tbbEditOrSave,
																						this.toolBarButton1,
																						this.tbbReplace,
																						this.toolBarButton7,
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
			this.tbbaddcheck.ImageIndex = 0;
			this.tbbaddcheck.Tag = "新增挂失";
			this.tbbaddcheck.Text = "新增挂失";
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbEditLost
			// 
			this.tbbEditLost.ImageIndex = 1;
			this.tbbEditLost.Tag = "编辑挂失";
			this.tbbEditLost.Text = "编辑挂失";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbEditOrSave
			// 
			this.tbbEditOrSave.ImageIndex = 1;
			this.tbbEditOrSave.Tag = "解挂处理";
			this.tbbEditOrSave.Text = "解挂处理";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbReplace
			// 
			this.tbbReplace.ImageIndex = 1;
			this.tbbReplace.Tag = "补办新卡";
			this.tbbReplace.Text = "补办新卡";
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
			// dgMain
			// 
			this.dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.dgMain.AlternatingColors = true;
			this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.False;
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
			this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.ExpandedGroup;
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
			this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgMain.Size = new System.Drawing.Size(556, 470);
			this.dgMain.TabIndex = 7;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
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
			this.tvDept.AccessFieldName=null;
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
			this.tvDept.RoleID=null;
			this.tvDept.RootID="1";
			this.tvDept.RootImageIndex = 0;
			this.tvDept.SelectedID=null;
			this.tvDept.SelectedImageIndex = 2;
			this.tvDept.SelectedText=null;
			this.tvDept.SingleChecked = false;
			this.tvDept.Size = new System.Drawing.Size(192, 506);
			this.tvDept.TabIndex = 10;
			this.tvDept.TextFieldName = "deptname";
			this.tvDept.UncheckedAccessType=null;
			this.tvDept.UserID=null;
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
			// LostMainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(760, 534);
			this.Controls.Add(this.dgMain);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.tvDept);
			this.Controls.Add(this.toolBar2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "LostMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "挂失解挂管理";
			this.Load += new System.EventHandler(this.LostMainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// 初始化数据表格
		/// </summary>
		private void InitDataGrid()
		{  
			// Both date bounds are inclusive and use the pickers' yyyy-MM-dd text, and the tree's
			// QueryString is appended unchanged as the department part.
			string sCondition="lostdate>='"+dtpstartdate.Text+"'and lostdate<='"+dtpenddate.Text+"' and "+tvDept.QueryString;
			this.dgMain.DataSource=_lostcardbi.QueryByCondition(sCondition);
			// Columns are rebuilt from the new data source on every reload.
			this.dgMain.RetrieveStructure();
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		private void DeleteRecord()
		{
			// The confirmation is asked before the selection count is checked, so it still appears
			// when no rows are selected.
			if(MessageBox.Show("是否要删除选中的挂失记录？","删除",MessageBoxButtons.YesNo)==DialogResult.Yes && dgMain.SelectedItems.Count >0)
			{
				string sCondition="lostcardid in (";
				for(int i=0;i<dgMain.SelectedItems.Count;i++)
				{
					// Rows whose lostcardid is null are left out of the list.
					object o=dgMain.SelectedItems[i].GetRow().Cells["lostcardid"].Value;
					if(o!=null)
						sCondition+=o+",";
				}
				// LastIndexOf returns -1 when no selected row had a non-null lostcardid, so
				// nothing is deleted. Otherwise the trailing comma becomes the closing bracket,
				// e.g. "lostcardid in (12,15," turns into "lostcardid in (12,15)".
				int idx=sCondition.LastIndexOf(',');
				if(idx>0)
				{
					sCondition=sCondition.Substring(0,idx)+")";
					// The grid is reloaded only when DeleteByCondition returns true.
					if(_lostcardbi.DeleteByCondition(sCondition))
						InitDataGrid();
				}
			}
		}

		/// <summary>
		/// 编辑挂失登记信息
		/// </summary>
		/// <param name="isnew">是否为新建</param>
		private void EditLostCard(bool isnew)
		{
			// When isnew is false and no record row is current, no dialog is shown, yet IsUpdated
			// is still read below.
			LostRegisterForm frm=new LostRegisterForm();
			if(isnew)//新增
			{
				frm.ShowDialog();
			}
			else if(dgMain.Row>=0 && dgMain.GetRow().RowType==Janus.Windows.GridEX.RowType.Record)
			{
				// IDValue is set only on this path, not for a new entry.
				frm.IDValue=dgMain.GetValue("lostcardid").ToString();
				frm.ShowDialog();
			}
			//刷新
			if(frm.IsUpdated)
				InitDataGrid();
		}

		/// <summary>
		/// 补办新卡
		/// </summary>
		private void ReplaceCard()
		{
			// The Row and RowType checks exclude the total row, group rows and the new row that
			// dgMain is set up to show.
			if(dgMain.Row>=0 && dgMain.GetRow().RowType==Janus.Windows.GridEX.RowType.Record)
			{
				object replacedate=dgMain.GetValue("replacedate");
				// A non-empty replacedate blocks replacement with a message, and no dialog opens.
				if(replacedate!=null && replacedate.ToString().Length>0)
				{
					MessageBox.Show("已经解挂的挂失记录不能补办新卡！","提示");
					return;
				}
				LostReplaceForm frm=new LostReplaceForm();
				frm.IDValue=dgMain.GetValue("lostcardid").ToString();
				frm.ShowDialog();
				//刷新
				if(frm.IsUpdated)
					InitDataGrid();
			}
		}

		/// <summary>
		/// 供相关模块调用：权限判断
		/// </summary>
		/// <param name="function">权限对应的具体菜单或按钮名称</param>
		/// <returns></returns>
		private bool CanAccessFunction(string function)
		{
			// Access is looked up for the login role, under this module's name and the button's
			// Tag; a refusal shows a message and returns false.
			if(!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID,"挂失解挂管理",function))
			{
				System.Windows.Forms.MessageBox.Show("你无权访问此功能，请联系管理员！");
				return false;
			}
			return true;
		}

		#region 事件处理函数
		private void LostMainForm_Load(object sender, System.EventArgs e)
		{
			// Only the default range is set here, so the grid stays empty until a query or a tree
			// check.
			this.dtpstartdate.Text=att.common.GlobalParam.S_STARTDATE;
			this.dtpenddate.Text=att.common.GlobalParam.S_ENDDATE;
		}

		private void btnQuery_Click(object sender, System.EventArgs e)
		{
			InitDataGrid();
		}

		private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				// Exit is matched without regard to case and skips the permission check.
				if(e.Button.Tag.ToString().ToLower()=="exit")
				{
					this.Close();
					return;
				}

				if(!CanAccessFunction(e.Button.Tag.ToString()))
					return;

				//根据所点按钮处理
				switch(e.Button.Tag.ToString())
				{
					case "新增挂失":
						EditLostCard(true);
						break;
					case "编辑挂失":
						EditLostCard(false);
						break;
					// Release handling opens the same edit dialog as editing.
					case "解挂处理":
						EditLostCard(false);				
						break;
					case "补办新卡":
						ReplaceCard();
						break;
					case "删除记录":
						DeleteRecord();
						break;
				}			
			}
			catch(Exception ex)
			{
				// Any exception from a button's action is shown as an information message and is
				// not rethrown.
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e) 
		{
			// AfterCheck reloads only while IsChecking is false, whereas the check-all event below
			// reloads every time.
			if(!tvDept.IsChecking)
				InitDataGrid();
		}

		private void tvDept_FireCheckAll(object sender, bool bChecked) 
		{
			InitDataGrid();
		}
		#endregion
	}
}
