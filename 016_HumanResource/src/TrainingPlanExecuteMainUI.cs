namespace HumanResource
{
    #region

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using etier.business;
    using etier.privilege;
    using etier.util.system;
    using etier.windows.ui.janus;
    using humanresource.business;
    using humanresource.business.bi;
    using Janus.Windows.GridEX;
    #endregion

    /// <summary>
    /// 员工培训计划执行管理页面窗体
    /// </summary>
    public class TrainingPlanExecuteMainUI : Form
    {
        private HumanResource.common.QueryTreeView treeView2;
        private System.Windows.Forms.Panel panel1;
        private etier.windows.ui.eTierSplitter splitter1;
        private Panel panel2;
        private Panel panel4;
        private Button btnQuery;
        private ToolBar toolBar1;
        private ToolBarButton toolBarButton3;
        private ToolBarButton toolBarButton2;
        private ToolBarButton tbDel;
        private ToolBarButton toolBarButton5;
        private ToolBarButton tbtnExit;
        private ImageList imageList1;
        private ToolBarButton tbEmpInfo;
        private ToolBarButton tbPrint;
        private ToolBarButton toolBarButton7;
        private ToolBarButton toolBarButton8;
        private JanusDataGrid dgMain;
        private ToolBarButton toolBarButton6;
        private ToolBarButton tbEdit;
        private IContainer components;
        /// <summary>
        /// 构造函数
        /// </summary>
        public TrainingPlanExecuteMainUI()
        {
            //
            // Windows Form 设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TrainingPlanExecuteMainUI));
            this.panel1 = new System.Windows.Forms.Panel();
            this.treeView2 = new HumanResource.common.QueryTreeView(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnQuery = new System.Windows.Forms.Button();
            this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.tbEdit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.tbEmpInfo = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbDel = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.tbPrint = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.tbtnExit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.treeView2);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.panel1.Location = new System.Drawing.Point(0, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(184, 547);
            this.panel1.TabIndex = 1;
            // 
            // treeView2
            // 
            this.treeView2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView2.CheckBoxes = true;
            this.treeView2.DataSource = null;
            this.treeView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView2.Location = new System.Drawing.Point(0, 0);
            this.treeView2.Name = "treeView2";
            this.treeView2.QueryName = null;
            this.treeView2.SelectedImageIndex = 1;
            this.treeView2.Size = new System.Drawing.Size(184, 491);
            this.treeView2.TabIndex = 3;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.btnQuery);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 491);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(184, 56);
            this.panel4.TabIndex = 4;
            // 
            // btnQuery
            // 
            this.btnQuery.BackColor = System.Drawing.SystemColors.Control;
            this.btnQuery.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnQuery.Location = new System.Drawing.Point(48, 16);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(104, 23);
            this.btnQuery.TabIndex = 7;
            this.btnQuery.Text = "按条件查询--〉";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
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
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(196, 28);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(598, 547);
            this.panel2.TabIndex = 4;
            // 
            // dgMain
            // 
            this.dgMain.AcceptsEscape = false;
            this.dgMain.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.dgMain.AlternatingColors = true;
            this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
            this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.False;
            this.dgMain.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.System;
            this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMain.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.System;
            this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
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
            this.dgMain.Location = new System.Drawing.Point(0, 0);
            this.dgMain.Name = "dgMain";
            this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.dgMain.RecordNavigator = true;
            this.dgMain.RecordNavigatorText = "记录:|到";
            this.dgMain.ReportFooter = "";
            this.dgMain.ReportHeader = "";
            this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgMain.Size = new System.Drawing.Size(596, 545);
            this.dgMain.TabIndex = 4;
            this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);
            // 
            // toolBar1
            // 
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton6,
            this.tbEdit,
            this.toolBarButton3,
            this.tbEmpInfo,
            this.toolBarButton2,
            this.tbDel,
            this.toolBarButton5,
            this.tbPrint,
            this.toolBarButton7,
            this.tbtnExit,
            this.toolBarButton8});
            this.toolBar1.ButtonSize = new System.Drawing.Size(39, 30);
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(794, 28);
            this.toolBar1.TabIndex = 7;
            this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbEdit
            // 
            this.tbEdit.ImageIndex = 1;
            this.tbEdit.Tag = "编辑";
            this.tbEdit.Text = "编辑";
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbEmpInfo
            // 
            this.tbEmpInfo.ImageIndex = 5;
            this.tbEmpInfo.Tag = "执行";
            this.tbEmpInfo.Text = "执行";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbDel
            // 
            this.tbDel.ImageIndex = 2;
            this.tbDel.Tag = "删除";
            this.tbDel.Text = "删除";
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbPrint
            // 
            this.tbPrint.ImageIndex = 6;
            this.tbPrint.Tag = "打印";
            this.tbPrint.Text = "打印";
            // 
            // toolBarButton7
            // 
            this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbtnExit
            // 
            this.tbtnExit.ImageIndex = 4;
            this.tbtnExit.Tag = "Exit";
            this.tbtnExit.Text = "退出";
            // 
            // toolBarButton8
            // 
            this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // TrainingPlanExecuteMainUI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(794, 575);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TrainingPlanExecuteMainUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "员工培训计划执行管理";
            this.Load += new System.EventHandler(this.TrainingPlanExecuteMainUI_Load);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private TrainingPlanBI _trainingplanbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateTrainingPlanBI();

        /// <summary>
        /// 点击编辑按钮触发，重新设定编辑的时候的一些属性
        /// </summary>
        /// <param name="isadd">是否是添加状态</param>
        private void TrainingDetails(bool isadd)
        {
            try
            {
                TrainingPlanModifyForm frmModify = new TrainingPlanModifyForm();
                //如果是添加状态
                if (isadd)
                {
                    frmModify.IDValue = "";
                }
                else //修改
                {
                    if (dgMain.Row < 0)
                    {
                        MessageBox.Show("请选中一行", "培训信息编辑", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    frmModify.IDValue = dgMain.GetValue("trainingplanid").ToString();
                }
                SetControlsVisible(false);
                frmModify.ShowDialog();
                if (frmModify.IsUpdated)
                {
                    this.ResetDataSource();
                }
                SetControlsVisible(true);
            }
            catch (Exception excep)
            {
                MessageBox.Show(excep.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 重设数据源
        /// </summary>
        private void ResetDataSource()
        {
            string modelfilter = "planstatus='已审核'";
            if (treeView2.QueryString.Length != 0)
            {
                modelfilter = modelfilter + " and " + treeView2.QueryString;
            }
            dgMain.DataSource = _trainingplanbi.QueryByCondition(modelfilter);
            dgMain.RetrieveStructure();
            dgMain.Focus();
            GridEXTable gridstructure = dgMain.RootTable;
            if (gridstructure != null)
            {
                gridstructure.Columns["coursename"].AggregateFunction = AggregateFunction.Count;
                gridstructure.Columns["traningfees"].AggregateFunction = AggregateFunction.Sum;
            }
        }

        /// <summary>
        /// 设置查询按钮是否可见
        /// </summary>
        /// <param name="bVisible"></param>
        public void SetControlsVisible(bool bVisible)
        {
            this.btnQuery.Visible = bVisible;
        }

        /// <summary>
        /// 执行
        /// </summary>
        private void Execute()
        {
            try
            {
                if (dgMain.Row < 0)
                {
                    MessageBox.Show("请选中一行", "员工信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                string recruitid = dgMain.GetValue("trainingplanid").ToString();

                TrainingPlanExecuteDetailForm frmExecute = new TrainingPlanExecuteDetailForm();
                frmExecute.TrainingplanID = recruitid;
                DialogResult result = frmExecute.ShowDialog();
                if (result == DialogResult.OK)
                {
                    this.ResetDataSource();
                }
            }
            catch (Exception excep)
            {
                MessageBox.Show(excep.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void PrintDG()
        {
            try
            {
                dgMain.Print();
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 判断指定用户是否可以访问当前功能；输出如果用户不能访问，则提示用户
        /// </summary>
        /// <param name="function">功能名称</param>
        /// <returns></returns>
        private Boolean CanAccessFunction(String function)
        {
            if (etier.privilege.PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "培训计划执行", function))
                return true;
            else
            {
                MessageBox.Show("你无权访问此功能，请联系管理员！");
                return false;
            }
        }

        #region "事件"

        /// <summary>
        /// 各类操作按钮事件
        /// </summary>
        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            try
            {
                if (e.Button.Tag.ToString().ToLower() == "exit")
                {
                    this.Close();
                    return;
                }
                if (!CanAccessFunction(e.Button.Tag.ToString()))
                    return;

                switch (e.Button.Tag.ToString())
                {
                    case "编辑": //编辑
                        this.TrainingDetails(false);
                        break;
                    case "删除": //删除
                        {
                            if (dgMain.Row < 0)
                            {
                                MessageBox.Show("请选中一行", "培训信息编辑", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            DialogResult MsgboxResult = MessageBox.Show("确定要删除记录吗", "删除记录", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                            if (MsgboxResult != DialogResult.OK)
                                return;
                            //删除培训计划
                            _trainingplanbi.IDValue = dgMain.GetValue("trainingplanid").ToString();
                            _trainingplanbi.Delete();
                            this.ResetDataSource();
                            break;
                        }
                    case "打印": //打印
                        PrintDG();
                        break;
                    case "执行":
                        Execute();
                        break;
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 加载页面的时候初始化
        /// </summary>
        private void TrainingPlanExecuteMainUI_Load(object sender, System.EventArgs e)
        {
            this.dgMain.ModuleName = "员工培训管理";
            this.dgMain.ReportModuleName = "培训计划执行";
            this.treeView2.QueryName = "培训计划查询";
            treeView2.BindData();
            this.ResetDataSource();
        }

        /// <summary>
        /// 按照树的条件进行查询
        /// </summary>
        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            this.btnQuery.Enabled = false;
            this.ResetDataSource();
            this.btnQuery.Enabled = true;
        }
        #endregion

        /// <summary>
        /// 双击行进行培训计划执行操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgMain_DoubleClick(object sender, System.EventArgs e)
        {
            if (!CanAccessFunction("执行"))
                return;
            Execute();
        }

}
}
