/*
 * Shows a modal dialog for a numeric condition, either one comparison (operator plus value) or an
 * inclusive from-to range, and on OK stores it as a single leaf node in the inherited
 * QueryTreeNodes. The Load handler fills the operator combo from an in-memory table of SQL
 * operators and display names, then restores an earlier condition: a saved RangeNumber pair brings
 * back range mode, otherwise ParseQueryString looks for an operator inside QueryString. Focusing
 * an input switches the radio buttons to its mode, and btnOk_Click branches on that choice.
 */
namespace etier.windows.ui
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	/// <summary>
	/// 系统缺省的数字查询对话框。
	/// </summary>
	public class DefaultNumberQueryDialog : etier.windows.ui.QueryDialog
	{
		#region 控件变量
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label lblNodeName;
		private System.Windows.Forms.ComboBox cmbOperator;
		private etier.windows.ui.eTierNumTextBox txtValue;
		#endregion

		private System.Windows.Forms.RadioButton rdoSingle;
		private System.Windows.Forms.RadioButton rdoRange;
		private etier.windows.ui.eTierNumTextBox ttxtFrom;
		private etier.windows.ui.eTierNumTextBox ttxtTo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnCancel;
		
		#region 窗体构造和执行
		/// <summary>
		/// 构造函数。
		/// </summary>
		public DefaultNumberQueryDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Entering the operator combo or the value box checks rdoSingle, and entering either
			// range box checks rdoRange, so the mode btnOk_Click reads follows where the user
			// typed.
			this.cmbOperator.Enter += new EventHandler(cmbOperator_Enter);
			this.txtValue.Enter += new EventHandler(cmbOperator_Enter);
			this.ttxtTo.Enter += new EventHandler(ttxtTo_Enter);
			this.ttxtFrom.Enter += new EventHandler(ttxtTo_Enter);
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
			this.cmbOperator = new System.Windows.Forms.ComboBox();
			this.txtValue = new etier.windows.ui.eTierNumTextBox();
			this.rdoSingle = new System.Windows.Forms.RadioButton();
			this.rdoRange = new System.Windows.Forms.RadioButton();
			this.ttxtFrom = new etier.windows.ui.eTierNumTextBox();
			this.ttxtTo = new etier.windows.ui.eTierNumTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(144, 104);
			this.btnOk.Name = "btnOk";
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "确定";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(224, 104);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "取消";
			// 
			// lblNodeName
			// 
			this.lblNodeName.AutoSize = true;
			this.lblNodeName.Location = new System.Drawing.Point(8, 8);
			this.lblNodeName.Name = "lblNodeName";
			this.lblNodeName.Size = new System.Drawing.Size(91, 17);
			this.lblNodeName.TabIndex = 2;
			this.lblNodeName.Text = "查询节点名称：";
			this.lblNodeName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbOperator
			// 
			this.cmbOperator.Location = new System.Drawing.Point(120, 32);
			this.cmbOperator.Name = "cmbOperator";
			this.cmbOperator.Size = new System.Drawing.Size(72, 20);
			this.cmbOperator.TabIndex = 3;
			this.cmbOperator.Text = "comboBox1";
			// 
			// txtValue
			// 
			this.txtValue.Decimals = -1;
			this.txtValue.DecimalValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.txtValue.DoubleValue = 0;
			this.txtValue.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtValue.IntValue = 0;
			this.txtValue.Location = new System.Drawing.Point(224, 32);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(80, 21);
			this.txtValue.TabIndex = 4;
			this.txtValue.Text = "0";
			this.txtValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// rdoSingle
			// 
			this.rdoSingle.Checked = true;
			this.rdoSingle.Location = new System.Drawing.Point(32, 32);
			this.rdoSingle.Name = "rdoSingle";
			this.rdoSingle.Size = new System.Drawing.Size(88, 24);
			this.rdoSingle.TabIndex = 5;
			this.rdoSingle.TabStop = true;
			this.rdoSingle.Text = "单一条件：";
			// 
			// rdoRange
			// 
			this.rdoRange.Location = new System.Drawing.Point(32, 64);
			this.rdoRange.Name = "rdoRange";
			this.rdoRange.Size = new System.Drawing.Size(88, 24);
			this.rdoRange.TabIndex = 6;
			this.rdoRange.Text = "范围条件：";
			// 
			// ttxtFrom
			// 
			this.ttxtFrom.Decimals = -1;
			this.ttxtFrom.DecimalValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.ttxtFrom.DoubleValue = 0;
			this.ttxtFrom.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.ttxtFrom.IntValue = 0;
			this.ttxtFrom.Location = new System.Drawing.Point(120, 64);
			this.ttxtFrom.Name = "ttxtFrom";
			this.ttxtFrom.Size = new System.Drawing.Size(72, 21);
			this.ttxtFrom.TabIndex = 7;
			this.ttxtFrom.Text = "0";
			this.ttxtFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ttxtTo
			// 
			this.ttxtTo.Decimals = -1;
			this.ttxtTo.DecimalValue = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.ttxtTo.DoubleValue = 0;
			this.ttxtTo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.ttxtTo.IntValue = 0;
			this.ttxtTo.Location = new System.Drawing.Point(224, 64);
			this.ttxtTo.Name = "ttxtTo";
			this.ttxtTo.Size = new System.Drawing.Size(80, 21);
			this.ttxtTo.TabIndex = 8;
			this.ttxtTo.Text = "0";
			this.ttxtTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(200, 68);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(17, 17);
			this.label1.TabIndex = 9;
			this.label1.Text = "到";
			// 
			// DefaultNumberQueryDialog
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(330, 151);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ttxtTo);
			this.Controls.Add(this.ttxtFrom);
			this.Controls.Add(this.rdoSingle);
			this.Controls.Add(this.txtValue);
			this.Controls.Add(this.lblNodeName);
			this.Controls.Add(this.rdoRange);
			this.Controls.Add(this.cmbOperator);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DefaultNumberQueryDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.DefaultQueryDialog_Load);
			this.ResumeLayout(false);
		}
		#endregion

		#region 窗体和控件事件处理程序
		private void btnOk_Click(object sender, System.EventArgs e)
		{

			#region 构造查询树和查询字符串
			#region 查询树
			QueryTreeNodes = new eTierQueryTreeNode[1];
			QueryTreeNodes[0] = new eTierQueryTreeNode();
			QueryTreeNodes[0].IsLeaf = true;
			#endregion

			#region 查询字符串
			if (this.rdoSingle.Checked)
			{
				// The operator values carry their own spaces, so field Qty, operator " >= " and
				// value 5 give "Qty >= 5", the shape ParseOperator later searches for.
				QueryTreeNodes[0].QueryString = this.FieldName + cmbOperator.SelectedValue + txtValue.Text;
				QueryTreeNodes[0].Text = cmbOperator.Text + txtValue.Text;
				// Clearing RangeNumber makes a later Load take the ParseQueryString path instead
				// of restoring a range.
				QueryTreeNodes[0].RangeNumber = null;
			}
			else
			{
				// Failing this check returns before DialogResult is set, so the dialog stays open.
				if (System.Convert.ToDouble(ttxtFrom.Text) > System.Convert.ToDouble(ttxtTo.Text))
				{
					MessageBox.Show("截止数字不能小于开始数字！", "提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
					return;
				}

				QueryTreeNodes[0].QueryString =  "(" + this.FieldName + ">="  + ttxtFrom.Text + " and " 
					+ this.FieldName + "<=" + ttxtTo.Text + ")";
				QueryTreeNodes[0].Text = "从 " +  this.ttxtFrom.Text + " 到 " + ttxtTo.Text;
				// Keeping the raw bounds lets Load restore range mode directly, since this query
				// text has no spaced operator for ParseOperator to find.
				QueryTreeNodes[0].RangeNumber = new string[2]{ttxtFrom.Text, ttxtTo.Text};
			}

			#endregion
			#endregion

			#region 其他属性
			QueryTreeNodes[0].FieldName = FieldName;
			QueryTreeNodes[0].TableName = TableName;
			QueryTreeNodes[0].FieldType = FieldType;
			QueryTreeNodes[0].QueryNodeName = QueryNodeName;
			#endregion

			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}


		#endregion

		#region 窗体显示
		private void DefaultQueryDialog_Load(object sender, System.EventArgs e)
		{
			this.Text = QueryNodeName + "查询";
			lblNodeName.Text = QueryNodeName;

			DataTable dtOperator = new DataTable();
			dtOperator.Columns.Add(new DataColumn("operatorvalue", typeof(System.String)));
			dtOperator.Columns.Add(new DataColumn("operatordisplay", typeof(System.String)));
			DataView dvOperator = dtOperator.DefaultView;
			// ParseQueryString tries these rows in the order they are added and stops at the first
			// match; the spaces around each operator keep, for example, " > " from matching inside
			// " >= ".
			DataRowView drvTemp = dvOperator.AddNew();
			drvTemp["operatorvalue"] = " = ";
			drvTemp["operatordisplay"] = "等于";
			drvTemp.EndEdit();

			drvTemp = dvOperator.AddNew();
			drvTemp["operatorvalue"] = " > ";
			drvTemp["operatordisplay"] = "大于";
			drvTemp.EndEdit();

			drvTemp = dvOperator.AddNew();
			drvTemp["operatorvalue"] = " >= ";
			drvTemp["operatordisplay"] = "大于等于";
			drvTemp.EndEdit();

			drvTemp = dvOperator.AddNew();
			drvTemp["operatorvalue"] = " < ";
			drvTemp["operatordisplay"] = "小于";
			drvTemp.EndEdit();

			drvTemp = dvOperator.AddNew();
			drvTemp["operatorvalue"] = " <= ";
			drvTemp["operatordisplay"] = "小于等于";
			drvTemp.EndEdit();

			drvTemp = dvOperator.AddNew();
			drvTemp["operatorvalue"] = " <> ";
			drvTemp["operatordisplay"] = "不等于";
			drvTemp.EndEdit();

            cmbOperator.DataSource = dvOperator;
			this.cmbOperator.ValueMember =  "operatorvalue";
			this.cmbOperator.DisplayMember =  "operatordisplay";

			// With no earlier node there is nothing to restore, so the controls keep their
			// designer defaults.
			if (this.QueryTreeNodes != null && this.QueryTreeNodes.Length > 0)
			{
				if (QueryTreeNodes[0].RangeNumber != null)
				{
					ttxtFrom.Text = QueryTreeNodes[0].RangeNumber[0];
					ttxtTo.Text = QueryTreeNodes[0].RangeNumber[1];
					rdoRange.Checked = true;
					return;
				}
			
				ParseQueryString();
				this.txtValue.Focus();
			}
		}
		#endregion

		#endregion

		#region 函数
		/// <summary>
		/// 分析查询字符串。
		/// </summary>
		public override void ParseQueryString()
		{
			#region 判定参数合法性
			if (this.QueryString == null || this.QueryString.Length == 0)
			{
				return;
			}
			#endregion
			// The operators come from the combo's DataSource, so this works only after Load has
			// bound the combo.
			DataView dv = (DataView)(this.cmbOperator.DataSource);
			for (int i = 0; i < dv.Count; i++)
			{
				if (ParseOperator(dv[i][0].ToString()))
				{
					return;
				}
			}
	
		}

		private bool ParseOperator(string strOperator)
		{
			// iPos must be above zero, meaning text comes before the operator; for "Qty >= 5" and
			// " >= ", iPos is 3 and the value read from index 7 is 5.
			int iPos = QueryString.IndexOf(strOperator);
			if ( iPos > 0)
			{
				cmbOperator.SelectedValue = strOperator;
				txtValue.Text = QueryString.Substring(iPos + strOperator.Length);
				return true;
			}
			return false;
		}

		#region 事件处理函数
		/// <summary>
		/// 进入运算符下拉框或数值框时，自动选中单一条件。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbOperator_Enter(object sender, System.EventArgs e)
		{
			this.rdoSingle.Checked = true;
		}

		/// <summary>
		/// 进入上下限数值框时，自动选中范围条件。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ttxtTo_Enter(object sender, System.EventArgs e)
		{
			this.rdoRange.Checked = true;
		}
		#endregion
		#endregion
	}
}
