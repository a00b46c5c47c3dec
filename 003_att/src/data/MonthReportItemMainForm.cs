/*
 * Lets a user browse, add, edit, delete, reorder, import and export monthly attendance report
 * items, grouped by item type. Load hooks the business object's error event and builds the type
 * tree. Selecting a tree node calls InitDataGrid, which reloads the grid with a type filter, or
 * with no filter for the root node. Each toolbar button's Tag is both the function name checked
 * against the role's privileges and the key that picks the action. Reordering changes only the
 * grid's in-memory rows until Save Order writes them back, and IsUpdated tells the caller whether
 * an edit or delete succeeded.
 */
namespace att.data
{
    using static att.business.ABOFactory;
    using att.business.bi;
    using att.util;
    using etier.business;
    using etier.privilege;
    using etier.util.system;
    using etier.windows.ui;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;
    using System.Xml;

    public class MonthReportItemMainForm : Form
    {
        /// <summary>
        /// One business object serves every action on this form; Delete reads its IDValue, so
        /// IDValue is set just before each delete.
        /// </summary>
        private att.business.bi.MonthReportItemBI _monthreportitembi = att.business.ABOFactory.BOFactory.GetMonthReportItemBI();
        /// <summary>
        /// Set to true after a successful edit or delete and exposed through IsUpdated.
        /// </summary>
        private bool _bUpdated = false;
        private Button btnMoveDown;
        private Button btnMoveUp;
        private Button btnSaveOrder;
        private ToolBarButton toolBarButton1;
        private ToolBarButton toolBarButton2;
        private ToolBarButton toolBarButton3;
        private ToolBarButton toolBarButton4;
        private ToolBarButton toolBarButton6;
        private ToolBarButton toolBarButton7;
        private ToolBarButton toolBarButton8;
        private ToolBarButton tbAddItem;
        private ToolBarButton tbbExport;
        private ToolBarButton tbbImport;
        private ToolBarButton tbDeleteItem;
        private ToolBarButton tbtnExit;
        private ToolBarButton tbEditItem;
        private eTierDataGrid dgMain;
        private ImageList ilTree;
        private ImageList imageList2;
        private IContainer components;
        private Label label1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private eTierSplitter splitter1;
        private ToolBar toolBar1;
        private TreeView tvItem;

        public MonthReportItemMainForm()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Checks the login role against a fixed process name and the given function name, and
        /// shows a refusal message when access is denied, so callers only need to return on false.
        /// </summary>
        private bool CanAccessFunction(string function)
        {
            if (!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "月报表管理", function))
            {
                MessageBox.Show("你无权访问此功能，请联系管理员！");
                return false;
            }
            return true;
        }

        private void dgSubItem_DoubleClick(object sender, EventArgs e)
        {
            if (!this.CanAccessFunction("编辑项目"))
            {
                return;
            }
            this.EditCurrentItem(false);
        }

        /// <summary>
        /// With isnew true the formula dialog opens with no IDValue. Otherwise a grid row must be
        /// selected, and the value in its column 0 is used as the item ID.
        /// </summary>
        private void EditCurrentItem(bool isnew)
        {
            MonthReportFormularForm form = new MonthReportFormularForm();
            if (!isnew)
            {
                if (this.dgMain.CurrentRowIndex < 0)
                {
                    MessageBox.Show("请选中一行!", "修改", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                form.IDValue = this.dgMain[this.dgMain.CurrentRowIndex, 0].ToString();
            }
            form.ShowDialog();
            // The grid is reloaded only when the dialog reports a change, which keeps the current
            // selection when the user cancels.
            if (form.IsUpdated)
            {
                this._bUpdated = true;
                this.InitDataGrid();
            }
        }

        private void bi_FireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.ErrMsg);
        }

        /// <summary>
        /// Swaps every column value of the current row with the row below it, then moves the
        /// current index and selection down with the data. Nothing is written to the database until
        /// btnSaveOrder_Click runs.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            DataView dataSource = (DataView)this.dgMain.DataSource;
            // No action on the last row: with 5 rows and current index 4, the check 4 < 4 fails.
            if (((dataSource != null) && (dataSource.Count > 0)) && (this.dgMain.CurrentRowIndex < (dataSource.Count - 1)))
            {
                int currentRowIndex = this.dgMain.CurrentRowIndex;
                for (int i = 0; i < dataSource.Table.Columns.Count; i++)
                {
                    object temp = dataSource[currentRowIndex][i];
                    dataSource[currentRowIndex][i] = dataSource[currentRowIndex + 1][i];
                    dataSource[currentRowIndex + 1][i] = temp;
                }
                // Example: current index 2 swaps with row 3 and becomes 3, and row 2 is
                // unselected.
                this.dgMain.CurrentRowIndex++;
                this.dgMain.UnSelect(this.dgMain.CurrentRowIndex - 1);
                this.dgMain.Select(this.dgMain.CurrentRowIndex);
            }
        }

        /// <summary>
        /// Mirror of btnMoveDown_Click: swaps with the row above. Index 0 is skipped, and current
        /// index 2 becomes 1.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            DataView dataSource = (DataView)this.dgMain.DataSource;
            if (((dataSource != null) && (dataSource.Count > 0)) && (this.dgMain.CurrentRowIndex > 0))
            {
                int currentRowIndex = this.dgMain.CurrentRowIndex;
                for (int i = 0; i < dataSource.Table.Columns.Count; i++)
                {
                    object temp = dataSource[currentRowIndex][i];
                    dataSource[currentRowIndex][i] = dataSource[currentRowIndex - 1][i];
                    dataSource[currentRowIndex - 1][i] = temp;
                }
                this.dgMain.CurrentRowIndex--;
                this.dgMain.UnSelect(this.dgMain.CurrentRowIndex + 1);
                this.dgMain.Select(this.dgMain.CurrentRowIndex);
            }
        }

        /// <summary>
        /// Hands the grid's current view, in its displayed order, to the business object, and
        /// reloads the grid only when it reports success.
        /// </summary>
        private void btnSaveOrder_Click(object sender, EventArgs e)
        {
            DataView dataSource = (DataView)this.dgMain.DataSource;
            if ((dataSource != null) && this._monthreportitembi.SaveOrderByDataView(dataSource))
            {
                MessageBox.Show("保存成功！", "提示");
                this.InitDataGrid();
            }
        }

        /// <summary>
        /// Writes every item, queried with no condition, to an XML file the user picks. Nothing
        /// happens when there are no items or the dialog is cancelled.
        /// </summary>
        private void Export()
        {
            DataView dv = this._monthreportitembi.QueryByCondition(null);
            if ((dv != null) && (dv.Count > 0))
            {
                string backupPath = this.GetBackupPath();
                if ((backupPath != null) && (backupPath.Length != 0))
                {
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dv.Table);
                    ds.WriteXml(backupPath);
                    MessageBox.Show("导出成功！", "提示");
                }
            }
        }

        /// <summary>
        /// Returns the chosen path, or null on cancel or on an exception, which is shown to the
        /// user first.
        /// </summary>
        private string GetBackupPath()
        {
            try
            {
                SaveFileDialog dialog = new SaveFileDialog {
                    Title = "导出到...",
                    Filter = "数据文件(*.xml)|*.xml|所有文件 (*.*)|*.*",
                    FilterIndex = 1,
                    RestoreDirectory = true,
                    CheckPathExists = true,
                    FileName = "考勤月报表项目.xml"
                };
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return dialog.FileName;
                }
                return null;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
        }

        /// <summary>
        /// Same contract as GetBackupPath, but the chosen file must already exist.
        /// </summary>
        private string GetRestorePath()
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog {
                    Title = "选择导入文件",
                    Filter = "数据文件(*.xml)|*.xml|所有文件 (*.*)|*.*",
                    FilterIndex = 1,
                    RestoreDirectory = true
                };
                dialog.Multiselect = false;
                dialog.RestoreDirectory = true;
                dialog.CheckFileExists = true;
                dialog.CheckPathExists = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return dialog.FileName;
                }
                return null;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
        }

        /// <summary>
        /// Replaces every stored item with the rows read from a chosen XML file, after the user
        /// confirms the warning.
        /// </summary>
        private void Import()
        {
            if (MessageBox.Show("导入项目操作将会删除现有所有项目的配置，是否继续", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                string restorePath = this.GetRestorePath();
                if (restorePath != null)
                {
                    // The condition 1=2 matches no row, so the view starts empty and only supplies
                    // the table and its columns for ReadXml to fill.
                    DataView dv = this._monthreportitembi.QueryByCondition("1=2");
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dv.Table);
                    // The reader rejects any DTD and resolves no external resources while the file
                    // is loaded.
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(restorePath, settings))
                    {
                        ds.ReadXml(reader);
                    }
                    // The file is fully read before anything is deleted, so an unreadable file
                    // throws above, the toolbar handler shows the message, and the existing items
                    // stay in place. The delete and the insert run in one transaction, so a
                    // failed insert leaves the existing items in place as well.
                    if (dv.Count == 0)
                    {
                        MessageBox.Show("导入文件中没有可导入的项目！", "提示");
                        return;
                    }
                    // Begin and end are called on the DBAccess returned by the factory each time,
                    // so the delete and insert calls are assumed to run on that same connection.
                    etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
                    if (this._monthreportitembi.DeleteByCondition(null) && this._monthreportitembi.InsertRows(dv))
                    {
                        etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
                        MessageBox.Show("导入成功！", "提示");
                        this.InitDataGrid();
                    }
                    else
                    {
                        etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
                    }
                }
            }
        }

        /// <summary>
        /// The root node's Tag is empty, so selecting it queries with no condition and shows every
        /// type.
        /// </summary>
        private void InitDataGrid()
        {
            this.dgMain.DataSource = null;
            if ((this.tvItem.SelectedNode.Tag != null) && (this.tvItem.SelectedNode.Tag.ToString().Length > 0))
            {
                // Single quotes in the tag are doubled before they go into the filter, so a tag
                // A'B becomes itemtype='A''B'.
                this.dgMain.DataSource = this._monthreportitembi.QueryByCondition("itemtype='" + this.tvItem.SelectedNode.Tag.ToString().Replace("'", "''") + "'");
            }
            else
            {
                this.dgMain.DataSource = this._monthreportitembi.QueryByCondition(null);
            }
        }

        /// <summary>
        /// Builds one root node with an empty Tag and one child per AttItemType.AllTypes entry,
        /// whose Tag is the type name that InitDataGrid filters on.
        /// </summary>
        private void InitItemTree()
        {
            this.tvItem.Nodes.Clear();
            TreeNode node = new TreeNode("月报项目类型");
            node.Tag = "";
            node.ImageIndex = 0;
            for (int i = 0; i < AttItemType.AllTypes.Length; i++)
            {
                TreeNode node2 = new TreeNode(AttItemType.AllTypes[i]);
                node2.Tag = AttItemType.AllTypes[i];
                node2.ImageIndex = 1;
                node.Nodes.Add(node2);
            }
            this.tvItem.Nodes.Add(node);
            this.tvItem.ExpandAll();
            // Selecting the first child raises AfterSelect, which loads the grid for the first
            // time. This needs at least one entry in AllTypes.
            this.tvItem.SelectedNode = node.Nodes[0];
        }

        /// <summary>
        /// Layout: the type tree on the left, tied to splitter1; the grid and the reorder bar on
        /// the right; and the toolbar on top. Each button's Tag is the string that
        /// toolBar1_ButtonClick dispatches on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ResourceManager manager = new ResourceManager(typeof(MonthReportItemMainForm));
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
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.tbbImport = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.tbbExport = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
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
            this.dgMain.BeginInit();
            this.panel3.SuspendLayout();
            base.SuspendLayout();
            this.panel1.Controls.Add(this.tvItem);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.panel1.Location = new System.Drawing.Point(0, 0x1c);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(0xb8, 0x223);
            this.panel1.TabIndex = 1;
            this.tvItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvItem.HideSelection = false;
            this.tvItem.ImageList = this.ilTree;
            this.tvItem.Location = new System.Drawing.Point(0, 0);
            this.tvItem.Name = "tvItem";
            this.tvItem.SelectedImageIndex = 2;
            this.tvItem.Size = new System.Drawing.Size(0xb8, 0x223);
            this.tvItem.TabIndex = 5;
            this.tvItem.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvItem_AfterSelect);
            this.ilTree.ImageSize = new System.Drawing.Size(0x10, 0x10);
            this.ilTree.ImageStream = (System.Windows.Forms.ImageListStreamer) manager.GetObject("ilTree.ImageStream");
            this.ilTree.TransparentColor = System.Drawing.Color.Transparent;
            this.splitter1.BackColor = System.Drawing.SystemColors.Control;
            this.splitter1.BindingControl = this.panel1;
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.IsControlOnLeft = true;
            this.splitter1.IsControlOnTop = true;
            this.splitter1.IsControlVisible = true;
            this.splitter1.Location = new System.Drawing.Point(0xb8, 0x1c);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(12, 0x223);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.dgMain);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0xc4, 0x1c);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(0x256, 0x223);
            this.panel2.TabIndex = 4;
            this.dgMain.AllowSorting = false;
            this.dgMain.AlternatingBackColor = System.Drawing.Color.GhostWhite;
            this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
            this.dgMain.BackgroundColor = System.Drawing.Color.Lavender;
            this.dgMain.CaptionBackColor = System.Drawing.Color.RoyalBlue;
            this.dgMain.CaptionForeColor = System.Drawing.Color.White;
            this.dgMain.DataMember = "";
            this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMain.FlatMode = true;
            this.dgMain.Font = new System.Drawing.Font("Tahoma", 8f);
            this.dgMain.ForeColor = System.Drawing.Color.MidnightBlue;
            this.dgMain.GridLineColor = System.Drawing.Color.RoyalBlue;
            this.dgMain.HeaderBackColor = System.Drawing.Color.MidnightBlue;
            this.dgMain.HeaderFont = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold);
            this.dgMain.HeaderForeColor = System.Drawing.Color.Lavender;
            this.dgMain.LinkColor = System.Drawing.Color.Teal;
            this.dgMain.Location = new System.Drawing.Point(0, 0);
            this.dgMain.Name = "dgMain";
            this.dgMain.ReadOnly = true;
            this.dgMain.ReportTitle = "";
            this.dgMain.RowHeaderColor = System.Drawing.Color.White;
            this.dgMain.RowHeaderColumnIndex = -1;
            this.dgMain.Size = new System.Drawing.Size(0x254, 0x1e9);
            this.dgMain.TabIndex = 1;
            this.dgMain.TableStyle = null;
            this.dgMain.UseToolTip = false;
            this.dgMain.DoubleClick += new System.EventHandler(this.dgSubItem_DoubleClick);
            this.imageList2.ImageSize = new System.Drawing.Size(0x10, 0x10);
            this.imageList2.ImageStream = (System.Windows.Forms.ImageListStreamer) manager.GetObject("imageList2.ImageStream");
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] { this.toolBarButton2, this.tbAddItem, this.toolBarButton4, this.tbEditItem, this.toolBarButton7, this.tbbImport, this.toolBarButton3, this.tbbExport, this.toolBarButton6, this.tbDeleteItem, this.toolBarButton1, this.tbtnExit, this.toolBarButton8 });
            this.toolBar1.ButtonSize = new System.Drawing.Size(0x27, 30);
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList2;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(0x31a, 0x1c);
            this.toolBar1.TabIndex = 7;
            this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.tbAddItem.ImageIndex = 0;
            this.tbAddItem.Tag = "新增项目";
            this.tbAddItem.Text = "添加项目";
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.tbEditItem.ImageIndex = 1;
            this.tbEditItem.Tag = "编辑项目";
            this.tbEditItem.Text = "编辑项目";
            this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.tbbImport.ImageIndex = 8;
            this.tbbImport.Tag = "导入项目";
            this.tbbImport.Text = "导入项目";
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.tbbExport.ImageIndex = 8;
            this.tbbExport.Tag = "导出项目";
            this.tbbExport.Text = "导出项目";
            this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.tbDeleteItem.ImageIndex = 2;
            this.tbDeleteItem.Tag = "删除项目";
            this.tbDeleteItem.Text = "删除项目";
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.tbtnExit.ImageIndex = 4;
            this.tbtnExit.Tag = "exit";
            this.tbtnExit.Text = "退出";
            this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.btnSaveOrder);
            this.panel3.Controls.Add(this.btnMoveUp);
            this.panel3.Controls.Add(this.btnMoveDown);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 0x1e9);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(0x254, 0x38);
            this.panel3.TabIndex = 5;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(0x10, 0x18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x138, 0x17);
            this.label1.TabIndex = 0x2c;
            this.label1.Text = "提示：项目顺序修改以后请注意保存排序！";
            this.btnSaveOrder.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnSaveOrder.Location = new System.Drawing.Point(0x1f0, 0x10);
            this.btnSaveOrder.Name = "btnSaveOrder";
            this.btnSaveOrder.Size = new System.Drawing.Size(80, 0x17);
            this.btnSaveOrder.TabIndex = 0x2b;
            this.btnSaveOrder.Text = "保存排序(&S)";
            this.btnSaveOrder.Click += new System.EventHandler(this.btnSaveOrder_Click);
            this.btnMoveUp.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnMoveUp.Location = new System.Drawing.Point(0x150, 0x10);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(0x40, 0x17);
            this.btnMoveUp.TabIndex = 0x2a;
            this.btnMoveUp.Text = "上移(&U)";
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            this.btnMoveDown.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnMoveDown.Location = new System.Drawing.Point(0x198, 0x10);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(0x40, 0x17);
            this.btnMoveDown.TabIndex = 0x29;
            this.btnMoveDown.Text = "下移(&D)";
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            base.ClientSize = new System.Drawing.Size(0x31a, 0x237);
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.splitter1);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.toolBar1);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.Icon = (System.Drawing.Icon) manager.GetObject("$this.Icon");
            base.Name = "MonthReportItemMainForm";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "考勤月报项目管理";
            base.Load += new System.EventHandler(this.MonthReportItemMainForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.dgMain.EndInit();
            this.panel3.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The error handler is attached before InitItemTree, so business errors from the first
        /// grid query are shown as well.
        /// </summary>
        private void MonthReportItemMainForm_Load(object sender, EventArgs e)
        {
            this._monthreportitembi.FireBusinessError += new BusinessErrorEventHandler(this.bi_FireBusinessError);
            this.InitItemTree();
        }

        /// <summary>
        /// The exit tag skips the privilege check. Every other tag goes to CanAccessFunction and
        /// then selects an action. Any exception from an action, including an import read failure,
        /// ends up in the message box below.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            try
            {
                if (e.Button.Tag.ToString().ToLower() == "exit")
                {
                    base.Close();
                }
                else if (this.CanAccessFunction(e.Button.Tag.ToString()))
                {
                    string str = e.Button.Tag.ToString();
                    if (str != null)
                    {
                        // string.IsInterned returns the interned instance or null. The tags are
                        // string literals assigned in InitializeComponent, so they match the
                        // literals compared below.
                        str = string.IsInterned(str);
                        if (str == "新增项目")
                        {
                            this.EditCurrentItem(true);
                        }
                        else if (str == "编辑项目")
                        {
                            this.EditCurrentItem(false);
                        }
                        else if (str == "导入项目")
                        {
                            this.Import();
                        }
                        else if (str == "导出项目")
                        {
                            this.Export();
                        }
                        else if ((str == "删除项目") && ((this.dgMain.CurrentRowIndex >= 0) && (MessageBox.Show("是否要删除选中的项目？", "删除", MessageBoxButtons.YesNo) == DialogResult.Yes)))
                        {
                            // A delete runs only with a selected row and a Yes answer. The row's
                            // column 0 becomes the business object's IDValue.
                            this._monthreportitembi.IDValue = this.dgMain[this.dgMain.CurrentRowIndex, 0].ToString();
                            if (this._monthreportitembi.Delete())
                            {
                                this._bUpdated = true;
                                this.InitDataGrid();
                                // After the reload, the order of the remaining rows in the current
                                // view is saved again.
                                this._monthreportitembi.SaveOrderByDataView((DataView) this.dgMain.DataSource);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void tvItem_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.InitDataGrid();
        }

        /// <summary>
        /// Read by whoever opened this form to decide whether to refresh its own data. Import and
        /// Save Order do not set it.
        /// </summary>
        public bool IsUpdated
        {
            get
            {
                return this._bUpdated;
            }
            set
            {
                this._bUpdated = value;
            }
        }
    }
}
