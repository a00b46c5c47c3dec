/*
 * Loads a lost-card record chosen through IDValue, shows its employee, lost card number and date,
 * and on save gives that employee a typed new card number. Save validates the number, updates the
 * user row's card number and status, then stores the new card number and today's date on the
 * lost-card record. After both saves succeed, it sets IsUpdated and uploads the employee's user
 * and fingerprint rows to each machine listed in the record's MACHINEIDS. Business errors from the
 * two BIs are shown by OnFireBusinessError, which Load subscribes. The caller reads IsUpdated
 * after the dialog closes.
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
	/// 挂失补卡：为挂失记录的员工登记新卡号，并把新卡上传到挂失时登记的消费机
	/// </summary>
	public class LostReplaceForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Becomes true once both database updates succeed, even if uploads to the machines then
		/// fail.
		/// </summary>
		private bool _bUpdated = false;
		private LostCardBI _lostcardbi = att.business.ABOFactory.BOFactory.GetLostCardBI();
		private AttUserInfoBI _attuserinfobi = att.business.ABOFactory.BOFactory.GetAttUserInfoBI();
		private AttFingerPrintBI _attfingerprintbi = att.business.ABOFactory.BOFactory.GetAttFingerPrintBI();

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtEmployee;
		private System.Windows.Forms.TextBox txtLostCardNo;
		private System.Windows.Forms.TextBox txtLostDate;
		private System.Windows.Forms.TextBox txtNewCardNo;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;

		public LostReplaceForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Row n puts the label at y = 18 + 30n and the box at y = 15 + 30n; for example, row 3
		/// gives 108 and 105.
		/// </summary>
		private void AddRow(System.Windows.Forms.Label label, string caption, TextBox txt, int row, bool readOnly)
		{
			label.Text = caption;
			label.Location = new System.Drawing.Point(16, 18 + row * 30);
			label.Size = new System.Drawing.Size(64, 20);
			txt.Location = new System.Drawing.Point(84, 15 + row * 30);
			txt.Size = new System.Drawing.Size(160, 21);
			txt.ReadOnly = readOnly;
			this.Controls.Add(label);
			this.Controls.Add(txt);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtEmployee = new System.Windows.Forms.TextBox();
			this.txtLostCardNo = new System.Windows.Forms.TextBox();
			this.txtLostDate = new System.Windows.Forms.TextBox();
			this.txtNewCardNo = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			AddRow(this.label1, "员工", this.txtEmployee, 0, true);
			AddRow(this.label2, "挂失卡号", this.txtLostCardNo, 1, true);
			AddRow(this.label3, "挂失日期", this.txtLostDate, 2, true);
			AddRow(this.label4, "新卡号", this.txtNewCardNo, 3, false);
			this.btnSave.Location = new System.Drawing.Point(88, 136);
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.Text = "补卡";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnClose.Location = new System.Drawing.Point(169, 136);
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClose);
			this.ClientSize = new System.Drawing.Size(264, 172);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "LostReplaceForm";
			this.Text = "挂失补卡";
			this.Load += new System.EventHandler(this.LostReplaceForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// 挂失记录编号
		/// </summary>
		public string IDValue
		{
			// Delegates to the lost-card BI, so the value set before the form is shown selects the
			// record that Load retrieves.
			get { return _lostcardbi.IDValue; }
			set { _lostcardbi.IDValue = value; }
		}

		/// <summary>
		/// 是否补办了新卡
		/// </summary>
		public bool IsUpdated
		{
			get { return _bUpdated; }
			set { _bUpdated = value; }
		}

		private static string QuoteValue(string value)
		{
			// Null becomes an empty string, and single quotes are doubled for SQL literals, for
			// example O'Neil becomes O''Neil.
			return value == null ? "" : value.Replace("'", "''");
		}

		private void LostReplaceForm_Load(object sender, System.EventArgs e)
		{
			_lostcardbi.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
			_attuserinfobi.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
			// With no IDValue or a failed Retrieve, the fields stay blank and saving is disabled.
			if (IDValue != null && _lostcardbi.Retrieve())
			{
				DataView dv = _attuserinfobi.QueryByCondition("employeeid='" + QuoteValue(_lostcardbi.EMPLOYEEID) + "'");
				// Falls back to the raw employee id when no user row is found or the result has no
				// name column.
				if (dv != null && dv.Count > 0 && dv.Table.Columns.IndexOf("employeename") >= 0)
					txtEmployee.Text = dv[0]["employeename"].ToString();
				else
					txtEmployee.Text = _lostcardbi.EMPLOYEEID;
				txtLostCardNo.Text = _lostcardbi.LOSTCARDNO;
				txtLostDate.Text = _lostcardbi.LOSTDATE;
			}
			else
			{
				btnSave.Enabled = false;
			}
		}

		private void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo);
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			string newcardno = txtNewCardNo.Text.Trim();
			if (newcardno.Length == 0)
			{
				MessageBox.Show("请输入新卡号!", "提示");
				return;
			}
			// The comparison uses the trimmed input, so surrounding spaces do not get past it.
			if (newcardno == _lostcardbi.LOSTCARDNO)
			{
				MessageBox.Show("新卡号不能与挂失卡号相同!", "提示");
				return;
			}
			// Any user row already holding this card number blocks it.
			if (_attuserinfobi.GetCountByCondition("cardno='" + QuoteValue(newcardno) + "'") > 0)
			{
				MessageBox.Show("卡号" + newcardno + "已经发给其他员工!", "提示");
				return;
			}
			DataView dvattuserinfos = _attuserinfobi.QueryByCondition("employeeid='" + QuoteValue(_lostcardbi.EMPLOYEEID) + "'");
			if (dvattuserinfos == null || dvattuserinfos.Count == 0)
			{
				MessageBox.Show("登记的一卡通用户不存在，补卡失败！");
				return;
			}
			//保存新卡号
			_attuserinfobi.IDValue = dvattuserinfos[0]["attuserinfoid"].ToString();
			// Only the first user row found for the employee gets the new card. A failed Retrieve
			// or Update returns silently, leaving any error message to the BI's error event, and
			// steps already saved stay saved.
			if (!_attuserinfobi.Retrieve())
				return;
			_attuserinfobi.CARDNO = newcardno;
			_attuserinfobi.CARDSTATUS = "已发卡";
			if (!_attuserinfobi.Update())
				return;
			_lostcardbi.NEWCARDNO = newcardno;
			_lostcardbi.REPLACEDATE = DateTime.Now.ToString("yyyy-MM-dd");
			if (!_lostcardbi.Update())
				return;
			_bUpdated = true;

			//新卡上传到挂失时登记的消费机
			string strnomsgs = "";
			if (_lostcardbi.MACHINEIDS != null && _lostcardbi.MACHINEIDS.Length > 0)
			{
				// Queried again after the update, so the rows uploaded carry the new card number
				// and status.
				dvattuserinfos = _attuserinfobi.QueryByCondition("employeeid='" + QuoteValue(_lostcardbi.EMPLOYEEID) + "'");
				DataView dvattfingers = _attfingerprintbi.QueryByCondition("employeeid='" + QuoteValue(_lostcardbi.EMPLOYEEID) + "'");
				// MACHINEIDS is comma-separated, for example "3, ,5" reaches machines 3 and 5, and
				// the blank entry is skipped.
				foreach (string machineid in _lostcardbi.MACHINEIDS.Split(','))
				{
					if (machineid.Trim().Length == 0)
						continue;
					IConsumeControl iconsm = att.business.ABOFactory.BOFactory.GetConsumeControl(machineid.Trim());
					if (iconsm != null && iconsm.Connect())
					{
						iconsm.UploadUserInfo(dvattuserinfos, dvattfingers);
						iconsm.Disconnect();
					}
					else
					{
						// Unreachable machines are collected, not stopped on, so the other
						// machines are still tried.
						strnomsgs += machineid + "号消费机连接失败 ";
					}
				}
			}
			// Shows the list of failed machines in place of the completion message; the form
			// closes in both cases.
			MessageBox.Show(strnomsgs.Length > 0 ? strnomsgs : "补卡完成！");
			this.Close();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
