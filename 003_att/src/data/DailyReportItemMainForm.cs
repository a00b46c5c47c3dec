/*
 * Manages the items of the daily attendance report. A tree of item types on the left filters a
 * read-only grid on the right. Toolbar buttons add, edit, delete, import and export items, and the
 * buttons under the grid swap rows to reorder them. Loading the form wires the error handler and
 * builds the tree, and selecting a node makes InitDataGrid re-query the grid. Import and export
 * move the items and the attendance parameters together as one XML DataSet.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using etier.privilege;
using etier.util.system;
using att.util;

using att.business;
using att.business.bi;


namespace att.data
{
	/// <summary>
	/// Description of DailyReportItemMainForm.
	/// </summary>
	public class DailyReportItemMainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private etier.windows.ui.eTierSplitter splitter1;
		private System.Windows.Forms.Panel panel2;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList2;
		/// <summary>
		/// Business objects used by every method of the form; the item object is the one whose
		/// errors reach bi_FireBusinessError.
		/// </summary>
		private DailyReportItemBI _dailyreportitembi = ABOFactory.BOFactory.GetDailyReportItemBI();
        private AttParamBI _attparambi = ABOFactory.BOFactory.GetAttParamBI();
		/// <summary>
		/// Set to true after an edit, add or delete succeeds and read through IsUpdated; nothing in
		/// this form sets it back to false.
		/// </summary>
		private bool _bUpdated = false;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton tbtnExit;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private System.Windows.Forms.ToolBarButton tbAddItem;
		private System.Windows.Forms.ToolBarButton tbDeleteItem;
		private System.Windows.Forms.ToolBarButton tbEditItem;
		private System.Windows.Forms.TreeView tvItem;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private etier.windows.ui.eTierDataGrid dgMain;
		private System.Windows.Forms.ToolBarButton tbbExport;
		private System.Windows.Forms.ToolBarButton tbbImport;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnSaveOrder;
		private System.Windows.Forms.Button btnMoveUp;
		private System.Windows.Forms.Button btnMoveDown;
		private System.Windows.Forms.ImageList ilTree;
		
		public DailyReportItemMainForm()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Each toolbar button's Tag string does two jobs: toolBar1_ButtonClick switches on it, and
		/// CanAccessFunction checks it as the privilege function name. Renaming a Tag changes both
		/// the routing and the permission that is checked.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DailyReportItemMainForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tvItem = new System.Windows.Forms.TreeView();
            this.ilTree = new System.Windows.Forms.ImageList(this.components);
            this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgMain = new etier.windows.ui.eTierDataGrid();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbAddItem = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.tbEditItem = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.tbbImport = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.tbbExport = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.tbDeleteItem = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.tbtnExit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSaveOrder = new System.Windows.Forms.Button();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tvItem);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.panel1.Location = new System.Drawing.Point(0, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(184, 547);
            this.panel1.TabIndex = 1;
            // 
            // tvItem
            // 
            this.tvItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvItem.HideSelection = false;
            this.tvItem.ImageList = this.ilTree;
            this.tvItem.Location = new System.Drawing.Point(0, 0);
            this.tvItem.Name = "tvItem";
            this.tvItem.SelectedImageIndex = 2;
            this.tvItem.Size = new System.Drawing.Size(184, 547);
            this.tvItem.TabIndex = 5;
            this.tvItem.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvItem_AfterSelect);
            // 
            // ilTree
            // 
            this.ilTree.ImageSize = new System.Drawing.Size(16, 16);
            this.ilTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTree.ImageStream")));
            this.ilTree.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.Control;
            this.splitter1.BindingControl = this.panel1;
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.IsControlOnLeft = true;
            this.splitter1.IsControlOnTop = true;
            this.splitter1.IsControlVisible = true;
            this.splitter1.Location = new System.Drawing.Point(184, 28);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(12, 547);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.dgMain);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(196, 28);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(598, 547);
            this.panel2.TabIndex = 4;
            // 
            // dgMain
            // 
            this.dgMain.AllowSorting = false;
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
            this.dgMain.HeaderForeColor = System.Drawing.Color.Lavender;
            this.dgMain.LinkColor = System.Drawing.Color.Teal;
            this.dgMain.Location = new System.Drawing.Point(0, 0);
            this.dgMain.Name = "dgMain";
            this.dgMain.ReadOnly = true;
            this.dgMain.ReportTitle = "";
            this.dgMain.RowHeaderColor = System.Drawing.Color.White;
            this.dgMain.RowHeaderColumnIndex = -1;
            this.dgMain.Size = new System.Drawing.Size(596, 489);
            this.dgMain.TabIndex = 1;
            this.dgMain.TableStyle = null;
            this.dgMain.UseToolTip = false;
            this.dgMain.DoubleClick += new System.EventHandler(this.dgSubItem_DoubleClick);
            // 
            // imageList2
            // 
            this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolBar1
            // 
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton2,
            this.tbAddItem,
            this.toolBarButton4,
            this.tbEditItem,
            this.toolBarButton3,
            this.tbbImport,
            this.toolBarButton5,
            this.tbbExport,
            this.toolBarButton7,
            this.tbDeleteItem,
            this.toolBarButton1,
            this.tbtnExit,
            this.toolBarButton8});
            this.toolBar1.ButtonSize = new System.Drawing.Size(39, 30);
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList2;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(794, 28);
            this.toolBar1.TabIndex = 7;
            this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbAddItem
            // 
            this.tbAddItem.ImageIndex = 0;
            this.tbAddItem.Tag = "新增项目";
            this.tbAddItem.Text = "添加项目";
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbEditItem
            // 
            this.tbEditItem.ImageIndex = 1;
            this.tbEditItem.Tag = "编辑项目";
            this.tbEditItem.Text = "编辑项目";
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbImport
            // 
            this.tbbImport.ImageIndex = 8;
            this.tbbImport.Tag = "导入项目";
            this.tbbImport.Text = "导入项目";
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbExport
            // 
            this.tbbExport.ImageIndex = 8;
            this.tbbExport.Tag = "导出项目";
            this.tbbExport.Text = "导出项目";
            // 
            // toolBarButton7
            // 
            this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbDeleteItem
            // 
            this.tbDeleteItem.ImageIndex = 2;
            this.tbDeleteItem.Tag = "删除项目";
            this.tbDeleteItem.Text = "删除项目";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnExit
            // 
            this.tbtnExit.ImageIndex = 4;
            this.tbtnExit.Tag = "exit";
            this.tbtnExit.Text = "退出";
            // 
            // toolBarButton8
            // 
            this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.btnSaveOrder);
            this.panel3.Controls.Add(this.btnMoveUp);
            this.panel3.Controls.Add(this.btnMoveDown);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 489);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(596, 56);
            this.panel3.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(16, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(312, 23);
            this.label1.TabIndex = 44;
            this.label1.Text = "提示：项目顺序修改以后请注意保存排序！";
            // 
            // btnSaveOrder
            // 
            this.btnSaveOrder.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSaveOrder.Location = new System.Drawing.Point(496, 16);
            this.btnSaveOrder.Name = "btnSaveOrder";
            this.btnSaveOrder.Size = new System.Drawing.Size(80, 23);
            this.btnSaveOrder.TabIndex = 43;
            this.btnSaveOrder.Text = "保存排序(&S)";
            this.btnSaveOrder.Click += new System.EventHandler(this.btnSaveOrder_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnMoveUp.Location = new System.Drawing.Point(336, 16);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(64, 23);
            this.btnMoveUp.TabIndex = 42;
            this.btnMoveUp.Text = "上移(&U)";
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnMoveDown.Location = new System.Drawing.Point(408, 16);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(64, 23);
            this.btnMoveDown.TabIndex = 41;
            this.btnMoveDown.Text = "下移(&D)";
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // DailyReportItemMainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(794, 575);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DailyReportItemMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "考勤日报项目管理";
            this.Load += new System.EventHandler(this.DailyReportItemMainForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
		/// 判断有无修改
		/// </summary>
		public bool IsUpdated
		{
			get
			{
				return _bUpdated;
			}
			set
			{
				_bUpdated = value;
			}
		}
		/// <summary>
		/// 加载项目树（实体类别）
		/// </summary>
		private void InitItemTree()
		{
			// Clearing first lets the tree be rebuilt without duplicating nodes.
			tvItem.Nodes.Clear();
			TreeNode tnparent=new TreeNode("日报项目类型");
            
			// An empty Tag on the root makes InitDataGrid load items of every type when the root
			// is selected.
			tnparent.Tag="";
			tnparent.ImageIndex=0;
			//验证类型
			for(int i=0;i<AttItemType.AllTypes.Length;i++)
			{
				TreeNode tn=new TreeNode(AttItemType.AllTypes[i]);
				tn.Tag=AttItemType.AllTypes[i];
				tn.ImageIndex=1;
				tnparent.Nodes.Add(tn);
			}
			tvItem.Nodes.Add(tnparent);
			// Selecting the first child raises AfterSelect, which loads the grid for the first
			// type; this needs AllTypes to hold at least one entry.
			tvItem.ExpandAll();

			//初始状态第一个子节点选中
			tvItem.SelectedNode=tnparent.Nodes[0];
		}
		/// <summary>
		/// 初始化项目数据集
		/// </summary>
		private void InitDataGrid()
		{
			// The old view is dropped before re-querying, so any row swaps not saved with
			// btnSaveOrder are lost on every refresh.
			dgMain.DataSource=null;
			//从左树刷新
			if(tvItem.SelectedNode.Tag!=null && tvItem.SelectedNode.Tag.ToString().Length>0)
			{
				// Single quotes in the tag are doubled so they stay inside the SQL literal; a tag
				// O'X becomes itemtype='O''X'.
				dgMain.DataSource=_dailyreportitembi.QueryByCondition("itemtype='"+tvItem.SelectedNode.Tag.ToString().Replace("'","''")+"'");
			}
			//其他情况
			else
			{
				// Reached for the root node, whose Tag is empty, and then loads all items.
				dgMain.DataSource=_dailyreportitembi.QueryByCondition(null);
			}
		}
		/// <summary>
		/// 编辑当前项目
		/// </summary>
		private void EditCurrentItem(bool isnew)
		{
			// With isnew true the dialog opens with no ID. Otherwise it takes the ID from column 0
			// of the current grid row.
			DailyReportFormularForm f=new DailyReportFormularForm();
			if(!isnew)
			{
				// CurrentRowIndex is negative when the grid has no current row.
				if(dgMain.CurrentRowIndex<0)
				{
					MessageBox.Show("请选中一行!","修改",
						MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				f.IDValue=dgMain[dgMain.CurrentRowIndex,0].ToString();
			}
			f.ShowDialog();
			// The grid is re-queried only when the dialog reports a change.
			if(f.IsUpdated)
			{
				_bUpdated=true;
				InitDataGrid();
			}
		}
		/// <summary>
		/// 导入
		/// </summary>
		private void Import()
		{
			if(MessageBox.Show("导入项目操作将会删除现有所有项目的配置，是否继续","警告",MessageBoxButtons.YesNo,MessageBoxIcon.Warning)==DialogResult.Yes)
			{
				string filepath=GetRestorePath();
				if(filepath!=null)
				{
					//创建表结构
                    DataView dvitem = _dailyreportitembi.QueryByCondition("1=2");
                    // The condition 1=2 matches no rows, so each query yields an empty table that
                    // carries the schema for ReadXml to fill.
                    DataView dvparam = _attparambi.QueryByCondition("1=2");
                    dvparam.Table.Clear();
					// ReadXml fills these two tables with the file's rows for whichever table
					// names match.
					DataSet ds=new DataSet(); 
					ds.Tables.Add(dvitem.Table);
                    ds.Tables.Add(dvparam.Table);
					//从文件载入数据
					ds.ReadXml(filepath);
                    //如果导入了参数
                    // Parameters are replaced before items, in their own transaction. If their
                    // delete or insert fails, the existing parameters stay and the item import
                    // still runs.
                    etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
                    // Because && short-circuits, InsertRows is skipped when the delete fails, and
                    // the transaction is rolled back.
                    if (_attparambi.DeleteByCondition(null) && _attparambi.InsertRows(dvparam))
                    {
                        etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
                    }
                    else
                    {
                        etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
                    }
                    // The parameters are replaced first: the structure query above has already stored
                    // the missing system parameters blank. The items stay when the file holds none.
                    if (dvitem.Count == 0)
                    {
                        // Returning here leaves the items untouched, since their transaction has
                        // not yet begun.
                        MessageBox.Show("导入文件中没有可导入的项目！", "提示");
                        return;
                    }
					//先清除默认数据
					etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
					// Deleting all items and inserting the file's rows share one transaction. A
					// failure in either step falls through to the rollback below, keeping the old
					// items.
					if (_dailyreportitembi.DeleteByCondition(null))
					{
						//插入数据行
						if (_dailyreportitembi.InsertRows(dvitem))
						{
							etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
							MessageBox.Show("导入成功！", "提示");
							//刷新datagrid
							InitDataGrid();
							return;
						}
					}
					etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				}
			}
		}
		/// <summary>
		/// 导出
		/// </summary>
		private void Export()
		{
            // Export runs only when at least one item exists. The parameter table is written
            // beside the items, so Import can read both back from the same file.
            DataView dv = _dailyreportitembi.QueryByCondition(null);
            DataView dvparam = _attparambi.QueryByCondition(null);
			if(dv!=null && dv.Count>0)
			{
				string filepath=GetBackupPath();
				if(filepath!=null && filepath.Length>0)
				{
					DataSet ds=new DataSet(); 
					ds.Tables.Add(dv.Table);
                    ds.Tables.Add(dvparam.Table);
					ds.WriteXml(filepath);
					MessageBox.Show("导出成功！","提示");
				}
			}
		}
		/// <summary>
		/// 在本地查找备份文件
		/// </summary>
		/// <returns></returns>
		private string GetRestorePath()
		{
			try
			{
				// Returns null when the user cancels or the dialog throws; Import treats null as
				// "do nothing".
				OpenFileDialog f=new OpenFileDialog();
				f.Title="选择导入文件";
				f.Filter="数据文件(*.xml)|*.xml|所有文件 (*.*)|*.*" ;
				f.FilterIndex=1;
				f.RestoreDirectory=true;   
				f.Multiselect=false;
				f.RestoreDirectory=true;
				f.CheckFileExists=true;
				f.CheckPathExists=true;
				if (f.ShowDialog()==DialogResult.OK)
				{
					return f.FileName;
				}
				return null;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return null;
			}
		}
		
		/// <summary>
		/// 在本地创建备份文件
		/// </summary>
		/// <returns></returns>
		private string GetBackupPath()
		{
			try
			{
				SaveFileDialog f=new SaveFileDialog();
				f.Title="导出到...";
				f.Filter="数据文件(*.xml)|*.xml|所有文件 (*.*)|*.*" ;
				f.FilterIndex=1;
				f.RestoreDirectory=true;   
	    
				f.RestoreDirectory=true;
				f.CheckPathExists=true;
				// Suggested default name; the user can change it in the dialog.
				f.FileName="考勤日报表项目.xml";
				if (f.ShowDialog()==DialogResult.OK)
				{
					return f.FileName;
				}
				return null;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return null;
			}
		}
		private void DailyReportItemMainForm_Load(object sender, System.EventArgs e)
		{
			// Only the item business object's errors are shown through this handler; the parameter
			// object is not subscribed.
			_dailyreportitembi.FireBusinessError +=new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);
			InitItemTree();
		}
		/// <summary>
		/// 权限控制
		/// </summary>
		/// <param name="function"></param>
		/// <returns></returns>
		private bool CanAccessFunction(string function)
		{
			// Permission is checked for the logged-in role, the fixed process name and the
			// button's Tag as the function.
			if(!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID,"日报表管理",function))
			{
				MessageBox.Show("你无权访问此功能，请联系管理员！");
				return false;
			}
			return true;
		}
		/// <summary>
		/// 功能按钮入口
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				// Exit is tested before the privilege check, so closing the form never needs a
				// permission.
				if(e.Button.Tag.ToString().ToLower()=="exit")
				{
					this.Close();
					return;
				}
				//权限控制
				if(!CanAccessFunction(e.Button.Tag.ToString()))
				{
					return;
				}
				switch(e.Button.Tag.ToString())
				{
					case "新增项目":
						EditCurrentItem(true);
						break;
					case "编辑项目":
						EditCurrentItem(false);
						break;
					case "导入项目":
						Import();
						break;
					case "导出项目":
						Export();
						break;
					case "删除项目":
						// Deleting needs a current row and a Yes answer; with no row the click
						// does nothing.
						if(dgMain.CurrentRowIndex>=0 && MessageBox.Show("是否要删除选中的项目？","删除",MessageBoxButtons.YesNo)==DialogResult.Yes)
						{
							_dailyreportitembi.IDValue=dgMain[dgMain.CurrentRowIndex,0].ToString();
							if(_dailyreportitembi.Delete())
							{
								_bUpdated=true;
								InitDataGrid();
                                // The freshly loaded view, without the deleted row, is passed to
                                // SaveOrderByDataView so the stored order is written again from
                                // the remaining rows.
                                _dailyreportitembi.SaveOrderByDataView((DataView)dgMain.DataSource);
							}
						}
						break;
				}
			}
			catch(Exception ex)
			{
				// Any exception from a toolbar action ends that action and is shown as a message
				// instead of closing the form.
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// 业务逻辑层产生的错误
		/// </summary>
		/// <param name="sender">业务逻辑层实例对象</param>
		/// <param name="e">异常事件对象</param>
		private void bi_FireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
			// The same error text is used as both message and caption.
			MessageBox.Show(e.ErrMsg,e.ErrMsg);
		}

		private void tvItem_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Every selection change re-queries the grid and discards row swaps that were not
			// saved.
			InitDataGrid();
		}

        private void dgSubItem_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a row is checked against the same function name as the edit button.
            if (!CanAccessFunction("编辑项目"))
                return;
            EditCurrentItem(false);
        }

        private void btnSaveOrder_Click(object sender, EventArgs e)
        {
            DataView dv = (DataView)dgMain.DataSource;
            // After a successful save the grid is reloaded from the database.
            if (dv!=null && _dailyreportitembi.SaveOrderByDataView(dv))
            {
                MessageBox.Show("保存成功！", "提示");
                InitDataGrid();
            }
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            DataView dv = (DataView)dgMain.DataSource;
            // A current index of 0 is the top row, which cannot move up.
            if (dv!=null && dv.Count > 0 && dgMain.CurrentRowIndex>0)
            {
                //创建缓冲行对象
                int rowdown = dgMain.CurrentRowIndex;
                // Every column value is swapped, including the ID in column 0, so the row's whole
                // content moves while the row objects stay. With A at index 2 and B at index 3 and
                // row 3 current, index 2 ends up holding B and index 3 holds A.
                for (int j = 0; j < dv.Table.Columns.Count; j++)
                {
                    object col_temp = dv[rowdown][j];
                    //下行的列值向上移行
                    dv[rowdown][j] = dv[rowdown - 1][j];
                    //临时行的列值赋给原先的上行
                    dv[rowdown - 1][j] = col_temp;
                }
                // The selection follows the moved content to the row above.
                dgMain.CurrentRowIndex -=  1;
                dgMain.UnSelect(dgMain.CurrentRowIndex + 1);
                dgMain.Select(dgMain.CurrentRowIndex);
            }
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            DataView dv = (DataView)dgMain.DataSource;
            // The last row, at index dv.Count-1, cannot move down.
            if (dv!=null && dv.Count > 0 && dgMain.CurrentRowIndex < dv.Count-1)
            {
                //创建缓冲行对象
                int rowup = dgMain.CurrentRowIndex;
                for (int j = 0; j < dv.Table.Columns.Count; j++)
                {
                    object col_temp = dv[rowup][j];
                    //上行的列值向下移行
                    dv[rowup][j] = dv[rowup + 1][j];
                    //临时行的列值赋给原先的下行
                    dv[rowup + 1][j] = col_temp;
                }
                // The selection follows the moved content to the row below.
                dgMain.CurrentRowIndex += 1;
                dgMain.UnSelect(dgMain.CurrentRowIndex - 1);
                dgMain.Select(dgMain.CurrentRowIndex);
            }
        }

	}
}
