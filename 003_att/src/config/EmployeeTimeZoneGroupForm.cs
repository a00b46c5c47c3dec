/*
 * Lets the user load, edit and write back the time-zone group table of a connected access-control
 * device. The table is shown in a DataGrid. The caller must assign AccessControl before the form
 * is shown, because Load reads the table straight away. Set sends back whatever object the grid is
 * currently bound to.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using att.business.function;

namespace att.config
{
	/// <summary>
	/// 设置门禁设备的人员时段组
	/// </summary>
	public class EmployeeTimeZoneGroupForm : System.Windows.Forms.Form
	{
		private IAccessControl _accesscontrol = null;

		private System.Windows.Forms.DataGrid dgTimeZoneGroup;
		private System.Windows.Forms.Button btnGet;
		private System.Windows.Forms.Button btnSet;
		private System.Windows.Forms.Button btnClose;

		public EmployeeTimeZoneGroupForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.dgTimeZoneGroup = new System.Windows.Forms.DataGrid();
			this.btnGet = new System.Windows.Forms.Button();
			this.btnSet = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgTimeZoneGroup)).BeginInit();
			this.SuspendLayout();
			this.btnGet.Location = new System.Drawing.Point(8, 8);
			this.btnGet.Size = new System.Drawing.Size(100, 23);
			this.btnGet.Text = "读取时段组";
			this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
			this.btnSet.Location = new System.Drawing.Point(116, 8);
			this.btnSet.Size = new System.Drawing.Size(100, 23);
			this.btnSet.Text = "设置时段组";
			this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
			this.btnClose.Location = new System.Drawing.Point(224, 8);
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.dgTimeZoneGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dgTimeZoneGroup.DataMember = "";
			this.dgTimeZoneGroup.Location = new System.Drawing.Point(8, 40);
			this.dgTimeZoneGroup.Size = new System.Drawing.Size(480, 300);
			this.dgTimeZoneGroup.CaptionText = "时段组";
			this.ClientSize = new System.Drawing.Size(496, 348);
			this.Controls.Add(this.btnGet);
			this.Controls.Add(this.btnSet);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.dgTimeZoneGroup);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "EmployeeTimeZoneGroupForm";
			this.Text = "设置人员时段组";
			this.Load += new System.EventHandler(this.EmployeeTimeZoneGroupForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgTimeZoneGroup)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 已连接的门禁设备
		/// </summary>
		public IAccessControl AccessControl
		{
			get { return _accesscontrol; }
			set { _accesscontrol = value; }
		}

		private void EmployeeTimeZoneGroupForm_Load(object sender, System.EventArgs e)
		{
			// Calls the Get handler with null arguments so the grid is filled as soon as the form
			// opens; with no device assigned the grid stays empty.
			btnGet_Click(null, null);
		}

		private void btnGet_Click(object sender, System.EventArgs e)
		{
			if (_accesscontrol != null)
				dgTimeZoneGroup.DataSource = _accesscontrol.GetTimeZoneGroup();
		}

		private void btnSet_Click(object sender, System.EventArgs e)
		{
			// Works only when the grid is bound to a DataView; if nothing was loaded or the source
			// is another type, the click returns without any message.
			DataView dv = dgTimeZoneGroup.DataSource as DataView;
			if (_accesscontrol == null || dv == null)
				return;
			if (_accesscontrol.SetTimeZoneGroup(dv))
				MessageBox.Show("设置时段组成功!", "提示");
			else
				MessageBox.Show("设置时段组失败!", "提示");
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
