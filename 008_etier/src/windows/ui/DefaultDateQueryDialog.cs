/*
 * Shows a modal dialog for picking a start and end date, and on OK turns the pair into a single
 * leaf query node stored in the inherited QueryTreeNodes. On load it titles itself from
 * QueryNodeName and calls ParseQueryString, which pulls both dates back out of an existing
 * QueryString so a reopened dialog shows the earlier range. The query text quotes each date as
 * yyyy-MM-dd, and the parser splits on those quotes, so the format built in btnOk_Click and the
 * split in ParseQueryString must change together.
 */
namespace etier.windows.ui
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// 系统缺省的日期查询徐话框。
	/// </summary>
	public class DefaultDateQueryDialog : etier.windows.ui.QueryDialog
	{
		#region 控件变量
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label lblNodeName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dtFrom;
		private System.Windows.Forms.DateTimePicker dtTo;
		private System.Windows.Forms.Button btnCancel;
		#endregion

		#region 窗体构造和执行
		/// <summary>
		/// 构造函数。
		/// </summary>
		public DefaultDateQueryDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region 窗体初始化
		/// <summary>
		/// 初始化窗体。
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblNodeName = new System.Windows.Forms.Label();
			this.dtFrom = new System.Windows.Forms.DateTimePicker();
			this.dtTo = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(176, 64);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "确定";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(256, 64);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "取消";
			// 
			// lblNodeName
			// 
			this.lblNodeName.AutoSize = true;
			this.lblNodeName.Location = new System.Drawing.Point(16, 8);
			this.lblNodeName.Name = "lblNodeName";
			this.lblNodeName.Size = new System.Drawing.Size(91, 17);
			this.lblNodeName.TabIndex = 2;
			this.lblNodeName.Text = "查询节点名称：";
			this.lblNodeName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtFrom
			// 
			this.dtFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtFrom.Location = new System.Drawing.Point(56, 32);
			this.dtFrom.Name = "dtFrom";
			this.dtFrom.Size = new System.Drawing.Size(120, 21);
			this.dtFrom.TabIndex = 4;
			this.dtFrom.ValueChanged += new System.EventHandler(this.dateValue_ValueChanged);
			// 
			// dtTo
			// 
			this.dtTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtTo.Location = new System.Drawing.Point(216, 32);
			this.dtTo.Name = "dtTo";
			this.dtTo.Size = new System.Drawing.Size(120, 21);
			this.dtTo.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 23);
			this.label1.TabIndex = 7;
			this.label1.Text = "从";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(176, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 23);
			this.label2.TabIndex = 8;
			this.label2.Text = "到";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// DefaultDateQueryDialog
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(346, 95);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dtTo);
			this.Controls.Add(this.dtFrom);
			this.Controls.Add(this.lblNodeName);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DefaultDateQueryDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.DefaultQueryDialog_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region 窗体和控件事件处理程序
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// Returning here leaves DialogResult unset, so the dialog stays open for another try.
			if (dtTo.Text.Length == 0 || dtFrom.Text.Length == 0)
			{
				System.Windows.Forms.MessageBox.Show("请输入数据！", "警告");
				return;
			}

			#region 构造查询树和查询字符串

            #region 查询树
            QueryTreeNodes = new eTierQueryTreeNode[1];
			QueryTreeNodes[0] = new eTierQueryTreeNode();
			QueryTreeNodes[0].IsLeaf = true;
			#endregion

            #region 查询字符串
            // For field F and dates A and B this builds F>='A' AND F<='B'; the single quotes
            // around each date are the split points ParseQueryString relies on.
            System.Text.StringBuilder sbQueryString = new System.Text.StringBuilder("{1}>='{2}' AND {1}<='{3}'");
			sbQueryString.Replace("{0}", this.TableName);
			sbQueryString.Replace("{1}", this.FieldName);
			sbQueryString.Replace("{2}", dtFrom.Value.ToString("yyyy-MM-dd"));
			sbQueryString.Replace("{3}", dtTo.Value.ToString("yyyy-MM-dd"));
			QueryTreeNodes[0].QueryString = sbQueryString.ToString();
			#endregion

            #region 查询节点描述
            sbQueryString = new System.Text.StringBuilder("从{0}到{1}");
			sbQueryString.Replace("{0}", dtFrom.Value.ToString("yyyy年MM月dd日"));
			sbQueryString.Replace("{1}", dtTo.Value.ToString("yyyy年MM月dd日"));
			QueryTreeNodes[0].Text = sbQueryString.ToString();
			#endregion
			#endregion

			#region 其他属性
			QueryTreeNodes[0].FieldName = FieldName;
			QueryTreeNodes[0].TableName = TableName;
			QueryTreeNodes[0].FieldType = FieldType;
			QueryTreeNodes[0].QueryNodeName = QueryNodeName;
			#endregion

			// Setting OK closes the modal dialog and tells the caller that QueryTreeNodes holds
			// the new condition.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}


		#endregion

		#region 窗体显示
		private void DefaultQueryDialog_Load(object sender, System.EventArgs e)
		{
			this.Text = QueryNodeName + "查询";
			lblNodeName.Text = QueryNodeName;

			ParseQueryString();
		}
		#endregion

		#endregion

		#region 函数
        /// <summary>
        /// 分析查询式，提取查询节点开始和结束日期。
        /// </summary>
		public override void ParseQueryString()
		{
			if (this.QueryString == null || this.QueryString.Length == 0)
			{
				return;
			}
            #region 查询式格式
			//格式：{FieldName}>='{valueFrom}' AND {FieldName}<='{valueTo}'
            #endregion

			string[] sCriterias = QueryString.Split(new char[]{'\''}, 5);
			// Splitting F>='A' AND F<='B' on the quote gives F>=, A, AND F<=, B and an empty tail,
			// so indexes 1 and 3 hold the dates; any shorter result leaves the pickers as they
			// are.
			if (sCriterias.Length >= 4)
			{
				dtFrom.Value = DateTime.Parse(sCriterias[1]);
				dtTo.Value = DateTime.Parse(sCriterias[3]);
			}
		}
		#endregion

		#region 事件处理函数
		/// <summary>
		/// 处理确认起始日期不大于截止日期。
		/// </summary>
		/// <param name="sender">发送者。</param>
		/// <param name="e">事件参数。</param>
		private void dateValue_ValueChanged(object sender, System.EventArgs e)
		{
			// This handler is wired only to dtFrom, so moving the start date past the end date
			// pulls the end date up to match.
			if (dtTo.Value < dtFrom.Value)
			{
				dtTo.Value = dtFrom.Value;
			}
		}
		#endregion
	}
}
