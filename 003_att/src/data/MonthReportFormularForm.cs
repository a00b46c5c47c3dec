/*
 * Edits one monthly report item through a business object: Form_Load fills the controls from it
 * when an ID is set, Test checks the database formula, and Save copies the controls back and then
 * inserts or updates. IDValue passes straight through to that object, so it must be set before the
 * form loads, and it also chooses between insert and update. IsUpdated turns true only after a
 * successful save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using att.business.bi;
using att.util;
using etier.business;

namespace att.data
{
	/// <summary>
	/// 月报项目公式：项目名称、公式（数据库公式经测试后保存）、类型、小数位数和异常提示
	/// </summary>
	public class MonthReportFormularForm : System.Windows.Forms.Form
	{
		private bool _bUpdated = false;		//表明数据是否被修改
		private MonthReportItemBI _itembi = att.business.ABOFactory.BOFactory.GetMonthReportItemBI();

		private System.Windows.Forms.TextBox txtitemname;
		private System.Windows.Forms.ComboBox cmbitemtype;
		private System.Windows.Forms.TextBox txtdisplayformular;
		private System.Windows.Forms.TextBox txtdbformular;
		private System.Windows.Forms.NumericUpDown nuddigit;
		private System.Windows.Forms.NumericUpDown nudorderid;
		private System.Windows.Forms.CheckBox chkhascolor;
		private System.Windows.Forms.ComboBox cmbcomparation;
		private System.Windows.Forms.TextBox txtcomparevalue;
		private System.Windows.Forms.TextBox txtdescription;
		private System.Windows.Forms.Button btnTest;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;

		public MonthReportFormularForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Places a label and its control on the given row, rows 30 pixels apart, with the control
		/// 3 pixels above its label; row 6 gives the control y 193, where the comparison box and
		/// value box sit beside the checkbox.
		/// </summary>
		private void AddRow(string caption, Control control, int row, int width)
		{
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.Text = caption;
			label.Location = new System.Drawing.Point(12, 16 + row * 30);
			label.Size = new System.Drawing.Size(76, 20);
			control.Location = new System.Drawing.Point(92, 13 + row * 30);
			control.Size = new System.Drawing.Size(width, 21);
			this.Controls.Add(label);
			this.Controls.Add(control);
		}

		private void InitializeComponent()
		{
			this.txtitemname = new System.Windows.Forms.TextBox();
			this.cmbitemtype = new System.Windows.Forms.ComboBox();
			this.txtdisplayformular = new System.Windows.Forms.TextBox();
			this.txtdbformular = new System.Windows.Forms.TextBox();
			this.nuddigit = new System.Windows.Forms.NumericUpDown();
			this.nudorderid = new System.Windows.Forms.NumericUpDown();
			this.chkhascolor = new System.Windows.Forms.CheckBox();
			this.cmbcomparation = new System.Windows.Forms.ComboBox();
			this.txtcomparevalue = new System.Windows.Forms.TextBox();
			this.txtdescription = new System.Windows.Forms.TextBox();
			this.btnTest = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.cmbitemtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbitemtype.Items.AddRange(AttItemType.AllTypes);
			this.nuddigit.Maximum = 6;
			this.nuddigit.Value = 2;
			this.nudorderid.Maximum = 9999;
			this.cmbcomparation.Items.AddRange(new object[] { ">", ">=", "=", "<", "<=", "<>" });
			this.chkhascolor.Text = "异常提示";
			AddRow("项目名称", this.txtitemname, 0, 200);
			AddRow("项目类型", this.cmbitemtype, 1, 200);
			AddRow("显示公式", this.txtdisplayformular, 2, 360);
			AddRow("数据库公式", this.txtdbformular, 3, 360);
			AddRow("小数位数", this.nuddigit, 4, 60);
			AddRow("序号", this.nudorderid, 5, 60);
			AddRow("", this.chkhascolor, 6, 90);
			this.cmbcomparation.Location = new System.Drawing.Point(188, 193);
			this.cmbcomparation.Size = new System.Drawing.Size(60, 20);
			this.txtcomparevalue.Location = new System.Drawing.Point(256, 193);
			this.txtcomparevalue.Size = new System.Drawing.Size(80, 21);
			AddRow("备注", this.txtdescription, 7, 360);
			this.btnTest.Location = new System.Drawing.Point(210, 256);
			this.btnTest.Size = new System.Drawing.Size(75, 23);
			this.btnTest.Text = "测试公式";
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			this.btnSave.Location = new System.Drawing.Point(291, 256);
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.Text = "保存";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnClose.Location = new System.Drawing.Point(372, 256);
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.Controls.Add(this.cmbcomparation);
			this.Controls.Add(this.txtcomparevalue);
			this.Controls.Add(this.btnTest);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnClose);
			this.ClientSize = new System.Drawing.Size(464, 292);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "MonthReportFormularForm";
			this.Text = "月报项目公式";
			this.Load += new System.EventHandler(this.Form_Load);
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
		/// 项目编号：为空时新增
		/// </summary>
		public string IDValue
		{
			get { return _itembi.IDValue; }
			set { _itembi.IDValue = value; }
		}

		private void Form_Load(object sender, System.EventArgs e)
		{
			// Subscribed here, before Retrieve, so business errors raised while loading are shown
			// too.
			_itembi.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
			// Default type for a new item; an existing item overwrites it below.
			cmbitemtype.SelectedIndex = 0;
			if (IDValue != null && IDValue.Length > 0 && _itembi.Retrieve())
			{
				txtitemname.Text = _itembi.ITEMNAME;
				cmbitemtype.Text = _itembi.ITEMTYPE;
				txtdisplayformular.Text = _itembi.DISPLAYFORMULAR;
				txtdbformular.Text = _itembi.DBFORMULAR;
				// Blank values keep the defaults (2 digits, order 0); non-numeric text makes
				// decimal.Parse throw, and a value outside 0 to 6 or 0 to 9999 makes setting Value
				// throw.
				if (_itembi.DIGIT != null && _itembi.DIGIT.Length > 0)
					nuddigit.Value = decimal.Parse(_itembi.DIGIT);
				if (_itembi.ORDERID != null && _itembi.ORDERID.Length > 0)
					nudorderid.Value = decimal.Parse(_itembi.ORDERID);
				chkhascolor.Checked = _itembi.HASCOLOR == "是";
				cmbcomparation.Text = _itembi.COMPARATION;
				txtcomparevalue.Text = _itembi.COMPAREVALUE;
				txtdescription.Text = _itembi.DESCRIPTION;
			}
		}

		private void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo);
		}

		private void btnTest_Click(object sender, System.EventArgs e)
		{
			// An empty formula is reported as incorrect without calling TestFormular.
			if (txtdbformular.Text.Trim().Length > 0 && _itembi.TestFormular(txtdbformular.Text.Trim()))
				MessageBox.Show("公式正确!", "提示");
			else
				MessageBox.Show("公式不正确!", "提示");
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (txtitemname.Text.Trim().Length == 0)
			{
				MessageBox.Show("项目名称不能为空!", "提示");
				return;
			}
			// Unlike the test button, an empty database formula passes here and is saved empty; a
			// non-empty one must pass TestFormular.
			if (txtdbformular.Text.Trim().Length > 0 && !_itembi.TestFormular(txtdbformular.Text.Trim()))
			{
				MessageBox.Show("公式不正确!", "提示");
				return;
			}
			_itembi.ITEMNAME = txtitemname.Text.Trim();
			_itembi.ITEMTYPE = cmbitemtype.Text;
			// A blank display formula falls back to the database formula: display empty and
			// database "a+b" saves "a+b" for both.
			_itembi.DISPLAYFORMULAR = txtdisplayformular.Text.Trim().Length > 0 ? txtdisplayformular.Text.Trim() : txtdbformular.Text.Trim();
			_itembi.DBFORMULAR = txtdbformular.Text.Trim();
			_itembi.DIGIT = nuddigit.Value.ToString();
			_itembi.ORDERID = nudorderid.Value.ToString();
			_itembi.HASCOLOR = chkhascolor.Checked ? "是" : "否";
			_itembi.COMPARATION = cmbcomparation.Text;
			_itembi.COMPAREVALUE = txtcomparevalue.Text.Trim();
			_itembi.DESCRIPTION = txtdescription.Text;
			bool bSaved;
			if (IDValue == null || IDValue.Length == 0)
				bSaved = _itembi.Insert();
			else
				bSaved = _itembi.Update();
			// On failure the form stays open with the entered values.
			if (bSaved)
			{
				_bUpdated = true;
				this.Close();
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
