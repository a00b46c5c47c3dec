/*
 * Shows a department tree and returns one picked node. The caller may set DeptID before showing;
 * Load binds the tree and preselects that id. OK, or a double-click on the tree, copies the tree's
 * selected id and text into the fields the properties read, then closes with OK. Cancel closes
 * through btnCancel's DialogResult without touching those fields, so IsSelected stays false and
 * DeptID keeps what the caller set.
 */
using System;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Picks a department from the department tree the logged-in user may see. DeptID preselects
	/// one; after OK, DeptID and DeptName hold the choice and IsSelected is true.
	/// </summary>
	public class SelectDepartmentForm : System.Windows.Forms.Form
	{
		private HumanResource.common.PrivilegeDeptTreeView treeDept;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;
		private string _deptid = null;
		private string _deptname = null;
		private bool _isselected = false;

		public SelectDepartmentForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.treeDept = new HumanResource.common.PrivilegeDeptTreeView(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeDept
			// 
			this.treeDept.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeDept.Name = "treeDept";
			this.treeDept.TabIndex = 0;
			this.treeDept.DoubleClick += new System.EventHandler(this.btnOK_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnOK);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(300, 40);
			this.panel1.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(132, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(215, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "取消";
			// 
			// SelectDepartmentForm
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(300, 420);
			this.Controls.Add(this.treeDept);
			this.Controls.Add(this.panel1);
			this.Name = "SelectDepartmentForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "选择部门";
			this.Load += new System.EventHandler(this.SelectDepartmentForm_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public string DeptID
		{
			get{return _deptid;}
			set{_deptid = value;}
		}

		public string DeptName
		{
			get{return _deptname;}
		}

		public bool IsSelected
		{
			get{return _isselected;}
		}

		private void SelectDepartmentForm_Load(object sender, System.EventArgs e)
		{
			this.treeDept.UserID = null;
			this.treeDept.BindData();
			// A null or empty preset id leaves the tree's own default selection.
			if (_deptid != null && _deptid.Length > 0)
			{
				this.treeDept.SelectedID = _deptid;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (treeDept.SelectedID == null || treeDept.SelectedID.Length == 0)
			{
				MessageBox.Show("请选择部门！", "提示");
				return;
			}
			_deptid = treeDept.SelectedID;
			_deptname = treeDept.SelectedText;
			_isselected = true;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
