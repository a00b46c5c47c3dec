/*
 * Manages consume machines: a tree of machine models on the left filters a grid of registered
 * machines on the right. On load the tree is filled from the type business object, then the
 * machine query runs, and every tree selection runs it again with a spec filter. Toolbar buttons
 * are dispatched by their Tag text, which also serves as the privilege function name. Add, edit
 * and configure open the config dialog and reload the grid only when it reports an update, while
 * delete removes the grid row directly.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using etier.business;
using att.business;
using att.business.bi;
using att.business.bo;
using static att.business.ABOFactory;
using att.util;
using etier.privilege;
using etier.util.system;

namespace att.consume
{
	public class ConsumeMachineMainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared for the form's lifetime; DeleteRecord sets IDValue on this instance just before
		/// calling Delete.
		/// </summary>
		private att.business.bi.ConsumeMachineBI _machinebi = att.business.ABOFactory.BOFactory.GetConsumeMachineBI();
		private etier.business.bi.TypeBI _typebi = etier.business.ABusinessFactory.BusinessFactory.CreateTypeBI();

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
		private System.Windows.Forms.ImageList ilType;
		private System.ComponentModel.IContainer components;

		public ConsumeMachineMainForm()
		{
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConsumeMachineMainForm));
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.toolBar2 = new System.Windows.Forms.ToolBar();
			this.tbbAdd = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbbConfig = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbbDelete = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbbExit = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
			this.tvSpec = new System.Windows.Forms.TreeView();
			this.ilType = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.SuspendLayout();
			// 
			// dgMain
			// 
			this.dgMain.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.dgMain.AlternatingColors = true;
			this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.AutoFocus = true;
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.False;
			this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMain.FilterText = "";
			this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgMain.IsShowOrder = false;
			this.dgMain.Location = new System.Drawing.Point(204, 28);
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
			this.dgMain.Size = new System.Drawing.Size(556, 506);
			this.dgMain.TabIndex = 7;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);
			// 
			// toolBar2
			// 
			this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.tbbAdd,
																						this.toolBarButton1,
																						this.tbbConfig,
																						this.toolBarButton4,
																						this.tbbDelete,
																						this.toolBarButton3,
																						this.tbbExit});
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
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.BindingControl = this.tvSpec;
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitter1.IsControlOnLeft = true;
			this.splitter1.IsControlOnTop = true;
			this.splitter1.IsControlVisible = true;
			this.splitter1.Location = new System.Drawing.Point(192, 28);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(12, 506);
			this.splitter1.TabIndex = 9;
			this.splitter1.TabStop = false;
			// 
			// tvSpec
			// 
			this.tvSpec.Dock = System.Windows.Forms.DockStyle.Left;
			this.tvSpec.ImageList = this.ilType;
			this.tvSpec.Location = new System.Drawing.Point(0, 28);
			this.tvSpec.Name = "tvSpec";
			this.tvSpec.SelectedImageIndex = 2;
			this.tvSpec.Size = new System.Drawing.Size(192, 506);
			this.tvSpec.TabIndex = 10;
			this.tvSpec.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvSpec_AfterSelect);
			// 
			// ilType
			// 
			this.ilType.ImageSize = new System.Drawing.Size(16, 16);
			this.ilType.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilType.ImageStream")));
			this.ilType.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ConsumeMachineMainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(760, 534);
			this.Controls.Add(this.dgMain);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.tvSpec);
			this.Controls.Add(this.toolBar2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ConsumeMachineMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "消费机管理";
			this.Load += new System.EventHandler(this.ConsumeMachineMainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		private void ResetDatasource()
		{
			// Nothing selected, or the untagged root node, yields a null condition. A Tag of
			// O'Neil becomes spec='O''Neil', since quotes are doubled before concatenation.
			string condition=null;
			if(tvSpec.SelectedNode != null && tvSpec.SelectedNode.Tag != null)
			{
				condition = "spec='" + tvSpec.SelectedNode.Tag.ToString().Replace("'", "''") + "'";
			}

			System.Data.DataView dv=_machinebi.QueryByCondition(condition);

			dgMain.DataSource = dv;
			// Rebuilds the grid columns from the new view's structure.
			dgMain.RetrieveStructure();
		}

		private void InitSpecTree()
		{
			// The root node gets no Tag, so selecting it clears the spec filter in
			// ResetDatasource.
			System.Windows.Forms.TreeNode newNode=new TreeNode();
			newNode.Text="所有型号";
			tvSpec.Nodes.Add(newNode);

			System.Data.DataView dv=_typebi.QueryByKindName("消费机型号");

			for(int i=0;i<dv.Count;i++)
			{
				newNode=new TreeNode();
				newNode.Text=dv[i]["typename"].ToString();
				// The Tag copies the type name, and ResetDatasource uses it as the spec value.
				newNode.Tag=newNode.Text;
				newNode.ImageIndex=1;
				tvSpec.Nodes[0].Nodes.Add(newNode);
			}
		}

		private bool CanAccessFunction(string function)
		{
			// Checked against the logged-in role ID. On denial the user is told and false is
			// returned, so callers just stop.
			if(!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID,"消费机设置",function))
			{
				MessageBox.Show("你无权访问此功能，请联系管理员！");
				return false;
			}
			return true;
		}

		private void EditDetail(bool isnew)
		{
			ConsumeMachineConfigForm frm=new ConsumeMachineConfigForm();

			if(!isnew)
			{
				// A negative Row means no current row. Non-record rows such as group rows are
				// rejected because they carry no consumemachineid.
				if(dgMain.Row<0 || dgMain.GetRow().RowType!=Janus.Windows.GridEX.RowType.Record)
				{
					MessageBox.Show("请选中一行!","修改登记",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				// Only edits set IDValue; a new registration leaves it unset on the dialog.
				frm.IDValue=dgMain.GetValue("consumemachineid").ToString();
			}

			frm.ShowDialog();

			// Reloading only on update keeps the current grid when the dialog is cancelled.
			if(frm.IsUpdated)
			{
				ResetDatasource();
			}
		}

		private void DeleteRecord()
		{
			if(dgMain.Row<0 || dgMain.GetRow().RowType!=Janus.Windows.GridEX.RowType.Record)
			{
				MessageBox.Show("请选中一行!","删除登记",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			if(MessageBox.Show("是否要删除选中的登记记录？","删除",MessageBoxButtons.YesNo)==DialogResult.Yes)
			{
				string id=dgMain.GetValue("consumemachineid").ToString();
				_machinebi.IDValue=id;
				// The row leaves the grid only if the business delete returns true, so no requery
				// is needed.
				if(_machinebi.Delete())
				{
					dgMain.Delete();
				}
			}
		}
		private void ConfigMachine()
		{
			if(dgMain.Row<0 || dgMain.GetRow().RowType!=Janus.Windows.GridEX.RowType.Record)
			{
				MessageBox.Show("请选中一行!","修改登记",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			ConsumeMachineConfigForm frm=new ConsumeMachineConfigForm();

			frm.IDValue=dgMain.GetValue("consumemachineid").ToString();

			frm.ShowDialog();

			if(frm.IsUpdated)
			{
				ResetDatasource();
			}
		}

		private void ConsumeMachineMainForm_Load(object sender, System.EventArgs e)
		{
			InitSpecTree();

			ResetDatasource();
		}

		private void tvSpec_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			ResetDatasource();
		}

		private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				// Exit is matched case-insensitively and skips the privilege check.
				if(e.Button.Tag.ToString().ToLower()=="exit")
				{
					this.Close();
					return;
				}

				// The button's Tag text is passed as the function name for the role check.
				if(!CanAccessFunction(e.Button.Tag.ToString()))
				{
					return;
				}

				switch(e.Button.Tag.ToString())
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
					case "联机操作":
						this.ConfigMachine();
						break;
				}
			}
			catch(Exception ex)
			{
				// Any exception from the dispatched actions is shown as a message instead of
				// propagating.
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		private void dgMain_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click bypasses the toolbar, so it checks the edit privilege itself.
			if(!CanAccessFunction("编辑登记"))
			{
				return;
			}

			EditDetail(false);
		}
	}
}
