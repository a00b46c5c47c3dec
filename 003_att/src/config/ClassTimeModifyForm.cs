/*
 * Edits or creates one time-period record held in _attclassbi. The caller sets IDValue before
 * showing the form. Load fills the fields from a successful Retrieve, or with default times when
 * there is no id or Retrieve fails. Save checks the name and the six time fields, copies every
 * field back, then calls Insert when the id is empty and Update otherwise. A successful save sets
 * IsUpdated and closes the form, so the caller can test IsUpdated afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static att.business.ABOFactory;
using att.business.bi;
using etier.business;

namespace att.config
{
	/// <summary>
	/// 考勤时间段的新增与修改
	/// </summary>
	public class ClassTimeModifyForm : System.Windows.Forms.Form
	{
		private bool _bUpdated = false;		//表明数据是否被修改
		private AttClassBI _attclassbi = att.business.ABOFactory.BOFactory.GetAttClassBI();

		private System.Windows.Forms.Label[] labels;
		private System.Windows.Forms.TextBox txtattclassname;
		private System.Windows.Forms.TextBox txtcheckintime;
		private System.Windows.Forms.TextBox txtcheckouttime;
		private System.Windows.Forms.TextBox txtstartcheckin;
		private System.Windows.Forms.TextBox txtendcheckin;
		private System.Windows.Forms.TextBox txtstartcheckout;
		private System.Windows.Forms.TextBox txtendcheckout;
		private System.Windows.Forms.TextBox txtlateignore;
		private System.Windows.Forms.TextBox txtleaveignore;
		private System.Windows.Forms.TextBox txtcountday;
		private System.Windows.Forms.TextBox txtcountminute;
		private System.Windows.Forms.TextBox txtdescription;
		private System.Windows.Forms.CheckBox chkneedcheckin;
		private System.Windows.Forms.CheckBox chkneedcheckout;
		private System.Windows.Forms.Button btnColor;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ColorDialog colorDialog1;

		public ClassTimeModifyForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Places a caption and a textbox in a two-column grid of 220-pixel columns and 30-pixel
		/// rows, and returns the textbox. Row 2, column 1 puts the label at (232, 76) and the box
		/// at (324, 73).
		/// </summary>
		private System.Windows.Forms.TextBox AddField(string caption, int row, int col)
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.Text = caption;
			label.Location = new System.Drawing.Point(12 + col * 220, 16 + row * 30);
			label.Size = new System.Drawing.Size(90, 20);
			System.Windows.Forms.TextBox txt = new System.Windows.Forms.TextBox();
			txt.Location = new System.Drawing.Point(104 + col * 220, 13 + row * 30);
			txt.Size = new System.Drawing.Size(110, 21);
			this.Controls.Add(label);
			this.Controls.Add(txt);
			return txt;
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.txtattclassname = AddField("时段名称", 0, 0);
			this.txtcheckintime = AddField("上班时间", 1, 0);
			this.txtcheckouttime = AddField("下班时间", 1, 1);
			this.txtstartcheckin = AddField("开始签到时间", 2, 0);
			this.txtendcheckin = AddField("结束签到时间", 2, 1);
			this.txtstartcheckout = AddField("开始签退时间", 3, 0);
			this.txtendcheckout = AddField("结束签退时间", 3, 1);
			this.txtlateignore = AddField("迟到允许(分)", 4, 0);
			this.txtleaveignore = AddField("早退允许(分)", 4, 1);
			this.txtcountday = AddField("计工作日", 5, 0);
			this.txtcountminute = AddField("计工作分钟", 5, 1);
			this.txtdescription = AddField("备注", 7, 0);
			this.txtdescription.Size = new System.Drawing.Size(330, 21);
			this.chkneedcheckin = new System.Windows.Forms.CheckBox();
			this.chkneedcheckin.Text = "必须签到";
			this.chkneedcheckin.Checked = true;
			this.chkneedcheckin.Location = new System.Drawing.Point(104, 196);
			this.chkneedcheckout = new System.Windows.Forms.CheckBox();
			this.chkneedcheckout.Text = "必须签退";
			this.chkneedcheckout.Checked = true;
			this.chkneedcheckout.Location = new System.Drawing.Point(324, 196);
			this.btnColor = new System.Windows.Forms.Button();
			this.btnColor.Text = "显示颜色";
			this.btnColor.Location = new System.Drawing.Point(324, 13);
			this.btnColor.Size = new System.Drawing.Size(110, 23);
			this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
			this.btnSave = new System.Windows.Forms.Button();
			this.btnSave.Text = "保存";
			this.btnSave.Location = new System.Drawing.Point(268, 264);
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnClose = new System.Windows.Forms.Button();
			this.btnClose.Text = "关闭";
			this.btnClose.Location = new System.Drawing.Point(356, 264);
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.Controls.Add(this.chkneedcheckin);
			this.Controls.Add(this.chkneedcheckout);
			this.Controls.Add(this.btnColor);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClose);
			this.ClientSize = new System.Drawing.Size(448, 300);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "ClassTimeModifyForm";
			this.Text = "时间段维护";
			this.Load += new System.EventHandler(this.ClassTimeModifyForm_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 数据是否被修改
		/// </summary>
		public bool IsUpdated
		{
			get { return _bUpdated; }
			set { _bUpdated = value; }
		}

		/// <summary>
		/// 时间段编号：为空时新增
		/// </summary>
		public string IDValue
		{
			get { return _attclassbi.IDValue; }
			set { _attclassbi.IDValue = value; }
		}

		private void ClassTimeModifyForm_Load(object sender, System.EventArgs e)
		{
			_attclassbi.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
			// When the id is set but Retrieve fails, the defaults are shown while IDValue keeps
			// the id, so Save will call Update.
			if (IDValue != null && IDValue.Length > 0 && _attclassbi.Retrieve())
			{
				txtattclassname.Text = _attclassbi.ATTCLASSNAME;
				txtcheckintime.Text = _attclassbi.CHECKINTIME;
				txtcheckouttime.Text = _attclassbi.CHECKOUTTIME;
				txtstartcheckin.Text = _attclassbi.STARTCHECKIN;
				txtendcheckin.Text = _attclassbi.ENDCHECKIN;
				txtstartcheckout.Text = _attclassbi.STARTCHECKOUT;
				txtendcheckout.Text = _attclassbi.ENDCHECKOUT;
				txtlateignore.Text = _attclassbi.LATEIGNORE;
				txtleaveignore.Text = _attclassbi.LEAVEIGNORE;
				txtcountday.Text = _attclassbi.COUNTDAY;
				txtcountminute.Text = _attclassbi.COUNTMINUTE;
				txtdescription.Text = _attclassbi.DESCRIPTION;
				// Any stored value other than "0", null included, leaves the box ticked.
				chkneedcheckin.Checked = _attclassbi.NEEDCHECKIN != "0";
				chkneedcheckout.Checked = _attclassbi.NEEDCHECKOUT != "0";
				// DISPLAYCOLOR holds the ARGB integer as decimal text, the same form Save writes
				// with ToArgb, so the colour round-trips.
				if (_attclassbi.DISPLAYCOLOR != null && _attclassbi.DISPLAYCOLOR.Length > 0)
					btnColor.BackColor = Color.FromArgb(int.Parse(_attclassbi.DISPLAYCOLOR));
			}
			else
			{
				txtcheckintime.Text = "08:00";
				txtcheckouttime.Text = "17:00";
				txtstartcheckin.Text = "07:00";
				txtendcheckin.Text = "09:00";
				txtstartcheckout.Text = "16:00";
				txtendcheckout.Text = "19:00";
				txtlateignore.Text = "0";
				txtleaveignore.Text = "0";
				txtcountday.Text = "1";
				txtcountminute.Text = "480";
			}
		}

		private void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo);
		}

		/// <summary>
		/// Accepts exactly five characters that parse as a time on a fixed date: "08:00" passes,
		/// "8:00" fails on length and "25:00" fails to parse.
		/// </summary>
		private bool IsTime(string value)
		{
			DateTime dt;
			return value.Length == 5 && DateTime.TryParse("2000-01-01 " + value, out dt);
		}

		private void btnColor_Click(object sender, System.EventArgs e)
		{
			colorDialog1.Color = btnColor.BackColor;
			if (colorDialog1.ShowDialog() == DialogResult.OK)
				btnColor.BackColor = colorDialog1.Color;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (txtattclassname.Text.Trim().Length == 0)
			{
				MessageBox.Show("时段名称不能为空!", "提示");
				return;
			}
			// Fields are checked in this order and the first bad one gets focus, so each save
			// attempt shows one message at most.
			TextBox[] times = new TextBox[] { txtcheckintime, txtcheckouttime, txtstartcheckin, txtendcheckin, txtstartcheckout, txtendcheckout };
			foreach (TextBox txt in times)
			{
				if (!IsTime(txt.Text.Trim()))
				{
					MessageBox.Show("时间格式应为HH:mm!", "提示");
					txt.Focus();
					return;
				}
			}
			_attclassbi.ATTCLASSNAME = txtattclassname.Text.Trim();
			_attclassbi.CHECKINTIME = txtcheckintime.Text.Trim();
			_attclassbi.CHECKOUTTIME = txtcheckouttime.Text.Trim();
			_attclassbi.STARTCHECKIN = txtstartcheckin.Text.Trim();
			_attclassbi.ENDCHECKIN = txtendcheckin.Text.Trim();
			_attclassbi.STARTCHECKOUT = txtstartcheckout.Text.Trim();
			_attclassbi.ENDCHECKOUT = txtendcheckout.Text.Trim();
			// The late, leave and count fields are copied as typed after trimming, with no format
			// check in this form; the description is kept untrimmed.
			_attclassbi.LATEIGNORE = txtlateignore.Text.Trim();
			_attclassbi.LEAVEIGNORE = txtleaveignore.Text.Trim();
			_attclassbi.COUNTDAY = txtcountday.Text.Trim();
			_attclassbi.COUNTMINUTE = txtcountminute.Text.Trim();
			_attclassbi.DESCRIPTION = txtdescription.Text;
			_attclassbi.NEEDCHECKIN = chkneedcheckin.Checked ? "1" : "0";
			_attclassbi.NEEDCHECKOUT = chkneedcheckout.Checked ? "1" : "0";
			_attclassbi.DISPLAYCOLOR = btnColor.BackColor.ToArgb().ToString();
			bool bSaved;
			// The same id test as in Load picks the operation: an empty id inserts a new record,
			// and any other id updates that record.
			if (IDValue == null || IDValue.Length == 0)
				bSaved = _attclassbi.Insert();
			else
				bSaved = _attclassbi.Update();
			// On failure the form stays open with the entered values and IsUpdated unchanged.
			if (bSaved)
			{
				_bUpdated = true;
				MessageBox.Show("保存成功!", "提示");
				this.Close();
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
