using System;
using System.Collections;
using System.Windows.Forms;

namespace HumanResource.report
{
	/// <summary>
	/// Client window of the Excel report server (a report template of type "Excel服务器"). That
	/// server is outside code that cannot be had here, so the window shows the report that would
	/// be asked for and the parameters handed to it.
	/// </summary>
	public class MyExcelMainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblReport;
		private System.Windows.Forms.ListView lvParams;
		private Hashtable _paramvalues = null;
		private string _reportname = null;

		public MyExcelMainForm()
		{
			this.lblReport = new System.Windows.Forms.Label();
			this.lvParams = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			this.lblReport.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblReport.Height = 40;
			this.lvParams.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvParams.View = System.Windows.Forms.View.Details;
			this.lvParams.Columns.Add("参数", 160, HorizontalAlignment.Left);
			this.lvParams.Columns.Add("值", 300, HorizontalAlignment.Left);
			this.ClientSize = new System.Drawing.Size(480, 320);
			this.Controls.Add(this.lvParams);
			this.Controls.Add(this.lblReport);
			this.Name = "MyExcelMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Excel服务器报表";
			this.Load += new System.EventHandler(this.MyExcelMainForm_Load);
			this.ResumeLayout(false);
		}

		public Hashtable ParamValues
		{
			set{_paramvalues = value;}
		}

		public string ReportName
		{
			set{_reportname = value;}
		}

		private void MyExcelMainForm_Load(object sender, System.EventArgs e)
		{
			lblReport.Text = "报表：" + _reportname + "\r\n未连接Excel服务器，以下为报表参数。";
			if (_paramvalues != null)
			{
				foreach (DictionaryEntry de in _paramvalues)
				{
					string value = "";
					ArrayList list = de.Value as ArrayList;
					if (list != null)
					{
						foreach (object item in list)
						{
							value += (value.Length > 0 ? "," : "") + Convert.ToString(item);
						}
					}
					else
					{
						value = Convert.ToString(de.Value);
					}
					lvParams.Items.Add(new ListViewItem(new string[] {de.Key.ToString(), value}));
				}
			}
		}
	}
}
