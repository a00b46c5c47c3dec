/*
 * Lists recruitment-audit records filtered by flow status and by the departments checked in a
 * tree, and shows the flow log of the current row in a lower grid. Load hooks the error and flow
 * events, fills the status combo from the named flow and runs the first query. Each filter change
 * (status combo, show-all box, tree checks) calls ResetDataSource, which rebuilds the condition,
 * requeries and clears the log grid. Toolbar buttons are routed by Tag after a role check. The one
 * BI object also serves as the flow object, so the record loaded by Retrieve is the one that
 * DoActivity moves on.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using etier.windows;
using etier.privilege;
using etier.windows.ui;
using hr.business.bi;
using humanresource.business;
using static humanresource.business.ABusinessFactory;
using hr;
using etier.business;
using etier.flow;
using etier.util.system;

namespace FlowApp
{
	/// <summary>
	/// 应聘人员考评审核主界面
	/// </summary>
	public class RecruitAuditMainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Cast to IFlow in Load, so the IDValue and Retrieve state set on this object is what
		/// _iflow acts on in Execute.
		/// </summary>
		private RecruitAuditBI _applybi = BusinessFactory.CreateRecruitAuditBI();//BI对象

		private System.ComponentModel.IContainer components;
		private etier.windows.ui.eTierDataGrid dgMain;
		private System.Windows.Forms.Panel panelLeft;
		private etier.windows.ui.eTierSplitter splitterTopBottom;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton tbtnDel;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton tbtnNew;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private System.Windows.Forms.ToolBarButton tbbPrint;
		private System.Windows.Forms.ToolBarButton tbbExit;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbbEdit;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbStatus;
		private System.Windows.Forms.Panel panel1;
		private HumanResource.common.PrivilegeDeptTreeView tvDept;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Splitter splitter1;
		private etier.windows.ui.eTierDataGrid dgLog;
		private System.Windows.Forms.CheckBox chbDisplayAll;
		/// <summary>
		/// Stays null until the Load handler assigns it, so Execute only works after the form has
		/// loaded.
		/// </summary>
		private etier.flow.IFlow _iflow=null;									//流程对象
		private hr.FlowHelper _flowhelper=new hr.FlowHelper();					//流程帮助类

		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton tbbInterviewItem;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton tbbLevel;
		private System.Windows.Forms.ToolBarButton tbbExecute;
		
		#region 外部属性

		/// <summary>
		/// 当前流程
		/// </summary>
		private string FlowId
		{
			// Looks the flow id up by flow name each time the property is read; nothing is cached.
			get{return _flowhelper.GetFlowIDByName("应聘人员考评审核流程");}
		}
		#endregion
		
		#region 菜单响应

		/// <summary>
		/// 维护应聘简历面试项目
		/// </summary>
		private void ConfigItem()
		{
			HumanResource.TypeConfigForm frm=new HumanResource.TypeConfigForm();
			// KindName chooses which type list the shared config dialog edits.
			frm.KindName="面试项目";
			frm.ShowDialog();
		}

		/// <summary>
		/// 维护应聘简历面试每项的等级
		/// </summary>
		private void ConfigLevel()
		{
			HumanResource.TypeConfigForm frm=new HumanResource.TypeConfigForm();
			frm.KindName="简历面试等级";
			frm.ShowDialog();
		}
		
		/// <summary>
		/// 新增/编辑记录
		/// </summary>
		/// <param name="bNew"></param>
		private void EditRecord(bool bNew)
		{
			RecruitAuditModifyForm dlg=new RecruitAuditModifyForm();
			// With no current row (index -1) no ApplyID is set, so Edit opens the dialog the same
			// way New does.
			if(!bNew&&dgMain.CurrentRowIndex>=0)
			{
				// Column 0 of the grid holds the record id.
				string id=dgMain[dgMain.CurrentRowIndex,0].ToString();
				dlg.ApplyID=id;
			}//if
			// The list is reloaded only when the dialog returns OK.
			if (dlg.ShowDialog()==DialogResult.OK)
			{	
				ResetDataSource();
			}
		}
		/// <summary>
		/// 删除所选项
		/// </summary>
		private void DeleteRecord()
		{
			try
			{
				DataView dv=(DataView)dgMain.DataSource;
				System.Text.StringBuilder sb=new System.Text.StringBuilder();
				// Rows are checked by their index in the view, in its current sort order.
				for(int i=0;i<dv.Count;i++)
				{
					if(dgMain.IsSelected(i))
					{
						// Each id is quoted with single quotes doubled, e.g. id O'1 becomes
						// 'O''1', in the list.
						sb.Append("'"+dv[i][0].ToString().Replace("'","''")+"',");
					}
				}//for
				// With nothing selected the method returns without a prompt.
				if(sb.Length>0)
				{
					if(MessageBox.Show("你确定要删除选中记录？","提示",MessageBoxButtons.YesNo,MessageBoxIcon.Information)==DialogResult.Yes)
					{
						// Drops the trailing comma, so 'a','b', becomes 'a','b' and the condition
						// reads "<first column> in ('a','b')".
						string ids=sb.Remove(sb.Length-1,1).ToString();
						string condition=dv.Table.Columns[0].ColumnName + " in ("+ids+")";
						//删除
						if(_applybi.DeleteByCondition(condition))
						{
							MessageBox.Show("删除成功！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
							ResetDataSource();
						}
					}//if
				}//if
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}		
		}

		/// <summary>
		/// 打印
		/// </summary>
		private void PrintDG()
		{
			try
			{
				// Printing is skipped while no data source is bound.
				if(dgMain != null && dgMain.DataSource!=null)
				{
					dgMain.PrintCurrentGrid();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}		
		}
		#endregion

		#region 自定义方法

		/// <summary>
		/// 绑定列表
		/// </summary>
		private void ResetDataSource()
		{			
			// Stays null when show-all is checked and no department is filtered, and is passed to
			// the query as null.
			string condition=null;
			if(!chbDisplayAll.Checked)
			{
				// Filters on cmbStatus.Text, the status name shown, not the statusid value; with a
				// department query the result is "status='X' and <dept query>".
				condition="status='"+cmbStatus.Text.Replace("'","''")+"'";				
				string qryStr=tvDept.QueryString;
				if(qryStr!=null && qryStr.Length>0)
				{
					condition+=" and " + qryStr;
				}
			}
			else
			{			
				// Show-all drops the status part and keeps only the department filter.
				string qryStr=tvDept.QueryString;
				if(qryStr!=null && qryStr.Length>0)
				{
					condition=qryStr;
				}
			}
			DataView dv=_applybi.QueryByCondition(condition);
			if(dv!=null)
			{
				// Sorts descending on the first (id) column.
				dv.Sort=dv.Table.Columns[0].ColumnName + " desc";
			}
			dgMain.DataSource =dv;
			// The log belongs to the previous current row, so it is cleared after each reload.
			dgLog.DataSource=null;
		}

		/// <summary>
		/// 执行操作
		/// </summary>
		private void Execute()
		{
			DataView dv=(DataView)dgMain.DataSource;
			if (dv == null || dv.Count == 0) return;
			// With all statuses shown, rows can be in different states, so only the current row is
			// processed, using its own retrieved status.
			if (chbDisplayAll.Checked)
			{
				// Retrieve loads this record into _applybi, which is also _iflow, so the following
				// DoActivity acts on it.
				_applybi.IDValue=dv[dgMain.CurrentRowIndex][0].ToString();
				if(_applybi.Retrieve())
				{
					SelectNextActivityForm frm=new SelectNextActivityForm();
					frm.FlowID=this.FlowId;
					frm.CurrentStatusName=_applybi.STATUS;
					if (frm.ShowDialog()==DialogResult.OK)
					{
						// Passes the row's deptid, the logged-in user and the activity, status and
						// description chosen in the dialog; the grid reloads only on success.
						if(_flowhelper.DoActivity(_iflow,dv[dgMain.CurrentRowIndex]["deptid"].ToString(),AppGlobalParams.loginBI.Userid,frm.SelectActivityID,frm.SelectStatusID,frm.Description))
						{
							ResetDataSource();
							return;
						}
					}//if
				}//if
			}
			else//多条
			{
				SelectNextActivityForm frm=new SelectNextActivityForm();
				frm.FlowID=this.FlowId;
				// All selected rows are taken to share the combo's status, so one choice of next
				// activity applies to every one.
				frm.CurrentStatusName=this.cmbStatus.Text;
				if (frm.ShowDialog()==DialogResult.OK)
				{		
					for(int i=0;i<dv.Count;i++)
					{
						if(dgMain.IsSelected(i))
						{
							_applybi.IDValue=dv[i][0].ToString();
							if(_applybi.Retrieve())
							{														
								// The result for each row is ignored, so a failing row does not
								// stop the loop; the grid reloads once after all rows.
								_flowhelper.DoActivity(_iflow,dv[i]["deptid"].ToString(),AppGlobalParams.loginBI.Userid,frm.SelectActivityID,frm.SelectStatusID,frm.Description);
							}//if
						}//if
					}//for
					ResetDataSource();
				}//if
			}//if
		}
		#endregion

		#region 构造和释放代码

		public RecruitAuditMainForm()
		{
			InitializeComponent();
		}


		/// <summary>
		/// 释放所有正在使用的资源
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
		#endregion
		
		#region 类初始化及UI事件响应
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RecruitAuditMainForm));
			this.panelLeft = new System.Windows.Forms.Panel();
			this.tvDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
			this.splitterTopBottom = new etier.windows.ui.eTierSplitter(this.components);
			this.panelRight = new System.Windows.Forms.Panel();
			this.dgMain = new etier.windows.ui.eTierDataGrid();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel2 = new System.Windows.Forms.Panel();
			this.dgLog = new etier.windows.ui.eTierDataGrid();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chbDisplayAll = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbStatus = new System.Windows.Forms.ComboBox();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbtnNew = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbbEdit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.tbtnDel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbbExecute = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbbPrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbbExit = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbbInterviewItem = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.tbbLevel = new System.Windows.Forms.ToolBarButton();
			this.panelLeft.SuspendLayout();
			this.panelRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgLog)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelLeft
			// 
			this.panelLeft.Controls.Add(this.tvDept);
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft.ImeMode = System.Windows.Forms.ImeMode.On;
			this.panelLeft.Location = new System.Drawing.Point(0, 28);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(184, 545);
			this.panelLeft.TabIndex = 1;
			// 
			// tvDept
			// 
			this.tvDept.AccessFieldName = null;
			this.tvDept.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tvDept.CheckBoxes = true;
			this.tvDept.DataSource = null;
			this.tvDept.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvDept.HideSelection = false;
			this.tvDept.IDFieldName = "deptid";
			this.tvDept.IsChecking = false;
			this.tvDept.Location = new System.Drawing.Point(0, 0);
			this.tvDept.ModuleName = null;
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
			this.tvDept.Size = new System.Drawing.Size(184, 545);
			this.tvDept.TabIndex = 1;
			this.tvDept.TextFieldName = "deptname";
			this.tvDept.UncheckedAccessType = "只显示";
			this.tvDept.UserID = null;
			this.tvDept.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvDept_AfterCheck);
			this.tvDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(this.tvDept_FireCheckAll);
			// 
			// splitterTopBottom
			// 
			this.splitterTopBottom.BackColor = System.Drawing.SystemColors.Control;
			this.splitterTopBottom.BindingControl = this.panelLeft;
			this.splitterTopBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitterTopBottom.IsControlOnLeft = true;
			this.splitterTopBottom.IsControlOnTop = true;
			this.splitterTopBottom.IsControlVisible = true;
			this.splitterTopBottom.Location = new System.Drawing.Point(184, 28);
			this.splitterTopBottom.Name = "splitterTopBottom";
			this.splitterTopBottom.Size = new System.Drawing.Size(12, 545);
			this.splitterTopBottom.TabIndex = 2;
			this.splitterTopBottom.TabStop = false;
			// 
			// panelRight
			// 
			this.panelRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelRight.Controls.Add(this.dgMain);
			this.panelRight.Controls.Add(this.splitter1);
			this.panelRight.Controls.Add(this.panel2);
			this.panelRight.Controls.Add(this.panel1);
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRight.Location = new System.Drawing.Point(196, 28);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(596, 545);
			this.panelRight.TabIndex = 4;
			// 
			// dgMain
			// 
			this.dgMain.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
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
			this.dgMain.Location = new System.Drawing.Point(0, 48);
			this.dgMain.Name = "dgMain";
			this.dgMain.ReadOnly = true;
			this.dgMain.ReportTitle = "";
			this.dgMain.RowHeaderColor = System.Drawing.Color.White;
			this.dgMain.RowHeaderColumnIndex = -1;
			this.dgMain.Size = new System.Drawing.Size(594, 364);
			this.dgMain.TabIndex = 12;
			this.dgMain.TableStyle = null;
			this.dgMain.UseToolTip = false;
			this.dgMain.CurrentCellChanged += new System.EventHandler(this.dgMain_CurrentCellChanged);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 412);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(594, 3);
			this.splitter1.TabIndex = 17;
			this.splitter1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.dgLog);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 415);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(594, 128);
			this.panel2.TabIndex = 16;
			// 
			// dgLog
			// 
			this.dgLog.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgLog.BackColor = System.Drawing.Color.GhostWhite;
			this.dgLog.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dgLog.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dgLog.CaptionForeColor = System.Drawing.Color.White;
			this.dgLog.CaptionText = "操作记录";
			this.dgLog.DataMember = "";
			this.dgLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgLog.FlatMode = true;
			this.dgLog.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgLog.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgLog.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dgLog.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgLog.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dgLog.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgLog.LinkColor = System.Drawing.Color.Teal;
			this.dgLog.Location = new System.Drawing.Point(0, 0);
			this.dgLog.Name = "dgLog";
			this.dgLog.ReadOnly = true;
			this.dgLog.ReportTitle = "";
			this.dgLog.RowHeaderColor = System.Drawing.Color.White;
			this.dgLog.RowHeaderColumnIndex = -1;
			this.dgLog.Size = new System.Drawing.Size(594, 128);
			this.dgLog.TabIndex = 13;
			this.dgLog.TableStyle = null;
			this.dgLog.UseToolTip = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.chbDisplayAll);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.cmbStatus);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(594, 48);
			this.panel1.TabIndex = 15;
			// 
			// chbDisplayAll
			// 
			this.chbDisplayAll.Location = new System.Drawing.Point(256, 16);
			this.chbDisplayAll.Name = "chbDisplayAll";
			this.chbDisplayAll.TabIndex = 15;
			this.chbDisplayAll.Text = "显示全部状态";
			this.chbDisplayAll.CheckedChanged += new System.EventHandler(this.chbDisplayAll_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 23);
			this.label1.TabIndex = 14;
			this.label1.Text = "状态：";
			// 
			// cmbStatus
			// 
			this.cmbStatus.Location = new System.Drawing.Point(80, 16);
			this.cmbStatus.Name = "cmbStatus";
			this.cmbStatus.Size = new System.Drawing.Size(160, 20);
			this.cmbStatus.TabIndex = 13;
			this.cmbStatus.SelectedIndexChanged += new System.EventHandler(this.cmbStatus_SelectedIndexChanged);
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
			this.toolBarButton1,
			this.tbtnNew,
			this.toolBarButton5,
			this.tbbEdit,
			this.toolBarButton8,
			this.tbtnDel,
			this.toolBarButton4,
			this.tbbExecute,
			this.toolBarButton2,
			this.tbbInterviewItem,
			this.toolBarButton3,
			this.tbbLevel,
			this.toolBarButton7,
			this.tbbPrint,
			this.toolBarButton6,
			this.tbbExit});
			this.toolBar1.ButtonSize = new System.Drawing.Size(39, 30);
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(792, 28);
			this.toolBar1.TabIndex = 6;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbtnNew
			// 
			this.tbtnNew.ImageIndex = 0;
			this.tbtnNew.Tag = "新增";
			this.tbtnNew.Text = "新增";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbEdit
			// 
			this.tbbEdit.ImageIndex = 1;
			this.tbbEdit.Tag = "编辑";
			this.tbbEdit.Text = "编辑";
			// 
			// toolBarButton8
			// 
			this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbtnDel
			// 
			this.tbtnDel.ImageIndex = 2;
			this.tbtnDel.Tag = "删除";
			this.tbtnDel.Text = "删除";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbExecute
			// 
			this.tbbExecute.ImageIndex = 4;
			this.tbbExecute.Tag = "操作";
			this.tbbExecute.Text = "操作";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbPrint
			// 
			this.tbbPrint.ImageIndex = 5;
			this.tbbPrint.Tag = "打印";
			this.tbbPrint.Text = "打印";
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbExit
			// 
			this.tbbExit.ImageIndex = 3;
			this.tbbExit.Tag = "exit";
			this.tbbExit.Text = "退出";
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbInterviewItem
			// 
			this.tbbInterviewItem.ImageIndex = 1;
			this.tbbInterviewItem.Tag = "评分项目";
			this.tbbInterviewItem.Text = "评分项目";
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbLevel
			// 
			this.tbbLevel.ImageIndex = 1;
			this.tbbLevel.Tag = "评分等级";
			this.tbbLevel.Text = "评分等级";
			// 
			// RecruitAuditMainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(792, 573);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.splitterTopBottom);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.toolBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "RecruitAuditMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "应聘人员考评记录管理";
			this.Load += new System.EventHandler(this.RecruitAuditMainForm_Load);
			this.panelLeft.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgLog)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		

		/// <summary>
		/// 过程控制/数据绑定事件响应
		/// </summary>
		/// <param name="e"></param>
		private void RecruitAuditMainForm_Load(object sender, System.EventArgs e)
		{
			//////////////响应过程控制事件/////////////////////////////////////
			this._applybi.FireBusinessError+=new BusinessErrorEventHandler(bi_FireBusinessError);
			// Both error sources share one handler that shows the message in a box.
			this._flowhelper.FireBusinessError+=new BusinessErrorEventHandler(bi_FireBusinessError);
			// The cast needs the BI to implement IFlow; otherwise an InvalidCastException ends
			// Load here.
			this._iflow=(etier.flow.IFlow)this._applybi;
			this._iflow.OnBeforeActivity+=new etier.flow.BeforeActivityEventHandler(_iflow_FireBeforeActivity);
			this._iflow.OnStatusChanged+=new etier.flow.StatusChangedEventHandler(_iflow_FireStatusChanged);		

			// The combo shows status names, and ResetDataSource filters on that shown text.
			cmbStatus.DisplayMember="statusname";
			cmbStatus.ValueMember="statusid";
			cmbStatus.DataSource=_flowhelper.GetStatusNames(FlowId);
			ResetDataSource();
		}

		/// <summary>
		/// 判断权限
		/// </summary>
		/// <param name="function"></param>
		/// <returns></returns>
		private bool CanAccessFunction(string function)
		{
			// The button Tag is used as the function name, checked for the user's role under the
			// "简历审核" process.
			if(!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID,"简历审核",function))
			{
				MessageBox.Show("你无权访问此功能，请联系管理员！");
				return false;
			}//if	
			return true;
		}

		/// <summary>
		/// 工具条点击响应
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{		
				// Exit is handled before the privilege check, so it always closes the form.
				if(e.Button.Tag.ToString().ToLower()== "exit")
				{
					this.Close();
					return;
				}

				//判断权限
				if(!CanAccessFunction(e.Button.Tag.ToString())) return;
				
				// Tags must match these strings exactly; an unknown tag does nothing after passing
				// the check.
				switch (e.Button.Tag.ToString())
				{					
					case "新增":
						EditRecord(true);
						break;
					case "编辑":
						EditRecord(false);
						break;
					case "删除":
						DeleteRecord();
						break;
					case "操作":
						{
							Execute();
						}
						break;
					case "评分项目":
						{
							ConfigItem();
						}
						break;
					case "评分等级":
						{
							ConfigLevel();
						}
						break;
					case "打印":
						PrintDG();
						break;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}	
		}
		#endregion

		#region 流程事件响应

		/// <summary>
		/// bi层错误
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void bi_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// OperateInfo is used as the message box caption.
			MessageBox.Show(e.ErrMsg,e.OperateInfo);
		}

		/// <summary>
		/// 流程控制-执行前事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _iflow_FireBeforeActivity(object sender, etier.flow.BeforeActivityEventArgs e)
		{
		}

		/// <summary>
		/// 流程控制-状态改变
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _iflow_FireStatusChanged(object sender, etier.flow.StatusChangedEventArgs e)
		{
			// A message is shown only for activities that FlowHelper.IsAction reports as actions.
			if(_flowhelper.IsAction(e.ActivityID))
			{
				MessageBox.Show("招人申请操作成功！");
			}
		}

		/// <summary>
		/// 状态选择
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbStatus_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ResetDataSource();
		}
		#endregion

		#region 部门事件处理
		/// <summary>
		/// 树上checkbox改变事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// IsChecking is skipped so that a bulk check does not reload once per node; the reload
			// for check-all comes from tvDept_FireCheckAll instead.
			if (!tvDept.IsChecking)
			{
				ResetDataSource();
			}//if
		}


		private void tvDept_FireCheckAll(object sender, bool bChecked)
		{
			ResetDataSource();
		}		
		#endregion

		/// <summary>
		/// 单元格改变
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgMain_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Loads the log for this flow and the current row's id from column 0 each time the
			// current cell moves.
			this.dgLog.DataSource=_logbi.QueryFlowLog(this.FlowId,this.dgMain[this.dgMain.CurrentRowIndex,0].ToString());
		}

		/// <summary>
		/// Created along with the form like the other BI field and used only by the log grid.
		/// </summary>
		private etier.business.bi.FlowlogBI _logbi=BusinessFactory.CreateFlowlogBI();

		private void chbDisplayAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// The status combo is disabled while show-all is checked, because ResetDataSource
			// ignores it then.
			if(this.chbDisplayAll.Checked)
			{
				this.cmbStatus.Enabled=false;
			}
			else
			{
				this.cmbStatus.Enabled=true;
			}
			ResetDataSource();
		}
	}
}
