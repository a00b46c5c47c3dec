/*
 * Lets the user tick report items to recalculate and pick an employee scope; the caller reads
 * SelectedItems and CalculatedEmployee after OK. The item list comes from whichever business
 * object the constructor receives, and the public constructor passes daily report items.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using att.business.bi;

namespace att.data
{
	/// <summary>
	/// 重新计算日报表：选择要重新计算的项目和人员范围
	/// </summary>
	public class SelectCalItemsForm : System.Windows.Forms.Form
	{
		private etier.business.BusinessInterface _itembi;

		private System.Windows.Forms.GroupBox gbItems;
		private System.Windows.Forms.CheckedListBox clbItems;
		private System.Windows.Forms.CheckBox chkAll;
		private System.Windows.Forms.GroupBox gbEmployee;
		private System.Windows.Forms.RadioButton rbAll;
		private System.Windows.Forms.RadioButton rbSelected;
		private System.Windows.Forms.RadioButton rbQuery;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public SelectCalItemsForm() : this(att.business.ABOFactory.BOFactory.GetDailyReportItemBI(), "重新计算日报表")
		{
		}

		/// <summary>
		/// 列出 itembi 的项目（日报或月报项目）
		/// </summary>
		protected SelectCalItemsForm(etier.business.BusinessInterface itembi, string text)
		{
			InitializeComponent();
			_itembi = itembi;
			this.Text = text;
		}

		private void InitializeComponent()
		{
			this.gbItems = new System.Windows.Forms.GroupBox();
			this.clbItems = new System.Windows.Forms.CheckedListBox();
			this.chkAll = new System.Windows.Forms.CheckBox();
			this.gbEmployee = new System.Windows.Forms.GroupBox();
			this.rbAll = new System.Windows.Forms.RadioButton();
			this.rbSelected = new System.Windows.Forms.RadioButton();
			this.rbQuery = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.gbItems.SuspendLayout();
			this.gbEmployee.SuspendLayout();
			this.SuspendLayout();
			this.gbItems.Controls.Add(this.clbItems);
			this.gbItems.Location = new System.Drawing.Point(8, 8);
			this.gbItems.Size = new System.Drawing.Size(220, 260);
			this.gbItems.Text = "计算项目";
			this.clbItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbItems.CheckOnClick = true;
			this.chkAll.Location = new System.Drawing.Point(12, 274);
			this.chkAll.Size = new System.Drawing.Size(120, 20);
			this.chkAll.Text = "全选";
			this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
			this.gbEmployee.Controls.Add(this.rbAll);
			this.gbEmployee.Controls.Add(this.rbSelected);
			this.gbEmployee.Controls.Add(this.rbQuery);
			this.gbEmployee.Location = new System.Drawing.Point(236, 8);
			this.gbEmployee.Size = new System.Drawing.Size(160, 110);
			this.gbEmployee.Text = "计算人员";
			this.rbAll.Location = new System.Drawing.Point(12, 20);
			this.rbAll.Size = new System.Drawing.Size(140, 20);
			this.rbAll.Text = "所有人员";
			this.rbSelected.Location = new System.Drawing.Point(12, 48);
			this.rbSelected.Size = new System.Drawing.Size(140, 20);
			this.rbSelected.Text = "当前选择的记录";
			this.rbQuery.Location = new System.Drawing.Point(12, 76);
			this.rbQuery.Size = new System.Drawing.Size(140, 20);
			this.rbQuery.Text = "当前查询的人员";
			this.rbQuery.Checked = true;
			this.btnOK.Location = new System.Drawing.Point(240, 270);
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(321, 270);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "取消";
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(404, 302);
			this.Controls.Add(this.gbItems);
			this.Controls.Add(this.chkAll);
			this.Controls.Add(this.gbEmployee);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "SelectCalItemsForm";
			this.Load += new System.EventHandler(this.Form_Load);
			this.gbItems.ResumeLayout(false);
			this.gbEmployee.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 选中的项目名称
		/// </summary>
		public ArrayList SelectedItems
		{
			get
			{
				ArrayList items = new ArrayList();
				foreach (object item in clbItems.CheckedItems)
					items.Add(item.ToString());
				return items;
			}
		}

		/// <summary>
		/// 计算人员范围：0 所有人员，1 当前选择的记录，2 当前查询的人员
		/// </summary>
		public int CalculatedEmployee
		{
			// The radio buttons are exclusive, so the result is 0, 1 or 2, with the query scope as
			// the default.
			get { return rbAll.Checked ? 0 : (rbSelected.Checked ? 1 : 2); }
		}

		private void Form_Load(object sender, System.EventArgs e)
		{
			// Items are added already checked; a null result leaves the list empty.
			DataView dv = _itembi.QueryByCondition(null);
			if (dv != null)
			{
				for (int i = 0; i < dv.Count; i++)
					clbItems.Items.Add(dv[i]["itemname"].ToString(), true);
			}
			// Going from unchecked to checked raises CheckedChanged, which checks every item
			// again.
			chkAll.Checked = true;
		}

		private void chkAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking chkAll clears every item; checking it ticks them all.
			for (int i = 0; i < clbItems.Items.Count; i++)
				clbItems.SetItemChecked(i, chkAll.Checked);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// At least one item must be ticked before the dialog returns OK.
			if (clbItems.CheckedItems.Count == 0)
			{
				MessageBox.Show("请选择要计算的项目!", "提示");
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
