/*
 * A modal dialog that pushes attendance user records, and optionally their fingerprints, to the
 * consume machines the operator ticks. The user list comes from UserInfoDataView if a caller set
 * it before showing the form; otherwise a selection dialog opens on load. Machines are queried on
 * load, and every user starts checked. On OK, ValidateValues requires at least one checked user
 * and one checked machine, and then UploadUsers sends the checked rows to each checked machine in
 * turn. IsUpdated turns true only after an upload pass has run.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace att.consume
{
	/// <summary>
	/// 上传消费机用户信息的Form
	/// </summary>
	public class ConsumeUserInfoUploadForm : System.Windows.Forms.Form
	{
		#region 控件定义
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ContextMenu cmSelectAllDays;
		private System.Windows.Forms.MenuItem miSelectAll;
		private System.Windows.Forms.MenuItem miClearSelect;
		private System.Windows.Forms.CheckedListBox clbMachines;
		private System.Windows.Forms.CheckedListBox clbUserInfos;
		private System.Windows.Forms.CheckBox chbUploadFingerprint;
		private System.Windows.Forms.Button btnSelectUser;
		private System.Windows.Forms.CheckBox chbClearOld;
		/// <summary>
		///必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region 字段定义
		/// <summary>
		/// Reset to false on load and set to true only when UploadUsers returns true, so a caller
		/// can tell a real upload from a cancel.
		/// </summary>
		private bool _bUpdated = false;
		private System.Data.DataView _detaildv = null;
		/// <summary>
		/// Besides loading users, this object is handed to the selection dialog as its data source.
		/// </summary>
		att.business.bi.AttUserInfoBI _attuserinfobi = att.business.ABOFactory.BOFactory.GetAttUserInfoBI();

		att.business.bi.ConsumeMachineBI _consumemachinebi = att.business.ABOFactory.BOFactory.GetConsumeMachineBI();
		att.business.bi.AttFingerPrintBI _attfingerprintbi = att.business.ABOFactory.BOFactory.GetAttFingerPrintBI();
		
		#endregion

		#region 构造函数
		public ConsumeUserInfoUploadForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		#endregion

		#region 资源清理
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
		#endregion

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
			this.clbUserInfos = new System.Windows.Forms.CheckedListBox();
			this.cmSelectAllDays = new System.Windows.Forms.ContextMenu();
			this.miSelectAll = new System.Windows.Forms.MenuItem();
			this.miClearSelect = new System.Windows.Forms.MenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chbUploadFingerprint = new System.Windows.Forms.CheckBox();
			this.btnSelectUser = new System.Windows.Forms.Button();
			this.chbClearOld = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(392, 312);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 23);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "取消";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.SystemColors.Control;
			this.btnSave.Location = new System.Drawing.Point(304, 312);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(72, 23);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "确定";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// clbMachines
			// 
			this.clbMachines.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbMachines.Location = new System.Drawing.Point(3, 17);
			this.clbMachines.Name = "clbMachines";
			this.clbMachines.Size = new System.Drawing.Size(194, 228);
			this.clbMachines.TabIndex = 80;
			// 
			// clbUserInfos
			// 
			this.clbUserInfos.CheckOnClick = true;
			this.clbUserInfos.ColumnWidth = 100;
			this.clbUserInfos.ContextMenu = this.cmSelectAllDays;
			this.clbUserInfos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbUserInfos.Location = new System.Drawing.Point(3, 17);
			this.clbUserInfos.MultiColumn = true;
			this.clbUserInfos.Name = "clbUserInfos";
			this.clbUserInfos.Size = new System.Drawing.Size(258, 260);
			this.clbUserInfos.TabIndex = 81;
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
			this.miSelectAll.Click += new System.EventHandler(this.miSelectAll_Click);
			// 
			// miClearSelect
			// 
			this.miClearSelect.Index = 1;
			this.miClearSelect.Text = "全不选";
			this.miClearSelect.Click += new System.EventHandler(this.miClearSelect_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.clbMachines);
			this.groupBox1.Location = new System.Drawing.Point(288, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(200, 248);
			this.groupBox1.TabIndex = 83;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "选择消费机";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.clbUserInfos);
			this.groupBox2.Location = new System.Drawing.Point(16, 16);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(264, 280);
			this.groupBox2.TabIndex = 84;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "选中的用户信息";
			// 
			// chbUploadFingerprint
			// 
			this.chbUploadFingerprint.Location = new System.Drawing.Point(296, 272);
			this.chbUploadFingerprint.Name = "chbUploadFingerprint";
			this.chbUploadFingerprint.TabIndex = 85;
			this.chbUploadFingerprint.Text = "上传指纹信息";
			// 
			// btnSelectUser
			// 
			this.btnSelectUser.Location = new System.Drawing.Point(24, 312);
			this.btnSelectUser.Name = "btnSelectUser";
			this.btnSelectUser.TabIndex = 86;
			this.btnSelectUser.Text = "选择用户";
			this.btnSelectUser.Click += new System.EventHandler(this.btnSelectUser_Click);
			// 
			// chbClearOld
			// 
			this.chbClearOld.Location = new System.Drawing.Point(400, 272);
			this.chbClearOld.Name = "chbClearOld";
			this.chbClearOld.TabIndex = 87;
			this.chbClearOld.Text = "清空原有用户";
			// 
			// ConsumeUserInfoUploadForm
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(506, 351);
			this.Controls.Add(this.chbClearOld);
			this.Controls.Add(this.btnSelectUser);
			this.Controls.Add(this.chbUploadFingerprint);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSave);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConsumeUserInfoUploadForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "上传消费机用户信息";
			this.Load += new System.EventHandler(this.ConsumeUserInfoUploadForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region 属性
		public bool IsUpdated
		{
			get{return _bUpdated;}
			set{_bUpdated = value;}
		}
		public System.Data.DataView UserInfoDataView
		{
			get{return _detaildv;}
			set{_detaildv = value;}
		}
		#endregion

		#region 内部方法
		/// <summary>
		/// 上传指定的用户
		/// </summary>
		/// <returns></returns>
		private bool UploadUsers()
		{
            //传进来的datatable中的datarow是对象，因此所有dataview都要先copy一下，
            //这样其中的已更新的要删除的datarow才会取消。
            //主要是删除的时候，dataview不删除记录，只是不显示，导致后续引用的数据依然是已更新的数据
            System.Data.DataView dv = UserInfoDataView.Table.Copy().DefaultView;

			//首先去除没有选择的人员
			string sqlemp = "employeeid in(";
			// Walks from the end so each Delete(i) leaves the lower indexes, not yet visited,
			// pointing at the same rows. Index i in the list is taken as row i of the copied view.
			for(int i=clbUserInfos.Items.Count-1;i>=0;i--)
			{
				if(!clbUserInfos.GetItemChecked(i))
				{
					dv.Delete(i);
				}
				else
				{
					// With checked employees E1 then E2 in list order, the backward walk builds
					// "employeeid in('E2','E1',". The next line replaces the trailing comma with
					// ")". ValidateValues has already ensured at least one user is checked.
					sqlemp = sqlemp +"'"+ dv[i]["employeeid"] + "',";
				}
			}
			sqlemp = sqlemp.Remove(sqlemp.Length-1,1) + ")";		
	
			//已选中的人
			// Without 上传指纹信息 ticked, null is passed to every terminal instead of the
			// fingerprints.
			System.Data.DataView dvfinger = null;
			if(this.chbUploadFingerprint.Checked)
			{
				dvfinger = this._attfingerprintbi.QueryByCondition(sqlemp);
			}
			//上传用户信息到各个消费机
			string machinenames="";
			// The warning is shown before any machine is contacted. Answering anything but Yes
			// returns false, so btnSave_Click leaves the dialog open and IsUpdated unchanged.
			if(this.chbClearOld.Checked && System.Windows.Forms.MessageBox.Show("选中'清空原有用户'将清空消费机上原有的所有数据，包括用户和刷卡记录！，是否继续","警告", System.Windows.Forms.MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return false;
			}
			for(int i=0;i<clbMachines.CheckedItems.Count;i++)
			{
				DataRowView drv = (DataRowView)clbMachines.CheckedItems[i];
				// Each checked item is a DataRowView from the machine query. A separate controller
				// is built per machine ID, with its errors routed to the message-box handler.
				att.business.function.IConsumeControl machine = business.ABOFactory.BOFactory.GetConsumeControl(drv["consumemachineid"].ToString());
				machine.FireBusinessError +=new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
				
				// A machine that fails to connect is skipped and added to the summary, e.g.
				// "M1连接失败 M2连接失败 ", and the loop moves on. ClearAll runs only on a machine that
				// connected.
				if(machine.Connect())
				{
					if(this.chbClearOld.Checked)
					{
						machine.ClearAll();
					}
					
					machine.UploadUserInfo(dv,dvfinger);
					machine.Disconnect();
				}
				else
				{
					machinenames += drv["machinename"].ToString() + "连接失败 ";
				}
			}
			if(machinenames.Length > 0)
			{
			System.Windows.Forms.MessageBox.Show(machinenames);
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("所有消费机上传完成！");
			}
			// Returns true even when some machines failed to connect, so the dialog still closes
			// with OK.
			return true;
		}

		/// <summary>
		/// The user list uses a computed column, so employeename "X" with enrollno 5 shows as
		/// "X-5". If the selection dialog is cancelled, the list stays empty. Machines are bound
		/// only when the query returns rows.
		/// </summary>
		private void InitControls()
		{
			if(UserInfoDataView != null)
			{
				// The column is added to the table behind the caller's view, so the caller's table
				// gains it too.
				System.Data.DataColumn dc = _detaildv.Table.Columns.Add("显示内容");
				dc.Expression = "employeename+'-'+ enrollno";
				clbUserInfos.DataSource = this._detaildv;
				clbUserInfos.DisplayMember = "显示内容";
				clbUserInfos.ValueMember = "attuserinfoid";
			}
			else
			{
                //无选中的人员
				this.btnSelectUser_Click(null,null);

			}

			System.Data.DataView machinedv = _consumemachinebi.QueryByCondition(null);
			if(machinedv != null && machinedv.Count > 0)
			{
				clbMachines.DisplayMember = "machinename";
				clbMachines.ValueMember = "spec";
				clbMachines.DataSource = machinedv;
			}
			miSelectAll_Click(null,null);
		}
		#endregion

		#region 页面事件
		private void ConsumeUserInfoUploadForm_Load(object sender, System.EventArgs e)
		{
			// Only the user-info object is subscribed here; machine controllers subscribe one by
			// one inside UploadUsers.
			this._attuserinfobi.FireBusinessError +=new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
			this._bUpdated = false;
			InitControls();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if(ValidateValues())
			{
				if(this.UploadUsers())
				{					
					this._bUpdated = true;
					// Setting DialogResult on a modal form closes it with OK.
					this.DialogResult = DialogResult.OK;
				
				}
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private bool ValidateValues()
		{
			if(clbUserInfos.CheckedItems.Count <= 0)
			{
				MessageBox.Show("请选择需要上传的用户信息！","提示");
				return false;
			}
			if(clbMachines.CheckedItems.Count <= 0)
			{
				MessageBox.Show("请选择消费机设备！","提示");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Shows the business error text, with the operation info as the caption.
		/// </summary>
		private void OnFireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show(e.ErrMsg,e.OperateInfo,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
		}

		private void miClearSelect_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<clbUserInfos.Items.Count;i++)
			{
				clbUserInfos.SetItemChecked(i,false);
			}
		}

		private void miSelectAll_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<clbUserInfos.Items.Count;i++)
			{
				clbUserInfos.SetItemChecked(i,true);
			}
		}

		/// <summary>
		/// Selected IDs 3, 7 and 9 give "attuserinfoid in (3,7,9)", unquoted. The result replaces
		/// _detaildv, so both the list and the next upload use the new set, and all of its users
		/// are checked.
		/// </summary>
		private void btnSelectUser_Click(object sender, System.EventArgs e)
		{
			HumanResource.common.SelectWithPrivilegeDialog dlg = new HumanResource.common.SelectWithPrivilegeDialog();
			dlg.BusinessInterface = _attuserinfobi;

			if(dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				string strcon = "attuserinfoid in (" + dlg.SelectIDs[0];
				for(int i =1;i<dlg.SelectIDs.Length;i++)
				{
					strcon += "," + dlg.SelectIDs[i];
				}
				strcon += ")";
				_detaildv = _attuserinfobi.QueryByCondition(strcon);
				System.Data.DataColumn dc = _detaildv.Table.Columns.Add("显示内容");
				dc.Expression = "employeename+'-'+ enrollno";
				clbUserInfos.DataSource = this._detaildv;
				clbUserInfos.DisplayMember = "显示内容";
				clbUserInfos.ValueMember = "attuserinfoid";
				miSelectAll_Click(null,null);

			}
		}


		#endregion

	}
}
