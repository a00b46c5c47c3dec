/*
 * Asks the user for a single line of text in a small fixed dialog. The caller puts a starting
 * value in TextValue, calls ShowDialog, and reads TextValue back after OK. The OK button carries
 * DialogResult.OK and is also the AcceptButton, so a click or the Enter key both close the dialog
 * with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace etier.windows.ui
{
	public class eTierSetTextForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.TextBox txtValue;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public eTierSetTextForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtValue = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(8, 8);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(296, 21);
			this.txtValue.TabIndex = 0;
			this.txtValue.Text = "";
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(312, 8);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "确定";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// eTierSetTextForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(392, 39);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.txtValue);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "eTierSetTextForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "设置";
			this.Load += new System.EventHandler(this.eTierSetTextForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region 事件处理。
		/// <summary>
		/// Reads and writes the text box directly, with no copy kept, so the value can be set
		/// before showing and read after closing.
		/// </summary>
		public string TextValue
		{
			get{return txtValue.Text;}
			set{txtValue.Text = value;}
		}
		#endregion

		private void eTierSetTextForm_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Closing with OK comes from btnOk.DialogResult, not from anything in this handler.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
