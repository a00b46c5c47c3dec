/*
 * Builds a TreeView from the rows of a DataView. Each row whose ID field equals RootID becomes a
 * top-level node, and each node gets as children every row whose parent field equals its ID, found
 * by recursion. Setting DataSource rebinds at once, so the field names and RootID must be set
 * before it. In single-check mode the check and selection handlers keep at most one node checked
 * and make the checked node the selected one. MoveNext and MoveForward swap a node's ID and text
 * with a sibling's, then rebuild both subtrees from the DataView.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace etier.windows.ui
{
	/// <summary>
	/// 业务人员使用的二维结构视图，填入一个DataSet.Table中的记录集,依靠给出的主体字段：
	/// IDFieldName 是记录的ID，ParentFieldName是父ID,RootID是起始ID
	/// 两两构建表树。
	/// </summary>
	public class eTierDBTreeView : TreeView
	{
		/// <summary>
		/// 调用者还可以设置父ID
		/// </summary>
		private string parentfieldname;
		/// <summary>
		/// 排序字段,用于节点排序与移动操作
		/// </summary>
		private string orderfieldname=String.Empty;
		/// <summary>
		/// 要呈现的字段名，调用者可以控制显示的程度
		/// </summary>
		private string textfieldname;
		/// <summary>
		/// 调用者还要设置ID字段名
		/// </summary>
		private string idfieldname;
		/// <summary>
		/// 从哪个ID开始构建结构
		/// </summary>
		private string rootid;
		/// <summary>
		/// 判断用户能够访问的模板项目表部名称
		/// </summary>
		private string accessfieldname=null;
		/// <summary>
		/// 判断用户对隐藏的访问类型
		/// </summary>
		private string uncheckedaccesstype;
		/// <summary>
		/// 根图标
		/// </summary>
		private int rootImageIndex = 0;

		/// <summary>
		/// 标注是否选择框刷新
		/// </summary>
		private bool bChecking = false;
		/// <summary>
		/// 单选复选框
		/// </summary>
		private bool bSingleChecked = false;

		/// <summary>
		/// Raised by CheckAll and UncheckAll with the new check state. The constructor attaches an
		/// empty handler, so both raise it with a target.
		/// </summary>
		public event CheckAllEventHandler FireCheckAll;
		//  数据视图
		private DataView dataview;

		public eTierDBTreeView()
		{
			BeforeCheck +=new TreeViewCancelEventHandler(DBTreeView_BeforeCheck);
			AfterCheck +=new TreeViewEventHandler(DBTreeView_AfterCheck);
			BeforeSelect +=new TreeViewCancelEventHandler(DBTreeView_BeforeSelect);
			FireCheckAll +=new CheckAllEventHandler(DBTreeView_FireCheckAll);
			// Keeps the selected node highlighted while the tree does not have focus.
			HideSelection = false;
		}

		/// <summary>
		/// 进行绑定工作
		/// </summary>
		public virtual void BindData() 
		{
			// 先操作节点
			if(TextFieldName ==null || IDFieldName == null ||ParentFieldName == null ||DataSource ==null) return;
			// OrderFieldName defaults to String.Empty, not null, so the view's sort is set unless
			// the caller nulls it. BindData and BuildSubTree both walk the view in this order, so
			// siblings appear in order-field order.
			if(OrderFieldName != null)	
				dataview.Sort = OrderFieldName;
			Nodes.Clear();

			// Only rows whose ID text equals RootID become roots. A null RootID matches no row,
			// and duplicate matching IDs give several roots.
			for (int i=0;i<dataview.Count;i++)
				// 判断该数据是一级
				if (dataview[i][IDFieldName].ToString().Equals(RootID)) 
				{
					DBTreeNode dbtn =new DBTreeNode();
					dbtn.Text = dataview[i][TextFieldName].ToString();
					dbtn.IDValue = dataview[i][IDFieldName].ToString();
					if(OrderFieldName !=null && orderfieldname.Length>0)
					{
						// An empty order value counts as 0. Any other value goes through
						// Convert.ToInt32, which throws on non-numeric text, and that exception
						// leaves BindData and the DataSource setter.
						if(dataview[i][OrderFieldName].ToString().Length == 0)
							dbtn.OrderNumber = 0;
						else
							dbtn.OrderNumber = Convert.ToInt32(dataview[i][OrderFieldName].ToString());
					}
					if(AccessFieldName != null && AccessFieldName.Length !=0)
						dbtn.AccessType =dataview[i][AccessFieldName].ToString();
					// The whole subtree is built before the root is added to Nodes.
					BuildSubTree(dbtn);
					dbtn.ImageIndex=rootImageIndex;
					Nodes.Add(dbtn);
				}
			// Only the first root is expanded.
			if(Nodes.Count>0)
				Nodes[0].Expand();
		}

		private void InitializeComponent()
		{
		}
		// 递归构建下级结构
		public  void BuildSubTree(DBTreeNode dbtn) 
		{
			// Each call scans every row, so building the tree costs about rows × nodes
			// comparisons.
			for (int i=0;i<dataview.Count;i++)
				// 判断是父节点
				if (dataview[i][ParentFieldName].ToString().Equals(dbtn.IDValue)
					&& !dataview[i][IDFieldName].ToString().Equals(dbtn.IDValue)) 
				{
					DBTreeNode dbtn2 =new DBTreeNode();
					dbtn2.Text = dataview[i][TextFieldName].ToString();
					dbtn2.IDValue = dataview[i][IDFieldName].ToString();
					if(OrderFieldName !=null && orderfieldname.Length>0)
					{
						if(dataview[i][OrderFieldName].ToString().Length == 0)
							dbtn2.OrderNumber = 0;
						else
							dbtn2.OrderNumber = Convert.ToInt32(dataview[i][OrderFieldName].ToString());
					}
					if(AccessFieldName != null)
						dbtn2.AccessType =dataview[i][AccessFieldName].ToString();
					// Child nodes use image 1, while roots use RootImageIndex.
					dbtn2.ImageIndex=1;
					BuildSubTree(dbtn2);
					dbtn.Nodes.Add(dbtn2);
				}
		}

		/// <summary>
		/// 查看下级的字段名
		/// </summary>
		public string ParentFieldName
		{
			get
			{return parentfieldname;}
			set
			{parentfieldname =value;}
		}

		/// <summary>
		/// 排序字段名
		/// </summary>
		public string OrderFieldName
		{
			get
			{return orderfieldname;}
			set
			{orderfieldname =value;}
		}
			
		/// <summary>
		/// 呈现的字段名
		/// </summary>
		public string TextFieldName
		{
			get
			{return textfieldname;}
			set
			{textfieldname =value;}
		}
		/// <summary>
		/// ID 字段名
		/// </summary>
		public string IDFieldName
		{
			get
			{return idfieldname;}
			set
			{idfieldname =value;}
		}

		/// <summary>
		/// 为那个选框设置字段名
		/// </summary>
		public string AccessFieldName
		{
			get
			{return accessfieldname;}
			set{}
		}

		public string UncheckedAccessType
		{
			set{uncheckedaccesstype=value;}
			get{return uncheckedaccesstype;}
		}
		/// <summary>
		/// 数据内容
		/// </summary>
		public virtual DataView DataSource
		{
			get{return dataview;}
			set
			{
				// BindData returns early if any field name or the view is null, and then leaves
				// existing nodes in place.
				dataview =value;
				BindData();
			}
		}

		/// <summary>
		/// 起始根节点
		/// </summary>
		public string RootID
		{
			get{return rootid;}
			set{rootid=value;}
		}

		/// <summary>
		/// 根节点图像
		/// </summary>
		public int RootImageIndex
		{
			get{return rootImageIndex;}
			set
			{
				rootImageIndex = value;
				// Top-level nodes already built are updated, so the new index shows without
				// rebinding.
				for(int i=0;i<Nodes.Count;i++)
					Nodes[i].ImageIndex = rootImageIndex;
			}
		}

		/// <summary>
		/// 选择当前结点ID
		/// </summary>
		public string SelectedID
		{
			get
			{
				if(SelectedNode!=null)
					return ((DBTreeNode)SelectedNode).IDValue;
				else
					return null;
			}
			set
			{
				// Each root searches its own subtree in turn. The search stops at the first root
				// that reports a match.
				for(int i=0;i<this.Nodes.Count;i++)
				{
					if(((DBTreeNode)Nodes[i]).SetSelectedID(value))
						return;
				}
			}
		}

		/// <summary>
		/// 选择当前结点Text
		/// </summary>
		public string SelectedText
		{
			get
			{
				if(SelectedNode!=null)
					return ((DBTreeNode)SelectedNode).Text;
				else
					return null;
			}
			set
			{
				for(int i=0;i<this.Nodes.Count;i++)
				{
					if(((DBTreeNode)Nodes[i]).SetSelectedText(value))
						return;
				}
			}
		}

		/// <summary>
		/// 单选复选框
		/// </summary>
		public bool SingleChecked
		{
			get{return bSingleChecked;}
			set
			{
				bSingleChecked = value;
				// Turning single-check on clears every check, so the rule of at most one checked
				// node starts from an empty state.
				if(bSingleChecked)
					UncheckAll();
			}
		}

		/// <summary>
		/// 全部打关
		/// </summary>
		public void CheckAll()
		{
			if(SingleChecked) return;

			// bChecking stays true during the bulk pass. It is readable through IsChecking, so
			// check handlers can tell a bulk change from a user click.
			bChecking = true;
			for(int i=0;i<this.Nodes.Count;i++)
			{
				((DBTreeNode)Nodes[i]).CheckAll();
			}
			bChecking = false;
			FireCheckAll(this,true);
		}

		/// <summary>
		/// 全部打关
		/// </summary>
		public void UncheckAll()
		{
			bChecking = true;
			for(int i=0;i<this.Nodes.Count;i++)
				((DBTreeNode)Nodes[i]).UncheckAll();
			bChecking = false;
			FireCheckAll(this,false);
		}

		private void DBTreeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			// In single-check mode, before an unchecked node becomes checked, every other check is
			// cleared; this also raises FireCheckAll with false.
			if(bSingleChecked)
			{
				if(!e.Node.Checked)
					this.UncheckAll();
			}
		}

		private void DBTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			if(bSingleChecked)
			{
				// Selecting an unchecked node in single-check mode checks it first. If a
				// BeforeCheck handler cancelled that check, the node stays unchecked and the
				// selection is cancelled.
				if(!e.Node.Checked)
				{
					e.Node.Checked = true;
					if(!e.Node.Checked)
					{
						e.Cancel = true;
					}
				}
			}
		}

		private void DBTreeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if(bSingleChecked)
			{
				// A node checked in single-check mode becomes the selected node, so check and
				// selection stay on the same item.
				if( e.Node.Checked && this.SelectedNode != e.Node)
					this.SelectedNode = e.Node;
			}
		}

		private void DBTreeView_FireCheckAll(object sender,bool bChecked)
		{
		}

		/// <summary>
		/// 是否正在全体更新数据
		/// </summary>
		public bool IsChecking
		{
			set{bChecking = value;}
			get{return bChecking;}
		}

		/// <summary>
		/// 用来为权限管理模块判断是否可以访问
		/// </summary>
		/// <param name="tn">节点对象</param>
		/// <returns>是否可访问</returns>
		public virtual bool CanAccessNode(TreeNode tn)
		{
			// The default allows every node; an override can refuse moves onto nodes the user may
			// not access.
			return true;
		}

		/// <summary>
		/// 根据条目ID将其下移
		/// </summary>
		public bool MoveNext(DBTreeNode  node)
		{
			try
			{			
				//如果没有父节点或不存在一下条则失败
				if(node == null || node.Parent ==null || node.NextNode == null) return false;
							
				//暂存当前ID,文本以及排序号
				string IDValue = node.IDValue;
				string Text = node.Text;
				int onum = node.OrderNumber;
				
				//建立与下一节点间数据的交换
				DBTreeNode nextnode = (DBTreeNode)node.NextNode;
				if(!this.CanAccessNode(nextnode))
				{
					MessageBox.Show("你无权访问'"+nextnode.Text+"'!","提示");
					return false;
				}

				// Only IDValue and Text are swapped; the node objects keep their places, so the
				// item appears to move.
				node.IDValue = nextnode.IDValue;
				node.Text = nextnode.Text;
				nextnode.IDValue = IDValue;
				nextnode.Text = Text;

				// Order numbers: if equal, the lower one gets one more (5 and 5 → 5 and 6). If the
				// lower is smaller (7 then 4), they swap to 4 then 7. If already ascending (3 then
				// 5), they are left as is.
				if(nextnode.OrderNumber == node.OrderNumber)
					nextnode.OrderNumber += 1;
				else if(nextnode.OrderNumber < node.OrderNumber)
				{
					node.OrderNumber  = nextnode.OrderNumber;
					nextnode.OrderNumber = onum;
				}

				// Children follow the swapped IDs. Node is cleared and, if nextnode had children,
				// rebuilt under its new ID, and nextnode is rebuilt under the moved ID. If only
				// node had children, nextnode alone rebuilds and receives them.
				if(nextnode.Nodes.Count > 0 || node.Nodes.Count > 0)
				{
					node.Nodes.Clear();//此点是更重要的
					if(nextnode.Nodes.Count > 0)
					{
						nextnode.Nodes.Clear();
						BuildSubTree(node);
					}
					BuildSubTree(nextnode);
				}

				// Selection follows the moved item into the lower slot.
				SelectedNode =nextnode;
				nextnode.ExpandAll();
				return true;
			}
			catch
			{
				// Any exception, such as a sibling that is not a DBTreeNode in the cast, yields
				// false.
				return false;
			}
		}

		/// <summary>
		/// 根据条目ID将其上移
		/// </summary>
		public bool MoveForward(DBTreeNode node)
		{
			try
			{			
				//如果没有父节点或不存在上条则失败
				if(node ==null || node.Parent ==null ||node.PrevNode == null) return false;
							
				//暂存当前ID,文本以及排序号
				string IDValue = node.IDValue;
				string Text = node.Text;
				int onum = node.OrderNumber;

				//建立与上一节点间数据的交换
				DBTreeNode prevnode = (DBTreeNode)node.PrevNode;
				if(!this.CanAccessNode(prevnode))
				{
					MessageBox.Show("你无权访问'"+prevnode.Text+"'!","提示");
					return false;
				}

				node.IDValue = prevnode.IDValue;
				node.Text = prevnode.Text;

				// Order numbers: if equal, node gets one more (5 and 5 → 6 for the lower). If
				// prevnode is larger (8 above 3), they swap to 3 above 8. Otherwise they are kept.
				if(node.OrderNumber == prevnode.OrderNumber)
					node.OrderNumber += 1;
				else if(prevnode.OrderNumber > node.OrderNumber)
				{
					node.OrderNumber  = prevnode.OrderNumber;
					prevnode.OrderNumber = onum;
				}

				prevnode.IDValue = IDValue;
				prevnode.Text = Text;

				if(node.Nodes.Count > 0 || prevnode.Nodes.Count > 0)
				{
					// The same rebuild as in MoveNext, with prevnode taking the moved item's ID
					// and children.
					node.Nodes.Clear();//此点是更重要的
					if(prevnode.Nodes.Count > 0)
					{
						prevnode.Nodes.Clear();
						BuildSubTree(node);
					}
					BuildSubTree(prevnode);
				}

				SelectedNode =prevnode;
				prevnode.ExpandAll();
				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
