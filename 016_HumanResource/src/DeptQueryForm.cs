/*
 * A dialog for picking one department from a tree bound to the deptid, parentdeptid, deptname and
 * ordernumber fields, and handing the choice to the QueryDialog base as a single query node. Load
 * clears the stored choice and creates that node. Each tree selection unchecks all nodes, checks
 * the selected one, records its ID and name, and copies the tree's query string and a "部门：" label
 * into the node. The OK button or a double-click closes the dialog with OK only when the selected
 * node is checked.
 */
namespace HumanResource
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using HumanResource.common;

	/// <summary>
	/// Summary description for DeptQueryForm.
	/// </summary>
	public class DeptQueryForm : etier.windows.ui.QueryDialog
	{
		private HumanResource.common.PrivilegeDeptTreeView treeView1;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Holds the selected node's text and reads "" until a node is selected after Load.
		/// </summary>
		string deparmentName="";
		string departmentId="";
		private System.Windows.Forms.Button btnCancel;

		private System.ComponentModel.IContainer components;

		public DeptQueryForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.treeView1 = new HumanResource.common.PrivilegeDeptTreeView(this.components);
			this.button1 = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.AccessFieldName = null;
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeView1.DataSource = null;
			this.treeView1.HasSetRootID = false;
			this.treeView1.HideSelection = false;
			this.treeView1.IDFieldName = "deptid";
			this.treeView1.IsChecking = false;
			this.treeView1.IsInitializing = false;
			this.treeView1.Location = new System.Drawing.Point(16, 16);
			this.treeView1.ModuleID = null;
			this.treeView1.ModuleName = null;
			this.treeView1.Name = "treeView1";
			this.treeView1.OrderFieldName = "ordernumber";
			this.treeView1.ParentFieldName = "parentdeptid";
			this.treeView1.RoleID = null;
			this.treeView1.RootID = null;
			this.treeView1.RootImageIndex = 0;
			this.treeView1.SelectedID = null;
			this.treeView1.SelectedImageIndex = 2;
			this.treeView1.SelectedText = null;
			this.treeView1.SingleChecked = false;
			this.treeView1.Size = new System.Drawing.Size(288, 280);
			this.treeView1.TabIndex = 0;
			this.treeView1.TextFieldName = "deptname";
			this.treeView1.UncheckedAccessType = null;
			this.treeView1.UserID = null;
			this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.SystemColors.Control;
			this.button1.Location = new System.Drawing.Point(144, 304);
			this.button1.Name = "button1";
			this.button1.TabIndex = 1;
			this.button1.Text = "确定";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(224, 304);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// DeptQueryForm
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(322, 336);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.treeView1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeptQueryForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "按部门查询";
			this.Load += new System.EventHandler(this.DeptQueryForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		
		public string DeptName
		{
			get
			{
				return this.deparmentName;
			}
			set
			{
				this.deparmentName = value;
			}
			
		}
		/// <summary>
		/// 机构编码
		/// </summary>
		public string DeptID
		{
			get
			{
				return departmentId;
			}
			set
			{
				departmentId = value;
			}
		}

		private void DeptQueryForm_Load(object sender, System.EventArgs e)
		{
			this.deparmentName = "";
			this.departmentId = "";
            this.treeView1.SelectVisible = true;

            // treeView1_AfterSelect writes into element 0, so this one-element array must be set
            // before any selection happens.
            etier.windows.ui.eTierQueryTreeNode[] ten=
				new etier.windows.ui.eTierQueryTreeNode[]{
															 new etier.windows.ui.eTierQueryTreeNode()
														 };
			this.QueryTreeNodes=ten;
			this.QueryTreeNodes[0].IsLeaf=true;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// AfterSelect always checks the node it selects, so this passes once any node is
			// picked; with nothing selected the click does nothing and the dialog stays open.
			if(this.treeView1.SelectedNode!=null && this.treeView1.SelectedNode.Checked)
			{
				this.DialogResult=DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// Cancel needs no code here, because the button's DialogResult is Cancel and it is the
		/// form's CancelButton.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
		
		}

		private void treeView1_DoubleClick(object sender, System.EventArgs e)
		{
			if(this.treeView1.SelectedNode!=null && this.treeView1.SelectedNode.Checked)
			{
				this.DialogResult=DialogResult.OK;
				this.Close();
			}
		}

		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{

			// Unchecking everything first leaves at most one checked node, which is what the OK
			// checks test.
			this.treeView1.UncheckAll();
			e.Node.Checked=true;
			// Convert.ToString turns a null SelectedID into "".
			this.departmentId=Convert.ToString(this.treeView1.SelectedID);
			this.deparmentName=e.Node.Text;
			this.QueryTreeNodes[0].QueryString=this.treeView1.QueryString;
			((TreeNode)this.QueryTreeNodes[0]).Text="部门："+e.Node.Text;
			this.QueryTreeNodes[0].RangeNumber=null;
		}
	}
}
