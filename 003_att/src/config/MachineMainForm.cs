/*
 * Lets users manage registered attendance machines: a tree of machine models on the left filters a
 * grid of machine records on the right. On load the tree is built and the grid is filled, and
 * selecting a tree node refills the grid filtered by model. A toolbar click first checks for exit,
 * then checks the logged-in role's privilege for that button's Tag text, then dispatches to
 * register/edit, delete, connection check or clock sync. The check and sync routines connect to
 * each selected machine in turn and write a result string into a status column added to the grid's
 * table.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Data;
using etier.windows.ui.janus;
using static att.business.ABOFactory;
using att.business.bi;
using static etier.business.ABusinessFactory;
using etier.business;
using etier.util.system;
using att.business.function;
using att.common;
using Janus.Windows.GridEX;
using etier.privilege;

namespace att.config
{
	/// <summary>
	/// MachineMainForm 的摘要说明。
	/// </summary>
	public class MachineMainForm : System.Windows.Forms.Form
	{
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.ToolBar toolBar2;
		private etier.windows.ui.eTierSplitter splitter1;
		private System.Windows.Forms.TreeView tvSpec;
		private System.Windows.Forms.ToolBarButton tbbAdd;
		private System.Windows.Forms.ToolBarButton tbbDelete;
		private System.Windows.Forms.ToolBarButton tbbConfig;
		private System.Windows.Forms.ToolBarButton tbbExit;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbbCheckStatus;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton tbbSetTime;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ImageList ilType;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Both business objects live as long as the form; _machinebi serves every grid query, and
		/// its IDValue is set just before each Delete.
		/// </summary>
		private AttMachineBI _machinebi = BOFactory.GetAttMachineBI();
		private etier.business.bi.TypeBI _typebi = BusinessFactory.CreateTypeBI();
		/// <summary>
		/// Stays null until a caller sets SDKType; it is only read when the config dialog is
		/// opened.
		/// </summary>
		private string _sdktype = null;

		#region 窗体加载

		public MachineMainForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// 清理所有正在使用的资源。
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

		#region 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container ();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof (att.config.MachineMainForm));
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid ();
			this.toolBar2 = new System.Windows.Forms.ToolBar ();
			this.tbbAdd = new System.Windows.Forms.ToolBarButton ();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton ();
			this.tbbConfig = new System.Windows.Forms.ToolBarButton ();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton ();
			this.tbbCheckStatus = new System.Windows.Forms.ToolBarButton ();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton ();
			this.tbbSetTime = new System.Windows.Forms.ToolBarButton ();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton ();
			this.tbbDelete = new System.Windows.Forms.ToolBarButton ();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton ();
			this.tbbExit = new System.Windows.Forms.ToolBarButton ();
			this.imageList1 = new System.Windows.Forms.ImageList (this.components);
			this.splitter1 = new etier.windows.ui.eTierSplitter (this.components);
			this.tvSpec = new System.Windows.Forms.TreeView ();
			this.ilType = new System.Windows.Forms.ImageList (this.components);
			((System.ComponentModel.ISupportInitialize) (this.dgMain)).BeginInit ();
			this.SuspendLayout ();
			// 
			// dgMain
			// 
			this.dgMain.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.dgMain.AlternatingColors = true;
			this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMain.FilterText = "";
			this.dgMain.Font = new System.Drawing.Font ("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (134)));
			this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font ("Tahoma", 8F);
			this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgMain.IsShowOrder = false;
			this.dgMain.Location = new System.Drawing.Point (204, 28);
			this.dgMain.ModuleName = null;
			this.dgMain.Name = "dgMain";
			this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.dgMain.RecordNavigator = true;
			this.dgMain.RecordNavigatorText = "记录:|到";
			this.dgMain.ReportFooter = "";
			this.dgMain.ReportHeader = "";
			this.dgMain.ReportModuleName = null;
			this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.dgMain.Size = new System.Drawing.Size (556, 506);
			this.dgMain.TabIndex = 7;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.DoubleClick += new System.EventHandler (this.dgMain_DoubleClick);
			// 
			// toolBar2
			// 
			this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar2.Buttons.AddRange (new System.Windows.Forms.ToolBarButton[] {
				this.tbbAdd,
				this.toolBarButton1,
				this.tbbConfig,
				this.toolBarButton4,
				this.tbbCheckStatus,
				this.toolBarButton5,
				this.tbbSetTime,
				this.toolBarButton6,
				this.tbbDelete,
				this.toolBarButton3,
				this.tbbExit});
			this.toolBar2.ButtonSize = new System.Drawing.Size (39, 30);
			this.toolBar2.DropDownArrows = true;
			this.toolBar2.ImageList = this.imageList1;
			this.toolBar2.Location = new System.Drawing.Point (0, 0);
			this.toolBar2.Name = "toolBar2";
			this.toolBar2.ShowToolTips = true;
			this.toolBar2.Size = new System.Drawing.Size (760, 28);
			this.toolBar2.TabIndex = 8;
			this.toolBar2.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar2.Wrappable = false;
			this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler (this.toolBar2_ButtonClick);
			this.toolBar2.DoubleClick += new System.EventHandler (this.toolBar2_DoubleClick);
			// 
			// tbbAdd
			// 
			this.tbbAdd.ImageIndex = 0;
			this.tbbAdd.Tag = "登记设备";
			this.tbbAdd.Text = "登记设备";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbConfig
			// 
			this.tbbConfig.ImageIndex = 1;
			this.tbbConfig.Tag = "联机操作";
			this.tbbConfig.Text = "联机操作";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbCheckStatus
			// 
			this.tbbCheckStatus.ImageIndex = 7;
			this.tbbCheckStatus.Tag = "检查状态";
			this.tbbCheckStatus.Text = "检查状态";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbSetTime
			// 
			this.tbbSetTime.ImageIndex = 7;
			this.tbbSetTime.Tag = "同步时间";
			this.tbbSetTime.Text = "同步时间";
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbDelete
			// 
			this.tbbDelete.ImageIndex = 2;
			this.tbbDelete.Tag = "删除登记";
			this.tbbDelete.Text = "删除登记";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbExit
			// 
			this.tbbExit.ImageIndex = 4;
			this.tbbExit.Tag = "exit";
			this.tbbExit.Text = "退出";
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size (16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject ("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.BindingControl = null;
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitter1.IsControlOnLeft = true;
			this.splitter1.IsControlOnTop = true;
			this.splitter1.IsControlVisible = true;
			this.splitter1.Location = new System.Drawing.Point (192, 28);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size (12, 506);
			this.splitter1.TabIndex = 9;
			this.splitter1.TabStop = false;
			// 
			// tvSpec
			// 
			this.tvSpec.Dock = System.Windows.Forms.DockStyle.Left;
			this.tvSpec.ImageList = this.ilType;
			this.tvSpec.Location = new System.Drawing.Point (0, 28);
			this.tvSpec.Name = "tvSpec";
			this.tvSpec.SelectedImageIndex = 2;
			this.tvSpec.Size = new System.Drawing.Size (192, 506);
			this.tvSpec.TabIndex = 10;
			this.tvSpec.AfterSelect += new System.Windows.Forms.TreeViewEventHandler (this.tvSpec_AfterSelect);
			// 
			// ilType
			// 
			this.ilType.ImageSize = new System.Drawing.Size (16, 16);
			this.ilType.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject ("ilType.ImageStream")));
			this.ilType.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// MachineMainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size (6, 14);
			this.ClientSize = new System.Drawing.Size (760, 534);
			this.Controls.Add (this.dgMain);
			this.Controls.Add (this.splitter1);
			this.Controls.Add (this.tvSpec);
			this.Controls.Add (this.toolBar2);
			this.Icon = ((System.Drawing.Icon) (resources.GetObject ("$this.Icon")));
			this.Name = "MachineMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "考勤设备管理";
			this.Load += new System.EventHandler (this.MachineMainForm_Load);
			((System.ComponentModel.ISupportInitialize) (this.dgMain)).EndInit ();
			this.ResumeLayout (false);
		}
		#endregion
		#region 使用sdk类型
		public string SDKType
		{
			get{return _sdktype;}
			set{_sdktype = value;}
		}
		#endregion

		#region 数据集重新读
		/// <summary>
		/// A null filter, used when nothing is selected or the root "所有型号" node is selected because
		/// that node has no Tag, returns every machine. Single quotes in the model name are
		/// doubled, so a tag O'K becomes spec='O''K'.
		/// </summary>
		private void ResetDatasource()
		{
			string filter=null;
			if(tvSpec.SelectedNode!=null&&tvSpec.SelectedNode.Tag!=null)
			{
				filter = "spec='"+tvSpec.SelectedNode.Tag.ToString().Replace("'","''")+"'";
			}

		
			DataView dv=_machinebi.QueryByCondition(filter);
			if(dv!=null)
			{
				// The extra string column is where CheckStatus and SetTime write results;
				// RetrieveStructure makes the grid pick up the new column layout.
				dv.Table.Columns.Add("状态",Type.GetType("System.String"));
				this.dgMain.DataSource =dv;   
				this.dgMain.RetrieveStructure();
			}

		}
		#endregion

		#region  初始设备类型树
		/// <summary>
		/// The root node gets no Tag, so selecting it clears the filter, while each child's Tag
		/// equals its model name and becomes the spec filter value. It is called once from Load; a
		/// second call would add a second root.
		/// </summary>
		private void InitSpecTree()
		{
			TreeNode tn = new TreeNode();
			tn.Text = "所有型号";
			tn.ImageIndex = 0;
			this.tvSpec.Nodes.Add(tn);
			DataView dv = this._typebi.QueryByKindName("型号");
			for(int i=0;i<dv.Count;i++)
			{
				tn = new TreeNode();
				tn.Text = dv[i]["typename"].ToString();
				tn.Tag = tn.Text;
				tn.ImageIndex = 1;
				this.tvSpec.Nodes[0].Nodes.Add(tn);
			}

		}
		#endregion

		#region 判断权限
		private bool CanAccessFunction(string function)
		{
			// The process name is fixed, and the function name is the toolbar button's Tag text,
			// or "编辑登记" for a grid double-click.
			if(!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID,"考勤设备管理",function))
			{
				MessageBox.Show("你无权访问此功能，请联系管理员！");
				return false;
			}
			return true;
		}
		#endregion

		#region 检查连接状态
		/// <summary>
		/// The progress maximum equals the selected item count and every item adds one, including
		/// group or other non-record rows, which are skipped without contacting a machine.
		/// </summary>
		private void CheckStatus()
		{
			ProgressBarForm dg = new ProgressBarForm();
			dg.MaxValue=this.dgMain.SelectedItems.Count;
			dg.Value=0;
			dg.Description="正在检测选中考勤机连接状态...";
			dg.Show();
			for(int i=0;i<this.dgMain.SelectedItems.Count;i++)
			{
				if(this.dgMain.SelectedItems[i].GetRow().RowType==Janus.Windows.GridEX.RowType.Record)
				{
					IMachineControl machine = BOFactory.GetMachineControl(this.dgMain.SelectedItems[i].GetRow().Cells["attmachineid"].Text);
					
					if(machine.Connect())
					{
							dgMain.SelectedItems[i].GetRow().BeginEdit();
							dgMain.SelectedItems[i].GetRow().Cells["状态"].Value="连接正常";
							dgMain.SelectedItems[i].GetRow().EndEdit();
							// A machine is disconnected only after a successful connect.
							machine.Disconnect();
	
					}
					else
					{
							dgMain.SelectedItems[i].GetRow().BeginEdit();
							dgMain.SelectedItems[i].GetRow().Cells["状态"].Value="连接失败";
							dgMain.SelectedItems[i].GetRow().EndEdit();
					}

				}
				dg.Value +=1;
			}
			dg.Hide();
			// The red highlight rule is added only while the grid has none, so whichever of
			// CheckStatus and SetTime runs first fixes it: after CheckStatus only exact "连接失败" is
			// red, and after SetTime any value containing "失败" is red.
			if (this.dgMain.RootTable.FormatConditions.Count == 0)
			{
				GridEXFormatCondition fc1 = new GridEXFormatCondition(this.dgMain.RootTable.Columns["状态"], ConditionOperator.Equal, "连接失败");
				fc1.FormatStyle.ForeColor = Color.Red;
				this.dgMain.RootTable.FormatConditions.Add(fc1);
			}
		}
		#endregion

		#region 同步时间
		private void SetTime()
		{
			ProgressBarForm dg = new ProgressBarForm();
			dg.MaxValue=this.dgMain.SelectedItems.Count;
			dg.Value=0;
			dg.Description="正在同步选中考勤机的时间...";
			dg.Show();
			for(int i=0;i<this.dgMain.SelectedItems.Count;i++)
			{
				if(this.dgMain.SelectedItems[i].GetRow().RowType==Janus.Windows.GridEX.RowType.Record)
				{
					IMachineControl machine = BOFactory.GetMachineControl(this.dgMain.SelectedItems[i].GetRow().Cells["attmachineid"].Text);
					
					if(machine.Connect())
					{
						// The machine clock is set to this computer's local current time.
						if(machine.SetMachineTime(DateTime.Now))
						{
							dgMain.SelectedItems[i].GetRow().BeginEdit();
							dgMain.SelectedItems[i].GetRow().Cells["状态"].Value="设置成功";
							dgMain.SelectedItems[i].GetRow().EndEdit();
						}
						else
						{
							dgMain.SelectedItems[i].GetRow().BeginEdit();
							dgMain.SelectedItems[i].GetRow().Cells["状态"].Value="设置失败";
							dgMain.SelectedItems[i].GetRow().EndEdit();
						}
						machine.Disconnect();

					}
					else
					{
						dgMain.SelectedItems[i].GetRow().BeginEdit();
						dgMain.SelectedItems[i].GetRow().Cells["状态"].Value="连接失败";
						dgMain.SelectedItems[i].GetRow().EndEdit();
					}

				}
				dg.Value +=1;
			}
			
			dg.Hide();
			if (this.dgMain.RootTable.FormatConditions.Count == 0)
			{
				GridEXFormatCondition fc1 = new GridEXFormatCondition(this.dgMain.RootTable.Columns["状态"], ConditionOperator.Contains, "失败");
				fc1.FormatStyle.ForeColor = Color.Red;
				this.dgMain.RootTable.FormatConditions.Add(fc1);
			}
		}
		#endregion

		#region 编辑登记
		/// <summary>
		/// When isnew is true the dialog opens blank; otherwise the current row must be a record
		/// row, and its attmachineid is passed as the key. The grid is reloaded only if the dialog
		/// reports IsUpdated.
		/// </summary>
		private void EditDetail(bool isnew)
		{
			MachineConfigForm machineconfigform = new MachineConfigForm();
			machineconfigform.SDKType=this._sdktype;
			if(!isnew)
			{
				if(this.dgMain.Row<0||this.dgMain.GetRow().RowType!=Janus.Windows.GridEX.RowType.Record)
				{
					MessageBox.Show("请选中一行!","修改登记",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				machineconfigform.IDValue=this.dgMain.GetValue("attmachineid").ToString();
			}
			machineconfigform.ShowDialog();
			if(machineconfigform.IsUpdated)
			{
				this.ResetDatasource();
			}

		}
		#endregion

		#region 删除登记
		/// <summary>
		/// Acts only on the current row, even when several rows are selected. The grid row is
		/// removed only after the business delete returns true.
		/// </summary>
		private void DeleteRecord()
		{
			if(this.dgMain.Row<0||this.dgMain.GetRow().RowType!=Janus.Windows.GridEX.RowType.Record)
			{
				MessageBox.Show("请选中一行!","删除登记",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			if(MessageBox.Show("是否要删除选中的登记记录？","删除",MessageBoxButtons.YesNo)==DialogResult.Yes)
			{
				string id = this.dgMain.GetValue("attmachineid").ToString();
				_machinebi.IDValue=id;
				if(_machinebi.Delete())
				{
					this.dgMain.Delete() ;
				}
			}

		}
		#endregion

		#region 事件
		private void MachineMainForm_Load(object sender, System.EventArgs e)
		{
			InitSpecTree();
			ResetDatasource();
		}

		private void tvSpec_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			this.ResetDatasource();
		}

		private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{					
				// Exit is matched case-insensitively and before the privilege check, so closing
				// needs no permission.
				if(e.Button.Tag.ToString().ToLower()=="exit")
				{
					this.Close();
					return;
				}
				if(!this.CanAccessFunction(e.Button.Tag.ToString()))
				{
					return;
				}
				switch(e.Button.Tag.ToString() )
				{
					case "登记设备":
						this.EditDetail(true);
						break;
					case "编辑登记":
						this.EditDetail(false);
						break;
					case "删除登记":
						this.DeleteRecord();
						break;
					// "联机操作" opens the same edit dialog for the current row as "编辑登记".
					case "联机操作":
						this.EditDetail(false);
						break;
					case "检查状态":
						this.CheckStatus();
						break;
					case "同步时间":
						this.SetTime();
						break;
					default:
						break;

				}			
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}


		private void dgMain_DoubleClick(object sender, System.EventArgs e)
		{
            
			// Double-clicking the grid requires the same privilege as the "编辑登记" toolbar function.
			if(!this.CanAccessFunction("编辑登记"))
			{
				return;
			}
			this.EditDetail(false);
		}

		private void toolBar2_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking the toolbar opens this modal form without any privilege check.
			RealTimeCheckForm rt = new RealTimeCheckForm();
			rt.ShowDialog();
		}
		#endregion

        
	}
}
