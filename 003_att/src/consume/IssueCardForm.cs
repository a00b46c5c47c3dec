/*
 * Lists every user who has a card number, adds each one's employee number and name from the
 * employee data, and writes the checked users to cards one at a time through the issue machine set
 * in MachineID. Load builds the list, including a computed display column. The issue button
 * connects once, asks the operator to insert each card, calls Issue for it and logs the result in
 * txtstatus. Errors raised by the machine control are added to the same log through
 * OnFireBusinessError. MachineID must be set before the issue button is clicked.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using att.business.bi;
using att.business.function;
using etier.business;

namespace att.consume
{
	/// <summary>
	/// 批量发卡：通过发卡机把选中的一卡通用户（工号、卡号、姓名、余额）写入卡中
	/// </summary>
	public class IssueCardForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Passed unchanged to GetIssueControl when issuing; if no control comes back for it, the
		/// click stops with a message.
		/// </summary>
		private string _machineid = null;
		private AttUserInfoBI _attuserinfobi = att.business.ABOFactory.BOFactory.GetAttUserInfoBI();
		private humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;

		private System.Windows.Forms.CheckedListBox clbUserInfos;
		private System.Windows.Forms.CheckBox chkAll;
		private System.Windows.Forms.TextBox txtstatus;
		private System.Windows.Forms.Button btnIssue;
		private System.Windows.Forms.Button btnClose;

		public IssueCardForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.clbUserInfos = new System.Windows.Forms.CheckedListBox();
			this.chkAll = new System.Windows.Forms.CheckBox();
			this.txtstatus = new System.Windows.Forms.TextBox();
			this.btnIssue = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.clbUserInfos.Location = new System.Drawing.Point(8, 8);
			this.clbUserInfos.Size = new System.Drawing.Size(220, 300);
			this.clbUserInfos.CheckOnClick = true;
			this.chkAll.Location = new System.Drawing.Point(8, 314);
			this.chkAll.Size = new System.Drawing.Size(80, 20);
			this.chkAll.Text = "全选";
			this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
			this.txtstatus.Location = new System.Drawing.Point(236, 8);
			this.txtstatus.Multiline = true;
			this.txtstatus.ReadOnly = true;
			this.txtstatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtstatus.Size = new System.Drawing.Size(240, 300);
			this.btnIssue.Location = new System.Drawing.Point(320, 314);
			this.btnIssue.Size = new System.Drawing.Size(75, 23);
			this.btnIssue.Text = "发卡";
			this.btnIssue.Click += new System.EventHandler(this.btnIssue_Click);
			this.btnClose.Location = new System.Drawing.Point(401, 314);
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.ClientSize = new System.Drawing.Size(484, 346);
			this.Controls.Add(this.clbUserInfos);
			this.Controls.Add(this.chkAll);
			this.Controls.Add(this.txtstatus);
			this.Controls.Add(this.btnIssue);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "IssueCardForm";
			this.Text = "批量发卡";
			this.Load += new System.EventHandler(this.IssueCardForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// 发卡机编号
		/// </summary>
		public string MachineID
		{
			get { return _machineid; }
			set { _machineid = value; }
		}

		private void IssueCardForm_Load(object sender, System.EventArgs e)
		{
			DataView dv = _attuserinfobi.QueryByCondition("cardno is not null and cardno<>''");
			DataView dvEmployee = _employeebi.QueryAllByCondition(null);
			// The two columns are added only when the user query lacks them, so the loop below
			// always has somewhere to write the employee fields.
			if (dv.Table.Columns.IndexOf("employeeno") < 0)
				dv.Table.Columns.Add("employeeno");
			if (dv.Table.Columns.IndexOf("employeename") < 0)
				dv.Table.Columns.Add("employeename");
			for (int i = 0; i < dv.Count; i++)
			{
				// The filter is rebuilt for each user with single quotes doubled, so an id
				// containing ' still forms a valid filter; a user with no matching employee keeps
				// empty employeeno and employeename.
				dvEmployee.RowFilter = "employeeid='" + dv[i]["employeeid"].ToString().Replace("'", "''") + "'";
				if (dvEmployee.Count > 0)
				{
					dv[i]["employeeno"] = dvEmployee[0]["employeeno"];
					dv[i]["employeename"] = dvEmployee[0]["employeename"];
				}
			}
			// Marks the values copied in above as unchanged, so the joined columns do not sit as
			// pending edits on the rows.
			dv.Table.AcceptChanges();
			DataColumn dc = dv.Table.Columns.Add("显示内容");
			// Computed per row, for example employeename "Wang" and cardno "1001" show as
			// "Wang-1001".
			dc.Expression = "employeename+'-'+cardno";
			clbUserInfos.DataSource = dv;
			clbUserInfos.DisplayMember = "显示内容";
			clbUserInfos.ValueMember = "employeeid";
		}

		private void chkAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Applies the box's new state to every item, so the same handler both checks and
			// unchecks the whole list.
			for (int i = 0; i < clbUserInfos.Items.Count; i++)
				clbUserInfos.SetItemChecked(i, chkAll.Checked);
		}

		private void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			txtstatus.Text += "\r\n" + e.ErrMsg;
		}

		private void btnIssue_Click(object sender, System.EventArgs e)
		{
			if (clbUserInfos.CheckedItems.Count == 0)
			{
				MessageBox.Show("请选择要发卡的用户!", "提示");
				return;
			}
			IIssueControl control = att.business.ABOFactory.BOFactory.GetIssueControl(_machineid);
			if (control == null)
			{
				MessageBox.Show("发卡机不存在或类型不支持!", "提示");
				return;
			}
			// A new control is made on each click, so the error handler is attached to that
			// instance each time.
			control.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
			if (!control.Connect())
			{
				MessageBox.Show("连接发卡机失败!", "提示");
				return;
			}
			txtstatus.Text = "开始发卡...";
			foreach (object item in clbUserInfos.CheckedItems)
			{
				DataRowView drv = (DataRowView)item;
				decimal amount = 0;
				// When amount does not parse, TryParse leaves it at 0 and the card is written with
				// a zero balance.
				decimal.TryParse(drv["amount"].ToString(), out amount);
				// Cancel stops the remaining cards, but the loop still ends normally, so
				// Disconnect below still runs.
				if (MessageBox.Show("请放入" + drv["employeename"] + "的卡（卡号" + drv["cardno"] + "），然后按确定", "发卡", MessageBoxButtons.OKCancel) != DialogResult.OK)
					break;
				if (control.Issue(drv["employeeno"].ToString(), drv["cardno"].ToString(), drv["employeename"].ToString(), amount))
					txtstatus.Text += "\r\n" + drv["显示内容"] + " 发卡成功";
				else
					txtstatus.Text += "\r\n" + drv["显示内容"] + " 发卡失败";
				// Forces a repaint so each result shows while the loop blocks the UI thread.
				txtstatus.Update();
			}
			control.Disconnect();
			txtstatus.Text += "\r\n发卡结束！";
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
