/*
 * Dialog that downloads one employee by employee number from the attendance service, adds that
 * employee locally, then downloads and adds the employee's fingerprints. btnDownload_Click runs
 * the steps in this order: fetch the employee as a byte array, decode it to a DataSet and insert
 * it with InsertEmployee to get a local employee id. It then fetches the fingerprints, rebinds
 * them to that id and inserts them with InsertFingerPrint. Progress is appended to the read-only
 * status box, and exceptions are shown in a message box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using att.tools.common;

namespace att.tools
{
	/// <summary>
	/// 员工编号与指纹下载：按工号从服务器取员工（加入本地员工与考勤用户）和他的指纹（加入本地指纹）。
	/// Written from AttRetrieveForm.btnEmployeIdAndFingerPrint_Click and AttDataUpOperateClass.InsertEmployee / InsertFingerPrint.
	/// </summary>
	public class DownLoadFingerPrintForm : System.Windows.Forms.Form
	{
		private att.tools.AttService.AttendanceService _attendanceservice;
		private AttDataUpOperateClass _attdataupoperateclass = new AttDataUpOperateClass();
		private BinaryFormatterClass _bfc = new BinaryFormatterClass();

		private System.Windows.Forms.Label lblEmployeeNo;
		private System.Windows.Forms.TextBox txtEmployeeNo;
		private System.Windows.Forms.Button btnDownload;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.TextBox txtStatus;

		/// <summary>
		/// The service may be null here; btnDownload_Click checks it on every click instead.
		/// </summary>
		public DownLoadFingerPrintForm(att.tools.AttService.AttendanceService attendanceservice)
		{
			InitializeComponent();
			_attendanceservice = attendanceservice;
		}

		private void InitializeComponent()
		{
			this.lblEmployeeNo = new System.Windows.Forms.Label();
			this.txtEmployeeNo = new System.Windows.Forms.TextBox();
			this.btnDownload = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.txtStatus = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			this.lblEmployeeNo.Location = new System.Drawing.Point(16, 20);
			this.lblEmployeeNo.Size = new System.Drawing.Size(64, 20);
			this.lblEmployeeNo.Text = "员工工号：";
			this.txtEmployeeNo.Location = new System.Drawing.Point(88, 16);
			this.txtEmployeeNo.Name = "txtEmployeeNo";
			this.txtEmployeeNo.Size = new System.Drawing.Size(120, 21);
			this.btnDownload.Location = new System.Drawing.Point(216, 15);
			this.btnDownload.Name = "btnDownload";
			this.btnDownload.Text = "下载";
			this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
			this.txtStatus.Location = new System.Drawing.Point(16, 48);
			this.txtStatus.Multiline = true;
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.ReadOnly = true;
			this.txtStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtStatus.Size = new System.Drawing.Size(275, 112);
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(216, 168);
			this.btnClose.Name = "btnClose";
			this.btnClose.Text = "关闭";
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(307, 202);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblEmployeeNo, this.txtEmployeeNo, this.btnDownload, this.txtStatus, this.btnClose});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DownLoadFingerPrintForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "员工编号与指纹下载";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void btnDownload_Click(object sender, System.EventArgs e)
		{
			if (_attendanceservice == null)
			{
				MessageBox.Show("请先设置服务器地址并上传到服务器！", "提示");
				return;
			}
			string employeeno = this.txtEmployeeNo.Text.Trim();
			if (employeeno.Length == 0)
			{
				MessageBox.Show("请输入员工工号！", "提示");
				return;
			}
			try
			{
				DataSet ds = _bfc.QueryDataSetByArrayByte(_attendanceservice.GetEmployeeByEmployeeNo(employeeno));
				if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
				{
					this.txtStatus.Text += "服务器上没有员工" + employeeno + "\r\n";
					return;
				}
				// A null id means the employee insert failed, and the fingerprints are then not
				// requested.
				string employeeid = _attdataupoperateclass.InsertEmployee(ds.Tables[0]);
				if (employeeid == null)
				{
					this.txtStatus.Text += "员工" + employeeno + "下载失败\r\n";
					return;
				}
				this.txtStatus.Text += "员工" + employeeno + "下载成功\r\n";

				DataSet dsfinger = _bfc.QueryDataSetByArrayByte(_attendanceservice.GetAttFingerPrintByEmployeeNo(employeeno));
				if (dsfinger.Tables.Count > 0 && dsfinger.Tables[0].Rows.Count > 0)
				{
					foreach (DataRow row in dsfinger.Tables[0].Rows)
					{
						// Each fingerprint row is given the local id returned by InsertEmployee
						// before it is inserted, whatever id it carried from the server.
						row["employeeid"] = employeeid;
					}
					if (_attdataupoperateclass.InsertFingerPrint(dsfinger.Tables[0]))
					{
						this.txtStatus.Text += "指纹" + dsfinger.Tables[0].Rows.Count + "枚下载成功\r\n";
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "提示");
			}
		}
	}
}
