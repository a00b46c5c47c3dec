/*
 * Department tree whose checkable departments come from the selected user's privilege rows, or
 * from a super-user flag when there are no rows. Assigning UserID, directly or through ModuleID or
 * ModuleName, calls ResetDataSource. That call reloads every department, the user's privilege rows
 * and the flag. BeforeCheck cancels checks that CanAccessNode refuses and raises FireAccessFailed
 * for a tooltip. AfterCheck copies a parent's state to its subtree. IsInitializing suppresses all
 * three during filling.
 */
namespace HumanResource.common {
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Data;
    using etier.util.system;
    using humanresource.business;
    using humanresource.business.bi;
    using etier.business.bi;
    using static humanresource.business.ABusinessFactory;
    using static etier.business.ABusinessFactory; 

    public class PrivilegeDeptTreeView : etier.windows.ui.eTierDeptTreeView {
        private System.Windows.Forms.ImageList ilDept;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        // 没有指定用户，默认为当前登录的用户(AppGlobalParams.loginBI.Userid)
        private string _userid;
        private string _roleid;

        public event AccessFailedEventHandler FireAccessFailed;


        private bool _bInitializing = false;
        /// <summary>
        /// Set by ResetDataSource. It is true when RetrieveByUserID finds no record for the user,
        /// or finds one whose EMPLOYEEID is empty.
        /// </summary>
        private bool _bSuper = false;
        private DataView _privilegedeptdv = null;
        PrivilegeBI _privilegebi = humanresource.business.ABusinessFactory.BusinessFactory.CreatePrivilegeBI();
        DepartmentBI _deptbi = etier.business.ABusinessFactory.BusinessFactory.CreateDepartmentBI();
        humanresource.business.bi.UserInfoBI _userinfobi = humanresource.business.ABusinessFactory.BusinessFactory.CreateUserInfoBI();
        ToolTip _tooltip = new ToolTip();

        /// <summary>
        /// Only this constructor attaches the handlers, so FireAccessFailed has a subscriber
        /// whenever BeforeCheck can raise it.
        /// </summary>
        public PrivilegeDeptTreeView(System.ComponentModel.IContainer container) {
            container.Add(this);
            InitializeComponent();
            this.ImageList = ilDept;
            this.AfterCheck += new TreeViewEventHandler(PrivilegeDeptTreeView_AfterCheck);
            this.BeforeCheck += new TreeViewCancelEventHandler(PrivilegeDeptTreeView_BeforeCheck);
            this.FireAccessFailed += new AccessFailedEventHandler(PrivilegeDeptTreeView_FireAccessFailed);
        }

        public PrivilegeDeptTreeView() {
            InitializeComponent();
            this.ImageList = ilDept;
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrivilegeDeptTreeView));
            this.ilDept = new System.Windows.Forms.ImageList(this.components);
            // 
            // ilDept
            // 
            this.ilDept.ImageSize = new System.Drawing.Size(16, 16);
            this.ilDept.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilDept.ImageStream")));
            this.ilDept.TransparentColor = System.Drawing.Color.Transparent;

        }
        #endregion

        /// <summary>Shows the check boxes the query dialogs select a department with.</summary>
        public bool SelectVisible {
            get { return this.CheckBoxes; }
            set { this.CheckBoxes = value; }
        }

        public bool IsInitializing {
            set { _bInitializing = value; }
            get { return this._bInitializing; }
        }

        /// <summary>
        /// Write-only. The assigned value is passed on as a user id.
        /// </summary>
        public string ModuleID {
            set {
                this.UserID = value;
            }
        }

        /// <summary>
        /// Ignores the assigned value and switches to the logged-in user.
        /// </summary>
        public string ModuleName {
            set {
                this.UserID = null;
            }
        }

        public string RoleID {
            get { return this._roleid; }
            set { this._roleid = value; }
        }

        public string UserID {
            get { return this._userid; }
            set {
                if(value == null || value.Length == 0)
                    value = AppGlobalParams.loginBI.Userid;
                // Assigning the id already held returns without a reload; call ResetDataSource to
                // force one.
                if(_userid == value)
                    return;
                this._userid = value;
                ResetDataSource();
            }
        }

        /// <summary>
        /// Reloads DataSource, the privilege rows for _userid and _bSuper. _userid should be set
        /// first, as the UserID setter does.
        /// </summary>
        public void ResetDataSource() {
            this.DataSource = this._deptbi.QueryByCondition(null);
            this._privilegedeptdv = _privilegebi.QueryDeptByUserID(_userid);
            if(_userinfobi.RetrieveByUserID(_userid))
                if(_userinfobi.EMPLOYEEID == null || _userinfobi.EMPLOYEEID.Length == 0)
                    _bSuper = true;
                else
                    _bSuper = false;
            else
                _bSuper = true;
        }

        /// <summary>
        /// When there are privilege rows, only listed departments are allowed. A node without an
        /// IDValue is looked up too, with the filter deptid=''. When the view is null or empty,
        /// every node gets the same answer, _bSuper.
        /// </summary>
        public override bool CanAccessNode(TreeNode tn) {
            etier.windows.ui.DBTreeNode node = (etier.windows.ui.DBTreeNode)tn;
            if(_privilegedeptdv != null && _privilegedeptdv.Count > 0) {
                if(_privilegedeptdv.Table.Select("deptid='" + node.IDValue + "'").Length > 0)
                    return true;
                else
                    return false;
            } else
                return _bSuper;
        }

        private void PrivilegeDeptTreeView_AfterCheck(object sender, TreeViewEventArgs e) {
            // The cascade runs only for nodes with children, outside single-check mode. IsChecking
            // is raised so refused child checks are cancelled without a tooltip, then its previous
            // value is restored.
            if(!_bInitializing && e.Node.Nodes.Count > 0 && !this.SingleChecked) {
                bool bChecking = IsChecking;
                IsChecking = true;
                if(e.Node.Checked)
                    ((etier.windows.ui.DBTreeNode)e.Node).CheckAll();
                else
                    ((etier.windows.ui.DBTreeNode)e.Node).UncheckAll();
                IsChecking = bChecking;
            }
        }

        private void PrivilegeDeptTreeView_BeforeCheck(object sender, TreeViewCancelEventArgs e) {
            if(!_bInitializing && this.CanAccessNode(e.Node) == false) {
                e.Cancel = true;
                // Only a refusal outside a cascade raises FireAccessFailed.
                if(IsChecking == false)
                    this.FireAccessFailed(this, (etier.windows.ui.DBTreeNode)e.Node);
            }
        }

        private void PrivilegeDeptTreeView_FireAccessFailed(object sender, etier.windows.ui.DBTreeNode node) {
            if(_bInitializing == false)
                _tooltip.SetToolTip(this, "对不起，你无权访问部门：" + node.Text + "!");
        }
    }
}
