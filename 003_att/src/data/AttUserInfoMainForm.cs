/*
 * Manages attendance-user records in a Windows Forms screen: a checkbox department tree filters a
 * Janus grid, and two toolbars open dialogs that add, edit, schedule, upload, download,
 * unregister, delete or import users. Every toolbar click goes through toolBar2_ButtonClick, which
 * lets the exit button close the form without a check, passes every other button's Tag to
 * CanAccessFunction, and then dispatches on that Tag. All data goes through one AttUserInfoBI
 * instance, and InitDataGrid reloads the grid from the tree's QueryString whenever tree checks
 * change or a child dialog reports IsUpdated or IsImported. Actions on selected rows build an
 * "attuserinfoid in (...)" condition from grid cells and pass the matching DataView to a child
 * form.
 */
#region

using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static att.business.ABOFactory;
using att.business.bi;
using att.common;
using att.config;
using etier.util;
using etier.util.system;
using HumanResource;
using HumanResource.common;

#endregion


namespace att.data
{
	/// <summary>
	/// AttUserInfoMainForm 的摘要说明。
	/// </summary>
	public class AttUserInfoMainForm : Form
	{
		/// <summary>
		/// toolBar2 is the upper toolbar and toolBar1 sits below it; both share imageList1 and the
		/// same ButtonClick handler, so their button Tags must stay distinct.
		/// </summary>
		private ToolBar toolBar2;
		private etier.windows.ui.eTierSplitter splitter1;
		private ToolBarButton tbbdeleterecord;
		private ToolBarButton tbbexit;
		private ImageList imageList1;
		private ToolBarButton toolBarButton2;
		private PrivilegeDeptTreeView tvDept;
		private ToolBarButton toolBarButton3;
		private ToolBarButton toolBarButton1;
        private ToolBarButton tbbaddnew;
		private ToolBarButton toolBarButton6;
		private ToolBarButton tbbedituser;
		private ToolBarButton tbbEmpIno;
		private ToolBarButton toolBarButton8;
		private ToolBarButton tbbAddEmployee;
		private ToolBarButton toolBarButton9;
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private Panel panel1;
		private ToolBarButton toolBarButton11;
		private Button btnEditFingerPrint;
		/// <summary>
		/// Created when the form is constructed and shared by every query, delete and dialog in
		/// this form; its error event is subscribed in the Load handler, not here.
		/// </summary>
		private AttUserInfoBI _attuserinfobi = BOFactory.GetAttUserInfoBI();
		private ToolBarButton tbbImport;
		private ToolBar toolBar1;
		private ToolBarButton toolBarButton20;
		private ToolBarButton toolBarButton21;
		private ToolBarButton toolBarButton22;
		private ToolBarButton toolBarButton23;
		private ToolBarButton toolBarButton25;
		private ToolBarButton toolBarButton26;
		private ToolBarButton toolBarButton27;
		private ToolBarButton toolBarButton28;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Nothing is queried here, so the grid stays empty until InitDataGrid first runs, which
		/// happens on a department check or after a dialog reports a change.
		/// </summary>
		public AttUserInfoMainForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed components are released when disposing is true; the base form is
			// disposed in both cases.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AttUserInfoMainForm));
            this.toolBar2 = new System.Windows.Forms.ToolBar();
            this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
            this.tbbAddEmployee = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.tbbaddnew = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.tbbEmpIno = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.tbbedituser = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
            this.tbbImport = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.tbbdeleterecord = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbbexit = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
            this.tvDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
            this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnEditFingerPrint = new System.Windows.Forms.Button();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBarButton20 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton21 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton22 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton23 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton25 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton26 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton27 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton28 = new System.Windows.Forms.ToolBarButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar2
            // 
            this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton9,
            this.tbbAddEmployee,
            this.toolBarButton3,
            this.tbbaddnew,
            this.toolBarButton1,
            this.tbbEmpIno,
            this.toolBarButton8,
            this.tbbedituser,
            this.toolBarButton11,
            this.tbbImport,
            this.toolBarButton6,
            this.tbbdeleterecord,
            this.toolBarButton2,
            this.tbbexit});
            this.toolBar2.ButtonSize = new System.Drawing.Size(39, 30);
            this.toolBar2.DropDownArrows = true;
            this.toolBar2.ImageList = this.imageList1;
            this.toolBar2.Location = new System.Drawing.Point(0, 0);
            this.toolBar2.Name = "toolBar2";
            this.toolBar2.ShowToolTips = true;
            this.toolBar2.Size = new System.Drawing.Size(840, 28);
            this.toolBar2.TabIndex = 8;
            this.toolBar2.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar2.Wrappable = false;
            this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
            // 
            // toolBarButton9
            // 
            this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbAddEmployee
            // 
            this.tbbAddEmployee.ImageIndex = 0;
            this.tbbAddEmployee.Tag = "新增员工";
            this.tbbAddEmployee.Text = "新增用户";
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbaddnew
            // 
            this.tbbaddnew.ImageIndex = 0;
            this.tbbaddnew.Tag = "选择员工";
            this.tbbaddnew.Text = "选入员工";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbEmpIno
            // 
            this.tbbEmpIno.ImageIndex = 5;
            this.tbbEmpIno.Tag = "员工信息";
            this.tbbEmpIno.Text = "员工信息";
            // 
            // toolBarButton8
            // 
            this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbedituser
            // 
            this.tbbedituser.ImageIndex = 1;
            this.tbbedituser.Tag = "编辑用户";
            this.tbbedituser.Text = "编辑用户";
            // 
            // toolBarButton11
            // 
            this.toolBarButton11.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbImport
            // 
            this.tbbImport.ImageIndex = 8;
            this.tbbImport.Tag = "导入员工";
            this.tbbImport.Text = "导入员工";
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbdeleterecord
            // 
            this.tbbdeleterecord.ImageIndex = 2;
            this.tbbdeleterecord.Tag = "删除用户";
            this.tbbdeleterecord.Text = "删除用户";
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
            this.splitter1.BindingControl = null;
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.IsControlOnLeft = true;
            this.splitter1.IsControlOnTop = true;
            this.splitter1.IsControlVisible = true;
            this.splitter1.Location = new System.Drawing.Point(192, 56);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(12, 478);
            this.splitter1.TabIndex = 13;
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
            this.tvDept.Location = new System.Drawing.Point(0, 56);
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
            this.tvDept.Size = new System.Drawing.Size(192, 478);
            this.tvDept.TabIndex = 10;
            this.tvDept.TextFieldName = "deptname";
            this.tvDept.UncheckedAccessType = null;
            this.tvDept.UserID = null;
            this.tvDept.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvDept_AfterCheck);
            this.tvDept.FireCheckAll += new etier.windows.ui.CheckAllEventHandler(this.tvDept_FireCheckAll);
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
            this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgMain.GroupTotals = Janus.Windows.GridEX.GroupTotals.Automatic;
            this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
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
            this.dgMain.Size = new System.Drawing.Size(636, 478);
            this.dgMain.TabIndex = 7;
            this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.dgMain.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.DoubleClick += new System.EventHandler(this.dgMain_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgMain);
            this.panel1.Controls.Add(this.btnEditFingerPrint);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(204, 56);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(636, 478);
            this.panel1.TabIndex = 12;
            // 
            // btnEditFingerPrint
            // 
            this.btnEditFingerPrint.Location = new System.Drawing.Point(392, 88);
            this.btnEditFingerPrint.Name = "btnEditFingerPrint";
            this.btnEditFingerPrint.TabIndex = 14;
            this.btnEditFingerPrint.Text = "编辑指纹(&f)";
            this.btnEditFingerPrint.Click += new System.EventHandler(this.btnEditFingerPrint_Click);
            // 
            // toolBar1
            // 
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton23,
            this.toolBarButton20,
            this.toolBarButton21,
            this.toolBarButton22,
            this.toolBarButton25,
            this.toolBarButton26,
            this.toolBarButton27,
            this.toolBarButton28});
            this.toolBar1.ButtonSize = new System.Drawing.Size(39, 30);
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Location = new System.Drawing.Point(0, 28);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(840, 28);
            this.toolBar1.TabIndex = 14;
            this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar1.Wrappable = false;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
            // 
            // toolBarButton20
            // 
            this.toolBarButton20.ImageIndex = 1;
            this.toolBarButton20.Tag = "用户排班";
            this.toolBarButton20.Text = "用户排班";
            // 
            // toolBarButton21
            // 
            this.toolBarButton21.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButton22
            // 
            this.toolBarButton22.ImageIndex = 2;
            this.toolBarButton22.Tag = "注销用户";
            this.toolBarButton22.Text = "注销用户";
            // 
            // toolBarButton23
            // 
            this.toolBarButton23.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButton25
            // 
            this.toolBarButton25.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButton26
            // 
            this.toolBarButton26.ImageIndex = 7;
            this.toolBarButton26.Tag = "上传用户";
            this.toolBarButton26.Text = "上传用户";
            // 
            // toolBarButton27
            // 
            this.toolBarButton27.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButton28
            // 
            this.toolBarButton28.ImageIndex = 7;
            this.toolBarButton28.Tag = "下载用户";
            this.toolBarButton28.Text = "下载用户";
            // 
            // AttUserInfoMainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(840, 534);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tvDept);
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.toolBar2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AttUserInfoMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "考勤用户信息管理";
            this.Load += new System.EventHandler(this.AttUserInfoMainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #region [数据初始化代码]
        /// <summary>
        /// Replaces the grid's data source with the rows matching the tree's current QueryString;
        /// RetrieveStructure then rebuilds the columns from that new source, so column settings
        /// follow whatever fields the query returns.
        /// </summary>
        private void InitDataGrid()
        {
            dgMain.DataSource = _attuserinfobi.QueryByCondition(tvDept.QueryString);
            this.dgMain.RetrieveStructure();
        }
        #endregion


        #region [工具栏操作代码]
        /// <summary>
        /// Opens the pick-employees dialog and reloads the grid only when the dialog reports a
        /// change.
        /// </summary>
        private void AddUsers()
        {
            AttUserInfoAddForm attaddform = new AttUserInfoAddForm();
            attaddform.ShowDialog();
            if (attaddform.IsUpdated)
            {
                InitDataGrid();
            }
        }

        private void EditUser()
        {
            // Row must be a valid index and a record row, since the grid also shows total and
            // group rows whose cells hold no single user id.
            if (dgMain.Row >= 0 && dgMain.GetRow().RowType == Janus.Windows.GridEX.RowType.Record)
            {
                AttUserInfoModifyForm form = new AttUserInfoModifyForm();
                // The modify form receives the user's id, which is what distinguishes editing here
                // from the add-user branch in toolBar2_ButtonClick, where no IDValue is set.
                form.IDValue = dgMain.GetValue("attuserinfoid").ToString();
                form.ShowDialog();
                if (form.IsUpdated)
                {
                    InitDataGrid();
                }
            }
        }


        private void UploadUser()
        {
            // Does nothing when no row is selected.
            if (dgMain.SelectedItems.Count > 0)
            {
                // Only the first selected item decides whether the upload goes ahead; if it is not
                // a record row the user gets a message and nothing is uploaded.
                if (dgMain.SelectedItems[0].GetRow().RowType == Janus.Windows.GridEX.RowType.Record)
                {
                    string querystring = "attuserinfoid in (" + dgMain.SelectedItems[0].GetRow().Cells["attuserinfoid"].Value;

                    // Later selected items that are not record rows are skipped. With ids 5 and 9
                    // selected the condition becomes "attuserinfoid in (5,9)".
                    for (int i = 1; i < dgMain.SelectedItems.Count; i++)
                    {
                        if (dgMain.SelectedItems[i].GetRow().RowType == Janus.Windows.GridEX.RowType.Record)
                        {
                            querystring += "," + dgMain.SelectedItems[i].GetRow().Cells["attuserinfoid"].Value;
                        }
                    }
                    querystring += ")";
                    // The upload form works on this freshly queried DataView, not on the grid's
                    // rows.
                    DataView dvattuserinfo = _attuserinfobi.QueryByCondition(querystring);
                    AttUserInfoUploadForm attuinfoForm = new AttUserInfoUploadForm();
                    attuinfoForm.UserInfoDataView = dvattuserinfo;
                    attuinfoForm.ShowDialog();
                    if (attuinfoForm.IsUpdated)
                    {
                        InitDataGrid();
                    }
                }
                else
                {
                    MessageBox.Show("请选中考勤用户记录！");
                }
            }
        }

        /// <summary>
        /// Download needs no selection; the dialog chooses what to fetch, and the grid reloads only
        /// if it reports a change.
        /// </summary>
        private void DownloadUser()
        {
            AttUserInfoDownloadForm attuinfoForm = new AttUserInfoDownloadForm();
            attuinfoForm.ShowDialog();
            if (attuinfoForm.IsUpdated)
            {
                InitDataGrid();
            }
        }
        private void UnRegisterUser()
        {
            if (dgMain.SelectedItems.Count > 0)
            {
                string querystring = null;
                querystring = "attuserinfoid in (";
                // Each non-null id is followed by a comma. With ids 3 and 7 the text is
                // "attuserinfoid in (3,7," before trimming.
                for (int i = 0; i < dgMain.SelectedItems.Count; i++)
                {
                    object IdValue = dgMain.SelectedItems[i].GetRow().Cells["attuserinfoid"].Value;
                    if (IdValue != null)
                    {
                        querystring += IdValue + ",";
                    }
                }
                // The last comma is cut and the parenthesis closed, giving "attuserinfoid in
                // (3,7)"; if no id was added there is no comma, LastIndexOf returns -1 and the
                // method returns without querying.
                int lastcmaindex = querystring.LastIndexOf(',');
                if (lastcmaindex > 0)
                {
                    querystring = querystring.Substring(0, lastcmaindex) + ")";
                }
                else
                {
                    return;
                }
                DataView dvattuserinfo = _attuserinfobi.QueryByCondition(querystring);
                // The delete form receives the selected users without IsDeleteUser being set,
                // which is how this unregister path differs from the Yes path of DeleteRecord.
                AttUserInfoDeleteForm attuinfoForm = new AttUserInfoDeleteForm();
                attuinfoForm.UserInfoDataView = dvattuserinfo;
                attuinfoForm.ShowDialog();
                if (attuinfoForm.IsUpdated)
                {
                    InitDataGrid();
                }
            }
        }

        private void DeleteRecord()
        {
            // The question is asked before the selection is checked, so with nothing selected the
            // answer has no effect. Yes, No and Cancel lead to three different paths below.
            DialogResult result = MessageBox.Show("是否同时删除考勤机上的用户登记信息？", "删除", MessageBoxButtons.YesNoCancel);
            if (dgMain.SelectedItems.Count > 0)
            {
                string querystring = null;
                if (result == DialogResult.Cancel)
                {
                    return;
                }

                // The condition is built the same way as in UnRegisterUser: comma after each
                // non-null id, last comma replaced by a closing parenthesis, return when no id was
                // found.
                querystring = "attuserinfoid in (";
                for (int i = 0; i < dgMain.SelectedItems.Count; i++)
                {
                    object IdValue = dgMain.SelectedItems[i].GetRow().Cells["attuserinfoid"].Value;
                    if (IdValue != null)
                    {
                        querystring += IdValue + ",";
                    }
                }
                int lastcmaindex = querystring.LastIndexOf(',');
                if (lastcmaindex > 0)
                {
                    querystring = querystring.Substring(0, lastcmaindex) + ")";
                }
                else
                {
                    return;
                }
                // Yes sends the users to the delete form with IsDeleteUser set; No deletes only
                // the stored records through DeleteByCondition and reloads when that returns true.
                if (result == DialogResult.Yes)
                {
                    DataView dvattuserinfo = _attuserinfobi.QueryByCondition(querystring);
                    AttUserInfoDeleteForm attuinfoForm = new AttUserInfoDeleteForm();
                    attuinfoForm.IsDeleteUser = true;
                    attuinfoForm.UserInfoDataView = dvattuserinfo;
                    attuinfoForm.ShowDialog();
                    if (attuinfoForm.IsUpdated)
                    {
                        InitDataGrid();
                    }
                }
                else if (result == DialogResult.No)
                {

                    if (_attuserinfobi.DeleteByCondition(querystring) == true)
                    {
                        InitDataGrid();
                    }
                }
            }

        }

        private void EmployeeInfo()
        {
            try
            {
                // Same record-row rule as EditUser, but here a message is shown instead of
                // silently doing nothing.
                if (dgMain.Row < 0 || dgMain.GetRow().RowType != Janus.Windows.GridEX.RowType.Record)
                {
                    MessageBox.Show("请选中一行", "员工信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The HR form is opened by employee id, not by the attendance-user id that
                // EditUser uses.
                string employeeID = dgMain.GetValue("employeeid").ToString();
                HumanResource.EmployeeInfoModifyForm form = new HumanResource.EmployeeInfoModifyForm();
                form.employeeId = employeeID;
                form.ShowDialog();
            }
            catch (Exception e)
            {
                // Any exception, including a missing or null employeeid cell, is shown as a
                // message instead of leaving the form.
                MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        /// <summary>
        /// 检查登录用户是否有对当前操作模块和功能的权限
        /// </summary>
        /// <param name="function">功能名称</param>
        /// <returns></returns>
        private bool CanAccessFunction(string function)
        {
            // Access is checked for the logged-in role against this module's name and the given
            // function name, which callers take from the button Tag, so a Tag must match the
            // function name registered for this module.
            bool ret = etier.privilege.PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "考勤用户管理", function);
            if (!ret)
            {
                MessageBox.Show("你无权访问此功能，请联系管理员！");
            }
            return ret;
        }

        #region [窗体事件响应代码]
        private void AttUserInfoMainForm_Load(object sender, System.EventArgs e)
        {
            // Business-layer errors raised by any later call on _attuserinfobi are shown as
            // message boxes through On_FireBusinessError.
            _attuserinfobi.FireBusinessError += new etier.business.BusinessErrorEventHandler(On_FireBusinessError);
            // The prompt to schedule unassigned users appears only when both global period dates
            // are set.
            if (GlobalParam.S_STARTDATE != null && GlobalParam.S_ENDDATE != null)
            {
                SelectWithPrivilegeDialog selectDlg = new SelectWithPrivilegeDialog();
                selectDlg.BusinessInterface = _attuserinfobi;
                selectDlg.Key = "employeeid";
                selectDlg.Text = "未排班的考勤用户，选择进行排班";
                selectDlg.HideWithoutRecord = true;
                // Lists employees with no regular shift and no temporary shift overlapping the
                // period: a shift overlaps when it ends on or after the period start and starts on
                // or before the period end. Single quotes in the dates are doubled so they stay
                // inside the SQL string literals.
                selectDlg.Condition = "employeeid not in(select employeeid from t_employeeshift where enddate>='"
                    + GlobalParam.S_STARTDATE.Replace("'", "''") + "' and startdate<='" + GlobalParam.S_ENDDATE.Replace("'", "''")
                    + "') and employeeid not in(select employeeid from t_tempshift where enddate>='"
                    + GlobalParam.S_STARTDATE.Replace("'", "''") + "' and startdate<='" + GlobalParam.S_ENDDATE.Replace("'", "''")
                    + "')";
                if (selectDlg.ShowDialog() == DialogResult.OK)
                {
                    // The chosen employee ids are copied into a new ArrayList and passed to the
                    // shift form.
                    ArrayList employeeIDList = new ArrayList(selectDlg.SelectIDs);
                    EmployeeShiftMainForm frm = new EmployeeShiftMainForm();
                    frm.EmployeeIDs = employeeIDList;
                    frm.ShowDialog();
                }
            }
        }
        private void On_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo);
        }

        /// <summary>
        /// Reloads the grid with the current tree filter.
        /// </summary>
        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            InitDataGrid();
        }

        private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            try
            {
                #region 工具栏鼠标点击事件
                // Exit is compared case-insensitively and handled before the permission check, so
                // closing the form never needs access rights.
                if (e.Button.Tag.ToString().ToLower() == "exit")
                {
                    this.Close();
                    return;
                }
                //验证用户是否有访问权
                if (!CanAccessFunction(e.Button.Tag.ToString()))
                {
                    return;
                }
                #endregion

                switch (e.Button.Tag.ToString())
                {
                    case "新增员工":
                        // Adds a new attendance user: the modify form is opened without IDValue,
                        // unlike EditUser.
                        AttUserInfoModifyForm frm = new AttUserInfoModifyForm();
                        frm.ShowDialog();
                        if (frm.IsUpdated)
                        {
                            // After a successful add the user may go on to fill in the HR record
                            // for the new employee id returned by the form.
                            if (MessageBox.Show("考勤用户登记成功，是否继续录入员工详细信息？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                HumanResource.EmployeeInfoModifyForm empIfrm = new HumanResource.EmployeeInfoModifyForm();

                                empIfrm.employeeId = frm.EmployeeID;
                                empIfrm.ShowDialog();
                            }
                            // When the new user has no default shift, the shift form can be opened
                            // for that single employee.
                            if (!frm.HasShift)
                            {
                                if (MessageBox.Show("考勤用户没有默认班次，是否为用户排班？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    EmployeeShiftMainForm employeeShiftForm = new EmployeeShiftMainForm();
                                    ArrayList employeeRangeIDs = new ArrayList();
                                    employeeRangeIDs.Add(frm.EmployeeID);
                                    employeeShiftForm.EmployeeIDs = employeeRangeIDs;
                                    employeeShiftForm.ShowDialog();
                                }
                            }
                            // Reload runs once after both optional follow-up dialogs have closed.
                            InitDataGrid();
                        }
                        break;
                    case "选择员工":
                        AddUsers();
                        break;
                    case "编辑用户":
                        EditUser();
                        break;
                    case "用户排班":
                        // Shift scheduling works on employee ids, not attendance-user ids;
                        // selected rows whose employeeid cell is null are skipped, and if none
                        // remain a message is shown.
                        if (dgMain.SelectedItems.Count > 0)
                        {
                            ArrayList employeeRangeIDs = new ArrayList();
                            for (int i = 0; i < dgMain.SelectedItems.Count; i++)
                            {
                                object employeeID = dgMain.SelectedItems[i].GetRow().Cells["employeeid"].Value;
                                if (employeeID != null)
                                {
                                    employeeRangeIDs.Add(employeeID);
                                }
                            }
                            if (employeeRangeIDs.Count > 0)
                            {
                                EmployeeShiftMainForm employeeShiftForm = new EmployeeShiftMainForm();
                                employeeShiftForm.EmployeeIDs = employeeRangeIDs;
                                employeeShiftForm.ShowDialog();
                            }
                            else
                            {
                                MessageBox.Show("请选择有效的人员记录！");
                            }
                        }
                        else
                        {
                            MessageBox.Show("请选择有效的人员记录！");
                        }
                        break;
                    case "删除用户":
                        DeleteRecord();
                        break;
                    case "注销用户":
                        UnRegisterUser();
                        break;
                    case "上传用户":
                        UploadUser();
                        break;
                    case "下载用户":
                        DownloadUser();
                        break;
                    case "员工信息":
                        EmployeeInfo();
                        break;
                    case "导入员工":
                        // Import reloads the grid only when the import form reports IsImported.
                        EmployeeImportForm employeeimpfrm = new EmployeeImportForm();
                        employeeimpfrm.ShowDialog();
                        if (employeeimpfrm.IsImported)
                        {
                            InitDataGrid();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from a dispatched action ends that action and is reported in a
                // message box, so the form stays open.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void tvDept_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // The grid reloads only when tvDept.IsChecking is false; while that flag is set, check
            // changes cause no reload.
            if (!tvDept.IsChecking)
            {
                InitDataGrid();
            }
        }

        /// <summary>
        /// A check-all on the tree triggers a single reload.
        /// </summary>
        private void tvDept_FireCheckAll(object sender, bool bChecked)
        {
            InitDataGrid();
        }

        private void dgMain_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-clicking a row is checked against the same edit-user right as the toolbar
            // edit button.
            if (!CanAccessFunction("编辑用户"))
            {
                return;
            }
            EditUser();
        }
        #endregion

        private void btnEditFingerPrint_Click(object sender, EventArgs e)
        {
            // Editing fingerprints needs the edit-user right; the fingerprint form is opened
            // without any selection from the grid.
            if (!CanAccessFunction("编辑用户"))
            {
                return;
            }
            AttFingerPrintMainForm frm = new AttFingerPrintMainForm();
            frm.ShowDialog();
        }
	}
}
