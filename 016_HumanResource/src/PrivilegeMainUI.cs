/*
 * Builds a window for granting roles access to modules and to each module's operations, using
 * three trees side by side: roles, checkable modules, and the checkable operations of the selected
 * module. Selecting a role re-applies that role's module checks and empties the operation tree.
 * Selecting a module reloads its operations with the role's current grants. Every check change is
 * written at once in a BeforeCheck handler and cancelled when the write reports failure. The
 * fields _roleid and _moduleid carry the current selection between handlers, and
 * _bInitialingModule silences the module-tree handlers while code itself changes checks or
 * selection.
 */
namespace HumanResource
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using etier.windows.ui;
	using etier.business;
	using etier.business.bi;

	/// <summary>
	/// Summary description for PrivilegeMainUI.
	/// </summary>
	public class PrivilegeMainUI : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Label lblDept;
		private System.Windows.Forms.Label lblModule;
		private System.Windows.Forms.Label lblRole;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button bntExit;
		private System.Windows.Forms.Button btnExit;
		private etier.windows.ui.eTierDBTreeView treeRole;
		private etier.windows.ui.eTierDBTreeView treeModule;
		private etier.windows.ui.eTierDBTreeView tvProcess;
		private System.Windows.Forms.Button btnCopy;
		private System.Windows.Forms.Button btnDelete;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Shared window returned by CreateInstance; it is replaced only after the previous one has
		/// been disposed.
		/// </summary>
		private static PrivilegeMainUI s_instance;
		private RoleBI _roleBI = ABusinessFactory.BusinessFactory.CreateRoleBI();
		private ModuleBI _moduleBI = ABusinessFactory.BusinessFactory.CreateModuleBI();
		private RoleModuleBI _roleModuleBI = ABusinessFactory.BusinessFactory.CreateRoleModuleBI();
		private ProcessBI _processBI = ABusinessFactory.BusinessFactory.CreateProcessBI();
		private RoleProcessBI _roleprocessBI = ABusinessFactory.BusinessFactory.CreateRoleProcessBI();
		/// <summary>
		/// Id of the selected role node; the "[所有角色]" root carries an empty id, which
		/// CheckModuleTree treats the same as null.
		/// </summary>
		private string _roleid = null;
		/// <summary>
		/// Id of the selected module; only the AfterSelect handler of a non-root module node sets
		/// it to a value.
		/// </summary>
		private string _moduleid = null;
		/// <summary>
		/// True while code fills, checks or selects module nodes, so treeModule_BeforeCheck and
		/// treeModule_AfterSelect skip database writes and operation reloads.
		/// </summary>
		private bool _bInitialingModule = false;

		public PrivilegeMainUI()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The module tree's check handlers are hooked only here; both AfterSelect handlers are
			// also hooked in InitializeComponent.
			treeModule.BeforeCheck += new TreeViewCancelEventHandler(treeModule_BeforeCheck);
			treeModule.AfterCheck += new TreeViewEventHandler(treeModule_AfterCheck);
			treeModule.AfterSelect += new TreeViewEventHandler(this.treeModule_AfterSelect);
			treeRole.AfterSelect += new TreeViewEventHandler(this.treeRole_AfterSelect);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrivilegeMainUI));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tvProcess = new etier.windows.ui.eTierDBTreeView();
            this.lblDept = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel4 = new System.Windows.Forms.Panel();
            this.treeModule = new etier.windows.ui.eTierDBTreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblModule = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.treeRole = new etier.windows.ui.eTierDBTreeView();
            this.lblRole = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.bntExit = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.splitter2);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.ImeMode = ImeMode.On;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(794, 495);
            this.panel1.TabIndex = 1;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.tvProcess);
            this.panel5.Controls.Add(this.lblDept);
            this.panel5.Controls.Add(this.panel7);
            this.panel5.Dock = DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(536, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(256, 493);
            this.panel5.TabIndex = 10;
            // 
            // tvProcess
            // 
            this.tvProcess.AccessFieldName = null;
            this.tvProcess.CheckBoxes = true;
            this.tvProcess.DataSource = null;
            this.tvProcess.Dock = DockStyle.Fill;
            this.tvProcess.HideSelection = false;
            this.tvProcess.IDFieldName = null;
            this.tvProcess.ImageIndex = -1;
            this.tvProcess.IsChecking = false;
            this.tvProcess.Location = new System.Drawing.Point(0, 32);
            this.tvProcess.Name = "tvProcess";
            this.tvProcess.OrderFieldName = "";
            this.tvProcess.ParentFieldName = null;
            this.tvProcess.RootID = null;
            this.tvProcess.RootImageIndex = 0;
            this.tvProcess.SelectedID = null;
            this.tvProcess.SelectedImageIndex = -1;
            this.tvProcess.SelectedText = null;
            this.tvProcess.SingleChecked = false;
            this.tvProcess.Size = new System.Drawing.Size(226, 461);
            this.tvProcess.TabIndex = 7;
            this.tvProcess.TextFieldName = null;
            this.tvProcess.UncheckedAccessType = null;
            this.tvProcess.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvProcess_BeforeCheck);
            // 
            // lblDept
            // 
            this.lblDept.Dock = DockStyle.Top;
            this.lblDept.Location = new System.Drawing.Point(0, 0);
            this.lblDept.Name = "lblDept";
            this.lblDept.Size = new System.Drawing.Size(226, 32);
            this.lblDept.TabIndex = 5;
            this.lblDept.Text = "操作权限";
            this.lblDept.TextAlign = ContentAlignment.BottomLeft;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.SystemColors.Control;
            this.panel7.Dock = DockStyle.Right;
            this.panel7.Location = new System.Drawing.Point(226, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(30, 493);
            this.panel7.TabIndex = 6;
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.SystemColors.Control;
            this.splitter2.Location = new System.Drawing.Point(528, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(8, 493);
            this.splitter2.TabIndex = 9;
            this.splitter2.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.treeModule);
            this.panel4.Controls.Add(this.lblModule);
            this.panel4.Dock = DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(272, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(256, 493);
            this.panel4.TabIndex = 8;
            // 
            // treeModule
            // 
            this.treeModule.AccessFieldName = null;
            this.treeModule.CheckBoxes = true;
            this.treeModule.DataSource = null;
            this.treeModule.Dock = DockStyle.Fill;
            this.treeModule.HideSelection = false;
            this.treeModule.IDFieldName = null;
            this.treeModule.ImageList = this.imageList1;
            this.treeModule.IsChecking = false;
            this.treeModule.Location = new System.Drawing.Point(0, 32);
            this.treeModule.Name = "treeModule";
            this.treeModule.OrderFieldName = "";
            this.treeModule.ParentFieldName = null;
            this.treeModule.RootID = null;
            this.treeModule.RootImageIndex = 0;
            this.treeModule.SelectedID = null;
            this.treeModule.SelectedText = null;
            this.treeModule.SingleChecked = false;
            this.treeModule.Size = new System.Drawing.Size(256, 461);
            this.treeModule.TabIndex = 6;
            this.treeModule.TextFieldName = null;
            this.treeModule.UncheckedAccessType = null;
            this.treeModule.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeModule_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lblModule
            // 
            this.lblModule.Dock = DockStyle.Top;
            this.lblModule.Location = new System.Drawing.Point(0, 0);
            this.lblModule.Name = "lblModule";
            this.lblModule.Size = new System.Drawing.Size(256, 32);
            this.lblModule.TabIndex = 4;
            this.lblModule.Text = "当前模块";
            this.lblModule.TextAlign = ContentAlignment.BottomLeft;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.Control;
            this.splitter1.Location = new System.Drawing.Point(264, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(8, 493);
            this.splitter1.TabIndex = 7;
            this.splitter1.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.treeRole);
            this.panel3.Controls.Add(this.lblRole);
            this.panel3.Controls.Add(this.panel6);
            this.panel3.Dock = DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(264, 493);
            this.panel3.TabIndex = 6;
            // 
            // treeRole
            // 
            this.treeRole.AccessFieldName = null;
            this.treeRole.DataSource = null;
            this.treeRole.Dock = DockStyle.Fill;
            this.treeRole.HideSelection = false;
            this.treeRole.IDFieldName = null;
            this.treeRole.ImageList = this.imageList1;
            this.treeRole.IsChecking = false;
            this.treeRole.Location = new System.Drawing.Point(30, 32);
            this.treeRole.Name = "treeRole";
            this.treeRole.OrderFieldName = "";
            this.treeRole.ParentFieldName = null;
            this.treeRole.RootID = null;
            this.treeRole.RootImageIndex = 0;
            this.treeRole.SelectedID = null;
            this.treeRole.SelectedText = null;
            this.treeRole.SingleChecked = false;
            this.treeRole.Size = new System.Drawing.Size(234, 461);
            this.treeRole.TabIndex = 5;
            this.treeRole.TextFieldName = null;
            this.treeRole.UncheckedAccessType = null;
            this.treeRole.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeRole_AfterSelect);
            // 
            // lblRole
            // 
            this.lblRole.Dock = DockStyle.Top;
            this.lblRole.Location = new System.Drawing.Point(30, 0);
            this.lblRole.Name = "lblRole";
            this.lblRole.Size = new System.Drawing.Size(234, 32);
            this.lblRole.TabIndex = 3;
            this.lblRole.Text = "当前角色";
            this.lblRole.TextAlign = ContentAlignment.BottomLeft;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.SystemColors.Control;
            this.panel6.Dock = DockStyle.Left;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(30, 493);
            this.panel6.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.btnDelete);
            this.panel2.Controls.Add(this.btnCopy);
            this.panel2.Controls.Add(this.btnExit);
            this.panel2.Controls.Add(this.btnRefresh);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 495);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(794, 80);
            this.panel2.TabIndex = 0;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(520, 32);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.TabIndex = 9;
            this.btnDelete.Text = "删除操作";
            this.btnDelete.Visible = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCopy.Location = new System.Drawing.Point(608, 32);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.TabIndex = 8;
            this.btnCopy.Text = "复制权限";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnExit.Location = new System.Drawing.Point(696, 32);
            this.btnExit.Name = "btnExit";
            this.btnExit.TabIndex = 7;
            this.btnExit.Text = "退出";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnRefresh.Location = new System.Drawing.Point(24, 32);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.TabIndex = 6;
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // bntExit
            // 
            this.bntExit.Location = new System.Drawing.Point(0, 0);
            this.bntExit.Name = "bntExit";
            this.bntExit.TabIndex = 0;
            // 
            // PrivilegeMainUI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(794, 575);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PrivilegeMainUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "权限管理";
            this.Load += new System.EventHandler(this.PrivilegeMainUI_Load);
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region 静态创建页面实例方法
		/// <summary>
		///	创建页面实例
		/// </summary>
		public static PrivilegeMainUI CreateInstance()
		{
			// Reuses the open window; a new one is built when none exists yet or the last one was
			// closed and disposed.
			if ( s_instance == null || s_instance.IsDisposed )
			{
				s_instance = new PrivilegeMainUI();
			}
			if (s_instance.WindowState == FormWindowState.Minimized)
			{
				s_instance.WindowState = FormWindowState.Normal;
			}
			s_instance.Activate();
			return s_instance;
		}
		#endregion

		/// <summary>
		/// Doubles single quotes so the value can sit inside the '...' literals of the where
		/// strings below, e.g. O'Neil becomes O''Neil; null stays null, which concatenates as empty
		/// text.
		/// </summary>
		private static string Quote(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		#region 初始化界面对象的方法
		/// <summary>
		/// Builds a two-level tree by hand: a root with empty id, and one child per role row from
		/// an unfiltered query.
		/// </summary>
		private void InitializeRoleTree()
		{
			treeRole.Nodes.Clear();
			treeRole.CheckBoxes = false;
			DBTreeNode l_Node = new DBTreeNode();
			l_Node.IDValue = "";
			l_Node.Text = "[所有角色]";
			treeRole.ImageList = this.imageList1;
			DataView dv = _roleBI.QueryByCondition(null);
			for ( int i = 0; i < dv.Count; i++ )
			{
				DBTreeNode child = new DBTreeNode();
				child.IDValue = dv[i]["roleid"].ToString();
				child.Text = dv[i]["rolename"].ToString();
				
				l_Node.Nodes.Add(child);

				child.ImageIndex = 4;
				child.SelectedImageIndex = 5;
			}

			treeRole.Nodes.Add(l_Node);
			treeRole.SelectedNode = l_Node;
			treeRole.ExpandAll();
			// Starts with no role, so saving checks is impossible until a real role is picked.
			_roleid = null;
		}

		/// <summary>
		/// The tree view builds the hierarchy itself from these field names: moduleid is the key,
		/// parentmoduleid links a row to its parent, ordercolumn sorts siblings and "0" is the root
		/// id.
		/// </summary>
		private void InitializeModuleTree()
		{
			_bInitialingModule = true;
			treeModule.Nodes.Clear();
			treeModule.IDFieldName = "moduleid";
			treeModule.TextFieldName = "modulename";
			treeModule.ParentFieldName = "parentmoduleid";
			treeModule.OrderFieldName = "ordercolumn";
			treeModule.RootID = "0";
			treeModule.DataSource = _moduleBI.QueryByCondition(null);
			treeModule.CheckBoxes = true;
			// Stays disabled until CheckModuleTree sees a non-empty role id.
			treeModule.Enabled = false;
			_moduleid = null;
			_bInitialingModule = false;
		}

		/// <summary>
		/// Rebuilds the operation tree under a "[所有操作]" root with empty id; without a selected
		/// module only that root is shown, and the tree stays disabled.
		/// </summary>
		private void ResetProcessTree()
		{
			tvProcess.Nodes.Clear();
			DBTreeNode l_Node = new DBTreeNode();
			l_Node.IDValue = "";
			l_Node.Text = "[所有操作]";
			tvProcess.Enabled = false;
			if ( _moduleid != null && _moduleid.Length > 0 )
			{
				string where = "moduleid='" + Quote(_moduleid) + "'";
				DataView dv = _processBI.QueryByCondition(where);
				// If the role has any operation grants set, each operation is checked when the
				// role may access it; otherwise all operations start unchecked.
				if (_roleprocessBI.IsSetPrivilege(_roleid) )
				{
					for ( int i = 0; i < dv.Count; i++ )
					{
						DBTreeNode child = new DBTreeNode();
						child.IDValue = dv[i]["processid"].ToString();
						child.Text = dv[i]["processname"].ToString();
						child.ImageIndex = 4;//"playinterlaced.ico";
						child.SelectedImageIndex = 5;//"playinterlaced.ico";;
						if ( _roleprocessBI.CanRoleAccessProcess(_roleid,child.IDValue))
						{
							child.Checked = true;
						}
						l_Node.Nodes.Add(child);
					}
				}
				else
				{
					for ( int i = 0; i < dv.Count; i++ )
					{
						DBTreeNode child = new DBTreeNode();
						child.IDValue = dv[i]["processid"].ToString();
						child.Text = dv[i]["processname"].ToString();
						child.ImageIndex = 4;//"playinterlaced.ico";
						child.SelectedImageIndex = 5;//"playinterlaced.ico";;
						l_Node.Nodes.Add(child);
					}
				}

				// Operations become editable only when the selected module is checked, i.e.
				// granted to the role.
				if ( treeModule.SelectedNode.Checked )
				{
					tvProcess.Enabled = true;
				}
			}

			tvProcess.Nodes.Add(l_Node);
			tvProcess.SelectedNode = l_Node;
			tvProcess.ExpandAll();
		}

		/// <summary>
		/// The flag keeps the Checked changes and SelectedID moves below from inserting role-module
		/// rows through treeModule_BeforeCheck.
		/// </summary>
		private void CheckModuleTree()
		{
			_bInitialingModule = true;
			if ( _roleid == null || _roleid.Length == 0 )
			{
				treeModule.Enabled = false;
				treeModule.UncheckAll();
			}
			else
			{
				treeModule.UncheckAll();
				DataView dv = _roleModuleBI.QueryByRoleID(_roleid);
				for ( int i = 0; i < dv.Count; i++ )
				{
					// Each granted module is found by selecting it through SelectedID; the null
					// guard skips rows with no matching node.
					treeModule.SelectedID = dv[i]["moduleid"].ToString();
					if ( treeModule.SelectedNode != null )
					{
						DBTreeNode selNode = (DBTreeNode)treeModule.SelectedNode;
						selNode.Checked = true;
					}
				}
				treeModule.Enabled = true;
				treeModule.SelectedID = "0";
			}
			_bInitialingModule = false;
		}
		#endregion

		#region 界面事件处理函数
		private void PrivilegeMainUI_Load(object sender, System.EventArgs e)
		{
			treeRole.HideSelection = false;
			treeModule.HideSelection = false;
			
			InitializeRoleTree();
			InitializeModuleTree();
		}

		/// <summary>
		/// _roleid must be set before CheckModuleTree reads it, and _moduleid cleared before
		/// ResetProcessTree, which then shows only the empty root.
		/// </summary>
		private void treeRole_AfterSelect(object sender, TreeViewEventArgs e)
		{
			DBTreeNode selNode = (DBTreeNode)e.Node;
			lblRole.Text = "当前角色："+selNode.Text;
			_roleid = selNode.IDValue;
			CheckModuleTree();
			lblModule.Text = "当前模块：";
			_moduleid = null;
			ResetProcessTree();
		}

		/// <summary>
		/// Runs before the box changes, so l_Node.Checked is still the old state: checked means the
		/// user is revoking the module, unchecked means granting it.
		/// </summary>
		private void treeModule_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			if ( !_bInitialingModule )
			{
				// Selecting the node makes it the SelectedNode that treeModule_AfterCheck and
				// ResetProcessTree read.
				treeModule.SelectedNode = e.Node;
				DBTreeNode l_Node = (DBTreeNode)e.Node;

				if ( l_Node.Checked )
				{
					string sinfo = "你真的要删除角色["+treeRole.SelectedNode.Text+"]对模块["+l_Node.Text+"]的所有操作吗？";
					if ( MessageBox.Show( sinfo ,"警告",MessageBoxButtons.YesNo)==DialogResult.Yes)
					{
						
						string where = "roleid='" + Quote(treeRole.SelectedID) +"' and moduleid='" + Quote(l_Node.IDValue) + "'";
						if ( _roleModuleBI.DeleteByCondition(where) )
						{
							tvProcess.Enabled = false;
							tvProcess.UncheckAll();
						}
						else
						{
							// Cancelling keeps the box checked when the delete fails or the user
							// answers No.
							e.Cancel = true;
						}

					}
					else
					{
						e.Cancel = true;
					}
				}
				else
				{
					_roleModuleBI.ROLEID = treeRole.SelectedID;
					_roleModuleBI.MODULEID = l_Node.IDValue;
					if ( !_roleModuleBI.Insert() )
					{
						e.Cancel = true;
					}
					// Setting Parent.Checked raises this handler again for the parent, which
					// inserts its own row, so granting a module also grants every unchecked
					// ancestor in turn.
					if ( l_Node.Parent != null && !l_Node.Parent.Checked )
					{
						l_Node.Parent.Checked = true;
					}
				}
			}
		}

		private void treeModule_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Operation checkboxes are usable only while the selected module is granted.
			tvProcess.Enabled = treeModule.SelectedNode.Checked;
		}

		private void treeModule_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (!_bInitialingModule)
			{
				DBTreeNode selNode = (DBTreeNode)e.Node;
				// The root module only relabels; _moduleid and the operation tree keep their
				// previous state.
				if (selNode.Parent == null)
				{
					lblModule.Text = "当前模块：";
				}
				else
				{
					lblModule.Text = "当前模块："+selNode.Text;
					_moduleid = selNode.IDValue;
					ResetProcessTree();
				}
			}
		}

		/// <summary>
		/// InitializeModuleTree clears _moduleid, so the following ResetProcessTree brings back
		/// only the empty, disabled root.
		/// </summary>
		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			InitializeRoleTree();
			InitializeModuleTree();
			ResetProcessTree();
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();		
		}
		#endregion

		/// <summary>
		/// A node with an id stands for one operation and writes or deletes its role-process row,
		/// cancelling the check on failure; the root toggles its children instead.
		/// </summary>
		private void tvProcess_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			DBTreeNode l_Node = (DBTreeNode)e.Node;
			if ( l_Node.IDValue != null && l_Node.IDValue.Length > 0)
			{
				if ( l_Node.Checked )
				{
					string where = "processid='" + Quote(l_Node.IDValue) +"' and roleid='" + Quote(_roleid) + "'";
					if ( !_roleprocessBI.DeleteByCondition(where) )
					{
						e.Cancel = true;
					}
				}
				else
				{
					_roleprocessBI.PROCESSID = l_Node.IDValue;
					_roleprocessBI.ROLEID = _roleid;
					if ( !_roleprocessBI.Insert() )
					{
						e.Cancel = true;
					}
				}
			}
			else
			{
				// Each child set here re-enters this handler and writes its own row; children
				// already in the target state are skipped. Example: checking the root with A
				// checked and B unchecked sets only B, inserting one row.
				if ( l_Node.Checked )
				{
					for ( int i = 0; i < l_Node.Nodes.Count; i++ )
					{
						if( l_Node.Nodes[i].Checked )
						{
							l_Node.Nodes[i].Checked = false;
						}
					}
				}
				else
				{
					for ( int i = 0; i < l_Node.Nodes.Count; i++ )
					{
						if( !l_Node.Nodes[i].Checked )
						{
							l_Node.Nodes[i].Checked = true;
						}
					}
				}
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if ( tvProcess.SelectedID != null && tvProcess.SelectedID.Length > 0 && MessageBox.Show("是否确认要删除选中的操作?","确认",MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// Deletes the selected operation record itself through _processBI, not only the
				// role's grant, then rebuilds the tree.
				_processBI.IDValue = tvProcess.SelectedID;
				if ( _processBI.Delete() )
				{
					this.ResetProcessTree();
				}
			}
		}

		/// <summary>
		/// Copies the selected role's grants onto the role picked in SelectRoleForm, first module
		/// grants and then operation grants.
		/// </summary>
		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			if ( treeRole.SelectedID != null && treeRole.SelectedID.Length > 0 )
			{
				SelectRoleForm form = new SelectRoleForm();
				if ( form.ShowDialog() == DialogResult.OK && form.RoleID != null )
				{
					DataView dv = _roleModuleBI.QueryByRoleID(treeRole.SelectedID);
					if ( dv != null && dv.Count > 0 )
					{
						for ( int i = 0; i < dv.Count; i++ )
						{
							dv[i]["roleid"] = form.RoleID;
							// The row key is cleared so the copied rows keep none of the source
							// rows' keys.
							dv[i]["rolemoduleid"] = null;
							dv[i].EndEdit();
						}
						// The target's rows are removed before inserting, and the insert runs only
						// if that delete succeeds; when the source has no rows, the target keeps
						// its own.
						if ( _roleModuleBI.DeleteByCondition("roleid='" + Quote(form.RoleID) + "'") )
						{
							_roleModuleBI.InsertRows(dv);
						}
					}

					dv = _roleprocessBI.QueryByCondition("roleid='" + Quote(treeRole.SelectedID) + "'");
					if ( dv != null && dv.Count > 0 )
					{
						for ( int i = 0; i < dv.Count; i++ )
						{
							dv[i]["roleid"] = form.RoleID;
							dv[i]["roleprocessid"] = null;
							dv[i].EndEdit();
						}
						if ( _roleprocessBI.DeleteByCondition("roleid='" + Quote(form.RoleID) + "'") )
						{
							_roleprocessBI.InsertRows(dv);
						}
					}
					MessageBox.Show("权限复制成功！");
				}
			}
		}
	}
}
