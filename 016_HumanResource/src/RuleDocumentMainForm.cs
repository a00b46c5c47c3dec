/*
 * A Windows form lists policy and regulation documents in a grid, filtered by a checked type tree
 * on the left and a saved-condition tree below it. Checking types, toggling all types, pressing
 * the query button or saving in the detail dialog all go through ResetDataSource. That method
 * joins the two trees' query strings and loads the grid through the rule-document business object.
 * Toolbar buttons are dispatched by their Tag after a role privilege check. They add or edit
 * through a detail dialog, open the attached file, delete the record together with its file,
 * configure types, print or close. No query runs on load, so the grid stays empty until the first
 * check or query.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using static etier.business.ABusinessFactory;
using etier.util.system;
using etier.business;
using etier.windows.ui;
using etier.windows.ui.janus;
using etier.business.bi;
using etier.business.common;


using HumanResource;
using static humanresource.business.ABusinessFactory;
using humanresource.business.bi;
using HumanResource.common;

using etier.privilege;

#endregion

namespace HumanResource
{
	public class RuleDocumentMainForm : System.Windows.Forms.Form
	{
        //业务对象
        private humanresource.business.bi.RuleDocumentBI _documentBI = humanresource.business.ABusinessFactory.BusinessFactory.CreateRuleDocumentBI();
        /// <summary>
        /// Shared by OpenDocument and DeleteRecord; each sets the file id on it right before
        /// calling, so a value left from an earlier call is overwritten.
        /// </summary>
        private etier.business.bi.FileBI _filebi = etier.business.ABusinessFactory.BusinessFactory.CreateFileBI();

		private etier.windows.ui.eTierTypeTreeView tvType;
		private HumanResource.common.QueryTreeView treeQuery;
		private System.Windows.Forms.Button btnQuery;
		private System.ComponentModel.IContainer components;


        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelLeftBottom;
        private System.Windows.Forms.Splitter splitterLeft;
        private etier.windows.ui.eTierSplitter splitterTopBottom;
        private System.Windows.Forms.Panel panelRight;
        private etier.windows.ui.janus.JanusDataGrid dgMain;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton toolBarButton3;
        private System.Windows.Forms.ToolBarButton toolBarButton5;
        private System.Windows.Forms.ToolBarButton tbtnEdit;
        private System.Windows.Forms.ToolBarButton tbtnDel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolBarButton tbtnExit;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton tbAdd;
        private System.Windows.Forms.ToolBarButton tbPrint;
        private System.Windows.Forms.ToolBarButton toolBarButton7;
        private System.Windows.Forms.ToolBarButton tbbOpen;
        private System.Windows.Forms.ToolBarButton toolBarButton8;
        private System.Windows.Forms.ToolBarButton tbbSystem;
        private System.Windows.Forms.ToolBarButton toolBarButton9;
        private System.Windows.Forms.ToolBarButton toolBarButton6;

        /// <summary>
        /// Stays false until Load has configured both trees, so AfterCheck events raised during
        /// setup do not run a query against half-configured filters.
        /// </summary>
        private bool bInitialized = false;
		/// <summary>
		/// InitializeComponent must run first because it creates tvType; the two subscriptions make
		/// check-all toggles refresh the grid and surface business-object errors as message boxes.
		/// </summary>
		public RuleDocumentMainForm()
		{
			InitializeComponent();

            tvType.FireCheckAll += tvType_FireCheckAll;
            _documentBI.FireBusinessError += bedBI_FireBusinessError;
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
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RuleDocumentMainForm));
			this.panelLeft = new System.Windows.Forms.Panel();
			this.treeQuery = new HumanResource.common.QueryTreeView(this.components);
			this.splitterLeft = new System.Windows.Forms.Splitter();
			this.tvType = new etier.windows.ui.eTierTypeTreeView();
			this.panelLeftBottom = new System.Windows.Forms.Panel();
			this.btnQuery = new System.Windows.Forms.Button();
			this.splitterTopBottom = new etier.windows.ui.eTierSplitter(this.components);
			this.panelRight = new System.Windows.Forms.Panel();
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbAdd = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbtnEdit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbbOpen = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.tbtnDel = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbbSystem = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
			this.tbPrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.tbtnExit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panelLeft.SuspendLayout();
			this.panelLeftBottom.SuspendLayout();
			this.panelRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.SuspendLayout();
			// 
			// panelLeft
			// 
			this.panelLeft.Controls.Add(this.treeQuery);
			this.panelLeft.Controls.Add(this.splitterLeft);
			this.panelLeft.Controls.Add(this.tvType);
			this.panelLeft.Controls.Add(this.panelLeftBottom);
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft.ImeMode = System.Windows.Forms.ImeMode.On;
			this.panelLeft.Location = new System.Drawing.Point(0, 28);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(184, 545);
			this.panelLeft.TabIndex = 1;
			// 
			// treeQuery
			// 
			this.treeQuery.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeQuery.CheckBoxes = true;
			this.treeQuery.DataSource = null;
			this.treeQuery.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeQuery.Location = new System.Drawing.Point(0, 218);
			this.treeQuery.Name = "treeQuery";
			this.treeQuery.QueryName = null;
			this.treeQuery.ReferenceColumns = null;
			this.treeQuery.SelectedImageIndex = 1;
			this.treeQuery.Size = new System.Drawing.Size(184, 271);
			this.treeQuery.TabIndex = 3;
			// 
			// splitterLeft
			// 
			this.splitterLeft.BackColor = System.Drawing.SystemColors.Control;
			this.splitterLeft.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.splitterLeft.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitterLeft.Location = new System.Drawing.Point(0, 208);
			this.splitterLeft.Name = "splitterLeft";
			this.splitterLeft.Size = new System.Drawing.Size(184, 10);
			this.splitterLeft.TabIndex = 2;
			this.splitterLeft.TabStop = false;
			// 
			// tvType
			// 
			this.tvType.AccessFieldName = null;
			this.tvType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tvType.CheckBoxes = true;
			this.tvType.DataSource = null;
			this.tvType.Dock = System.Windows.Forms.DockStyle.Top;
			this.tvType.HideSelection = false;
			this.tvType.IDFieldName = "typeid";
			this.tvType.IsChecking = false;
			this.tvType.IsQueryByID = true;
			this.tvType.KindName = null;
			this.tvType.Location = new System.Drawing.Point(0, 0);
			this.tvType.Name = "tvType";
			this.tvType.OrderFieldName = "";
			this.tvType.ParentFieldName = "parenttypeid";
			this.tvType.QueryField = null;
			this.tvType.RootID = "-1";
			this.tvType.RootImageIndex = 0;
			this.tvType.SelectedID = null;
			this.tvType.SelectedImageIndex = 2;
			this.tvType.SelectedText = null;
			this.tvType.SingleChecked = false;
			this.tvType.Size = new System.Drawing.Size(184, 208);
			this.tvType.TabIndex = 0;
			this.tvType.TextFieldName = "typename";
			this.tvType.UncheckedAccessType = null;
			this.tvType.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvType_AfterCheck);
			// 
			// panelLeftBottom
			// 
			this.panelLeftBottom.BackColor = System.Drawing.SystemColors.Control;
			this.panelLeftBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelLeftBottom.Controls.Add(this.btnQuery);
			this.panelLeftBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelLeftBottom.Location = new System.Drawing.Point(0, 489);
			this.panelLeftBottom.Name = "panelLeftBottom";
			this.panelLeftBottom.Size = new System.Drawing.Size(184, 56);
			this.panelLeftBottom.TabIndex = 4;
			// 
			// btnQuery
			// 
			this.btnQuery.BackColor = System.Drawing.SystemColors.Control;
			this.btnQuery.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnQuery.Location = new System.Drawing.Point(40, 16);
			this.btnQuery.Name = "btnQuery";
			this.btnQuery.Size = new System.Drawing.Size(104, 23);
			this.btnQuery.TabIndex = 7;
			this.btnQuery.Text = "按条件查询--〉";
			this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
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
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRight.Location = new System.Drawing.Point(196, 28);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(596, 545);
			this.panelRight.TabIndex = 4;
			// 
			// dgMain
			// 
			this.dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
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
			this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgMain.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
			this.dgMain.IsShowOrder = false;
			this.dgMain.Location = new System.Drawing.Point(0, 0);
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
			this.dgMain.Size = new System.Drawing.Size(594, 543);
			this.dgMain.TabIndex = 1;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButton2,
																						this.tbAdd,
																						this.toolBarButton1,
																						this.tbtnEdit,
																						this.toolBarButton3,
																						this.tbbOpen,
																						this.toolBarButton8,
																						this.tbtnDel,
																						this.toolBarButton5,
																						this.tbbSystem,
																						this.toolBarButton9,
																						this.tbPrint,
																						this.toolBarButton6,
																						this.tbtnExit,
																						this.toolBarButton7});
			this.toolBar1.ButtonSize = new System.Drawing.Size(39, 30);
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(792, 28);
			this.toolBar1.TabIndex = 5;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbAdd
			// 
			this.tbAdd.ImageIndex = 0;
			this.tbAdd.Tag = "新增";
			this.tbAdd.Text = "新增";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbtnEdit
			// 
			this.tbtnEdit.ImageIndex = 1;
			this.tbtnEdit.Tag = "编辑";
			this.tbtnEdit.Text = "编辑";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbOpen
			// 
			this.tbbOpen.ImageIndex = 4;
			this.tbbOpen.Tag = "打开";
			this.tbbOpen.Text = "打开";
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
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbSystem
			// 
			this.tbbSystem.ImageIndex = 1;
			this.tbbSystem.Tag = "配置";
			this.tbbSystem.Text = "配置";
			// 
			// toolBarButton9
			// 
			this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbPrint
			// 
			this.tbPrint.ImageIndex = 5;
			this.tbPrint.Tag = "打印";
			this.tbPrint.Text = "打印";
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbtnExit
			// 
			this.tbtnExit.ImageIndex = 3;
			this.tbtnExit.Tag = "exit";
			this.tbtnExit.Text = "退出";
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// RuleDocumentMainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(792, 573);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.splitterTopBottom);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.toolBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "RuleDocumentMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "政策法规制度文档管理";
			this.Load += new System.EventHandler(this.DormitoryQueryMainUI_Load);
			this.panelLeft.ResumeLayout(false);
			this.panelLeftBottom.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The condition tree is bound to a named query, and the type tree is switched from ID
		/// filtering to filtering on the ruledocumenttype field; bInitialized is set last so
		/// earlier check events are ignored.
		/// </summary>
		private void DormitoryQueryMainUI_Load(object sender, System.EventArgs e)
		{
			treeQuery.QueryName = "政策法规查询";
            treeQuery.BindData();

            tvType.IsQueryByID = false;
            tvType.QueryField = "ruledocumenttype";
            tvType.KindName = "政策法规文档类型";

            bInitialized = true;
		}

        /// <summary>
        /// Re-runs the combined query with whatever is currently checked in both trees.
        /// </summary>
        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            ResetDataSource();
        }


        /// <summary>
        /// OpenFile returns a local path for the file id just set; a null or empty path does
        /// nothing, otherwise the path is opened with its associated program and any start failure
        /// is shown as an information message.
        /// </summary>
        private void OpenDocument(string fileid)
        {
            _filebi.FILEID = fileid;

            string sFilePath = _filebi.OpenFile();

            if(sFilePath != null && sFilePath.Length > 0)
            {
                System.Diagnostics.Process p = null;
                try
                {
                    p = System.Diagnostics.Process.Start(sFilePath);
                }
                catch(System.Exception e)
                {
                    MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }



        /// <summary>
        /// Ignored before Load finishes and while tvType reports IsChecking; check-all changes
        /// arrive through tvType_FireCheckAll instead.
        /// </summary>
        private void tvType_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (bInitialized && !tvType.IsChecking)
            {
                ResetDataSource();
            }
        }

        /// <summary>
        /// Refreshes without the bInitialized guard, since a check-all is a user action.
        /// </summary>
        private void tvType_FireCheckAll(object sender, bool bChecked)
        {
            ResetDataSource();
        }

        private void lodgingBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows the error text with the operation info as the caption; wired to _documentBI in the
        /// constructor.
        /// </summary>
        private void bedBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>
        /// Builds the filter from the type tree and appends the condition tree's filter when it is
        /// non-empty, e.g. type string "T" and condition string "C" give "T and C", while an empty
        /// condition leaves just "T". The query button is disabled while the query runs.
        /// </summary>
        private void ResetDataSource()
        {
            this.btnQuery.Enabled = false;

            string queryString = tvType.QueryString;

            if (treeQuery.QueryString.Length != 0)
            {
                queryString = queryString + " and " + treeQuery.QueryString;
            }

            dgMain.DataSource = _documentBI.QueryByCondition(queryString);
            // Rebuilds the grid columns from the new data source so that a change in result shape
            // shows up.
            dgMain.RetrieveStructure();

            this.btnQuery.Enabled = true;
        }


        /// <summary>
        /// 设置查询按钮的可视状态
        /// </summary>
        /// <param name="bVisible"></param>
        public void SetControlsVisible(bool bVisible)
        {
            // Only hides the button; type-tree checks still refresh the grid.
            this.btnQuery.Visible = bVisible;

        }


        /// <summary>
        /// With isnew true an empty detail dialog opens; otherwise a selected row is required (Row
        /// below zero means none) and its ruledocumentid is passed in. The grid reloads only when
        /// the dialog reports IsUpdated, and any exception is shown as an error.
        /// </summary>
        private void EditRecord(bool isnew)
        {
            try
            {
                RuleDocumentDetailForm uiRuleDocDetail = new RuleDocumentDetailForm();

                if (!isnew)	//编辑
                {
                    if (dgMain.Row < 0)
                    {
                        MessageBox.Show("请选中一行！", "文档编辑", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    uiRuleDocDetail.IDValue = dgMain.GetValue("ruledocumentid").ToString();
                    uiRuleDocDetail.ShowDialog();

                   
                }
                else //new
                {
                    uiRuleDocDetail.ShowDialog();
                }


                if (uiRuleDocDetail.IsUpdated)
                {
                    ResetDataSource();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Needs a selected row and a Yes confirmation. The document is deleted by the value in the
        /// first grid column, and only if that delete returns true is the attached file deleted by
        /// the row's fileid, followed by a grid refresh.
        /// </summary>
        private void DeleteRecord()
        {
            try
            {
                if (dgMain.Row < 0)
                {
                    MessageBox.Show("请选中一行", "文档删除", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                DialogResult result = MessageBox.Show("确定要删除记录吗", "删除记录", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    string id = dgMain.GetValue(0).ToString();

                    //删除文档对象
                    _documentBI.RULEDOCUMENTID = id;
                    if (_documentBI.Delete())
                    {
                        id = dgMain.GetValue("fileid").ToString();
                        _filebi.IDValue = id;
                        _filebi.Delete();

                        MessageBox.Show("删除成功！", "删除", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ResetDataSource();
                    }
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Checks the logged-in role against the document process using the button Tag as the
        /// function name; on denial a message is shown and false is returned.
        /// </summary>
        private bool CanAccessFunction(string function)
        {
            if (!etier.privilege.PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "政策制度文档", function))
            {
                System.Windows.Forms.MessageBox.Show("你无权访问此功能，请联系管理员！");
                return false;
            }

            return true;
        }


        /// <summary>
        /// The exit button skips the privilege check; every other button must pass
        /// CanAccessFunction before the Tag switch runs, and any exception from the chosen action
        /// is shown as an error.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            try
            {
                if (e.Button.Tag.ToString() == "exit")
                {
                    this.Close();
                    return;
                }
                else
                {
                    //权限检查
                    if (this.CanAccessFunction(e.Button.Tag.ToString()) == false)
                    {
                        return;
                    }
                }

                switch (e.Button.Tag.ToString())
                {
                    case "新增":
                        this.EditRecord(true);
                        break;
                    case "编辑":
                        this.EditRecord(false);
                        break;
                    case "打开":
                        // Reuses the double-click handler, which ignores its arguments, so open
                        // follows the same selection and fileid rules.
                        dgMain_DoubleClick(null, null);
                        break;
                    case "配置":
                        RawDocumentTypeConfigForm form = new RawDocumentTypeConfigForm();
                        form.ShowDialog();

                        // Reassigned after the configuration dialog closes, with the same value
                        // set in Load.
                        tvType.KindName = "政策法规文档类型";
                        break;
                    case "删除":
                        this.DeleteRecord();
                        break;
                    case "打印":
                        this.PrintDG();
                        break;
                }
            }
            catch (Exception excep)
            {
                MessageBox.Show(excep.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Prints only when the grid has a data source, that is after at least one query has run.
        /// </summary>
        private void PrintDG()
        {
            try
            {
                if (null != dgMain && null != dgMain.DataSource)
                {
                    dgMain.Print();
                }
            }
            catch (System.Exception excep)
            {
                MessageBox.Show(excep.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Needs a selected row, and opens a file only when the row's fileid value is not null.
        /// </summary>
        private void dgMain_DoubleClick(object sender, System.EventArgs e)
        {
            if (dgMain.Row < 0)
            {
                MessageBox.Show("请选中一行", "文档编辑", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (dgMain.GetValue("fileid") != null)
            {
                OpenDocument(dgMain.GetValue("fileid").ToString());

            }

            
        }

    }
}
