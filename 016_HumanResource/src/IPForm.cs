using System;
using System.Net;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Asks for the address of the machine that hands out the database connection.
	/// </summary>
	public class IPForm : HumanResource.common.SimpleDialog
	{
		private System.Windows.Forms.TextBox txtIP = new System.Windows.Forms.TextBox();

		public IPForm()
		{
			this.Text = "服务器地址";
			AddField("服务器IP：", txtIP);
		}

		public string IPAddress
		{
			get{return txtIP.Text.Trim();}
		}

		protected override bool CheckValues()
		{
			System.Net.IPAddress ip;
			if (!System.Net.IPAddress.TryParse(txtIP.Text.Trim(), out ip))
			{
				MessageBox.Show("请输入正确的IP地址！", "提示");
				return false;
			}
			return true;
		}
	}
}
