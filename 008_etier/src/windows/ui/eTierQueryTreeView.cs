/*
 * A tree view for building a query filter from check-boxed nodes. BindData loads query-node rows
 * and builds three context menus. It also builds a root with one field node per visible row. Field
 * nodes get leaf conditions through dialogs picked by field type or by a type name. Check changes
 * spread up and down the tree, and QueryString reads the composed filter from the root. Condition
 * edits raise FireQueryStringChanged. The root menu shows, hides or deletes field rows and saves
 * visibility when a query name is set.
 */
using System;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using etier.util;
using etier.business.bo;
using etier.windows.ui;

namespace etier.windows.ui
{
	/// <summary>
	/// eTierQueryTreeView 的摘要说明。
	/// </summary>
	public class eTierQueryTreeView : System.Windows.Forms.TreeView
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenu mainMenu = null;
		private System.Windows.Forms.ContextMenu leafMenu = null;
		private System.Windows.Forms.ContextMenu nodeMenu = null;
		private System.Windows.Forms.ToolTip tooltip = null;

		private eTierQueryTreeNode rootNode = null;
		private DataView dataSource=null;

		private DataView _refercolumns=null;

		/// <summary>
		/// One business object is shared by loading, deleting and visibility updates; each caller
		/// sets its properties just before the call.
		/// </summary>
		QueryNodeBO queryNodeBO=new QueryNodeBO();
		private System.Windows.Forms.ImageList ilQuery;

		private string queryname=null;

		/// <summary>
		/// The constructor subscribes an empty handler, so the event always has a subscriber when
		/// ProcessQueryStringChanged raises it without a null check.
		/// </summary>
		public event QueryTreeViewEventHandler FireQueryStringChanged;

		public eTierQueryTreeView()
		{
			InitializeComponent();
			this.FireQueryStringChanged += new QueryTreeViewEventHandler(this.eTierQueryTreeView_FireQueryStringChanged);

			// The image list can only be assigned after InitializeComponent has created ilQuery.
			this.ImageList = this.ilQuery;
			this.ImageIndex=0;
			this.SelectedImageIndex=1;
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(eTierQueryTreeView));
			this.ilQuery = new System.Windows.Forms.ImageList(this.components);
			this.ilQuery.ImageSize = new System.Drawing.Size(16, 16);
			this.ilQuery.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilQuery.ImageStream")));
			this.ilQuery.TransparentColor = System.Drawing.Color.Transparent;
			this.CheckBoxes=true;
			this.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.QueryTreeView_AfterCheck);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.QueryTreeView_MouseUp);
			this.DoubleClick += new System.EventHandler(this.QueryTreeView_DoubleClick);

			tooltip=new ToolTip();
		}

		/// <summary>
		/// Adds one item per DataSource row in row order, so a clicked item's Index is the row
		/// index that MainMenu_Click uses. An item is checked unless isvisible is "否". DataSource
		/// must be non-null here.
		/// </summary>
		private void InitializeRootMenu()
		{
			mainMenu = new System.Windows.Forms.ContextMenu();
			int queryCounter=dataSource.Count;
			if(queryCounter>0){
				for(int i=0;i<queryCounter;i++){
					eTierXPMenu item = new eTierXPMenu(dataSource[i]["querynodename"].ToString());

					string visibleStr=dataSource[i]["isvisible"].ToString();
					if(visibleStr=="否"){
						item.Checked=false;
					}
					else{
						item.Checked=true;
					}

					item.Click += new System.EventHandler(this.MainMenu_Click);
					mainMenu.MenuItems.Add(item);
				}
			}

			// The item for adding a query goes last and has its own handler, so it is not handled
			// as a row.
			if(queryname!=null && queryname.Length>0){
				eTierXPMenu item=new eTierXPMenu("新增查询...");
				item.Click += new System.EventHandler(this.AddQuery_Click);
				mainMenu.MenuItems.Add(item);
			}
		}

		/// <summary>
		/// Menu for field nodes. Cancel unchecks the node, clearing its children through
		/// AfterCheck. Clear removes all of its conditions.
		/// </summary>
		private void InitializeNodeMenu()
		{
			eTierXPMenu addItem = new eTierXPMenu("新增查询");
			eTierXPMenu cancelItem = new eTierXPMenu("取消查询");
			eTierXPMenu deleteItem = new eTierXPMenu("清空查询");
			addItem.Click += new System.EventHandler(this.node_addItem_Click); 
			cancelItem.Click += new System.EventHandler(this.node_cancelItem_Click); 
			deleteItem.Click += new System.EventHandler(this.node_deleteItem_Click); 
			nodeMenu = new System.Windows.Forms.ContextMenu(new eTierXPMenu[]{addItem,cancelItem,deleteItem});

		}

		private void node_addItem_Click(System.Object sender, System.EventArgs e){
			AddQueryNode((eTierQueryTreeNode)this.SelectedNode);
		}
		private void node_cancelItem_Click(System.Object sender, System.EventArgs e){
			this.SelectedNode.Checked=false;

			this.ProcessQueryStringChanged();
		}
		private void node_deleteItem_Click(System.Object sender, System.EventArgs e){
			this.SelectedNode.Nodes.Clear();

			this.ProcessQueryStringChanged();
		}

		private void InitializeLeafMenu()
		{
			eTierXPMenu addItem = new eTierXPMenu("新增查询");
			eTierXPMenu editItem = new eTierXPMenu("编辑查询");
			eTierXPMenu cancelItem = new eTierXPMenu("取消查询");
			eTierXPMenu deleteItem = new eTierXPMenu("删除查询");
			addItem.Click += new System.EventHandler(this.leaf_addItem_Click); 
			editItem.Click += new System.EventHandler(this.leaf_editItem_Click);
			cancelItem.Click += new System.EventHandler(this.leaf_cancelItem_Click); 
			deleteItem.Click += new System.EventHandler(this.leaf_deleteItem_Click); 
			leafMenu = new System.Windows.Forms.ContextMenu(new eTierXPMenu[]{addItem,editItem,cancelItem,deleteItem});
		}

		/// <summary>
		/// Adding from a leaf opens the dialog for its parent field node, so the new conditions
		/// become siblings of the leaf.
		/// </summary>
		private void leaf_addItem_Click(System.Object sender, System.EventArgs e){
			AddQueryNode((eTierQueryTreeNode)this.SelectedNode.Parent);
		}
		/// <summary>
		/// Editing passes the leaf itself; AddQueryNode replaces it with the node the dialog
		/// returns.
		/// </summary>
		private void leaf_editItem_Click(System.Object sender, System.EventArgs e){
			AddQueryNode((eTierQueryTreeNode)this.SelectedNode);
		}
		private void leaf_cancelItem_Click(System.Object sender, System.EventArgs e){
			this.SelectedNode.Checked=false;

			this.ProcessQueryStringChanged();
		}
		private void leaf_deleteItem_Click(System.Object sender, System.EventArgs e){
			this.SelectedNode.Remove();

			this.ProcessQueryStringChanged();
		}

		/// <summary>
		/// Rebuilds the tree from scratch. The checked root takes its text from the first row's
		/// queryname, and each row whose isvisible is "是" gets a field node. With no rows but a
		/// query name, an empty root is still created.
		/// </summary>
		private void InitializeNodes(){
			this.Nodes.Clear();
			int queryCounter=dataSource.Count;
			if(queryCounter>0){
				rootNode=new eTierQueryTreeNode();
				rootNode.IsRoot=true;
				rootNode.Checked=true;
				rootNode.Text=dataSource[0]["queryname"].ToString();
				this.Nodes.Add(rootNode);

				for(int i=0;i<queryCounter;i++){
					if(dataSource[i]["isvisible"].Equals("是")){
						eTierQueryTreeNode node=new eTierQueryTreeNode();
						node.Text=dataSource[i]["querynodename"].ToString();
						node.QueryDialogType=dataSource[i]["querydialog"].ToString();
						node.FieldType=dataSource[i]["fieldtype"].ToString();
						node.KindName=dataSource[i]["kindname"].ToString();
						node.FieldName=dataSource[i]["fieldname"].ToString();
						node.TableName=dataSource[i]["tablename"].ToString();

						rootNode.Nodes.Add(node);
					}
				}
			}
			else if(queryname!=null){
				rootNode=new eTierQueryTreeNode();
				rootNode.IsRoot=true;
				rootNode.Checked=true;
				rootNode.Text=queryname;
				this.Nodes.Add(rootNode);
			}
		}

		/// <summary>
		/// On the root this opens nothing, because AddQueryNode returns at once for root nodes.
		/// </summary>
		private void QueryTreeView_DoubleClick(object sender, System.EventArgs e)
		{
			eTierQueryTreeNode node=(eTierQueryTreeNode)this.SelectedNode;
			if(node!=null){
				this.AddQueryNode(node);

				node.Expand();
			}
		}

		/// <summary>
		/// Menus exist only after BindData has created a root. A click on empty space selects the
		/// root. Right-click opens the leaf or root menu, and left-click opens the field-node menu.
		/// </summary>
		private void QueryTreeView_MouseUp(object sender, MouseEventArgs e)
		{
			if(rootNode==null){
				return;
			}
			eTierQueryTreeNode node = (eTierQueryTreeNode)this.GetNodeAt(e.X,e.Y);
			if(node==null){
				node=rootNode;
			}

			this.SelectedNode = node;
			if(node!=null){
				if(e.Button==MouseButtons.Right){					
					if(node.IsLeaf){
						PopLeafMemu(e.X,e.Y);
					}
					else if(node.IsRoot){
						PopRootMemu(e.X,e.Y);
					}
				}
				else if(e.Button==MouseButtons.Left){
					if(!node.IsLeaf && !node.IsRoot){
						PopQueryNodeMemu(e.X,e.Y);
					}
				}
			}
		}

		private void PopLeafMemu(int x, int y){
			leafMenu.Show(this, new Point(x,y)); 
		}
		private void PopRootMemu(int x, int y){
			mainMenu.Show(this, new Point(x,y)); 
		}
		private void PopQueryNodeMemu(int x, int y){
			nodeMenu.Show(this, new Point(x,y)); 
		}

		public System.Data.DataView DataSource{
			get{ return dataSource;}
			set{ dataSource=value;}
		}

		public System.Data.DataView ReferenceColumns{
			get{ return _refercolumns;}
			set{ _refercolumns=value;}
		}

		public string QueryName{
			get{ return queryname;}
			set{ queryname=value;}
		}

		/// <summary>
		/// With a query name, rows are loaded through QueryNodeBO and replace any preset
		/// DataSource. A failure shows its message and returns, leaving the tree as it was. Without
		/// a name, a preset DataSource is used as it is. The menus are built before the nodes.
		/// </summary>
		public void BindData(){
			if(queryname==null && DataSource==null){
				return;
			}
			if(queryname!=null){
				try{
					queryNodeBO.QUERYNAME=queryname;
					queryNodeBO.IsShowChineseColumnName=false;
					this.DataSource=queryNodeBO.QueryNodeDataView;
					if(dataSource==null){
						return;
					}
				}catch(Exception ex){
					MessageBox.Show(ex.Message);
					return;
				}
			}
			InitializeLeafMenu();
			InitializeNodeMenu();
			InitializeRootMenu();
			InitializeNodes(); 
			this.ExpandAll();
		}

		/// <summary>
		/// Appends row i's field node at the end of the root's children, so the order can differ
		/// from row order. Unlike InitializeNodes, it also sets QueryNodeID.
		/// </summary>
		public void ShowNode(int i){
			eTierQueryTreeNode node=new eTierQueryTreeNode();
			node.Text=dataSource[i]["querynodename"].ToString();
			node.QueryDialogType=dataSource[i]["querydialog"].ToString();
			node.FieldName=dataSource[i]["fieldname"].ToString();
			node.FieldType=dataSource[i]["fieldtype"].ToString();
			node.TableName=dataSource[i]["tablename"].ToString();
			node.KindName=dataSource[i]["kindname"].ToString();
			node.QueryNodeID=dataSource[i]["querynodeid"].ToString();

			rootNode.Nodes.Add(node);
		}
		/// <summary>
		/// Matches by display text, so only the first root child whose Text equals row i's
		/// querynodename is removed.
		/// </summary>
		public void HideNode(int i){
			int counter =rootNode.Nodes.Count; 
			for(int j=0;j<counter;j++){
				if(rootNode.Nodes[j].Text.Equals(dataSource[i]["querynodename"].ToString())){
					rootNode.Nodes[j].Remove();
					return;
				}
			}
		}

		/// <summary>
		/// Checking a node also checks its parent, and that re-enters this handler. So checking one
		/// leaf under an unchecked field node checks the field node, which then checks every
		/// sibling leaf. A checked field node with no children opens the add dialog at once.
		/// Unchecking clears every child, and this cascades downward.
		/// </summary>
		private void QueryTreeView_AfterCheck(object sender,System.Windows.Forms.TreeViewEventArgs e)
		{
			if(e.Node.Checked){
				TreeNode parent=e.Node.Parent;
				if(parent!=null && !parent.Checked){
					parent.Checked=true;
				}

				eTierQueryTreeNode node=(eTierQueryTreeNode)e.Node;
				if(!node.IsLeaf && !node.IsRoot){
					if(e.Node.Nodes.Count==0){
						this.AddQueryNode(node);
					}
					else{
						foreach(TreeNode n in e.Node.Nodes){
							if(!n.Checked){
								n.Checked=true;
							}
						}
					}
				}
			}
			else{
				int counter =e.Node.Nodes.Count; 
				for(int i=0;i<counter;i++){
					e.Node.Nodes[i].Checked=false;
				}
			}
		}
		public void ProcessQueryStringChanged(){
			FireQueryStringChanged(this, null);
		}
		/// <summary>
		/// Returns an empty string until BindData has created a root.
		/// </summary>
		public string QueryString{
			get{
				if(rootNode!=null){
					return rootNode.QueryString;
				}
				return "";
			}
		}

		private void eTierQueryTreeView_FireQueryStringChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// With no QueryDialogType, the dialog is picked by the FieldType label: both numeric
		/// labels map to the number dialog, and unknown labels map to the string dialog. Otherwise
		/// the type name must resolve through Type.GetType and cast to QueryDialog. If it does not,
		/// a message is shown and nothing is added.
		/// </summary>
		public void AddQueryNode(eTierQueryTreeNode node){
			if(node.IsRoot){
				return;
			}
			QueryDialog dialog;
			try{
				if(node.QueryDialogType==null || node.QueryDialogType.Trim().Length==0){
					switch(node.FieldType){
						case "整数类型":
							dialog=new DefaultNumberQueryDialog();
							break;
						case "数字类型":
							dialog=new DefaultNumberQueryDialog();
							break;
						case "字符串类型":
							dialog=new DefaultStringQueryDialog();
							break;
						case "日期类型":
							dialog=new DefaultDateQueryDialog();
							break;
						case "小类类型":
							DefaultTypeQueryDialog typedialog=new DefaultTypeQueryDialog();
							typedialog.KindName=node.KindName;

							typedialog.IsQueryValue=false;
							dialog=typedialog;
							break;
						default:
							dialog=new DefaultStringQueryDialog();
							break;
					}
				}
				else{
					dialog=(QueryDialog)Activator.CreateInstance(Type.GetType(node.QueryDialogType));
				}
			
			}
			catch(Exception ex){
				MessageBox.Show(ex.Message,"根据类名产生对话框失败!");
				return;
			}
			dialog.FieldName=node.FieldName;
			dialog.TableName=node.TableName;
			// A leaf seeds the dialog with its name, its condition and itself. A field node passes
			// only its Text as the name.
			if(node.IsLeaf){
				dialog.QueryNodeName=node.QueryNodeName;
				dialog.QueryString=node.QueryString;
				dialog.QueryTreeNodes=new eTierQueryTreeNode[]{node};
			}
			else{
				dialog.QueryNodeName=node.Text;
			}
			dialog.FieldType=node.FieldType;

			System.Windows.Forms.DialogResult result=dialog.ShowDialog();
			// On OK with returned nodes, an edited leaf is replaced by the first returned node,
			// which is added at the end of its parent's children. A field node appends every
			// returned node. Each new node takes the field node's dialog type and is checked,
			// which also fires AfterCheck.
			if(result==System.Windows.Forms.DialogResult.OK && dialog.QueryTreeNodes!=null){
				if(node.IsLeaf){
					node.Parent.Nodes.Add( dialog.QueryTreeNodes[0] );
					dialog.QueryTreeNodes[0].QueryDialogType=((eTierQueryTreeNode)node.Parent).QueryDialogType;
					dialog.QueryTreeNodes[0].Checked=true;

					node.Remove();
				}
				else{
					for(int i=0;i<dialog.QueryTreeNodes.Length;i++){
						node.Nodes.Add( dialog.QueryTreeNodes[i] );
						dialog.QueryTreeNodes[i].QueryDialogType=node.QueryDialogType;
						dialog.QueryTreeNodes[i].Checked=true;
					}
				}
				this.ProcessQueryStringChanged();
				node.Expand();
			}
			
		}

		/// <summary>
		/// Forces the field-node role. The node is ignored when there is no root.
		/// </summary>
		public void AddFieldNode(eTierQueryTreeNode node){
			if(rootNode!=null && node!=null){
				node.IsLeaf=false;
				node.IsRoot=false;
				rootNode.Nodes.Add(node);
			}
		}
		/// <summary>
		/// Removes only the first root child whose FieldName matches exactly.
		/// </summary>
		public void RemoveFieldNode(string fieldname){
			if(rootNode!=null && fieldname!=null && fieldname.Length>0){
				for(int i=0;i<rootNode.Nodes.Count;i++){
					if(((eTierQueryTreeNode)rootNode.Nodes[i]).FieldName==fieldname){
						rootNode.Nodes.RemoveAt(i);
						return;
					}
				}
			}
		}

		private void eTierQueryTreeView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			eTierQueryTreeNode node = (eTierQueryTreeNode)this.GetNodeAt(e.X,e.Y);
			if(node==null || node.IsRoot){
				return;
			}
		}

		/// <summary>
		/// The item's Index is its row index, because the root menu is built in row order. For the
		/// admin user, with a checked item and a query name, Yes deletes the row and rebuilds
		/// through BindData, and Cancel aborts. No, or a failed delete, falls through to hiding.
		/// Otherwise the check is toggled, isvisible is written to the row and the field node is
		/// shown or hidden. Visibility is saved when a query name is set.
		/// </summary>
		private void MainMenu_Click(object sender, System.EventArgs e)
		{
			eTierXPMenu source=(eTierXPMenu)sender;
			int visibleChanged=dataSource.Count;
			int ind=source.Index;
			if(etier.util.system.AppGlobalParams.loginBI.Username=="admin" && source.Checked && this.queryname!=null && this.queryname.Length>0){
				DialogResult ret=MessageBox.Show("是否彻底删除此种查询，选\'是\'删除查询，选\'否\'隐藏查询？","提示",MessageBoxButtons.YesNoCancel);
				if(ret==DialogResult.Yes){
					queryNodeBO.QUERYNODEID=dataSource[ind]["querynodeid"].ToString();
					if(queryNodeBO.Delete()){
						BindData();
						return;
					}
				}else if(ret==DialogResult.Cancel){
					return;
				}
			}
			source.Checked=!source.Checked;
			if(ind<visibleChanged){
				if(source.Checked){
					dataSource[ind]["isvisible"]="是";
					ShowNode(ind);
				}
				else{
					dataSource[ind]["isvisible"]="否";
					HideNode(ind);
				}
				if(this.queryname!=null && this.queryname.Length>0){
					queryNodeBO.QUERYNODEID=dataSource[ind]["querynodeid"].ToString();
					queryNodeBO.ISVISIBLE=dataSource[ind]["isvisible"].ToString();
					queryNodeBO.UpdateVisibility();
				}
			}
		}

		/// <summary>
		/// Opens AddQueryForm with the reference columns, the query name and the first row's table
		/// name. On OK it rebuilds everything through BindData.
		/// </summary>
		private void AddQuery_Click(object sender, System.EventArgs e)
		{
			etier.windows.ui.tools.AddQueryForm form=new etier.windows.ui.tools.AddQueryForm();

			form.ReferColumns=this._refercolumns;
			form.QueryName=this.queryname;
			if(this.dataSource!=null && this.dataSource.Count>0){
				form.TableName=dataSource[0]["tablename"].ToString();
			}

			if(form.ShowDialog()==System.Windows.Forms.DialogResult.OK){
				BindData();
			}

		}

	}
}
