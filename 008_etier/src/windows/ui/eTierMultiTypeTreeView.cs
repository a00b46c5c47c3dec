/*
 * Tree view that browses type values level by level, with each level being one kind whose values
 * come from TypeBI.QueryByKindName. AddTypeField registers field and kind names in two parallel
 * lists. BindData resets the tree to a single root and, while the menu is empty, builds one
 * context-menu item per kind. The menu items, _alFieldname and _alKindname therefore share indexes
 * and are reordered or removed together. Selecting a leaf loads the next kind's values beneath it,
 * and GetQueryString turns the path from the selected node up to the root into an AND-joined
 * condition.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using etier.business.bi ;
using static etier.business.ABusinessFactory;

namespace etier.windows.ui
{
	/// <summary>
	/// 显示多种类型的树形结构
	/// </summary>
	public class eTierMultiTypeTreeView:TreeView
	{
		//菜单控件
		private	ContextMenu mainMenu = new ContextMenu();
		//树形控件的提示栏
		private ToolTip tooltip =new ToolTip();
		//存储结点域名		
		private ArrayList _alFieldname = new ArrayList();
		//存储大类名		
		private ArrayList _alKindname = new ArrayList();
		//Type表
		private TypeBI _typebi = BusinessFactory.CreateTypeBI(); 

		private System.Windows.Forms.ImageList ilQuery;
		private System.ComponentModel.IContainer components;

	
		/// <summary>
		/// Constructor
		/// </summary>
		public eTierMultiTypeTreeView()
		{
			InitializeComponent();

			this.ImageList=ilQuery;
			this.ImageIndex=0;
			this.SelectedImageIndex=1;
			
			this.ContextMenu=mainMenu;
			this.DoubleClick+=new System.EventHandler(eTierMultiTypeTreeView_DoubleClick);
			this.AfterSelect+=new System.Windows.Forms.TreeViewEventHandler(eTierMultiTypeTreeView_AfterSelect);
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(eTierMultiTypeTreeView));
			this.ilQuery = new System.Windows.Forms.ImageList(this.components);
			// 
			// ilQuery
			// 
			this.ilQuery.ImageSize = new System.Drawing.Size(16, 16);
			this.ilQuery.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilQuery.ImageStream")));
			this.ilQuery.TransparentColor = System.Drawing.Color.Transparent;
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// 得到查询语句
		/// </summary>
		/// <returns>查询语句</returns>
		public string GetQueryString()
		{
			string strQueryString=null;
			
			if(this.SelectedNode!=null)
			{
				eTierMultiTypeTreeNode tmpnode=(eTierMultiTypeTreeNode)this.SelectedNode;
				// The root has no kind name, so selecting it returns null. Otherwise terms run
				// from the selected node upward: with 'East' (field region) under the root and its
				// child 'A' (field cat) selected, the result is "cat='A' and region='East'".
				if(tmpnode.KindName!=null)
				{
					strQueryString=tmpnode.FieldName+"='"+EscapeValue(tmpnode.Text)+"'";
					tmpnode=(eTierMultiTypeTreeNode)tmpnode.Parent;

					while(tmpnode!=null && tmpnode.KindName!=null)
					{
						strQueryString+=" and "+tmpnode.FieldName+"='"+EscapeValue(tmpnode.Text)+"'";
						tmpnode=(eTierMultiTypeTreeNode)tmpnode.Parent;
					}
				}
			}
			return strQueryString;
		}

		/// <summary>
		/// 添加类型
		/// </summary>
		/// <param name="fieldname">添加结点的域名</param>
		/// <param name="kindname">添加的类型名称</param>
		public void AddTypeField(string fieldname,string kindname)
		{			
			// Call order matters: the menu is built only while it is empty, so a kind added after
			// the first BindData gets no menu item.
			_alFieldname.Add(fieldname);
			_alKindname.Add(kindname);			
		}

		/// <summary>
		/// 根据给定的大类名称，设置树形结构中的结点，即，设置非叶结点。
		/// 设置叶结点需要进行线状click结点时，进行增加
		/// </summary>
		public void BindData()
		{
			this.Nodes.Clear();
		
			TreeNode firstnode=new eTierMultiTypeTreeNode();

			firstnode.Text="全部";

			this.Nodes.Add(firstnode);
	
			//设置菜单
			if(mainMenu.MenuItems.Count==0) //避免多次执行
			{
				mainMenu.MenuItems.Clear();
				for(int i=0;i<_alFieldname.Count;i++)
				{
					MenuItem tmpmi=new MenuItem(_alKindname[i].ToString());
					tmpmi.Checked=false;
					tmpmi.Click+=new System.EventHandler(mi_Click);
					mainMenu.MenuItems.Add(tmpmi); 
				}	
			}
		}

		#endregion
		#region Private Functions		

		private static string EscapeValue(string value)
		{
			if (value==null)
			{
				return null;
			}
			return value.Replace("'","''");
		}

		private void mi_Click(object sender, System.EventArgs e)
		{
			MenuItem tmpmi=(MenuItem)sender;
			// Unticking a kind moves it to the end of the menu and of both lists, and ticking
			// moves it to the front, so ticked kinds stay ahead of unticked ones and become the
			// first levels. The tree is then rebuilt from its root.
			if(tmpmi.Checked)
			{
				tmpmi.Checked=false;
				//调整次序,将逻辑提前的放置后面
				int iscanindex=mainMenu.MenuItems.IndexOf(tmpmi);
				mainMenu.MenuItems.RemoveAt(iscanindex);
				mainMenu.MenuItems.Add(tmpmi);
				//相应调整域名和大类名
				string tmpfieldname=_alFieldname[iscanindex].ToString();
				_alFieldname.RemoveAt(iscanindex);
				_alFieldname.Add(tmpfieldname);
				string tmpkindname=_alKindname[iscanindex].ToString();
				_alKindname.RemoveAt(iscanindex);
				_alKindname.Add(tmpkindname);
				//重建树
				this.BindData();
				return;
			}
			else
			{
				tmpmi.Checked=true;
				//调整次序,将逻辑提在前面
				int iscanindex=mainMenu.MenuItems.IndexOf(tmpmi);
				mainMenu.MenuItems.RemoveAt(iscanindex);
				mainMenu.MenuItems.Add(0,tmpmi);
				//相应调整域名和大类名
				string tmpfieldname=_alFieldname[iscanindex].ToString();
				_alFieldname.RemoveAt(iscanindex);
				_alFieldname.Insert(0,tmpfieldname);
				string tmpkindname=_alKindname[iscanindex].ToString();
				_alKindname.RemoveAt(iscanindex);
				_alKindname.Insert(0,tmpkindname);
				//重建树
				this.BindData();

			}
		}

		private void eTierMultiTypeTreeView_DoubleClick(object sender, System.EventArgs e)
		{
		}

		private void eTierMultiTypeTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if(this.SelectedNode!=null)
			{
				eTierMultiTypeTreeNode selectnode=(eTierMultiTypeTreeNode)this.SelectedNode;
				// Only a childless node is expanded, so reselecting a loaded node adds nothing.
				if(selectnode.Nodes.Count>0) return;
				// The level is the index of the node's field name, and the root, which has none,
				// starts at -1 so that the first kind loads beneath it. When the first menu item
				// is ticked, expansion stops before the first unticked kind.
				int iscanindex;
				if(selectnode.FieldName!=null)
					iscanindex=_alFieldname.IndexOf(selectnode.FieldName);
				else iscanindex=-1;
				//在进行结点选择的时候，只设置下次逻辑结点的内容
				while(iscanindex>=-1 && iscanindex<_alFieldname.Count-1)
				{
					//如果全部被选中则退出
					if(mainMenu.MenuItems[0].Checked && !mainMenu.MenuItems[iscanindex+1].Checked)
						 return;
					// Each row's typename becomes one child tagged with the next kind's field and
					// kind names, which GetQueryString reads later.
					DataView tmpDataView=_typebi.QueryByKindName(_alKindname [iscanindex+1].ToString() ); 
					if(tmpDataView!=null && tmpDataView.Count>0 )
					{
						for(int i=0;i<tmpDataView.Count;i++)
						{    
							selectnode.Nodes.Add(new eTierMultiTypeTreeNode(_alFieldname [iscanindex+1].ToString(), _alKindname [iscanindex+1].ToString())); 
							selectnode.Nodes[i].Text=tmpDataView[i]["typename"].ToString();
						}
						selectnode.ExpandAll(); 
						return;
					}
					else
					{
						// A kind with no rows is dropped from the menu and from both lists, and
						// the loop retries the same index, which now holds the following kind.
						mainMenu.MenuItems.RemoveAt(iscanindex+1);
						_alFieldname.RemoveAt(iscanindex+1);
						_alKindname.RemoveAt(iscanindex+1);
					}
				}
			}
		}

		#endregion
	}

	/// <summary>
	/// eTierMultiTypeTreeNode类,继承于TreeNode，主要为了添加类型处理
	/// </summary>
	public class eTierMultiTypeTreeNode:TreeNode
	{
		//添加域名
		private string _fieldname=null; 
		//添加的大类名
		private string _kindname=null;

		/// <summary>
		/// Constructor
		/// </summary>
		public eTierMultiTypeTreeNode()
		{
			
		}
		/// <summary>
		///Constructor
		/// </summary>
		/// <param name="fieldname">结点作用的域名</param>
		/// <param name="kindname">标记不同的大类名</param>
		public eTierMultiTypeTreeNode(string fieldname,string kindname)
		{
			// Nodes built here take part in queries; the parameterless constructor leaves both
			// names null, which marks the root.
			this._fieldname=fieldname;
			this._kindname=kindname;
		}

		#region Properties
		/// <summary>
		/// 结点相应的域名
		/// </summary>
		public string FieldName
		{
			get { return _fieldname;}
			set{_fieldname=value;}		
		}
		/// <summary>
		/// 结点相应的大类名
		/// </summary>
		public string KindName
		{
			get { return _kindname;}
			set	{_kindname=value;}
		}
		#endregion
	}
}
