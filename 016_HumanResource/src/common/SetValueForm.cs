/*
 * Asks for a single decimal. The caller sets ItemName, shows the form, and after an OK result
 * reads the number back with GetValue. btnOK_Click keeps the form open until the trimmed text
 * parses, which is the same trimmed text GetValue parses.
 */
using System;
using System.Windows.Forms;

namespace HumanResource.common
{
	/// <summary>
	/// Asks for one number to set a whole report column to. ItemName names the column in the
	/// prompt; OK is refused until the text is a number, and GetValue returns it.
	/// </summary>
	public class SetValueForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblItem;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		public SetValueForm()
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
			this.lblItem = new System.Windows.Forms.Label();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblItem
			// 
			this.lblItem.Location = new System.Drawing.Point(16, 20);
			this.lblItem.Name = "lblItem";
			this.lblItem.Size = new System.Drawing.Size(100, 18);
			this.lblItem.TabIndex = 0;
			this.lblItem.Text = "值：";
			this.lblItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(120, 18);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(120, 21);
			this.txtValue.TabIndex = 1;
			this.txtValue.Text = "0";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(84, 58);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(165, 58);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消";
			// 
			// SetValueForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(260, 96);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtValue);
			this.Controls.Add(this.lblItem);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetValueForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "批量设置";
			this.ResumeLayout(false);
		}

		public string ItemName
		{
			// Setter only. The label shows the name followed by a full-width colon.
			set{lblItem.Text = value + "：";}
		}

		public decimal GetValue()
		{
			// decimal.Parse throws on text that does not parse. After Cancel the text was never
			// checked, so call this only after OK.
			return decimal.Parse(txtValue.Text.Trim());
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			decimal value;
			if (!decimal.TryParse(txtValue.Text.Trim(), out value))
			{
				MessageBox.Show("请输入数字！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				txtValue.Focus();
				txtValue.SelectAll();
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
