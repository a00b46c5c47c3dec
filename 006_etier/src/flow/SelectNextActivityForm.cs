/*
 * Dialog that lets the user pick the next activity of a workflow and the status it leads to. The
 * caller sets FlowID and CurrentStatusName before showing the form. On load, the current status
 * name is turned into a status id and the activity list is bound to it, and each activity
 * selection rebinds the status list. After an OK result the caller reads SelectActivityID and
 * SelectStatusID, which return the bound id columns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using etier.business;
using etier.business.Base;
using etier.business.bi;

namespace etier.flow
{
	public class SelectNextActivityForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ComboBox cmdStatus;
		private System.Windows.Forms.ComboBox cmbActivity;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Both are set by the caller before the form loads; Load shows a message and closes the
		/// form when the flow id is null or empty or the status name is null.
		/// </summary>
		private string _flowid = null;
		private string _statusname = null;
		private FlowHelper _flowhelper = new FlowHelper();

		public SelectNextActivityForm()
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
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cmdStatus = new System.Windows.Forms.ComboBox();
            this.cmbActivity = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(120, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(208, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmdStatus
            // 
            this.cmdStatus.Location = new System.Drawing.Point(112, 48);
            this.cmdStatus.Name = "cmdStatus";
            this.cmdStatus.Size = new System.Drawing.Size(176, 20);
            this.cmdStatus.TabIndex = 7;
            // 
            // cmbActivity
            // 
            this.cmbActivity.Location = new System.Drawing.Point(112, 16);
            this.cmbActivity.Name = "cmbActivity";
            this.cmbActivity.Size = new System.Drawing.Size(176, 20);
            this.cmbActivity.TabIndex = 8;
            this.cmbActivity.SelectedIndexChanged += new System.EventHandler(this.cmbActivity_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(24, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 23);
            this.label1.TabIndex = 9;
            this.label1.Text = "操作名称：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(24, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 23);
            this.label2.TabIndex = 10;
            this.label2.Text = "操作结果：";
            // 
            // SelectNextActivityForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(306, 111);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbActivity);
            this.Controls.Add(this.cmdStatus);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectNextActivityForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "流程操作";
            this.Load += new System.EventHandler(this.SelectNextActivityForm_Load);
            this.ResumeLayout(false);
        }
		#endregion

		#region 属性
		public string FlowID
		{
			get{return _flowid;}
			set{_flowid=value;}
		}
		public string CurrentStatusName
		{
			get{return _statusname;}
			set{_statusname=value;}
		}
		public string SelectActivityID
		{
			// Needs a selected item: SelectedValue is the activityid column only because Load sets
			// ValueMember, and a null selection makes ToString throw.
			get{return cmbActivity.SelectedValue.ToString();}
			set{cmbActivity.SelectedValue=value;}
		}
		public string SelectStatusID
		{
			get{return cmdStatus.SelectedValue.ToString();}
			set{cmdStatus.SelectedValue=value;}
		}
		#endregion

		#region 事件处理
		private void BI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void SelectNextActivityForm_Load(object sender, System.EventArgs e)
		{
			_flowhelper.FireBusinessError += new etier.business.BusinessErrorEventHandler(this.BI_FireBusinessError);
			//状态名称检查
			if (_flowid!=null && _flowid.Length>0 && _statusname!=null)
			{
				// ValueMember is set before DataSource so that the selection change raised by
				// binding already yields activityid as SelectedValue, which the status handler
				// passes on.
				cmbActivity.DisplayMember = "activityname";
				cmbActivity.ValueMember = "activityid";
				cmbActivity.DataSource = _flowhelper.GetNextActivityNames(_flowhelper.GetStatusIDByName(_flowid,_statusname));
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("初始化失败，请确认流程编号和状态已经设置！","提示");
				this.Close();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// OK does nothing until a status is chosen, so after an OK result SelectStatusID
			// always has a selection to read.
			if (cmdStatus.SelectedValue != null)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				Close();
			}
		}

		private void cmbActivity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_flowid!=null && _flowid.Length>0 && cmbActivity.SelectedValue!=null)
			{
				cmdStatus.DisplayMember = "statusname";
				cmdStatus.ValueMember = "statusid";
				cmdStatus.DataSource = _flowhelper.GetNextStatusNames(cmbActivity.SelectedValue.ToString());
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("初始化失败，请确认流程编号和动作编号已经设置！","提示");
				this.Close();
			}
		}
		#endregion
	}
}
