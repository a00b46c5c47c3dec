/*
 * Shows a dialog that sends a chosen message to chosen attendance machines. The user picks a
 * message row in the grid and ticks machines in the checked list; the send button validates the
 * ticks, then connects to each machine in turn. Messages are kept in msg.xml, which Load reads and
 * btnSaveMsg writes. Machine selections can be saved as named groups in the column-group store
 * under tablename '考勤机组'. A group keeps one '1' or '0' character per list position, and choosing a
 * group ticks the list again from that string.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data;

using att.business.bi;
using static att.business.ABOFactory;
using att.business.function;

namespace att.config
{
	/// <summary>
	/// 发送消息窗体
	/// </summary>
	public class AttMessageUploadForm : System.Windows.Forms.Form
	{

		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ContextMenu cmSelectAllDays;
		private System.Windows.Forms.MenuItem miSelectAll;
		private System.Windows.Forms.MenuItem miClearSelect;
		private System.Windows.Forms.CheckedListBox clbMachines;
		private System.Windows.Forms.Button btnSaveGroup;
		private System.Windows.Forms.ComboBox cmbSelectGroup;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnSaveMsg;
		private System.Windows.Forms.DataGrid dgMsg;

		/// <summary>
		/// 必须的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// Used here only so that Load can hook its business errors to OnFireBusinessError.
		/// </summary>
		private AttUserInfoBI _attuserinfobi = BOFactory.GetAttUserInfoBI();
		private AttMachineBI _attmachinebi = BOFactory.GetAttMachineBI();
		/// <summary>
		/// Holds the saved machine groups; the combo's DataView is both queried from and written
		/// back through it.
		/// </summary>
		private etier.business.bi.ColumnGroupBI _columngroupbi = etier.business.ABusinessFactory.BusinessFactory.CreateColumnGroupBI();
		

		public AttMessageUploadForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// 
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.btnSave = new System.Windows.Forms.Button();
			this.clbMachines = new System.Windows.Forms.CheckedListBox();
			this.cmSelectAllDays = new System.Windows.Forms.ContextMenu();
			this.miSelectAll = new System.Windows.Forms.MenuItem();
			this.miClearSelect = new System.Windows.Forms.MenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.dgMsg = new System.Windows.Forms.DataGrid();
			this.cmbSelectGroup = new System.Windows.Forms.ComboBox();
			this.btnSaveGroup = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnSaveMsg = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgMsg)).BeginInit();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(416, 392);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 23);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "取消";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.SystemColors.Control;
			this.btnSave.Location = new System.Drawing.Point(328, 392);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(72, 23);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "发送";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// clbMachines
			// 
			this.clbMachines.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbMachines.Location = new System.Drawing.Point(3, 17);
			this.clbMachines.Name = "clbMachines";
			this.clbMachines.Size = new System.Drawing.Size(234, 308);
			this.clbMachines.TabIndex = 80;
			// 
			// cmSelectAllDays
			// 
			this.cmSelectAllDays.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.miSelectAll,
																							 this.miClearSelect});
			// 
			// miSelectAll
			// 
			this.miSelectAll.Index = 0;
			this.miSelectAll.Text = "全选";
			// 
			// miClearSelect
			// 
			this.miClearSelect.Index = 1;
			this.miClearSelect.Text = "全不选";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.clbMachines);
			this.groupBox1.Location = new System.Drawing.Point(248, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(240, 328);
			this.groupBox1.TabIndex = 83;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "选择考勤机";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.dgMsg);
			this.groupBox2.Location = new System.Drawing.Point(16, 16);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(224, 360);
			this.groupBox2.TabIndex = 84;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "消息";
			// 
			// dgMsg
			// 
			this.dgMsg.DataMember = "";
			this.dgMsg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgMsg.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgMsg.Location = new System.Drawing.Point(3, 17);
			this.dgMsg.Name = "dgMsg";
			this.dgMsg.PreferredColumnWidth = 200;
			this.dgMsg.PreferredRowHeight = 20;
			this.dgMsg.Size = new System.Drawing.Size(218, 340);
			this.dgMsg.TabIndex = 3;
			// 
			// cmbSelectGroup
			// 
			this.cmbSelectGroup.Location = new System.Drawing.Point(248, 352);
			this.cmbSelectGroup.Name = "cmbSelectGroup";
			this.cmbSelectGroup.Size = new System.Drawing.Size(128, 20);
			this.cmbSelectGroup.TabIndex = 85;
			// 
			// btnSaveGroup
			// 
			this.btnSaveGroup.Location = new System.Drawing.Point(376, 352);
			this.btnSaveGroup.Name = "btnSaveGroup";
			this.btnSaveGroup.Size = new System.Drawing.Size(56, 23);
			this.btnSaveGroup.TabIndex = 86;
			this.btnSaveGroup.Text = "保存组";
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.Location = new System.Drawing.Point(432, 352);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(56, 23);
			this.btnDelete.TabIndex = 87;
			this.btnDelete.Text = "删除组";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnSaveMsg
			// 
			this.btnSaveMsg.Location = new System.Drawing.Point(24, 392);
			this.btnSaveMsg.Name = "btnSaveMsg";
			this.btnSaveMsg.TabIndex = 88;
			this.btnSaveMsg.Text = "保存";
			this.btnSaveMsg.Click += new System.EventHandler(this.btnSaveMsg_Click);
			// 
			// AttMessageUploadForm
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(506, 431);
			this.Controls.Add(this.btnSaveMsg);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnSaveGroup);
			this.Controls.Add(this.cmbSelectGroup);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSave);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AttMessageUploadForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "发送考勤机信息";
			this.Load += new System.EventHandler(this.AttMessageUploadForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgMsg)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		
		//传送消息
		private bool SendMessage()
		{
			//格式:消息内容-发送日期，
			string strMsg ="";
			string strMsg2 ="";

			if(dgMsg.CurrentRowIndex>=0)
			{
				// The text sent is the first column of the current row, then "-", then today's
				// date in yyyy-MM-dd form; a row "开会" becomes "开会-" followed by the date.
				strMsg=dgMsg[dgMsg.CurrentRowIndex,0].ToString()+"-"+DateTime.Now.ToString("yyyy-MM-dd");
			}
			else
			{
				MessageBox.Show("请选中一行！","提示");
				return false;
			}
			

			// Each checked item is a DataRowView from the machine DataView. One failed connection
			// does not stop the loop; the failed machine names are collected in strMsg2 and
			// reported once at the end.
			for(int i=0;i<clbMachines.CheckedItems.Count;i++)
			{
				DataRowView drv=(DataRowView) clbMachines.CheckedItems[i];
				string strMachineID=drv["attmachineid"].ToString();

				IMachineControl machineControl = BOFactory.GetMachineControl(strMachineID);
				((etier.business.common.BaseBI)machineControl).FireBusinessError +=new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
				if(machineControl.Connect())
				{
					machineControl.SendMSG(strMsg);
					machineControl.Disconnect(); 
				}
				else
				{
					strMsg2 +=drv["machinename"].ToString()+"连接失败 "; 
				}

			}

			if (strMsg2.Length>0)
				MessageBox.Show(strMsg2);
			else
				MessageBox.Show("所有考勤机上传完成！") ;
			
			// Returns true even when some machines failed to connect; false is returned only when
			// no row is selected.
			return true;
		}
		
		//初始化控件
		private void InitControls()
		{
			//加载attmachine列表
			DataView dvRealMachine = _attmachinebi.QueryByCondition(null);
			// When the query gives null or no rows, the list stays unbound and ValidateValues
			// blocks sending.
			if (dvRealMachine!=null&&dvRealMachine.Count>0)
			{
				clbMachines.DataSource = dvRealMachine;
				clbMachines.DisplayMember = "machinename";
				// SendMessage reads the attmachineid column from the row itself, not this value
				// member.
				clbMachines.ValueMember ="spec"; //spec存放机号
			}

			//加载考勤机组
			this.cmbSelectGroup.DisplayMember="groupname";
			// SelectedValue therefore yields the group's '1'/'0' selection string.
			this.cmbSelectGroup.ValueMember="displayitems";
			this.cmbSelectGroup.DataSource = _columngroupbi.QueryByCondition("tablename='考勤机组'");
			this.cmbSelectGroup.Text="";

			//事务注册
			this.btnSaveGroup.Click +=new EventHandler(btnSaveGroup_Click);
			// These handlers are attached after DataSource is set, so the binding above does not
			// run the selection handler and overwrite the ticks.
			this.cmbSelectGroup.SelectedIndexChanged +=new EventHandler(cmbSelectGroup_SelectedIndexChanged);
		
		}

		private void AttMessageUploadForm_Load(object sender, System.EventArgs e)
		{
			((etier.business.common.BaseBI)_attuserinfobi).FireBusinessError +=new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
			
			InitControls();
			
			//载入文件保存的消息
			if(System.IO.File.Exists("msg.xml"))
			{
				// msg.xml is a relative path, so it resolves against the current working
				// directory; only its first table is shown.
				DataSet ds = new DataSet();
				ds.ReadXml("msg.xml");
				dgMsg.DataSource = ds.Tables[0];
				return;
			}
			//没有记录时创建一个新消息
			DataSet ds2 = new DataSet();
			DataTable dt = new DataTable("消息");
			dt.Columns.Add("消息内容");
			// The new message is a row of its own, typed into like any other (what is typed into
			// the grid's empty last line is lost under Mono).
			dt.Rows.Add(new object[] { "" });
			ds2.Tables.Add(dt);
			// The table is put in ds2 first because btnSaveMsg writes through dt.DataSet.
			dgMsg.DataSource=dt;

		}
		
		private void btnSave_Click(object sender, System.EventArgs e)
		{     
			if(!ValidateValues())
				return;

			SendMessage(); 
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private bool ValidateValues()
		{

			if(clbMachines.CheckedItems.Count<=0)
			{
				MessageBox.Show("请选择考勤机设备！","提示");
				return false;
			}
 
			return true;
		}

		private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		//选择组转到
		private void cmbSelectGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(this.cmbSelectGroup.SelectedValue!=null&&this.cmbSelectGroup.SelectedValue.ToString().Length>0)
			{
				//根据保存的组同步显示多选列表
				string strChecked = this.cmbSelectGroup.SelectedValue.ToString();
				// Character i sets item i. A shorter string leaves later items as they were, and
				// extra characters are ignored. For example, "101" with four machines ticks items
				// 0 and 2, unticks item 1 and leaves item 3 unchanged.
				for(int i=0;i<strChecked.Length&&i<this.clbMachines.Items.Count;i++)
				{
					this.clbMachines.SetItemChecked(i,(strChecked[i]=='1'));
					
				}

			}
			
		}
		//保存组
		private void btnSaveGroup_Click(object sender, EventArgs e)
		{
			//初始化
			string strGroupName = this.cmbSelectGroup.Text;
			if(strGroupName.Length==0)
			{
				MessageBox.Show("请输入组名！","提示");
				this.cmbSelectGroup.Focus();
				return;
			}

			DataView dv = (DataView)this.cmbSelectGroup.DataSource;
			if ( dv != null )
			{
				
				//保存
				string strChecked="";
				// Three machines with the first and last ticked give "101".
				for(int i=0;i<this.clbMachines.Items.Count;i++)
				{
					if(this.clbMachines.GetItemChecked(i))
						strChecked +="1";
					else
						strChecked +="0";
				}

				// Single quotes are doubled for the Select filter, so a name A'B is matched as
				// 'A''B'.
				System.Data.DataRow[] rows = dv.Table.Select("groupname='"+strGroupName.Replace("'","''")+"'");
				if(rows.Length>0)
				{
					// A group with the same name is overwritten; otherwise a new row is added.
					rows[0]["displayitems"] =strChecked;
					rows[0].EndEdit();
				}
				else
				{
					DataRowView drv = dv.AddNew();
					drv["displayitems"]=strChecked;
					drv["tablename"]="考勤机组";
					drv["groupname"]=strGroupName;
					drv.EndEdit();
				}

				if(_columngroupbi.UpdateRows(dv))
				{
					this.cmbSelectGroup.Text=strGroupName;
					MessageBox.Show("保存成功！","提示");
				}
			}
			
		}

		//删除组
		private void btnDelete_Click(object sender, EventArgs e)
		{
			string strGroupName = this.cmbSelectGroup.Text;
			// A typed name that is not in the list has SelectedIndex -1, so nothing is deleted.
			if(strGroupName.Length>0&&this.cmbSelectGroup.SelectedIndex>=0)
			{
				DataView dv = (DataView)this.cmbSelectGroup.DataSource;

				// The combo is bound to this view, so the combo index and the view index point to
				// the same row.
				dv.Delete(this.cmbSelectGroup.SelectedIndex);

				if(_columngroupbi.UpdateRows(dv))
				{
					MessageBox.Show("删除成功！","提示");
				}
				
			}
			

		}

		//保存消息
		private void btnSaveMsg_Click(object sender, EventArgs e)
		{
			//保存消息到文件
			DataTable dt=(DataTable) this.dgMsg.DataSource;
			if(dt !=null)
			{
				// The whole DataSet is written, replacing any earlier msg.xml.
				dt.DataSet.WriteXml("msg.xml");
			}
		}



	}
}
