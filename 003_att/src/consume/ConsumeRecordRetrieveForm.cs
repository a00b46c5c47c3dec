/*
 * Collects consumption records from the consume machines checked in the list, or from an XML file
 * picked in ConsumeRecordRetrieveToXmlForm, and writes them to the database. Load binds the
 * machine list and hooks the record business object's error event. The retrieve buttons check the
 * selection, then feed each DataView to InsertRecords. InsertRecords drops duplicate rows and rows
 * whose card matches no user. It fills in machine and employee ids, subtracts spent amounts from
 * user balances, and saves both tables. _machinecontrol is reassigned by each handler that talks
 * to a device, and IsUpdated turns true after a successful collection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using etier.business;
using etier.business.common;
using att.business.bi;
using static att.business.ABOFactory;
using att.business.function;
using att.common;
using att.business;
using att.business.dataset;

namespace att.consume
{
	public class ConsumeRecordRetrieveForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnRetrieveRecord;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckedListBox clbMachines;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btnViewStatus;
		private System.Windows.Forms.Button btnClearRecord;
		private System.Windows.Forms.TextBox txtstatus;
		private System.Windows.Forms.Button btnRetrieveRecordToXml;
		private System.Windows.Forms.CheckBox chbRetrieveNew;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Backs IsUpdated; reset on Load and set only after a retrieval reports success.
		/// </summary>
		private bool _bUpdated = false;

		private ConsumeRecordBI _recordbi = BOFactory.GetConsumeRecordBI();
		private ConsumeMachineBI _consumemachinebi = BOFactory.GetConsumeMachineBI();
		private AttUserInfoBI _attuserinfobi = BOFactory.GetAttUserInfoBI();

		/// <summary>
		/// Holds whichever machine the last handler used; each loop pass or click overwrites it
		/// with a new control from BOFactory.
		/// </summary>
		private IConsumeControl _machinecontrol = null;

		public ConsumeRecordRetrieveForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.btnClose = new System.Windows.Forms.Button();
			this.btnRetrieveRecord = new System.Windows.Forms.Button();
			this.clbMachines = new System.Windows.Forms.CheckedListBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtstatus = new System.Windows.Forms.TextBox();
			this.btnViewStatus = new System.Windows.Forms.Button();
			this.btnClearRecord = new System.Windows.Forms.Button();
			this.btnRetrieveRecordToXml = new System.Windows.Forms.Button();
			this.chbRetrieveNew = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(416, 312);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 23);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "取消";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnRetrieveRecord
			// 
			this.btnRetrieveRecord.BackColor = System.Drawing.SystemColors.Control;
			this.btnRetrieveRecord.Location = new System.Drawing.Point(328, 312);
			this.btnRetrieveRecord.Name = "btnRetrieveRecord";
			this.btnRetrieveRecord.Size = new System.Drawing.Size(72, 23);
			this.btnRetrieveRecord.TabIndex = 1;
			this.btnRetrieveRecord.Text = "采集记录";
			this.btnRetrieveRecord.Click += new System.EventHandler(this.btnSave_Click);
			//
			// clbMachines
			//
			this.clbMachines.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbMachines.Location = new System.Drawing.Point(3, 17);
			this.clbMachines.Name = "clbMachines";
			this.clbMachines.Size = new System.Drawing.Size(194, 260);
			this.clbMachines.TabIndex = 80;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.clbMachines);
			this.groupBox1.Location = new System.Drawing.Point(16, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(200, 280);
			this.groupBox1.TabIndex = 83;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "选择消费机";
			//
			// groupBox2
			//
			this.groupBox2.Controls.Add(txtstatus);
			this.groupBox2.Location = new System.Drawing.Point(232, 16);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(264, 248);
			this.groupBox2.TabIndex = 84;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "设备信息";
			//
			//txtstatus
			//
			this.txtstatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtstatus.Location = new System.Drawing.Point(3, 17);
			this.txtstatus.Multiline = true;
            this.txtstatus.Name = "txtstatus";
            this.txtstatus.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtstatus.Size = new System.Drawing.Size(258, 228);
			this.txtstatus.TabIndex = 0;
			this.txtstatus.Text = "";
			//
			//btnViewStatus
			//
			this.btnViewStatus.Location = new System.Drawing.Point(16,312);
			this.btnViewStatus.Name = "btnViewStatus";
			this.btnViewStatus.Size = new System.Drawing.Size(88,23);
			this.btnViewStatus.TabIndex = 86;
			this.btnViewStatus.Text = "查看设备信息";
			this.btnViewStatus.Click += new System.EventHandler(this.btnViewStatus_Click);
			//
			//btnCleraRecord
			// 
			this.btnClearRecord.Location = new System.Drawing.Point(112,312);
			this.btnClearRecord.Name = "btnClearRecord";
			this.btnClearRecord.Size = new System.Drawing.Size(88,23);
			this.btnClearRecord.TabIndex = 87;
			this.btnClearRecord.Text = "清空消费记录";
			this.btnClearRecord.Visible = false;
			this.btnClearRecord.Click += new System.EventHandler(this.btnClearRecord_Click);
            // 
            // btnRetrieveRecordToXml
            // 
            this.btnRetrieveRecordToXml.Location = new System.Drawing.Point(224, 312);
            this.btnRetrieveRecordToXml.Name = "btnRetrieveRecordToXml";
            this.btnRetrieveRecordToXml.Size = new System.Drawing.Size(96, 23);
            this.btnRetrieveRecordToXml.TabIndex = 93;
            this.btnRetrieveRecordToXml.Text = "从TXT采集记录";
            this.btnRetrieveRecordToXml.Click += new System.EventHandler(this.btnRetrieveRecordToXml_Click);
            // 
            // chbRetrieveNew
            // 
            this.chbRetrieveNew.Location = new System.Drawing.Point(240, 272);
            this.chbRetrieveNew.Name = "chbRetrieveNew";
            this.chbRetrieveNew.TabIndex = 94;
            this.chbRetrieveNew.Text = "采集新记录";
            // 
            // ConsumeRecordRetrieveForm
            // 
            this.AcceptButton = this.btnRetrieveRecord;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(506, 351);
            this.Controls.Add(this.chbRetrieveNew);
            this.Controls.Add(this.btnRetrieveRecordToXml);
            this.Controls.Add(this.btnClearRecord);
            this.Controls.Add(this.btnViewStatus);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnRetrieveRecord);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConsumeRecordRetrieveForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "采集消费记录";
			this.Load += new System.EventHandler(this.ConsumeRecordRetrieveForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// 考勤数据是否有修改
		/// </summary>
		public bool IsUpdated
		{
			get { return _bUpdated; }
			set { this._bUpdated = value; }
		}

        /// <summary>
        /// Returns false only when the user cancels the progress form, and nothing is written to
        /// the database then. A null or empty view returns true without a message.
        /// </summary>
        private bool InsertRecords(DataView dv, string machineid)
        {
            if( dv!=null && dv.Count>0)
            {
                // All users are loaded once, then narrowed per record through RowFilter instead of
                // querying per row.
                DataView dvuser = _attuserinfobi.QueryByCondition(null);

                ProgressBarForm pbuploaddata = new ProgressBarForm();

                pbuploaddata.Value = 0;
                pbuploaddata.Description = "正在插入数据库...";
                pbuploaddata.Show();
                pbuploaddata.MaxValue = dv.Count;

                string strid = "cardno";
                // Records carrying enrollno are matched against the users' enrollno column, and
                // the column is renamed so that the code below can always read cardno.
                if (dv.Table.Columns.IndexOf("enrollno") >= 0)
                {
                    strid = "enrollno";
                    dv.Table.Columns["enrollno"].ColumnName = "cardno";
                }

                bool bhasamount = dv.Table.Columns.IndexOf("consumeamount") >= 0;

                // Sorting newest-first and walking the index downward handles records
                // oldest-first. Deleting row i also leaves the indices still to be visited
                // unchanged.
                dv.Sort = "consumedate desc,consumetime desc";

                for (int i = dv.Count - 1; i >= 0; i--)
                {
                    // A record counts as a duplicate when its card, date and time already exist.
                    // Single quotes are doubled so values cannot break the filter string.
                    if (_recordbi.GetCountByCondition("cardno='" + dv[i]["cardno"].ToString().Replace("'", "''") + "' and consumedate='"
                        + dv[i]["consumedate"].ToString().Replace("'", "''") + "' and consumetime='" + dv[i]["consumetime"].ToString().Replace("'", "''") + "'") > 0)
                    {
                        dv.Delete(i);
                    }
                    else
                    {
                        dvuser.RowFilter = strid + "='" + dv[i]["cardno"].ToString().Replace("'", "''") + "'";
                        if (dvuser.Count > 0)
                        {
                            dv[i]["machineid"] = machineid;
                            dv[i]["employeeid"] = dvuser[0]["employeeid"];

                            if (bhasamount &&
                                dv[i]["consumeamount"].ToString().Length > 0)
                            {
                                // The user's stored amount is reduced in memory, so later records
                                // for the same card see the running balance.
                                dvuser[0]["amount"] = decimal.Parse(dvuser[0]["amount"].ToString())
                                    - decimal.Parse(dv[i]["consumeamount"].ToString());
                                decimal d1 = dv[i]["balance"].ToString().Length > 0 ? Convert.ToDecimal(dv[i]["balance"]) : 0;
                                decimal d2 = 0;
                                // An empty or zero balance is replaced with the user's remaining
                                // amount; e.g. amount 50, consumeamount 12.5 and empty balance
                                // give 37.5 in both rows.
                                if (d1 == d2)
                                {
                                    dv[i]["balance"] = dvuser[0]["amount"];
                                }

                                dvuser[0].EndEdit();
                            }
                            dv[i].EndEdit();
                        }
                        else
                        {
                            // Records whose card matches no user are discarded rather than saved
                            // with no employee.
                            dv[i].Delete();
                        }
                    }

                    if (pbuploaddata.HasCanceled())
                    {
                        pbuploaddata.Hide();
                        return false;
                    }
                    pbuploaddata.Value = pbuploaddata.Value + 1;
                }
                if (dv.Count > 0)
                {
                    // The sort is cleared before the rows are handed to InsertRows.
                    dv.Sort = null;
                    if (_recordbi.InsertRows(dv))
                    {
                        if (bhasamount)
                        {
                            // Clearing the filter passes every user row, including each one whose
                            // amount changed, to UpdateRows. This runs only after the record
                            // insert succeeds.
                            dvuser.RowFilter = null;
                            _attuserinfobi.UpdateRows(dvuser);
                        }
                    }
                }

                pbuploaddata.TopMost = false;
                // MaxValue still holds the original record count, while dv.Count is the number
                // left after the removals.
                MessageBox.Show("共采集" + pbuploaddata.MaxValue + "条记录，当中有" + dv.Count + "条有效记录！", "采集成功");
                pbuploaddata.Hide();
            }
            return true;
        }

		//采集数据
		private bool RetrieveData()
		{
            // Each checked machine is handled in turn. A machine whose Connect fails is skipped,
            // and the loop moves on.
            for(int i=0;i<clbMachines.CheckedItems.Count;i++)    //选中的打卡机
            {
                DataRowView dr=(DataRowView) clbMachines.CheckedItems[i];
                string strMachineId=dr["consumemachineid"].ToString();

                _machinecontrol = BOFactory.GetConsumeControl(strMachineId);
                // The error handler is attached to each new control, so device errors show as
                // message boxes.
                _machinecontrol.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);

                if (_machinecontrol.Connect())
                {
                    // The second argument is the negation of the "new records" checkbox.
                    DataView dv = _machinecontrol.DownloadConsumeRecords(strMachineId, !this.chbRetrieveNew.Checked);
                    // Cancelling during one machine disconnects it and stops before the remaining
                    // checked machines.
                    if(!InsertRecords(dv,strMachineId))
                    {
                        _machinecontrol.Disconnect();
                        return false;
                    }

                    _machinecontrol.Disconnect();
                }
            }
			return true;
		}

        /// <summary>
        /// Only the first checked machine receives the file's records.
        /// </summary>
        private bool RetrieveDataToXml(string filepath)
        {
            //采集的数据只能是一个机器的
            DataRowView dr = (DataRowView)clbMachines.CheckedItems[0];
            string strMachineId = dr["consumemachineid"].ToString();
            DSConsumeRecord dsr = new DSConsumeRecord();
            // With enrollno removed before ReadXml, InsertRecords takes its cardno branch and
            // matches users by card number.
            dsr.t_consumerecord.Columns.Remove("enrollno");
            dsr.ReadXml(filepath);
            DataView dv = new DataView(dsr.Tables[0]);
            return InsertRecords(dv, strMachineId);
        }
		
		/// <summary>
		/// 初始化控件
		/// </summary>
		private void InitControls()
		{
			DataView dv=_consumemachinebi.QueryByCondition(null);
			// With no machines, the list stays unbound, and ValidateValues later rejects every
			// action.
			if(dv!=null && dv.Count>0)
			{
				clbMachines.DataSource=dv;
				clbMachines.DisplayMember="machinename";
				clbMachines.ValueMember="spec";
			}
		}
		private void ConsumeRecordRetrieveForm_Load(object sender, System.EventArgs e)
		{
			_recordbi.FireBusinessError+=new BusinessErrorEventHandler(this.OnFireBusinessError);

			this.IsUpdated=false;
			InitControls();
		}

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            if (ValidateValues())
            {
                if (RetrieveData())
                {
                    this.IsUpdated = true;
                    MessageBox.Show("数据采集成功！");
                }
            }
        }
		
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// 控件验证
		/// </summary>
		private bool ValidateValues()
		{
			if(clbMachines.CheckedItems.Count<=0)
			{
				MessageBox.Show("请选择考勤机！","提示");
				return false;
			}
			return true;
		}
		#region 用于捕获事件
		private void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
            MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		#endregion

		private void btnViewStatus_Click(object sender, System.EventArgs e)
		{
			// Uses the highlighted item, not the checked ones, so it can work without any box
			// ticked.
			DataRowView dr=(DataRowView) clbMachines.SelectedItem;
			if(dr!=null)
			{
				_machinecontrol = BOFactory.GetConsumeControl(dr["consumemachineid"].ToString());
				txtstatus.Text=_machinecontrol.GetDeviceStatus();
				_machinecontrol.Disconnect();
			}
		}

		/// <summary>
		/// The button is hidden in InitializeComponent. The confirmation comes before the selection
		/// check, and device records are deleted for every checked machine.
		/// </summary>
		private void btnClearRecord_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("签卡记录清空了以后，将不能恢复，是否继续？","警告",MessageBoxButtons.YesNo)==DialogResult.Yes)
			{
				if(ValidateValues())
				{
					for(int i=0;i<clbMachines.CheckedItems.Count;i++)
					{
						DataRowView dr=(DataRowView) clbMachines.CheckedItems[i];
						_machinecontrol=BOFactory.GetConsumeControl(dr["consumemachineid"].ToString());
						_machinecontrol.DeleteConsumeRecords();
					}
					MessageBox.Show("所有签卡记录已经清空！","提示");
				}
			}
		}

        private void btnRetrieveRecordToXml_Click(object sender, System.EventArgs e)
        {
            if (ValidateValues())
            {
                ConsumeRecordRetrieveToXmlForm crf = new ConsumeRecordRetrieveToXmlForm();
                crf.ShowDialog();
                if (crf.DialogResult == DialogResult.OK)
                {
                    // An empty path, possible when OK is pressed without browsing, skips the
                    // import.
                    if (crf.GETFILEPATH != "" && crf.GETFILEPATH.Length > 0)
                    {
                        if (this.RetrieveDataToXml(crf.GETFILEPATH))
                        {
                            this.IsUpdated = true;
                            MessageBox.Show("数据采集成功！");
                        }
                    }
                }
            }
        }
	}
}
