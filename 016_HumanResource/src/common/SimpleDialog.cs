using System;
using System.Drawing;
using System.Windows.Forms;

namespace HumanResource.common
{
	/// <summary>
	/// Small dialog of labelled fields over an OK / Cancel pair. The date, password, address and
	/// choice dialogs of the personnel screens put their fields in with AddField; OK runs CheckValues
	/// and closes with DialogResult.OK only when it passes.
	/// </summary>
	public class SimpleDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private int _top = 14;

		public SimpleDialog()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "取消";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 100);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			PlaceButtons();
		}

		/// <summary>Adds a labelled field below the previous one; a control of height 0 keeps its own.</summary>
		protected void AddField(string label, Control control)
		{
			Label lbl = new Label();
			lbl.Text = label;
			lbl.TextAlign = ContentAlignment.MiddleRight;
			lbl.Location = new Point(8, _top);
			lbl.Size = new Size(96, 21);
			control.Location = new Point(108, _top);
			if (control.Width < 100 || control.Width > 236)
			{
				control.Width = 236;
			}
			this.Controls.Add(lbl);
			this.Controls.Add(control);
			_top += Math.Max(26, control.Height + 5);
			PlaceButtons();
		}

		private void PlaceButtons()
		{
			this.ClientSize = new Size(360, _top + 44);
			this.btnOK.Location = new Point(188, _top + 10);
			this.btnCancel.Location = new Point(271, _top + 10);
		}

		/// <summary>Checks the input before OK closes the dialog.</summary>
		protected virtual bool CheckValues()
		{
			return true;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (!CheckValues())
			{
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
