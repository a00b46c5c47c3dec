/*
 * Department tree built on eTierDBTreeView. It maps the base view to the deptid, parentdeptid,
 * deptname and ordernumber columns, adds a right-click menu that ticks or clears every node, and
 * turns the ticked nodes into a SQL condition. Unless HasSetRootID is true, assigning a data
 * source or binding first resets RootID to Department.ROOTID.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using etier.business.util;


namespace etier.windows.ui
{
	/// <summary>
	/// eTierDeptTreeView 
	/// </summary>
	public class eTierDeptTreeView:eTierDBTreeView
	{
		private eTierXPMenu checkAllItem;
		private eTierXPMenu uncheckAllItem;
		private System.Windows.Forms.ContextMenu cmSelectAll;
		private bool _bSetRootID=false;
	
		public eTierDeptTreeView()
		{
			// The first call is required by the Windows Form Designer
			this.InitializeComponent();
		
			// Add any constructor code after the call to InitializeComponent()

			this.SelectedImageIndex=2;

			this.MouseDown+=new MouseEventHandler(DeptTreeView_MouseDown);
		}
		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkAllItem = new etier.windows.ui.eTierXPMenu();
			this.uncheckAllItem = new etier.windows.ui.eTierXPMenu();
			this.cmSelectAll = new System.Windows.Forms.ContextMenu();
			// 
			// cmSelectAll
			// 
			this.cmSelectAll.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.checkAllItem,
																						this.uncheckAllItem});

			// 
			// checkAllItem
			// 
			this.checkAllItem.Index = 0;
			this.checkAllItem.Text = "全部选中";
			this.checkAllItem.Click += new System.EventHandler(this.checkAllItem_Click);
			// 
			// uncheckAllItem
			// 
			this.uncheckAllItem.Index = 1;
			this.uncheckAllItem.Text = "全部不选";
			this.uncheckAllItem.Click += new System.EventHandler(this.uncheckAllItem_Click);
			// 
			// eTierDeptTreeView
			//
			this.IDFieldName="deptid";
			this.ParentFieldName="parentdeptid";
			this.RootID=Department.ROOTID;  
			this.TextFieldName="deptname";
			this.OrderFieldName="ordernumber";
			this.ContextMenu=cmSelectAll;
		}
		#endregion

		#region Properties

		/// <summary>
		/// 是否自行设置跟ID
		/// </summary>
		public bool HasSetRootID
		{
			get
			{
				return _bSetRootID;
			}

			set {_bSetRootID=value;}
		}

		/// <summary>
		/// DataSource
		/// </summary>
		public override DataView DataSource
		{
			get
			{
				return base.DataSource;
			}
			set
			{	
				// A RootID set by the caller survives only when HasSetRootID is true; otherwise it
				// is overwritten here and again in BindData.
				if (!_bSetRootID)
				{
					RootID=Department.ROOTID;
				}

				base.DataSource=value;
			}
		}

		public override void BindData()
		{			
			if (!_bSetRootID)
			{
				RootID=Department.ROOTID;
			}
			base.BindData();
		}

		/// <summary>
		/// 查询字符串
		/// </summary>
		public virtual string QueryString
		{

			get
			{
				string strSQL="";
				// Each root's ticked subtree adds OR-joined terms. For example, root 'A' and its
				// child 'B' both ticked give "(deptid='A' OR deptid='B')".
				for(int i=0; i < this.Nodes.Count; i++)
				{
					DBTreeNode node=(DBTreeNode)this.Nodes[i];
					string strTmp;
					strTmp=GetQueryString(node,true);
					if (strTmp.Length>0)
					{
						if (strSQL.Length>0)
						{
							strSQL+=" OR ";
						}
						strSQL+=strTmp;
					}
				}

				// With nothing ticked, the result matches only empty or null IDs: "(deptid='' or
				// deptid is null)".
				if (strSQL.Length==0)
				{
					strSQL=this.IDFieldName + "=''" +" or "+ this.IDFieldName+" is null";
				}
				strSQL="(" + strSQL + ")";
				return strSQL;
			}
		}

		/// <param name="dbTreeNode"></param>
		/// <param name="bChecked">为true表示只选中的项目，为false表示选中和没有选中</param>
		public string GetQueryString(DBTreeNode dbTreeNode,bool bChecked)
		{			
			string strSQL="";
			if (dbTreeNode==null)
			{
				return strSQL;
			}
			
			// An unticked node adds no term, but its children are still searched, so a ticked
			// child under an unticked parent is included.
			if (bChecked)
			{
				if (dbTreeNode.Checked)
				{
					strSQL=strSQL+this.IDFieldName+"='"+EscapeValue(dbTreeNode.IDValue)+"'";
				}				
			}
			else
			{
				// With bChecked false, every node in the subtree contributes, ticked or not.
				strSQL=strSQL+this.IDFieldName+"='"+EscapeValue(dbTreeNode.IDValue)+"'";
			}

			if (dbTreeNode.Nodes==null || dbTreeNode.Nodes.Count==0)
			{
				return strSQL;
			}
			for(int i=0; i < dbTreeNode.Nodes.Count; i++)
			{
				DBTreeNode node=(DBTreeNode)dbTreeNode.Nodes[i];
				string strTmp=GetQueryString(node,bChecked);
				if (strTmp.Length>0)
				{
					if (strSQL.Length>0)
					{
						strSQL+=" OR ";
					}
					strSQL+=strTmp;
				}
			}
			return strSQL;

		}

		private static string EscapeValue(string value)
		{
			if (value==null)
			{
				return null;
			}
			// Single quotes are doubled so an ID such as O'Hara stays inside its SQL literal as
			// O''Hara.
			return value.Replace("'","''");
		}


		#endregion

		#region Events

		private void checkAllItem_Click(object sender, System.EventArgs e)
		{
			CheckAll();
		}

		private void uncheckAllItem_Click(object sender, System.EventArgs e)
		{
			this.UncheckAll();
	
		}

		private void DeptTreeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// A double left click toggles the tick on the node under the pointer and expands
				// it; a click on empty space does nothing.
				if (e.Clicks == 2) 
				{
					DBTreeNode dbTreeNode=(DBTreeNode)this.GetNodeAt(e.X,e.Y);
					if (dbTreeNode!=null)
					{
						dbTreeNode.Checked=(!dbTreeNode.Checked);
						dbTreeNode.Expand();
					}
				}
			}

		}

		#endregion

	}
}
