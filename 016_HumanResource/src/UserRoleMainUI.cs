/*
 * Runs a window for managing users and roles: a tree of roles on the left filters a read-only grid
 * of users on the right, and a toolbar adds, edits and deletes either kind of record. On load, all
 * users and roles are fetched through the user and role business objects. The password column is
 * removed from the users before they are bound. Tree nodes carry role ids in their Tag, and
 * selecting one stores that id in roleid and filters Userdv through FilterDataView. Each
 * successful change queries the data again and then either rebuilds the tree or rebinds and
 * refilters the grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using etier.business;

namespace HumanResource
{
	/// <summary>
	/// Summary description for UserRoleMainUI.
	/// </summary>
	public class UserRoleMainUI : System.Windows.Forms.Form
	{
		/// <summary>
		/// Panels
		/// </summary>
		private System.Windows.Forms.Panel panel1;

		/// <summary>
		/// controls
		/// </summary>
		private etier.windows.ui.eTierSplitter splitter1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.DataGrid dgList;
		private System.Windows.Forms.TreeView trvRoleUser;
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// dataview
		/// </summary>
		private System.Data.DataView Roledv;
		/// <summary>
		/// Holds the users from userBI, without the password column after the first load. It is
		/// replaced by a fresh query after every change, and its RowFilter narrows it to the
		/// selected role.
		/// </summary>
		private System.Data.DataView Userdv;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ToolBarButton tbtnExit;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbAddrole;
		private System.Windows.Forms.ToolBarButton tbDeleteRole;
		private System.Windows.Forms.ToolBarButton tbAddUers;
		private System.Windows.Forms.ToolBarButton tbDeleteUers;
		private System.Windows.Forms.ToolBarButton tbPrint;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private System.Windows.Forms.ToolBarButton tbbEditRole;
		private System.Windows.Forms.ToolBarButton toolBarButton9;
		private System.Windows.Forms.ToolBarButton tbbEditUser;
		private System.Windows.Forms.ToolBarButton toolBarButton11;
		private System.Windows.Forms.ToolBarButton tbbClearStatus;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		/// <summary>
		/// Backing field for UserRoleMainForm, so that only one live instance of the window is
		/// handed out at a time.
		/// </summary>
		private static UserRoleMainUI userrolemain;

		/// <summary>
		/// This business object serves queries, deletes and status updates alike, so its USERID and
		/// USERSTATUS properties must be set just before each Delete or Update call.
		/// </summary>
		private etier.business.bi.UserBI userBI = etier.business.ABusinessFactory.BusinessFactory.CreateUserBI();
		private etier.business.bi.RoleBI roleBI = etier.business.ABusinessFactory.BusinessFactory.CreateRoleBI();

		//角色编号
		private String roleid = "";
		//用户编号
		private String userid = "";

		/// <summary>
		/// Only userBI's business errors are routed to userBI_FireBusinessError; roleBI has no
		/// subscription here.
		/// </summary>
		public UserRoleMainUI()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();			

			//订阅错误处理事件,必须以通用形式订阅
			userBI.FireBusinessError += new BusinessErrorEventHandler(userBI_FireBusinessError);	
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components!=null)
			{
				components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserRoleMainUI));
			this.panel1 = new System.Windows.Forms.Panel();
			this.trvRoleUser = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new etier.windows.ui.eTierSplitter(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.dgList = new System.Windows.Forms.DataGrid();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbAddrole = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.tbbEditRole = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.tbDeleteRole = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbAddUers = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbbEditUser = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
			this.tbDeleteUers = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.tbPrint = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.tbtnExit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
			this.tbbClearStatus = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgList)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.trvRoleUser);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.ImeMode = System.Windows.Forms.ImeMode.On;
			this.panel1.Location = new System.Drawing.Point(0, 28);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(184, 547);
			this.panel1.TabIndex = 1;
			// 
			// trvRoleUser
			// 
			this.trvRoleUser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trvRoleUser.HideSelection = false;
			this.trvRoleUser.ImageIndex = -1;
			this.trvRoleUser.Location = new System.Drawing.Point(0, 0);
			this.trvRoleUser.Name = "trvRoleUser";
			this.trvRoleUser.SelectedImageIndex = -1;
			this.trvRoleUser.Size = new System.Drawing.Size(184, 547);
			this.trvRoleUser.TabIndex = 5;
			this.trvRoleUser.DoubleClick += new System.EventHandler(this.trvRoleUser_DoubleClick);
			this.trvRoleUser.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvRoleUser_AfterSelect);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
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
			this.panel2.Controls.Add(this.dgList);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(196, 28);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(598, 547);
			this.panel2.TabIndex = 4;
			// 
			// dgList
			// 
			this.dgList.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dgList.BackColor = System.Drawing.Color.GhostWhite;
			this.dgList.BackgroundColor = System.Drawing.Color.Lavender;
			this.dgList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dgList.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dgList.CaptionForeColor = System.Drawing.Color.White;
			this.dgList.DataMember = "";
			this.dgList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgList.FlatMode = true;
			this.dgList.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgList.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dgList.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dgList.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dgList.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dgList.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgList.LinkColor = System.Drawing.Color.Teal;
			this.dgList.Location = new System.Drawing.Point(0, 0);
			this.dgList.Name = "dgList";
			this.dgList.ReadOnly = true;
			this.dgList.Size = new System.Drawing.Size(596, 545);
			this.dgList.TabIndex = 12;
			this.dgList.DoubleClick += new System.EventHandler(this.dgList_DoubleClick);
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
																						this.toolBarButton1,
																						this.tbAddrole,
																						this.toolBarButton3,
																						this.tbbEditRole,
																						this.toolBarButton8,
																						this.tbDeleteRole,
																						this.toolBarButton2,
																						this.tbAddUers,
																						this.toolBarButton4,
																						this.tbbEditUser,
																						this.toolBarButton11,
																						this.tbbClearStatus,
																						this.toolBarButton10,
																						this.tbDeleteUers,
																						this.toolBarButton5,
																						this.tbPrint,
																						this.toolBarButton7,
																						this.tbtnExit,
																						this.toolBarButton9});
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
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbAddrole
			// 
			this.tbAddrole.ImageIndex = 0;
			this.tbAddrole.Tag = "新增角色";
			this.tbAddrole.Text = "新增角色";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbEditRole
			// 
			this.tbbEditRole.ImageIndex = 1;
			this.tbbEditRole.Tag = "编辑角色";
			this.tbbEditRole.Text = "编辑角色";
			// 
			// toolBarButton8
			// 
			this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbDeleteRole
			// 
			this.tbDeleteRole.ImageIndex = 2;
			this.tbDeleteRole.Tag = "删除角色";
			this.tbDeleteRole.Text = "删除角色";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbAddUers
			// 
			this.tbAddUers.ImageIndex = 0;
			this.tbAddUers.Tag = "添加用户";
			this.tbAddUers.Text = "添加用户";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbEditUser
			// 
			this.tbbEditUser.ImageIndex = 1;
			this.tbbEditUser.Tag = "编辑用户";
			this.tbbEditUser.Text = "编辑用户";
			// 
			// toolBarButton11
			// 
			this.toolBarButton11.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbDeleteUers
			// 
			this.tbDeleteUers.ImageIndex = 2;
			this.tbDeleteUers.Tag = "删除用户";
			this.tbDeleteUers.Text = "删除用户";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbPrint
			// 
			this.tbPrint.ImageIndex = 6;
			this.tbPrint.Tag = "打印栅格";
			this.tbPrint.Text = "打印栅格";
			this.tbPrint.Visible = false;
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButton7.Visible = false;
			// 
			// tbtnExit
			// 
			this.tbtnExit.ImageIndex = 4;
			this.tbtnExit.Tag = "Exit";
			this.tbtnExit.Text = "退出";
			// 
			// toolBarButton9
			// 
			this.toolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbClearStatus
			// 
			this.tbbClearStatus.ImageIndex = 1;
			this.tbbClearStatus.Tag = "清除登录";
			this.tbbClearStatus.Text = "清除登录";
			// 
			// toolBarButton10
			// 
			this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// UserRoleMainUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(794, 575);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "UserRoleMainUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "用户与角色";
			this.Load += new System.EventHandler(this.UserMainUI_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgList)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 定义菜单的启动方式
		/// </summary>
		public static UserRoleMainUI UserRoleMainForm
		{
			// A new form is created when none exists yet or when the previous one was closed and
			// disposed. A minimized form is restored first, and the same instance is activated and
			// returned.
			get
			{
				if (userrolemain == null || userrolemain.IsDisposed)
				{
					userrolemain = new UserRoleMainUI();
				}
				if(userrolemain.WindowState == System.Windows.Forms.FormWindowState.Minimized)
				{
					userrolemain.WindowState = System.Windows.Forms.FormWindowState.Normal;
				}

				userrolemain.Activate();

				return userrolemain;
			}
		}

		#region 属性
		/// <summary>
		/// Write-only switch. Setting it to true hides the toolbar, and both double-click handlers
		/// return early while the toolbar is hidden, so editing is blocked as well.
		/// </summary>
		public bool AccessReadOnly
		{
			set
			{
				this.toolBar1.Visible = !value;
			}
		}
		#endregion

		#region 绑定细节
		/// <summary>
		/// Userdv must already be assigned, because the style's MappingName is taken from its table
		/// name; if the name did not match, the grid would ignore the style. The roleid and userid
		/// columns get width 0, so they stay bound but are not seen.
		/// </summary>
		private void BindingDgDeils()
		{
			dgList.CaptionText = "用户列表";

			dgList.TableStyles.Clear();
			DataGridTableStyle tsItemPrice	= new DataGridTableStyle();

			tsItemPrice.MappingName = this.Userdv.Table.TableName;
			tsItemPrice.AlternatingBackColor = Color.Lavender;
			tsItemPrice.BackColor = Color.WhiteSmoke;
			tsItemPrice.ForeColor = Color.MidnightBlue;
			tsItemPrice.GridLineColor = Color.Gainsboro;
			tsItemPrice.HeaderBackColor =Color.MidnightBlue;
			tsItemPrice.HeaderForeColor =Color.WhiteSmoke;
			tsItemPrice.SelectionBackColor = Color.CadetBlue;
			tsItemPrice.SelectionForeColor = Color.WhiteSmoke;

			DataGridTextBoxColumn colEmployeeId = new DataGridTextBoxColumn();
			colEmployeeId.MappingName = "username";
			colEmployeeId.HeaderText = "用户名";
			colEmployeeId.Width = 100;
			colEmployeeId.NullText = "";

			DataGridTextBoxColumn colunitId = new DataGridTextBoxColumn();
			colunitId.MappingName = "roleid";
			colunitId.HeaderText = "角色编号";
			colunitId.Width = 0;
			colunitId.NullText = "";

			DataGridTextBoxColumn cbInvestUnit = new DataGridTextBoxColumn();
			cbInvestUnit.MappingName = "userstatus";
			cbInvestUnit.HeaderText = "当前状态";
			cbInvestUnit.Width = 100;
			cbInvestUnit.NullText = "";

			DataGridTextBoxColumn colRequireheadcount = new DataGridTextBoxColumn();
			colRequireheadcount.MappingName = "description";
			colRequireheadcount.HeaderText = "备注";
			colRequireheadcount.Width = 200;
			colRequireheadcount.NullText = "";

			DataGridTextBoxColumn colRminicipalplanning = new DataGridTextBoxColumn();
			colRminicipalplanning.MappingName = "userid";
			colRminicipalplanning.HeaderText = "用户编号";
			colRminicipalplanning.Width = 0;
			colRminicipalplanning.NullText = "";

			tsItemPrice.GridColumnStyles.AddRange(new DataGridColumnStyle[]
				{
					colEmployeeId,
					colunitId,
					cbInvestUnit,
					colRequireheadcount, 
					colRminicipalplanning,
				});

			this.dgList.TableStyles.Add(tsItemPrice);
		}

		private void dgList_rowDoubleClick(int rowId)
		{
			userid = this.dgList[this.dgList.CurrentCell.RowNumber,0].ToString();
			UserInfo();
		}
		#endregion

		/// <summary>
		/// 载入事件
		/// </summary>
		private void UserMainUI_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Userdv is assigned before the tree is built because LoadtrvRoleUser selects the
				// root node, and that selection runs FilterDataView on Userdv. The password column
				// is dropped before any binding, so it never reaches the grid.
				this.Userdv = this.userBI.QueryByCondition(null);
				this.Roledv = this.roleBI.QueryByCondition(null);

				//删除密码列
				this.Userdv.Table.Columns.Remove("password");

				LoadtrvRoleUser();

				// Clears any filter left by the root selection, so the grid starts with every user
				// shown.
				this.Userdv.RowFilter = "";
				this.dgList.DataSource = Userdv;

				this.BindingDgDeils();
			}
			catch(Exception ex)
			{
				// Any failure during loading is reported in a message box, and the form stays open
				// with whatever was bound so far.
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// 载入角色和用户树
		/// </summary>
		private void LoadtrvRoleUser()
		{
			// 先让列表结束编辑（Mono 的 DataGrid 在行被过滤掉后离开时会越界）
			this.trvRoleUser.Focus();
			// The root is told apart from role nodes by having no Parent, not by its Tag of "0".
			// Child i is added in Roledv's order, so Nodes[i] matches Roledv[i], and its Tag holds
			// that row's roleid. This method does not clear existing nodes, so every caller clears
			// the tree first; otherwise a second root would be appended.
			this.trvRoleUser.Nodes.Add("所有角色");
			this.trvRoleUser.ImageList =this.imageList1;
			this.trvRoleUser.Nodes[0].Tag ="0";
			this.trvRoleUser.Nodes[0].ImageIndex =0;
			this.trvRoleUser.Nodes[0].SelectedImageIndex =0;
			for(int i=0; i<this.Roledv.Count; i++)
			{
				this.trvRoleUser.Nodes[0].Nodes.Add(this.Roledv[i]["rolename"].ToString());
				this.trvRoleUser.Nodes[0].Nodes[i].Tag = this.Roledv[i]["roleid"].ToString();

				this.trvRoleUser.Nodes[0].Nodes[i].ImageIndex = 1;
				this.trvRoleUser.Nodes[0].Nodes[i].SelectedImageIndex = 2;
			}
			this.trvRoleUser.ExpandAll();

			//设置默认选择为第一个
			trvRoleUser.SelectedNode = trvRoleUser.Nodes[0];
		}

		/// <summary>
		/// 角色选择事件
		/// </summary>
		private void trvRoleUser_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				// Every selection change, including the one made inside LoadtrvRoleUser, refilters
				// the grid and updates roleid.
				this.FilterDataView();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// 修改角色信息
		/// </summary>
		private void RoleInfo()
		{
			// When the root is selected, roleid is empty and the dialog receives the same empty id
			// that adding a role uses. After a change, the tree is rebuilt, which moves the
			// selection back to the root and shows all users.
			RoleModifyForm roleform = new RoleModifyForm();
						
			roleform.roleId = this.roleid;

			roleform.ShowDialog();

			if(roleform.isChanged)
			{
				this.Roledv = this.roleBI.QueryByCondition(null);
				this.trvRoleUser.Nodes.Clear();
				LoadtrvRoleUser();
			}
		}

		/// <summary>
		/// 修改用户信息
		/// </summary>
		private void UserInfo()
		{
			// Passes the current userid and roleid to the dialog. After an update, the users are
			// queried again and refiltered to whichever tree node is still selected.
			UserModifyForm userform = new UserModifyForm();

			userform.IDValue = this.userid;
			userform.RoleiID = this.roleid;
			userform.ShowDialog();
			
			if(userform.IsUpdated)
			{
				this.Userdv = this.userBI.QueryByCondition(null);
				this.dgList.DataSource = Userdv;
				this.FilterDataView();
			}
		}

		/// <summary>
		/// 鼠标点击树视图事件
		/// </summary>
		private void trvRoleUser_DoubleClick(object sender, System.EventArgs e)
		{
			// A hidden toolbar means read-only access, so tree editing is blocked too.
			if(!this.toolBar1.Visible)
				return;

			RoleInfo();
		}			

		#region 按钮
		/// <summary>
		/// 添加用户
		/// </summary>
		private void butUserAdd_Click(object sender, System.EventArgs e)
		{
			// An empty IDValue opens the dialog for a new user, with the currently selected role
			// passed in as its role.
			UserModifyForm userform = new UserModifyForm();

			userform.IDValue = "";
			userform.RoleiID = this.roleid;
			userform.ShowDialog();

			if(userform.IsUpdated)
			{
				this.Userdv = this.userBI.QueryByCondition(null);
				this.dgList.DataSource = Userdv;
				this.FilterDataView();
			}
		}

		/// <summary>
		/// 添加角色
		/// </summary>
		private void butRoleAdd_Click(object sender, System.EventArgs e)
		{
			// Same steps as the 新增角色 toolbar case: open the dialog with an empty id, then rebuild
			// the tree if anything changed.
			RoleModifyForm roleform = new RoleModifyForm();

			roleform.roleId = "";
			roleform.ShowDialog();

			if(roleform.isChanged)
			{
				this.Roledv = this.roleBI.QueryByCondition(null);
				this.trvRoleUser.Nodes.Clear();
				LoadtrvRoleUser();
			}
		}

		/// <summary>
		/// 删除事件
		/// </summary>
		private void butDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The user is taken from the BindingContext position, not from a clicked cell.
				// Table.Select searches the whole table regardless of RowFilter and uses the first
				// match. A username equal to "admin" (exact, case-sensitive) is refused before any
				// confirmation is asked.
				if(this.Userdv.Count==0)
					return;

				//获取编号
				String userid = Userdv[this.BindingContext[Userdv].Position]["userid"].ToString();
				this.userBI.USERID = userid;
				String filter = "userid='" + userid + "'";
				DataRow row = Userdv.Table.Select(filter)[0];

				if(row["username"].Equals("admin"))
				{
					MessageBox.Show("此为系统内置用户不能删除！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}

				DialogResult result;
				result = MessageBox.Show("确定要删除用户【"+ row["username"].ToString() +"】?","删除记录",MessageBoxButtons.YesNo,MessageBoxIcon.Question);

				if(result == DialogResult.Yes)
				{
					if(this.userBI.Delete())
					{
						Userdv = userBI.QueryByCondition(null);
						this.dgList.DataSource = Userdv;
						FilterDataView();
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// 数据过滤
		/// </summary>
		private void FilterDataView()
		{
			try
			{					
				// Example: selecting a role node whose Tag is "3" sets roleid to "3" and the
				// filter to roleid='3'. Selecting the root clears roleid and uses an empty filter,
				// which shows every user. If no node is selected, roleid keeps its old value while
				// the filter is empty. Focusing the tree first takes focus out of the grid before
				// its list changes.
				string cond = string.Empty; 
				this.trvRoleUser.Focus();
				System.Windows.Forms.TreeNode node = this.trvRoleUser.SelectedNode;
				if(node!=null)
				{
					if(node.Parent != null) //如果不是根节点
					{
						this.roleid = node.Tag.ToString();
						cond = "roleid='"+node.Tag.ToString()+"'";
					}
					else //是根节点
					{
						this.roleid = string.Empty;
					}
				}
				// Mono's DataGrid does not follow a list that fills again after it was empty (a role
				// without users): it keeps no rows for it and no longer moves with the clicks. The grid
				// lets go of such a list while it is filtered, and takes it up again from its first row.
				if(this.Userdv.Count==0)
					this.dgList.DataSource=null;
				this.Userdv.RowFilter=cond;
				// The list only shows users: with no new row, Mono's DataGrid does not edit a row
				// an empty list lacks when it is clicked.
				this.Userdv.AllowNew=false;
				// Moves the current row to the first row of the new filter. Edit, delete and
				// clear-login act on this position, so they target that row until the user picks
				// another.
				this.BindingContext[this.Userdv].Position=0;
				this.dgList.DataSource=this.Userdv;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message,"错误",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
		#endregion

		#region 模块
		/// <summary>
		/// 模块功能名
		/// </summary>
		public string ModuleName
		{
			get
			{
				return "用户角色管理";
			}
		}		
		#endregion

		#region 错误处理
		/// <summary>
		/// Shows the business layer's error text, with its operation info as the caption.
		/// </summary>
		private void userBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
		#endregion

		private void btnQuery_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Also called by the 编辑用户 button with null arguments, which this handler never reads. The
		/// user is taken from the current binding position, so a double-click on an empty area
		/// still edits the current row.
		/// </summary>
		private void dgList_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				if(!this.toolBar1.Visible)
					return;

				if(this.Userdv.Count > 0)
				{
					userid = this.Userdv[this.BindingContext[Userdv].Position]["userid"].ToString();
					UserInfo();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// roleid is the value FilterDataView stored for the selected node. The count uses the
		/// whole table, ignoring the grid filter. Example: a role with 2 users reports 2 and is not
		/// deleted. The result of Delete is not checked before the tree is rebuilt.
		/// </summary>
		private void btnDelRole_Click(object sender, System.EventArgs e)
		{
			try
			{
				//判断节点
				System.Windows.Forms.TreeNode node = this.trvRoleUser.SelectedNode;
				if(node==null || node.Parent == null) //是根节点
				{
					MessageBox.Show("请选择您要删除的角色!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				int itemcount = this.Userdv.Table.Select("roleid='"+roleid+"'").Length;

				if(itemcount > 0)
				{
					MessageBox.Show("角色【"+this.trvRoleUser.SelectedNode.Text+"】下有" + itemcount +"个用户不能删除,请确认!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}
				DialogResult result;
				result = MessageBox.Show("确定要删除角色【"+ node.Text +"】?","删除记录",MessageBoxButtons.YesNo,MessageBoxIcon.Question);

				if(result == DialogResult.Yes)
				{
					this.roleBI.ROLEID = roleid;
					this.roleBI.Delete();
					this.Roledv = this.roleBI.QueryByCondition(null);
					this.trvRoleUser.Nodes.Clear();
					this.LoadtrvRoleUser();	
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Dispatches on each button's Tag, which equals its Text except for Exit. A return inside
		/// a case leaves the whole handler. Separator buttons have no Tag.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				switch(e.Button.Tag.ToString())
				{
					case "新增角色":
					{
						RoleModifyForm roleform = new RoleModifyForm();

						roleform.roleId = "";
						roleform.ShowDialog();

						if(roleform.isChanged)
						{
							this.Roledv = this.roleBI.QueryByCondition(null);
							this.trvRoleUser.Nodes.Clear();
							LoadtrvRoleUser();
						}
					}
						break;
					case "删除角色":
					{
						//判断节点
						System.Windows.Forms.TreeNode node = this.trvRoleUser.SelectedNode;
						if(node==null || node.Parent == null) //是根节点
						{
							MessageBox.Show("请选择您要删除的角色!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
							return;
						}
						// Same check as btnDelRole_Click: any user in the unfiltered table still
						// holding this role blocks the delete.
						int r= this.Userdv.Table.Select("roleid='"+roleid+"'").Length;

						if(r> 0)
						{
							MessageBox.Show("角色【"+this.trvRoleUser.SelectedNode.Text+"】下有" + r +"个用户不能删除,请确认!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
							return;
						}
						DialogResult result;
						result = MessageBox.Show("确定要删除角色【"+ node.Text +"】?","删除记录",MessageBoxButtons.YesNo,MessageBoxIcon.Question);

						if(result == DialogResult.Yes)
						{
							this.roleBI.ROLEID = roleid;
							this.roleBI.Delete();
							this.Roledv = this.roleBI.QueryByCondition(null);
							this.trvRoleUser.Nodes.Clear();
							this.LoadtrvRoleUser();	
						}
					}
						break;
					case "添加用户":
					{
						UserModifyForm userform = new UserModifyForm();

						userform.IDValue = "";
						userform.RoleiID = this.roleid;
						userform.ShowDialog();

						if(userform.IsUpdated)
						{
							this.Userdv = this.userBI.QueryByCondition(null);
							this.dgList.DataSource = Userdv;
							this.FilterDataView();
						}
					}
						break;
					case "删除用户":
					{
						if(this.Userdv.Count==0)
							return;

						//获取编号
						String userid = Userdv[this.BindingContext[Userdv].Position]["userid"].ToString();
						this.userBI.USERID = userid;
						String filter = "userid='" + userid + "'";
						DataRow row = Userdv.Table.Select(filter)[0];

						if(row["username"].Equals("admin"))
						{
							MessageBox.Show("此为系统内置用户不能删除！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
							return;
						}

						DialogResult result;
						result = MessageBox.Show("确定要删除用户【"+ row["username"].ToString() +"】?","删除记录",MessageBoxButtons.YesNo,MessageBoxIcon.Question);

						if(result == DialogResult.Yes)
						{
							if(this.userBI.Delete())
							{
								Userdv = userBI.QueryByCondition(null);
								this.dgList.DataSource = Userdv;
								FilterDataView();
							}
						}

					}
						break;
					case "编辑用户":
						// The toolbar is visible whenever its buttons can be clicked, so the
						// visibility check inside the handler passes.
						this.dgList_DoubleClick(null,null);
						break;
					case "编辑角色":
						// With the root selected, roleid is empty, so this opens the role dialog
						// with the same empty id that adding a role uses.
						this.RoleInfo();
						break;
					case "清除登录":
					{
						if(this.Userdv.Count==0)
							return;

						//获取编号
						String userid = Userdv[this.BindingContext[Userdv].Position]["userid"].ToString();
						this.userBI.USERID = userid;
						// Clears the current user's status by writing an empty USERSTATUS. The
						// grid is refreshed only when Update reports success.
						this.userBI.USERSTATUS = "";
						if(this.userBI.Update())
						{
							Userdv = userBI.QueryByCondition(null);
							this.dgList.DataSource = Userdv;
							this.FilterDataView();
						}
					}
						break;
					case "Exit":
						this.Close();
						break;
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
	}
}
