/*
 * Lets the operator pick an issue machine, connect, read a card, and then charge, refund or clear
 * it. The connection is kept in _issuecontrol across clicks. SetControlsState enables the card
 * actions only while connected and a card number is shown. ChargeCard first writes the change to
 * the card, then inserts a charge record and sets the new balance on the employee's user rows.
 * Closing the form disconnects any open connection.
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
	/// 读写卡：通过发卡机读卡、充值、退款、清卡，充值和退款记入充值记录并更新用户余额
	/// </summary>
	public class ReadWriteCardForm : System.Windows.Forms.Form
	{
		private bool _bUpdated = false;
		/// <summary>
		/// Created on connect and kept until the form closes; the card buttons are enabled only
		/// after a successful connect, which lets their handlers use it without a null check.
		/// </summary>
		private IIssueControl _issuecontrol = null;
		/// <summary>
		/// The employee whose user row holds the last card read, or null when no row has that card;
		/// in that case the charge record gets no employee and no balance row is updated.
		/// </summary>
		private string _employeeid = null;
		private IssueMachineBI _issuemachinebi = att.business.ABOFactory.BOFactory.GetIssueMachineBI();
		private ChargeRecordBI _chargerecordbi = att.business.ABOFactory.BOFactory.GetChargeRecordBI();
		private AttUserInfoBI _attuserinfobi = att.business.ABOFactory.BOFactory.GetAttUserInfoBI();

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cmbMachine;
		private System.Windows.Forms.Button btnConnect;
		private System.Windows.Forms.TextBox txtEmployeeNo;
		private System.Windows.Forms.TextBox txtEmployeeName;
		private System.Windows.Forms.TextBox txtCardNo;
		private System.Windows.Forms.TextBox txtBalance;
		private System.Windows.Forms.TextBox txtAmount;
		private System.Windows.Forms.Button btnReadCard;
		private System.Windows.Forms.Button btnCharge;
		private System.Windows.Forms.Button btnRefund;
		private System.Windows.Forms.Button btnClearCard;
		private System.Windows.Forms.Button btnClose;

		public ReadWriteCardForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Row n puts the label at y = 18 + 30n and the control at y = 15 + 30n.
		/// </summary>
		private void AddRow(System.Windows.Forms.Label label, string caption, Control control, int row)
		{
			label.Text = caption;
			label.Location = new System.Drawing.Point(16, 18 + row * 30);
			label.Size = new System.Drawing.Size(64, 20);
			control.Location = new System.Drawing.Point(84, 15 + row * 30);
			control.Size = new System.Drawing.Size(150, 21);
			this.Controls.Add(label);
			this.Controls.Add(control);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.cmbMachine = new System.Windows.Forms.ComboBox();
			this.btnConnect = new System.Windows.Forms.Button();
			this.txtEmployeeNo = new System.Windows.Forms.TextBox();
			this.txtEmployeeName = new System.Windows.Forms.TextBox();
			this.txtCardNo = new System.Windows.Forms.TextBox();
			this.txtBalance = new System.Windows.Forms.TextBox();
			this.txtAmount = new System.Windows.Forms.TextBox();
			this.btnReadCard = new System.Windows.Forms.Button();
			this.btnCharge = new System.Windows.Forms.Button();
			this.btnRefund = new System.Windows.Forms.Button();
			this.btnClearCard = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.cmbMachine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			AddRow(this.label1, "发卡机", this.cmbMachine, 0);
			AddRow(this.label2, "工号", this.txtEmployeeNo, 1);
			AddRow(this.label3, "姓名", this.txtEmployeeName, 2);
			AddRow(this.label4, "卡号", this.txtCardNo, 3);
			AddRow(this.label5, "卡内余额", this.txtBalance, 4);
			AddRow(this.label6, "金额", this.txtAmount, 5);
			this.txtEmployeeNo.ReadOnly = true;
			this.txtEmployeeName.ReadOnly = true;
			this.txtCardNo.ReadOnly = true;
			this.txtBalance.ReadOnly = true;
			this.btnConnect.Location = new System.Drawing.Point(244, 14);
			this.btnConnect.Size = new System.Drawing.Size(75, 23);
			this.btnConnect.Text = "连接";
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			this.btnReadCard.Location = new System.Drawing.Point(244, 44);
			this.btnReadCard.Size = new System.Drawing.Size(75, 23);
			this.btnReadCard.Text = "读卡";
			this.btnReadCard.Click += new System.EventHandler(this.btnReadCard_Click);
			this.btnCharge.Location = new System.Drawing.Point(16, 200);
			this.btnCharge.Size = new System.Drawing.Size(70, 23);
			this.btnCharge.Text = "充值";
			this.btnCharge.Click += new System.EventHandler(this.btnCharge_Click);
			this.btnRefund.Location = new System.Drawing.Point(92, 200);
			this.btnRefund.Size = new System.Drawing.Size(70, 23);
			this.btnRefund.Text = "退款";
			this.btnRefund.Click += new System.EventHandler(this.btnRefund_Click);
			this.btnClearCard.Location = new System.Drawing.Point(168, 200);
			this.btnClearCard.Size = new System.Drawing.Size(70, 23);
			this.btnClearCard.Text = "清卡";
			this.btnClearCard.Click += new System.EventHandler(this.btnClearCard_Click);
			this.btnClose.Location = new System.Drawing.Point(244, 200);
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.Controls.Add(this.btnConnect);
			this.Controls.Add(this.btnReadCard);
			this.Controls.Add(this.btnCharge);
			this.Controls.Add(this.btnRefund);
			this.Controls.Add(this.btnClearCard);
			this.Controls.Add(this.btnClose);
			this.ClientSize = new System.Drawing.Size(332, 236);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "ReadWriteCardForm";
			this.Text = "读写卡";
			this.Load += new System.EventHandler(this.ReadWriteCardForm_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ReadWriteCardForm_Closing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// 是否有充值或退款
		/// </summary>
		public bool IsUpdated
		{
			get { return _bUpdated; }
			set { _bUpdated = value; }
		}

		private void ReadWriteCardForm_Load(object sender, System.EventArgs e)
		{
			_chargerecordbi.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
			cmbMachine.DataSource = _issuemachinebi.QueryByCondition(null);
			cmbMachine.DisplayMember = "machinename";
			// The selected value is an issuemachineid, and connecting passes it to
			// GetIssueControl.
			cmbMachine.ValueMember = "issuemachineid";
			SetControlsState(false);
		}

		private void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo);
		}

		/// <summary>
		/// For example, when connected with an empty card number only Read is enabled; the connect
		/// button's text switches to show the next action.
		/// </summary>
		private void SetControlsState(bool bconnected)
		{
			btnReadCard.Enabled = bconnected;
			btnCharge.Enabled = bconnected && txtCardNo.Text.Length > 0;
			btnRefund.Enabled = bconnected && txtCardNo.Text.Length > 0;
			btnClearCard.Enabled = bconnected && txtCardNo.Text.Length > 0;
			btnConnect.Text = bconnected ? "断开" : "连接";
		}

		private void btnConnect_Click(object sender, System.EventArgs e)
		{
			// A second click while connected disconnects instead of reconnecting.
			if (_issuecontrol != null && _issuecontrol.IsConnected)
			{
				_issuecontrol.Disconnect();
				SetControlsState(false);
				return;
			}
			if (cmbMachine.SelectedValue == null)
			{
				MessageBox.Show("请先登记发卡机!", "提示");
				return;
			}
			// A new control is made on each connect, and the error handler is attached to that
			// instance.
			_issuecontrol = att.business.ABOFactory.BOFactory.GetIssueControl(cmbMachine.SelectedValue.ToString());
			if (_issuecontrol == null)
			{
				MessageBox.Show("发卡机类型不支持!", "提示");
				return;
			}
			_issuecontrol.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
			if (_issuecontrol.Connect())
				SetControlsState(true);
			else
				MessageBox.Show("连接发卡机失败!", "提示");
		}

		private void btnReadCard_Click(object sender, System.EventArgs e)
		{
			string employeeno = "", cardno = "", employeename = "";
			decimal amount = 0;
			if (_issuecontrol.ReadCard(ref employeeno, ref cardno, ref employeename, ref amount))
			{
				txtEmployeeNo.Text = employeeno;
				txtEmployeeName.Text = employeename;
				txtCardNo.Text = cardno;
				txtBalance.Text = amount.ToString("0.00");
				// Cleared before the lookup so an id from an earlier card does not carry over.
				_employeeid = null;
				DataView dv = _attuserinfobi.QueryByCondition("cardno='" + cardno.Replace("'", "''") + "'");
				if (dv != null && dv.Count > 0)
					_employeeid = dv[0]["employeeid"].ToString();
			}
			else
			{
				txtCardNo.Text = "";
				MessageBox.Show("读卡失败!", "提示");
			}
			// Runs on both paths, so after a failed read the emptied card number disables charge,
			// refund and clear.
			SetControlsState(true);
		}

		/// <summary>
		/// 充值（amount为正）或退款（amount为负），成功后记入充值记录并更新用户余额
		/// </summary>
		private void ChargeCard(string chargetype, decimal amount)
		{
			// Relies on txtBalance holding the "0.00" text set by a read; the buttons that reach
			// this method are enabled only while a card number is shown.
			decimal oldbalance = decimal.Parse(txtBalance.Text);
			// For example, a balance of 20.00 with a refund of 30 gives -10 and is refused, while
			// a refund of exactly 20 is allowed.
			if (oldbalance + amount < 0)
			{
				MessageBox.Show("退款金额不能大于卡内余额!", "提示");
				return;
			}
			// The card is written before anything is stored, so a failed card write leaves the
			// database untouched.
			if (!_issuecontrol.Charge(amount))
			{
				MessageBox.Show(chargetype + "失败!", "提示");
				return;
			}
			decimal newbalance = oldbalance + amount;
			DefaultChargeRecordBI record = (DefaultChargeRecordBI)_chargerecordbi;
			// With IDValue null, Insert creates a new charge record rather than overwriting the
			// last one.
			_chargerecordbi.IDValue = null;
			record.CHARGEDATE = DateTime.Now.ToString("yyyy-MM-dd");
			record.EMPLOYEEID = _employeeid;
			record.CARDNO = txtCardNo.Text;
			record.CHARGETYPE = chargetype;
			record.OLDBALANCE = oldbalance.ToString();
			// Refunds arrive here negated, so a refund of 5 is stored as -5 and the new balance is
			// old minus 5.
			record.CHARGEAMOUNT = amount.ToString();
			record.NEWBALANCE = newbalance.ToString();
			record.MACHINEID = cmbMachine.SelectedValue.ToString();
			record.DESCRIPTION = etier.util.system.AppGlobalParams.loginBI != null ? etier.util.system.AppGlobalParams.loginBI.Username : null;
			// Only a successful insert sets IsUpdated; the balance rows and the display below are
			// updated either way.
			if (_chargerecordbi.Insert())
				_bUpdated = true;
			if (_employeeid != null)
			{
				DataView dv = _attuserinfobi.QueryByCondition("employeeid='" + _employeeid.Replace("'", "''") + "'");
				if (dv != null && dv.Count > 0)
				{
					// Every user row of the employee gets the same new balance, and UpdateRows
					// saves them together.
					for (int i = 0; i < dv.Count; i++)
						dv[i]["amount"] = newbalance;
					_attuserinfobi.UpdateRows(dv);
				}
			}
			txtBalance.Text = newbalance.ToString("0.00");
			txtAmount.Text = "";
			MessageBox.Show(chargetype + "成功!", "提示");
		}

		private decimal ReadAmount()
		{
			decimal amount;
			// Non-numeric, zero and negative input are refused; 0 is returned as the signal that
			// the callers use to skip the operation.
			if (!decimal.TryParse(txtAmount.Text.Trim(), out amount) || amount <= 0)
			{
				MessageBox.Show("请输入正确的金额!", "提示");
				txtAmount.Focus();
				return 0;
			}
			return amount;
		}

		private void btnCharge_Click(object sender, System.EventArgs e)
		{
			decimal amount = ReadAmount();
			if (amount > 0)
				ChargeCard("充值", amount);
		}

		private void btnRefund_Click(object sender, System.EventArgs e)
		{
			decimal amount = ReadAmount();
			// The positive amount entered is negated so that ChargeCard subtracts it.
			if (amount > 0)
				ChargeCard("退款", -amount);
		}

		private void btnClearCard_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("清卡后卡内数据将全部清除，是否继续？", "清卡", MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;
			if (_issuecontrol.ClearCard())
			{
				txtEmployeeNo.Text = "";
				txtEmployeeName.Text = "";
				txtCardNo.Text = "";
				txtBalance.Text = "";
				// With the card number now empty, this leaves only Read enabled.
				SetControlsState(true);
				MessageBox.Show("清卡成功!", "提示");
			}
			else
				MessageBox.Show("清卡失败!", "提示");
		}

		private void ReadWriteCardForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Releases the machine however the form is closed.
			if (_issuecontrol != null && _issuecontrol.IsConnected)
				_issuecontrol.Disconnect();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
