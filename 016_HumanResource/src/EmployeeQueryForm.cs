/*
 * A query dialog with no controls of its own. On Load it opens SelectEmployeeForm modally and
 * turns the chosen employee IDs into one leaf query node with an "employeeid in(...)" condition.
 * Setting DialogResult inside Load closes this dialog with OK when IDs were chosen and with Cancel
 * otherwise.
 */
namespace HumanResource
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for EmployeeQueryForm.
	/// </summary>
	public class EmployeeQueryForm : etier.windows.ui.QueryDialog
	{

		private System.ComponentModel.IContainer components;

		public EmployeeQueryForm()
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
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(130, 39);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EmployeeQueryForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "按员工查询";
			this.Load += new System.EventHandler(this.EmployeeQueryForm_Load);

		}
		#endregion

		/// <summary>
		/// Doubles single quotes so an ID can sit inside a SQL string literal, and leaves null as
		/// null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value==null ? null : value.Replace("'","''");
		}

		private void EmployeeQueryForm_Load(object sender, System.EventArgs e)
		{
			this.QueryTreeNodes=new etier.windows.ui.eTierQueryTreeNode[]{new etier.windows.ui.eTierQueryTreeNode()};
			this.QueryTreeNodes[0].IsLeaf=true;
			SelectEmployeeForm form=new SelectEmployeeForm();
			form.ShowDialog();
			if(form.IsUpdated &&form.SelectIDs!=null&&form.SelectIDs.Length>0)
			{
				// The first ID is handled outside the loop so commas go only between items; for
				// IDs A1 and B'2 this gives employeeid in('A1','B''2') and the label 员工编号：A1,B'2.
				string ids=form.SelectIDs[0];
				string whereString="employeeid in('"+EscapeSql(form.SelectIDs[0])+"'";
				for(int i=1;i<form.SelectIDs.Length;i++)
				{
					ids+=","+form.SelectIDs[i];
					whereString+=",'"+EscapeSql(form.SelectIDs[i])+"'";
				}
				whereString+=")";
				this.QueryTreeNodes[0].QueryString=whereString;
				((TreeNode)this.QueryTreeNodes[0]).Text="员工编号："+ids;
				this.QueryTreeNodes[0].RangeNumber=null;
				this.DialogResult=DialogResult.OK;
			}
			else
				this.DialogResult=DialogResult.Cancel;
		}
	}
}
