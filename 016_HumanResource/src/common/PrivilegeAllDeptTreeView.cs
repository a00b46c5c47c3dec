/*
 * Department tree whose check boxes are limited by the login user's department privileges, with an
 * extra branch that lists deleted departments. Setting ModuleName loads every department as
 * DataSource, caches the user's permitted departments and appends the deleted-department branch.
 * Check attempts pass through BeforeCheck, which cancels a check on any node CanAccessNode refuses
 * and raises FireAccessFailed so a tooltip appears. AfterCheck copies a parent's new state to its
 * subtree. IsInitializing turns off the cascade, the access checks and the tooltip while the tree
 * is filled.
 */
namespace HumanResource.common
{
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using etier.util.system;
	using etier.windows.ui;
	using humanresource.business;
	using humanresource.business.bi;
	using etier.business.bi;
	using static humanresource.business.ABusinessFactory;
    using static etier.business.ABusinessFactory; 

	public class PrivilegeAllDeptTreeView : etier.windows.ui.eTierDeptTreeView
	{
		private System.Windows.Forms.ImageList ilDept;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;

		// 没有指定用户，默认为当前登录的用户(AppGlobalParams.loginBI.Userid)
		private string _userid;
		private string _modulename;
		/// <summary>
		/// _moduleid and _roleid are only stored and returned by their properties; nothing in this
		/// class reads them.
		/// </summary>
		private string _moduleid;
		private string _roleid;

		public event AccessFailedEventHandler FireAccessFailed;


		private bool _bInitializing = false;
		/// <summary>
		/// Holds the rows QueryDeptByUserID returned for _userid. It stays null until ModuleName or
		/// UserID is set, and until then CanAccessNode goes straight to CanAccessByUserid.
		/// </summary>
		private DataView _privilegedeptdv = null;
		PrivilegeBI _privilegebi = humanresource.business.ABusinessFactory.BusinessFactory.CreatePrivilegeBI();
		DepartmentBI _deptbi = etier.business.ABusinessFactory.BusinessFactory.CreateDepartmentBI();
		ToolTip _tooltip = new ToolTip();

		/// <summary>
		/// Only this constructor attaches the check and access-failure handlers; the parameterless
		/// one attaches none.
		/// </summary>
		public PrivilegeAllDeptTreeView(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			this.ImageList = ilDept;
			this.AfterCheck+=new TreeViewEventHandler(PrivilegeAllDeptTreeView_AfterCheck);
			this.BeforeCheck+=new TreeViewCancelEventHandler(PrivilegeAllDeptTreeView_BeforeCheck);
			// BeforeCheck raises FireAccessFailed without a null check, and this subscription
			// keeps the event non-null.
			this.FireAccessFailed +=new AccessFailedEventHandler(PrivilegeAllDeptTreeView_FireAccessFailed);
		}

		public PrivilegeAllDeptTreeView()
		{
			InitializeComponent();
			this.ImageList = ilDept;
		}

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

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrivilegeAllDeptTreeView));
			this.ilDept = new System.Windows.Forms.ImageList(this.components);
			// 
			// ilDept
			// 
			this.ilDept.ImageSize = new System.Drawing.Size(16, 16);
			this.ilDept.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilDept.ImageStream")));
			this.ilDept.TransparentColor = System.Drawing.Color.Transparent;

		}
		#endregion

		public bool IsInitializing{
			set{_bInitializing = value;}
			get{return this._bInitializing;}
		}

		public string ModuleID
		{
			get{return this._moduleid;}
			set{
				this._moduleid = value;
			}
		}

		/// <summary>
		/// The assigned value is only stored. Setting it reloads every department, switches to the
		/// logged-in user, caches that user's departments and then appends a root node for deleted
		/// departments.
		/// </summary>
		public string ModuleName
		{
			get{return this._modulename;}
			set{

				this.DataSource = this._deptbi.QueryByCondition(null);
				this._modulename = value;
				
				this._userid = AppGlobalParams.loginBI.Userid;
				
				this._privilegedeptdv = _privilegebi.QueryDeptByUserID(_userid);

				//加上已删除的部门
				DBTreeNode deletenode = new DBTreeNode();
				deletenode.Text = "[所有已删除的部门]";
				this.Nodes.Add(deletenode);
				DataView d = etier.business.ABusinessFactory.BusinessFactory.CreateParentDeptsBI().QueryDeletedDepts();
				// Each deleted-department row is placed by walking PARENT1NAME to PARENT6NAME. A
				// non-empty name moves down to the child with that text, creating the child if it
				// is absent, and the first empty name ends the walk.
				for(int i=0; i<d.Count; i++)
				{
					DBTreeNode currentnode = deletenode;
					for(int j=1; j<=6; j++)
					{
						string name = d[i]["PARENT" + j + "NAME"].ToString();
						if(name.Length>0)
						{
                            int k,
								count = currentnode.Nodes.Count;
							for(k=0; k<count; k++)
							{
								if(name == currentnode.Nodes[k].Text)
								{
									currentnode = (DBTreeNode)currentnode.Nodes[k];
									break;
								}
							}
							if(k>=count) // not found
							{
								DBTreeNode newnode = new DBTreeNode();
								newnode.Text = name;
								newnode.ImageIndex = 1;
								currentnode.Nodes.Add(newnode);
								currentnode = newnode;
							}
						}
						else
						{
							// A row with no parent names is skipped. Otherwise the deepest node
							// reached takes the deptid, or, if it already has one, a sibling named
							// text(deptid) is added. For example, rows A/B with deptid 7 and then
							// A/B with deptid 9 leave B holding 7, with a sibling B(9) under A. A
							// row with all six names filled gets no id.
							if(j==1)
								break;
							if(currentnode.IDValue==null || currentnode.IDValue.Length == 0)
							{
								currentnode.IDValue = d[i]["deptid"].ToString();
								break;
							}
							if(currentnode.Parent == null)
							{
								break;
							}
							DBTreeNode newnode = new DBTreeNode();
							newnode.Text = currentnode.Text + "(" + d[i]["deptid"].ToString() + ")";
							newnode.IDValue = d[i]["deptid"].ToString();
							newnode.ImageIndex = 1;
							currentnode.Parent.Nodes.Add(newnode);
							break;
						}
					}
				}
			}
		}

		public string RoleID
		{
			get{return this._roleid;}
			set{this._roleid = value;}
		}

		public string UserID
		{
			get{return this._userid;}
			set{
				// An empty or null value falls back to the logged-in user. Each set reloads the
				// privilege cache but leaves DataSource as it is.
				if(value == null || value.Length == 0)
					value = AppGlobalParams.loginBI.Userid;
				this._userid = value;
				_privilegedeptdv = _privilegebi.QueryDeptByUserID(_userid);
			}
		}
		
		/// <summary>
		/// Nodes without an IDValue, such as the name-only nodes of the deleted branch, are always
		/// allowed. When the cached view has rows, a department missing from it is refused. A
		/// listed department, or any department when the view is null or empty, is still passed to
		/// CanAccessByUserid.
		/// </summary>
		public override bool CanAccessNode(TreeNode tn)
		{
            DBTreeNode node = (DBTreeNode)tn;
			if(node.IDValue == null || node.IDValue.Length == 0)
				return true;
			if(_privilegedeptdv !=null && _privilegedeptdv.Count > 0)
                if(_privilegedeptdv.Table.Select("deptid='" + node.IDValue + "'").Length == 0)
					return false;
			return _privilegebi.CanAccessByUserid(_userid, node.IDValue);
		}

		private void PrivilegeAllDeptTreeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if(!_bInitializing && e.Node.Nodes.Count>0 && !this.SingleChecked)
			{
				// The cascade runs only for nodes that have children, outside initialization and
				// outside single-check mode. IsChecking is raised so that child checks refused by
				// BeforeCheck are cancelled without a tooltip. It is then restored to its earlier
				// value rather than set to false, which keeps the flag of an outer cascade intact.
				bool bChecking = IsChecking;
				IsChecking = true;
				if(e.Node.Checked)
					((DBTreeNode)e.Node).CheckAll();
				else
					((DBTreeNode)e.Node).UncheckAll();
				IsChecking = bChecking;
			}
		}

		private void PrivilegeAllDeptTreeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			if(!_bInitializing && !this.CanAccessNode(e.Node))
			{
				e.Cancel = true;
				if(!IsChecking)
					this.FireAccessFailed(this, (DBTreeNode)e.Node);
			}
		}

		private void PrivilegeAllDeptTreeView_FireAccessFailed(object sender, DBTreeNode node)
		{
			if(!_bInitializing)
				_tooltip.SetToolTip(this, "对不起，你无权访问部门：" + node.Text + "!");
		}

	}
}
