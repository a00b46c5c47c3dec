/*
 * Dialog for maintaining a tree of types filed under one fixed kind name. On load the tree is
 * bound to that kind and its labels become editable. Add and Edit put a node into label editing,
 * and the after-edit handler saves the label as a type row. Delete removes the selected type by
 * id. The two business objects are form fields shared across these handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using etier.windows;
using etier.windows.ui;
namespace HumanResource
{
	/// <summary>
	/// RawDocumentTypeConfigForm 的摘要说明。
	/// </summary>
	public class RawDocumentTypeConfigForm : System.Windows.Forms.Form
	{
		private etier.windows.ui.eTierTypeTreeView tvType;
		private System.Windows.Forms.Button btnAddType;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnDelete;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Each handler sets IDValue on this shared object before calling Delete or Update.
		/// </summary>
		private etier.business.bi.TypeBI	_typebi = etier.business.ABusinessFactory.BusinessFactory.CreateTypeBI();
		private etier.business.bi.KindBI	_kindbi = etier.business.ABusinessFactory.BusinessFactory.CreateKindBI();
		public RawDocumentTypeConfigForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnAddType = new System.Windows.Forms.Button();
			this.tvType = new etier.windows.ui.eTierTypeTreeView();
			this.SuspendLayout();
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(264, 80);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.TabIndex = 4;
			this.btnDelete.Text = "删除";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new System.Drawing.Point(264, 48);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.TabIndex = 3;
			this.btnEdit.Text = "编辑";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnAddType
			// 
			this.btnAddType.Location = new System.Drawing.Point(264, 16);
			this.btnAddType.Name = "btnAddType";
			this.btnAddType.TabIndex = 2;
			this.btnAddType.Text = "新增";
			this.btnAddType.Click += new System.EventHandler(this.btnAddType_Click);
			// 
			// tvType
			// 
			this.tvType.AccessFieldName = null;
			this.tvType.CheckBoxes = true;
			this.tvType.DataSource = null;
			this.tvType.Dock = System.Windows.Forms.DockStyle.Left;
			this.tvType.HideSelection = false;
			this.tvType.IDFieldName = "typeid";
			this.tvType.IsChecking = false;
			this.tvType.IsQueryByID = true;
			this.tvType.KindName = null;
			this.tvType.Location = new System.Drawing.Point(0, 0);
			this.tvType.Name = "tvType";
			this.tvType.OrderFieldName = "";
			this.tvType.ParentFieldName = "parenttypeid";
			this.tvType.QueryField = "typeid";
			this.tvType.RootID = "-1";
			this.tvType.RootImageIndex = 0;
			this.tvType.SelectedID = null;
			this.tvType.SelectedImageIndex = 2;
			this.tvType.SelectedText = null;
			this.tvType.SingleChecked = false;
			this.tvType.Size = new System.Drawing.Size(248, 319);
			this.tvType.TabIndex = 1;
			this.tvType.TextFieldName = "typename";
			this.tvType.UncheckedAccessType = null;
			// 
			// RawDocumentTypeConfigForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(354, 319);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnAddType);
			this.Controls.Add(this.tvType);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RawDocumentTypeConfigForm";
			this.Text = "类型配置";
			this.Load += new System.EventHandler(this.RawDocumentTypeConfigForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void RawDocumentTypeConfigForm_Load(object sender, System.EventArgs e)
		{
			// Set before ExpandAll, so the tree is expanded once the kind is assigned.
			this.tvType.KindName = "政策法规文档类型";
			this.tvType.CheckBoxes = false;
			this.tvType.LabelEdit = true;
			this.tvType.AfterLabelEdit +=new NodeLabelEditEventHandler(tvType_AfterLabelEdit);
			this.tvType.BeforeLabelEdit +=new NodeLabelEditEventHandler(tvType_BeforeLabelEdit);
			this.tvType.ExpandAll();
		}

		private void btnAddType_Click(object sender, System.EventArgs e)
		{
			// With no selection there is no parent node to add the new child under.
			if(tvType.SelectedNode == null)
			{
				return;
			}
			DBTreeNode node = new etier.windows.ui.DBTreeNode();
			tvType.SelectedNode.Nodes.Add(node);
			tvType.SelectedNode = node;
			_typebi.IDValue = null;
			node.BeginEdit();
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// "-1" is the tree's RootID, so the root entry can never be deleted.
			if(tvType.SelectedID != null && tvType.SelectedID != "-1")
			{
				_typebi.IDValue = tvType.SelectedID;
				if(_typebi.Delete())
				{
					this.tvType.KindName = "政策法规文档类型";
				}
			}
		}

		private void tvType_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// WinForms passes a null Label when the edit is cancelled, so nothing is saved then or
			// for an empty name.
			if (e.Label != null && e.Label.Length > 0)
			{
				e.Node.Text = e.Label;
				// Creates the kind row, with parent "-1", the first time a label is saved, so
				// KINDID below gets an id.
				if(!_kindbi.RetrieveByKindName("政策法规文档类型"))
				{
					_kindbi.KINDNAME = "政策法规文档类型";
					_kindbi.PARENTKINDID = "-1";
					_kindbi.Insert();
				}
				_typebi.IDValue = ((etier.windows.ui.DBTreeNode)e.Node).IDValue;
				_typebi.KINDID = _kindbi.IDValue;
				_typebi.TYPENAME = e.Node.Text;
				// The parent is never null here because tvType_BeforeLabelEdit cancels edits on
				// nodes without a parent.
				_typebi.PARENTTYPEID = ((etier.windows.ui.DBTreeNode)e.Node.Parent).IDValue;
				// The returned id is stored on the node, so a later rename of the same node passes
				// that id.
				if(_typebi.Update())
				{
					((etier.windows.ui.DBTreeNode)e.Node).IDValue = _typebi.IDValue;
				}
			}
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			DBTreeNode node = (DBTreeNode)tvType.SelectedNode;
			// Root nodes are skipped; BeforeLabelEdit would cancel their edit anyway.
			if(node != null && node.Parent != null)
			{
				node.BeginEdit();
			}
		}

		private void tvType_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if(e.Node.Parent == null)
			{
				e.CancelEdit = true;
			}
		}


	}
}
