/*
 * Shows a fixed, centred progress dialog that a loop on the UI thread drives directly: the caller
 * sets Description, MaxValue and Value, and polls HasCanceled. Value and HasCanceled both pump the
 * message queue, so the bar repaints and a Cancel click registers while the loop runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace att.common
{
	/// <summary>
	/// 进度条窗口：批量操作（下载指纹、插入记录、生成报表）时显示进度
	/// </summary>
	public class ProgressBarForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.ProgressBar pbMain;
		private System.Windows.Forms.Button btnCancel;
		private bool _canceled = false;

		public ProgressBarForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblDescription = new System.Windows.Forms.Label();
			this.pbMain = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(12, 12);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(360, 20);
			this.lblDescription.Text = "正在处理...";
			// 
			// pbMain
			// 
			this.pbMain.Location = new System.Drawing.Point(12, 40);
			this.pbMain.Name = "pbMain";
			this.pbMain.Size = new System.Drawing.Size(360, 22);
			this.pbMain.Minimum = 0;
			this.pbMain.Maximum = 100;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(297, 70);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// ProgressBarForm
			// 
			this.ClientSize = new System.Drawing.Size(384, 102);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.pbMain);
			this.Controls.Add(this.lblDescription);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Name = "ProgressBarForm";
			this.Text = "请稍候";
			this.ResumeLayout(false);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			_canceled = true;
			btnCancel.Enabled = false;
		}

		/// <summary>
		/// 用户是否按了取消
		/// </summary>
		public bool HasCanceled()
		{
			// Without pumping messages here, a pending Cancel click would not reach
			// btnCancel_Click until the calling loop ended.
			Application.DoEvents();
			return _canceled;
		}

		/// <summary>
		/// 进度说明
		/// </summary>
		public string Description
		{
			get { return lblDescription.Text; }
			set { lblDescription.Text = value; Refresh(); }
		}

		/// <summary>
		/// 最大值
		/// </summary>
		public int MaxValue
		{
			get { return pbMain.Maximum; }
			set { pbMain.Maximum = value > 0 ? value : 1; }
		}

		/// <summary>
		/// 当前值：设置后刷新界面（调用者在循环中只设置Value）
		/// </summary>
		public int Value
		{
			get { return pbMain.Value; }
			set
			{
				// Maximum grows instead of the assignment failing: with Maximum 100, setting Value
				// to 150 raises Maximum to 150 and shows a full bar.
				if (value > pbMain.Maximum) pbMain.Maximum = value;
				pbMain.Value = value < 0 ? 0 : value;
				Application.DoEvents();
			}
		}
	}
}
