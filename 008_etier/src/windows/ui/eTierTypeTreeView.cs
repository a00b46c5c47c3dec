/*
 * Shows a tree of type rows, linked by "typeid" and "parenttypeid" under the root id "-1", on top
 * of eTierDBTreeView. Setting KindName loads the rows of one kind and adds a root row named after
 * the kind. The user checks nodes by double-clicking or through the check-all and uncheck-all
 * menu. Unless SingleChecked is set, checking a parent does the same to its children. QueryString
 * then joins every checked node into one OR filter on either the id or the name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using static etier.business.ABusinessFactory;
using etier.business.bi;

namespace etier.windows.ui
{
	public class eTierTypeTreeView : eTierDBTreeView
	{
		#region 字段。
		private string _queryField = null;
		private bool _bQueryByID = true;
		private eTierXPMenu checkAllItem;
		private eTierXPMenu uncheckAllItem;
		private System.Windows.Forms.ContextMenu cmSelectAll;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList ilType;
		private string _kindname = null;
		/// <summary>
		/// Created once per tree; KindName uses it to load rows.
		/// </summary>
		private TypeBI _typebi = BusinessFactory.CreateTypeBI();
		#endregion

		#region 构造函数。
		/// <summary>
		/// 构造函数。
		/// </summary>
		public eTierTypeTreeView():base()
		{
			InitializeComponent();

			this.ImageList = ilType;
			this.SelectedImageIndex = 2;
			MouseDown += new MouseEventHandler(DeptTreeView_MouseDown);
			AfterCheck += new TreeViewEventHandler(eTierTypeTreeView_AfterCheck);
		}	
		#endregion

		#region 消息处理。
		/// <summary>
		/// 查询用的字段，
		/// 若为辅助数控系统按专业类型查该字段值为专业类型，
		/// 若为数控系统按设备类型查该字段值为设备类型
		/// </summary>
		public string QueryField
		{
			get{return _queryField;}
			set{_queryField = value;}
		}

		/// <summary>
		/// 是否按照ID查询
		/// </summary>
		public bool IsQueryByID
		{
			get{return _bQueryByID;}
			set{_bQueryByID = value;}
		}

		/// <summary>
		/// 指定树的种类（等同于树的根节点名称），设置类别时会根据种类名称自动查询类别数据，数据会覆盖DataSource属性；
		/// value为null不起作用，
		/// value值为否则以value值生成根节点，根节点nodeID为-1
		/// </summary>
		public string KindName
		{
			get{return _kindname;}
			set
			{
				_kindname = value;
				if(value != null)
				{
					// The returned view becomes the DataSource, with the extra root row added to
					// it.
					DataView dv = _typebi.QueryByKindName(_kindname);
					DataRowView newRow = dv.AddNew();
					newRow["typename"] = _kindname;
					// "-1" equals the RootID set in InitializeComponent, so this row serves as the
					// tree's root.
					newRow["typeid"] = "-1";
					// Commits the pending new row into the view before it is bound.
					newRow.EndEdit();
					this.DataSource = dv;
				}
			}
		}
		#endregion

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(eTierTypeTreeView));
			this.checkAllItem = new eTierXPMenu();
			this.uncheckAllItem = new eTierXPMenu();
			this.cmSelectAll = new System.Windows.Forms.ContextMenu();
			this.ilType = new System.Windows.Forms.ImageList(this.components);
			// 
			// checkAllItem
			// 
			this.checkAllItem.Index = 0;
			this.checkAllItem.MenuItemIcon = null;
			this.checkAllItem.OwnerDraw = true;
			this.checkAllItem.Text = "全部选中";
			this.checkAllItem.Click += new System.EventHandler(this.checkAllItem_Click);
			// 
			// uncheckAllItem
			// 
			this.uncheckAllItem.Index = 1;
			this.uncheckAllItem.MenuItemIcon = null;
			this.uncheckAllItem.OwnerDraw = true;
			this.uncheckAllItem.Text = "全部不选";
			this.uncheckAllItem.Click += new System.EventHandler(this.uncheckAllItem_Click);
			// 
			// cmSelectAll
			// 
			this.cmSelectAll.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.checkAllItem,
																						 this.uncheckAllItem});
			// 
			// ilType
			// 
			this.ilType.ImageSize = new System.Drawing.Size(16, 16);
			this.ilType.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilType.ImageStream")));
			this.ilType.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// eTierTypeTreeView
			// 
			this.ContextMenu = this.cmSelectAll;
			base.IDFieldName = "typeid";
			base.ParentFieldName = "parenttypeid";
			base.RootID = "-1";
			base.TextFieldName = "typename";

		}

		/// <summary>
		/// 当前选择的对应的查询字符串
		/// </summary>
		public string QueryString
		{
			get
			{
				// An empty field name defaults to IDFieldName or TextFieldName and is stored, so
				// GetQueryString and later reads use that name.
				if(_queryField == null || _queryField.Length == 0)
				{
					if(_bQueryByID)
					{
						_queryField = IDFieldName;
					}
					else
					{
						_queryField = TextFieldName;
					}
				}

				string strQueryString = "";
				for(int i = 0; i < Nodes.Count; i++)
				{
					DBTreeNode dbTreeNode = (DBTreeNode)Nodes[i];
					string r = GetQueryString(dbTreeNode);
					if(r.Length != 0)
					{
						if(strQueryString.Length != 0)
						{
							strQueryString += " OR ";
						}
						strQueryString += r;
					}
				}
				// With no node checked, "1=1" matches every row; for example, ids 3 and 7 checked
				// by id give "(typeid='3' OR typeid='7')".
				if(strQueryString.Length == 0)
				{
					strQueryString = "1=1";
				}
				strQueryString = "(" + strQueryString + ")";
				return strQueryString;
			}
		}

		private static string EscapeQuote(string value)
		{
			// Doubles single quotes so a value cannot end the quoted literal; null is returned as
			// null.
			return value == null ? value : value.Replace("'", "''");
		}

		private string GetQueryString(DBTreeNode dbTreeNode)
		{
			string strQueryString = "";
			if(dbTreeNode == null)
			{
				return strQueryString;
			}
			
			// A checked parent adds its own term, and the recursion below still adds each checked
			// child, so a fully checked branch gives one term per node.
			if(dbTreeNode.Checked)
			{
				if(_bQueryByID)
				{
					strQueryString = strQueryString + _queryField + "='" + EscapeQuote(dbTreeNode.IDValue) + "'";
				}
				else
				{
					strQueryString = strQueryString + _queryField + "='" + EscapeQuote(dbTreeNode.Text) + "'";
				}
			}

			// 如果没有子节点返回自身查询条件
			if(dbTreeNode.Nodes == null || dbTreeNode.Nodes.Count == 0)
			{
				return strQueryString;
			}
			
			// 存在子节点继续迭代查询子节点
			for(int i = 0; i < dbTreeNode.Nodes.Count; i++)
			{
				DBTreeNode dbtn = (DBTreeNode)dbTreeNode.Nodes[i];
				string r = GetQueryString(dbtn);
				if(r.Length != 0)
				{
					if(strQueryString.Length != 0)
					{
						strQueryString += " OR ";
					}
					strQueryString += r;
				}
			}
			return strQueryString;
		}

		private void checkAllItem_Click(object sender, System.EventArgs e)
		{
			this.CheckAll();
		}

		private void uncheckAllItem_Click(object sender, System.EventArgs e)
		{
			this.UncheckAll();
		}

		private void DeptTreeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A left double-click toggles the node under the pointer and expands it.
			if(e.Button == MouseButtons.Left && e.Clicks == 2)
			{
				DBTreeNode dbTreeNode = (DBTreeNode)GetNodeAt(e.X, e.Y);
				if(dbTreeNode != null)
				{
					dbTreeNode.Checked = !dbTreeNode.Checked;
					dbTreeNode.Expand();
				}
			}
		}

		private void eTierTypeTreeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if(e.Node.Nodes.Count > 0 && ! this.SingleChecked)
			{
				// Sets the base IsChecking flag for the cascade and then restores its previous
				// value.
				bool bIsChecking = IsChecking;
				IsChecking = true;
				if(e.Node.Checked)
				{
					((DBTreeNode)e.Node).CheckAll();
				}
				else
				{
					((DBTreeNode)e.Node).UncheckAll();
				}
				IsChecking = bIsChecking;
			}
		}
	}
}
