/*
 * Lets the user pick recipients from the résumé rows matched by Condition and send them one text
 * message through the provider. The Load handler fills the list and ticks every recipient.
 * CheckValues then validates the input, connects once, sends to each ticked row, and writes one
 * smslog row per recipient, whether the send succeeded or not.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Sends a text message to the applicants of the résumé library chosen in ResumeLibMainForm
	/// (Condition on t_emprecruit), through the same SMS provider as SMSSendEmployeeForm, and logs
	/// every message in smslog as that form does.
	/// </summary>
	public class SMSSendResumeForm : HumanResource.common.SimpleDialog
	{
		private System.Windows.Forms.TextBox txtAccount = new System.Windows.Forms.TextBox();
		private System.Windows.Forms.TextBox txtPwd = new System.Windows.Forms.TextBox();
		private System.Windows.Forms.CheckedListBox clbResume = new System.Windows.Forms.CheckedListBox();
		private System.Windows.Forms.TextBox txtContent = new System.Windows.Forms.TextBox();
		private etier.mobile.ISmsProvider _smsprovider = new etier.mobile.ydWebServicesSmsProvider();
		/// <summary>
		/// One log object is reused for every recipient, and its fields are overwritten before each
		/// Insert.
		/// </summary>
		private humanresource.business.bi.SmslogBI _smslogbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateSmslogBI();
		private humanresource.business.bi.EmprecruitBI _emprecruitbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateEmprecruitBI();
		private string _condition = null;

		public SMSSendResumeForm()
		{
			this.Text = "短信发送";
			AddField("短信帐号：", txtAccount);
			txtPwd.PasswordChar = '*';
			AddField("密码：", txtPwd);
			clbResume.Height = 140;
			clbResume.CheckOnClick = true;
			AddField("接收人：", clbResume);
			txtContent.Multiline = true;
			txtContent.Height = 80;
			AddField("短信内容：", txtContent);
			this.Load += new EventHandler(SMSSendResumeForm_Load);
		}

		public string Condition
		{
			get{return _condition;}
			set{_condition = value;}
		}

		private void SMSSendResumeForm_Load(object sender, EventArgs e)
		{
			DataView dv = _emprecruitbi.QueryByCondition(_condition);
			clbResume.DataSource = dv;
			clbResume.DisplayMember = "employeename";
			clbResume.ValueMember = "mobile";
			// Every loaded applicant starts ticked, so by default all of them are messaged.
			for (int i = 0; i < clbResume.Items.Count; i++)
			{
				clbResume.SetItemChecked(i, true);
			}
		}

		protected override bool CheckValues()
		{
			if (txtContent.Text.Trim().Length == 0)
			{
				MessageBox.Show("短信内容不能为空！", "提示");
				return false;
			}
			if (clbResume.CheckedItems.Count == 0)
			{
				MessageBox.Show("请选择接收人！", "提示");
				return false;
			}
			_smsprovider.Username = txtAccount.Text;
			_smsprovider.Password = txtPwd.Text;
			// A failed connection returns false before any message is sent or logged.
			if (!_smsprovider.Connect())
			{
				MessageBox.Show(_smsprovider.ErrorMsg, "连接失败");
				return false;
			}
			int sent = 0;
			// The sender name is set once. Content, number, receiver and time are rewritten for
			// each row below.
			_smslogbi.USERNAME = etier.util.system.AppGlobalParams.loginBI.Username;
			foreach (DataRowView dr in clbResume.CheckedItems)
			{
				_smslogbi.CONTENT = txtContent.Text;
				_smslogbi.MOBILE = dr["mobile"].ToString();
				_smslogbi.RECEIVER = dr["employeename"].ToString();
				_smslogbi.SENDTIME = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				// An empty mobile number counts as failed without calling the provider. With three
				// ticked rows, one of them lacking a number, at most two are sent and three rows
				// are logged.
				if (_smslogbi.MOBILE.Length > 0 && _smsprovider.SendText(_smslogbi.MOBILE, _smslogbi.CONTENT))
				{
					_smslogbi.STATUS = "发送成功";
					sent++;
				}
				else
				{
					_smslogbi.STATUS = "发送失败";
				}
				_smslogbi.Insert();
			}
			// The count shown covers only successful sends. The result is true even if every send
			// failed.
			_smsprovider.Disconnect();
			MessageBox.Show("发送成功" + sent + "条短信！", "提示");
			return true;
		}
	}
}
