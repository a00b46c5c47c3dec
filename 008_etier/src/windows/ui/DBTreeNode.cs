/*
 * Tree node that carries a record ID, an access flag and a sort number, and searches or ticks
 * nodes recursively through its subtree. Every child is cast to DBTreeNode, so any node added
 * beneath one must be of this type.
 */
using etier.business.util;

namespace etier.windows.ui
{
	public class DBTreeNode:System.Windows.Forms.TreeNode
	{
		
		public DBTreeNode()
		{
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
		}


		private string idvalue;

		/// <summary>
		/// ID值
		/// </summary>
		public string IDValue
		{
			get { return this.idvalue; }
			set { this.idvalue = value; }
		}

		/// <summary>
		/// 存取权限0-读取，1-读写
		/// </summary>
		private string accesstype="0";

		public string AccessType
		{
			get { return this.accesstype; }
			set { this.accesstype = value; }

		}

		/// <summary>
		/// 排序
		/// </summary>
		private int ordernumber;

		public int OrderNumber
		{
			get { return this.ordernumber; }
			set { this.ordernumber = value; }

		}

		

		private string opertype=string.Empty;


		/// <summary>
		/// 设置选中节点
		/// </summary>
		public bool SetSelectedID(string strID)
		{
			// This is a pre-order search: this node is tested before its children and the first
			// match wins, so with duplicate IDs the topmost one is selected. A node that is not
			// yet in a tree returns false.
			if (this.TreeView==null)
			{
				return false;
			}

			if (this.IDValue==strID)
			{
				eTierDBTreeView owner=(eTierDBTreeView)this.TreeView;
				// The node is ticked only when the owning view has SingleChecked set, but it is
				// selected either way.
				if (owner!=null && owner.SingleChecked)
				{
					this.Checked=true;
				}

				this.TreeView.SelectedNode=this;
				return true;
			}

			for(int i=0; i < this.Nodes.Count; i++)
			{
				DBTreeNode node=(DBTreeNode)this.Nodes[i];
				if (node!=null && node.SetSelectedID(strID))
				{
					return true;
				}
			}			

			return false;
		}
		/// <summary>
		/// 设置选中节点
		/// </summary>
		public bool SetSelectedText(string strText)
		{
			if (this.TreeView==null)
			{
				return false;
			}

			// Unlike SetSelectedID, a text match is always ticked.
			if (this.Text==strText)
			{
				this.Checked=true;
				this.TreeView.SelectedNode=this;
				return true;
			}

			for(int i=0; i < this.Nodes.Count; i++)
			{
				DBTreeNode node=(DBTreeNode)this.Nodes[i];
				if (node!=null && node.SetSelectedText(strText))
				{
					return true;
				}
			}			

			return false;
		}


		public void CheckAll()
		{
			if (!this.Checked)
			{
				this.Checked=true;

				// Selection moves here only while the selected node is missing or unticked, so one
				// CheckAll leaves the first node it ticks selected, unless a ticked node was
				// already selected.
				if (this.Checked && this.TreeView !=null )
				{
					if (this.TreeView.SelectedNode==null || !this.TreeView.SelectedNode.Checked)
					{
						this.TreeView.SelectedNode=this;
					}
				}

			}
			// Children are visited even when this node was already ticked.
			if (this.Nodes !=null)
			{
				for(int i=0; i < this.Nodes.Count; i++)
				{
					DBTreeNode node=(DBTreeNode)this.Nodes[i];
					node.CheckAll();				
				}
			}
		}

		public void UncheckAll()
		{
			if (this.Checked)
			{
				this.Checked=false;
			}
			if (this.Nodes !=null)
			{
				for(int i=0; i < Nodes.Count; i++)
				{
					DBTreeNode node=(DBTreeNode)this.Nodes[i];
					node.UncheckAll();				
				}
			}
			
		}

	}
}
