/*
 * A modal dialog that lets the user pick the next activity in a flow and the status that activity
 * leads to. The caller sets FlowID and CurrentStatusName before showing it. On Load the helper
 * turns the status name into a status id and fills the activity list with the next activities.
 * Choosing an activity refills the status list with that activity's target statuses. OK returns
 * DialogResult.OK only when a status is selected, after which the caller reads SelectActivityID,
 * SelectStatusID and Description.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using etier.business.bi;
using etier.business;

namespace etier.flow
{
	/// <summary>
	/// 允许用户选择下一步骤处理操作的窗体
	/// </summary>
	/// <remarks>Form对话框</remarks>
	/// <para>Form对话框，允许用户选择下一步骤处理操作，选中确定按钮则返回DialogResult.OK，取消则表示中止操作</para>
	/// <code lang="C#">
	/// SelectNextActivityForm snaf = new SelectNextActivityForm();
	/// snaf.FlowID = flowid;
	/// snaf.CurrentStatusName = statusname;
	/// if(snaf.ShowDialog() == DialogResult.OK)
	/// {
	/// 	MessageBox.Show(snaf.SelectActivityID,"你选择了：");
	/// 	MessageBox.Show(snaf.SelectStatusID,"造成了状态变化：");
	/// }
	/// snaf.Close();
	/// snaf.Dispose();
	/// </code>
	public class SelectNextActivityForm : System.Windows.Forms.Form
	{
		#region form variables definition
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Holds the target statuses of the chosen activity; its SelectedValue is the status id
		/// that OK requires.
		/// </summary>
		private System.Windows.Forms.ComboBox cmdStatus;
		private System.Windows.Forms.ComboBox cmbActivity;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtDescription;
		private string _flowid = null;
		private string _statusname = null;
		/// <summary>
		/// Shared by Load and the activity handler; its business errors are shown through
		/// BI_FireBusinessError once Load subscribes.
		/// </summary>
		private FlowHelper _flowhelper = new FlowHelper();
		#endregion

		#region 构造
		public SelectNextActivityForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region 释放资源
		/**
		* <summary>描述:清理所有正在使用的资源. </summary>
		*/
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region 自动生成的代码
		/**
		* <summary>描述:windows窗体设计器提供的方法-不能使用代码编辑器修改此方法的内容 </summary>
		*/
		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cmdStatus = new System.Windows.Forms.ComboBox();
			this.cmbActivity = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(120, 160);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(208, 160);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// cmdStatus
			// 
			this.cmdStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmdStatus.Location = new System.Drawing.Point(104, 48);
			this.cmdStatus.Name = "cmdStatus";
			this.cmdStatus.Size = new System.Drawing.Size(184, 20);
			this.cmdStatus.TabIndex = 7;
			// 
			// cmbActivity
			// 
			this.cmbActivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbActivity.Location = new System.Drawing.Point(104, 16);
			this.cmbActivity.Name = "cmbActivity";
			this.cmbActivity.Size = new System.Drawing.Size(184, 20);
			this.cmbActivity.TabIndex = 8;
			this.cmbActivity.SelectedIndexChanged += new System.EventHandler(this.cmbActivity_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 23);
			this.label1.TabIndex = 9;
			this.label1.Text = "操作名称：";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 23);
			this.label2.TabIndex = 10;
			this.label2.Text = "操作结果：";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(16, 80);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtDescription.Size = new System.Drawing.Size(272, 64);
			this.txtDescription.TabIndex = 11;
			this.txtDescription.Text = "";
			// 
			// SelectNextActivityForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(306, 191);
			this.Controls.Add(this.txtDescription);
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
		/// <summary>
		///  流程标识
		/// </summary>
		public string FlowID
		{
			get{return _flowid;}
			set{_flowid = value;}
		}

		/// <summary>
		///  当前状态名称
		/// </summary>
		public string CurrentStatusName
		{
			get {return _statusname;}
			set {_statusname = value;}
		}

		/// <summary>
		/// 所选活动标识,常用来获取活动被选择时的标识
		/// </summary>
		public string SelectActivityID
		{
			// SelectedValue is null when nothing is chosen, so read this only after the dialog
			// returns OK.
			get{return cmbActivity.SelectedValue.ToString();}
			set{cmbActivity.SelectedValue = value;}
		}

		/// <summary>
		///  所选状态标识，常用来设置默认的状态
		/// </summary>
		public string SelectStatusID
		{
			get{return cmdStatus.SelectedValue.ToString();}
			set{cmdStatus.SelectedValue = value;}
		}

		/// <summary>
		///  操作描述
		/// </summary>
		public string Description
		{
			get{return txtDescription.Text;}
		}
		#endregion

		#region form 事件处理
		/// <summary>
		/// 业务对象层出现错误要引发的错误消息提示
		/// </summary>
		/// <param name="sender">事件触发者</param>
		/// <param name="e">事件参数</param>
		private void BI_FireBusinessError(object sender, business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo
				,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// 初始化下拉框数据
		/// </summary>
		/// <param name="sender">事件触发者</param>
		/// <param name="e">事件参数</param>
		private void SelectNextActivityForm_Load(object sender, System.EventArgs e)
		{
			// Subscribed before any helper call so that lookup failures below appear as message
			// boxes.
			_flowhelper.FireBusinessError += new BusinessErrorEventHandler(this.BI_FireBusinessError);

			// The flow id must be non-empty, but an empty status name still passes; only null is
			// rejected.
			if(_flowid != null && _flowid.Length > 0 && _statusname != null)
			{
				// Display and value members are set before DataSource so bound rows show
				// activityname and SelectedValue yields activityid.
				this.cmbActivity.DisplayMember = "activityname";
				this.cmbActivity.ValueMember = "activityid";			
				// Two lookups in order: the status name is resolved to a status id within the
				// flow, then that id gives the next activities.
				this.cmbActivity.DataSource = _flowhelper.GetNextActivityNames(_flowhelper.GetStatusIDByName(_flowid,_statusname));
			}
			else
			{
				MessageBox.Show("初始化失败，请确认流程编号和状态已经设置！","提示");
				// Closing a modal form without setting DialogResult leaves the caller with a
				// non-OK result.
				this.Close();
			}
		}

		/// <summary>
		/// 取消操作，关闭窗体返回
		/// </summary>
		/// <param name="sender">事件触发者</param>
		/// <param name="e">事件参数</param>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 退出窗体，设置返回状态OK表示此窗体正常退出
		/// </summary>
		/// <param name="sender">事件触发者</param>
		/// <param name="e">事件参数</param>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// With no status selected the click does nothing and the dialog stays open; Enter
			// takes the same path because btnOK is the AcceptButton.
			if(this.cmdStatus.SelectedValue != null)
			{
				this.DialogResult=DialogResult.OK;
				this.Close();
			};
		}

		/// <summary>
		/// 活动选择时显示该活动可能导致的所有目标状态
		/// </summary>
		/// <param name="sender">事件触发者</param>
		/// <param name="e">事件参数</param>
		private void cmbActivity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Runs whenever the activity selection changes; with no selected activity it shows a
			// message and closes the form.
			if(_flowid != null && _flowid.Length > 0 && cmbActivity.SelectedValue != null)
			{
				//取得活动关联的所有可变状态列表
				this.cmdStatus.DisplayMember = "statusname";
				this.cmdStatus.ValueMember = "statusid";
				// Target statuses are looked up by activity id alone; the flow id is only checked
				// above.
				this.cmdStatus.DataSource = _flowhelper.GetNextStatusNames(cmbActivity.SelectedValue.ToString());
			}
			else
			{
				MessageBox.Show("初始化失败，请确认流程编号和动作编号已经设置！","提示");
				this.Close();
			}
		}
		#endregion
	}
}
