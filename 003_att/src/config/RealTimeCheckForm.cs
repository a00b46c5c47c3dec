/*
 * Monitors the selected attendance machines live. Load lists every machine; Start connects each
 * checked one and subscribes to its check-record event. Each incoming record is logged with the
 * machine's name, and Stop or closing the form unsubscribes and disconnects them all. The
 * _controls table is shared by all these steps and is the only record of which devices are
 * connected.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using att.business.bi;
using att.business.function;

namespace att.config
{
	/// <summary>
	/// 实时考勤监控：连接选中的考勤机，显示实时收到的考勤记录
	/// </summary>
	public class RealTimeCheckForm : System.Windows.Forms.Form
	{
		private AttMachineBI _attmachinebi = att.business.ABOFactory.BOFactory.GetAttMachineBI();
		/// <summary>
		/// Keys are the machinename column values; the receive handler searches this table by
		/// sender to label each record.
		/// </summary>
		private Hashtable _controls = new Hashtable();	//机器编号 -> 设备通讯对象

		private System.Windows.Forms.CheckedListBox clbMachine;
		private System.Windows.Forms.ListBox lbRecords;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Button btnClose;

		public RealTimeCheckForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.clbMachine = new System.Windows.Forms.CheckedListBox();
			this.lbRecords = new System.Windows.Forms.ListBox();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.clbMachine.Location = new System.Drawing.Point(8, 8);
			this.clbMachine.Size = new System.Drawing.Size(180, 340);
			this.clbMachine.CheckOnClick = true;
			this.lbRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lbRecords.Location = new System.Drawing.Point(196, 8);
			this.lbRecords.Size = new System.Drawing.Size(380, 340);
			this.btnStart.Location = new System.Drawing.Point(8, 356);
			this.btnStart.Size = new System.Drawing.Size(88, 23);
			this.btnStart.Text = "开始监控";
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			this.btnStop.Location = new System.Drawing.Point(100, 356);
			this.btnStop.Size = new System.Drawing.Size(88, 23);
			this.btnStop.Text = "停止监控";
			this.btnStop.Enabled = false;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			this.btnClose.Location = new System.Drawing.Point(500, 356);
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.ClientSize = new System.Drawing.Size(584, 388);
			this.Controls.Add(this.clbMachine);
			this.Controls.Add(this.lbRecords);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.btnClose);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "RealTimeCheckForm";
			this.Text = "实时考勤监控";
			this.Load += new System.EventHandler(this.RealTimeCheckForm_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.RealTimeCheckForm_Closing);
			this.ResumeLayout(false);
		}

		private void RealTimeCheckForm_Load(object sender, System.EventArgs e)
		{
			clbMachine.DataSource = _attmachinebi.QueryByCondition(null);
			clbMachine.DisplayMember = "machinename";
			clbMachine.ValueMember = "attmachineid";
		}

		private void btnStart_Click(object sender, System.EventArgs e)
		{
			foreach (object item in clbMachine.CheckedItems)
			{
				DataRowView drv = (DataRowView)item;
				string machineid = drv["attmachineid"].ToString();
				IMachineControl control = att.business.ABOFactory.BOFactory.GetMachineControl(machineid);
				// Only machines that connect get the handler and an entry in _controls; failed
				// ones are just logged, so they are never disconnected later.
				if (control != null && control.Connect())
				{
					control.OnReceiveCheckRecord += new RecieveCheckEventHandler(OnReceiveCheckRecord);
					_controls[drv["machinename"].ToString()] = control;
					lbRecords.Items.Add(DateTime.Now.ToString("HH:mm:ss") + " " + drv["machinename"] + " 已连接");
				}
				else
				{
					lbRecords.Items.Add(DateTime.Now.ToString("HH:mm:ss") + " " + drv["machinename"] + " 连接失败！");
				}
			}
			// Start stays enabled only if nothing connected: with 3 machines checked and 0
			// connected, Start is on and Stop is off.
			btnStart.Enabled = _controls.Count == 0;
			btnStop.Enabled = _controls.Count > 0;
		}

		private void OnReceiveCheckRecord(object sender, RecieveCheckEventArgs e)
		{
			string machinename = "";
			// Matches the sender by reference; if no entry matches, the logged name stays empty.
			foreach (DictionaryEntry entry in _controls)
			{
				if (entry.Value == sender)
					machinename = entry.Key.ToString();
			}
			lbRecords.Items.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + machinename + " 收到考勤记录");
			// Selecting the last item scrolls the list to the newest record.
			lbRecords.SelectedIndex = lbRecords.Items.Count - 1;
		}

		private void StopAll()
		{
			foreach (IMachineControl control in _controls.Values)
			{
				// A new delegate with the same target and method compares equal, so this removes
				// the handler added in Start.
				control.OnReceiveCheckRecord -= new RecieveCheckEventHandler(OnReceiveCheckRecord);
				control.Disconnect();
			}
			_controls.Clear();
		}

		private void btnStop_Click(object sender, System.EventArgs e)
		{
			StopAll();
			lbRecords.Items.Add(DateTime.Now.ToString("HH:mm:ss") + " 停止监控");
			btnStart.Enabled = true;
			btnStop.Enabled = false;
		}

		private void RealTimeCheckForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Disconnects every device even when the window is closed without pressing Stop.
			StopAll();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
