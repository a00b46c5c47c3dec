/*
 * A dialog to pick one type of a kind from a DataView of rows with typeid, typename and kindid, or
 * to add a new type. The caller sets TypeDataView and KindId before showing it. Choosing with 确定
 * or a double-click stores the row's id and name in TypeId and TypeName and closes with OK. Adding
 * stores the name through TypeBI, appends the row to the view so the list shows it, selects it and
 * sets IsUpdate.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using etier.business;
using etier.business.bi;

namespace etier.windows.ui
{
	/// <summary>
	/// 选择类型：lists the types (小类) of one kind for eTierCategoryControl; the user picks one
	/// (TypeId, TypeName) or adds a new one (IsUpdate then tells that the stored types changed).
	/// </summary>
	public class SelectCategoryForm : Form
	{
		private ListBox lstType;
		private TextBox txtNew;
		private Button btnAdd;
		private Button btnOK;
		private Button btnCancel;
		private DataView _dvType = null;
		private string _kindname = null;
		private string _kindid = null;
		private string _typename = null;
		private string _typeid = null;
		private bool _bupdate = false;

		public SelectCategoryForm()
		{
			this.lstType = new ListBox();
			this.txtNew = new TextBox();
			this.btnAdd = new Button();
			this.btnOK = new Button();
			this.btnCancel = new Button();

			this.lstType.Location = new Point(8, 8);
			this.lstType.Size = new Size(216, 212);
			this.lstType.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lstType.DoubleClick += new EventHandler(btnOK_Click);
			this.txtNew.Location = new Point(8, 228);
			this.txtNew.Size = new Size(140, 20);
			this.txtNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.btnAdd.Text = "新增";
			this.btnAdd.Location = new Point(152, 226);
			this.btnAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnAdd.Click += new EventHandler(btnAdd_Click);
			this.btnOK.Text = "确定";
			this.btnOK.Location = new Point(68, 256);
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.Click += new EventHandler(btnOK_Click);
			this.btnCancel.Text = "取消";
			this.btnCancel.Location = new Point(152, 256);
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;

			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(232, 288);
			this.Controls.AddRange(new Control[] { lstType, txtNew, btnAdd, btnOK, btnCancel });
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "选择类型";
		}

		public string FormTitle
		{
			get { return this.Text; }
			set { this.Text = value; }
		}

		/// <summary>
		/// The types to choose from (columns typeid, typename, kindid).
		/// </summary>
		public DataView TypeDataView
		{
			get { return _dvType; }
			set
			{
				_dvType = value;
				// The list is unbound first so that DisplayMember and ValueMember can be set
				// before it binds again; a null view leaves the list empty.
				lstType.DataSource = null;
				if (_dvType != null)
				{
					lstType.DisplayMember = "typename";
					lstType.ValueMember = "typeid";
					lstType.DataSource = _dvType;
				}
			}
		}

		public string KindName
		{
			get { return _kindname; }
			set { _kindname = value; }
		}

		public string KindId
		{
			get { return _kindid; }
			set { _kindid = value; }
		}

		/// <summary>
		/// The chosen type's name; null when none was chosen.
		/// </summary>
		public string TypeName
		{
			get { return _typename; }
		}

		public string TypeId
		{
			get { return _typeid; }
		}

		/// <summary>
		/// True when a type was added to the stored types here.
		/// </summary>
		public bool IsUpdate
		{
			get { return _bupdate; }
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Without a selection nothing happens, and the dialog stays open.
			if (lstType.SelectedIndex < 0 || _dvType == null)
				return;
			// The items of a list bound to a DataView are DataRowViews.
			DataRowView drv = (DataRowView)lstType.SelectedItem;
			_typeid = drv["typeid"].ToString();
			_typename = drv["typename"].ToString();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			string name = txtNew.Text.Trim();
			if (name.Length == 0)
			{
				MessageBox.Show("请输入类型名称！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// Without a view or a kind id there is nothing to add to, so the click is ignored.
			if (_dvType == null || _kindid == null)
				return;
			// A name that is already listed (FindStringExact ignores case) is selected rather than
			// added again.
			if (lstType.FindStringExact(name) >= 0)
			{
				lstType.SelectedIndex = lstType.FindStringExact(name);
				return;
			}
			TypeBI typebi = ABusinessFactory.BusinessFactory.CreateTypeBI();
			typebi.KINDID = _kindid;
			typebi.TYPENAME = name;
			// When Insert fails, nothing is added to the view.
			if (!typebi.Insert())
			{
				MessageBox.Show("新增类型失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			DataRowView dr = _dvType.AddNew();
			// The new row takes the id that TypeBI holds after Insert.
			dr["typeid"] = typebi.TYPEID;
			dr["typename"] = name;
			dr["kindid"] = _kindid;
			dr.EndEdit();
			// The row is already stored, so its changes are accepted and it reads as Unchanged
			// rather than as a pending insert in the table.
			dr.Row.AcceptChanges();
			_bupdate = true;
			txtNew.Text = "";
			// The index is looked up again because the view's sort can place the new row anywhere.
			lstType.SelectedIndex = lstType.FindStringExact(name);
		}
	}
}
