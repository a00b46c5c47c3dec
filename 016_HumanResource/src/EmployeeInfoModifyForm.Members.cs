using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using etier.privilege;
using etier.util.system;
using HumanResource.common;
using HumanResource.Util;

namespace HumanResource
{
	/// <summary>
	/// Members of EmployeeInfoModifyForm that its pieces call and no piece holds: the row the
	/// employee list hands in, the tab pages of an existing employee, the control set-up on load,
	/// the photo and status helpers, and the custom-column save.
	/// </summary>
	public partial class EmployeeInfoModifyForm : System.Windows.Forms.Form
	{
		/// <summary>The employee list's row for this employee; refreshed by UpdateRowView after a save.</summary>
		public DataRowView CurrentRowView
		{
			get { return _currentRowView; }
			set { _currentRowView = value; }
		}

		/// <summary>Whether an existing employee is shown (false for a new one).</summary>
		public bool IsEdit
		{
			get { return _isedit; }
			set { _isedit = value; }
		}

		/// <summary>
		/// Shows the save and add buttons when bVisible is true and the role may edit employees
		/// (of the departed list when IsDiss); the sub-record dialogs hide them while open.
		/// </summary>
		public void SetControlsVisible(bool bVisible)
		{
			_canedit = PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, _isdiss ? "离职员工查询" : "员工基本信息", "编辑");
			this.btnSave.Visible = bVisible && _canedit;
			this.btnAdd.Visible = bVisible && _canedit;
		}

		private bool CanAccessFunction(string function)
		{
			if (!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, _isdiss ? "离职员工查询" : "员工基本信息", function))
			{
				MessageBox.Show("你无权访问此功能，请联系管理员！");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Loads the lists the form offers: the type lists of the category boxes, the department
		/// tree of the user's departments and the employee states.
		/// </summary>
		private void InitControls()
		{
			this.usePeople.KindName = KindName.Nation;
			this.typMarriage.KindName = KindName.MARRIAGE;
			this.typPositiontype.KindName = KindName.POSITIONTYPE;
			this.typEmployeeType.KindName = KindName.EMPLOYEETYPE;
			this.useQuality.KindName = KindName.DEGREE;
			this.useTitle1.KindName = KindName.TITLE;
			this.usePolitics.KindName = KindName.Politics;
			this.treeDept.UserID = null;
			this.treeDept.BindData();
			this.InitStatusCombo();
		}

		/// <summary>Fills the status box from the type list 当前状态 (SetStatusForm edits it).</summary>
		private void InitStatusCombo()
		{
			this.cmbStatus.Items.Clear();
			DataView dv = _typebi.QueryByKindName(KindName.CURRENTSTATE);
			if (dv != null)
			{
				for (int i = 0; i < dv.Count; i++)
				{
					this.cmbStatus.Items.Add(dv[i]["typename"].ToString());
				}
			}
		}

		/// <summary>The pages only an existing employee has.</summary>
		private TabPage[] EmployeePages
		{
			get
			{
				return new TabPage[] { tabPageEducation, tabPageWorkExperience, tabPageTraining, tabPageContract, tabPageTransfer,
					tabReward, tpMarriage, tpFamily, tabrec, tabAssociateDocument };
			}
		}

		/// <summary>
		/// Adds the pages of an existing employee, and one page for each custom sub-table module
		/// (type list 自定义员工子集; attr1 is its table) the role may open.
		/// </summary>
		private void AddtabControl()
		{
			foreach (TabPage page in EmployeePages)
			{
				if (!tabControl1.TabPages.Contains(page))
				{
					tabControl1.TabPages.Add(page);
				}
			}
			DataView dv = _typebi.QueryByKindName(KindName.EMPLOYEECUSTOMMODULE);
			for (int i = 0; dv != null && i < dv.Count; i++)
			{
				string module = dv[i]["typename"].ToString();
				bool exists = false;
				foreach (TabPage page in tabControl1.TabPages)
				{
					if (page.Tag != null && page.Text == module)
					{
						exists = true;
					}
				}
				if (exists || !PrivilegeHelper.CanRoleAccessModule(AppGlobalParams.loginBI.RoleID, "人事档案管理", module))
				{
					continue;
				}
				TabPage custom = new TabPage(module);
				custom.Tag = dv[i]["attr1"].ToString();
				EmployeeCustomTableDetailUC table = new EmployeeCustomTableDetailUC();
				table.Dock = DockStyle.Fill;
				custom.Controls.Add(table);
				tabControl1.TabPages.Add(custom);
			}
		}

		/// <summary>Leaves the base, position and custom-attribute pages only (a new employee).</summary>
		private void RemoveTabControls()
		{
			for (int i = tabControl1.TabPages.Count - 1; i >= 0; i--)
			{
				TabPage page = tabControl1.TabPages[i];
				if (page != tabPageBaseInfo && page != tabPagePositionInfo && page != tpCustomColumn)
				{
					tabControl1.TabPages.RemoveAt(i);
				}
			}
		}

		/// <summary>Fills province, city and county from the area code of the ID number (its first six digits).</summary>
		private void GetCityInfo()
		{
			etier.business.bi.LocationConfigBI location = humanresource.business.ABusinessFactory.BusinessFactory.LocationConfigBI;
			location.LocationCode = this.txtIdCardNo.Text.Trim().Substring(0, 6);
			if (location.Retrieve())
			{
				this.txtProvince.Text = location.ProvinceName;
				this.txtCity.Text = location.CityName;
				this.txtCounty.Text = location.CountyName;
			}
		}

		/// <summary>Shows the whole photo in the photo box, keeping its proportions.</summary>
		private void ResetPictureSize()
		{
			if (this.pictureBox1.Image != null)
			{
				this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
			}
		}

		/// <summary>A copy of the image turned clockwise by angle degrees (a multiple of 90).</summary>
		private Image RotateImg(Image image, int angle)
		{
			Bitmap bmp = new Bitmap(image);
			switch (((angle % 360) + 360) % 360)
			{
				case 90: bmp.RotateFlip(RotateFlipType.Rotate90FlipNone); break;
				case 180: bmp.RotateFlip(RotateFlipType.Rotate180FlipNone); break;
				case 270: bmp.RotateFlip(RotateFlipType.Rotate270FlipNone); break;
			}
			return bmp;
		}

		/// <summary>Saves the custom attributes of the employee (their row is keyed by the employee id).</summary>
		private bool UpdateCustomerColumn()
		{
			if (_dvcustomercolumn == null || _dvcustomercolumn.Count == 0)
			{
				return true;
			}
			this.dgCustomeColumn.UpdateData();
			if (_dvcustomercolumn[0][0].ToString().Length == 0)
			{
				_dvcustomercolumn[0][0] = employeeId;
			}
			_dvcustomercolumn[0].EndEdit();
			return customercolumnBI.UpdateValue(_dvcustomercolumn);
		}

		/// <summary>Enter moves to the next field, as Tab does, outside multi-line boxes and grids.</summary>
		private void EmployeeInfoModifyForm_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)Keys.Enter)
			{
				Control active = this.ActiveControl;
				while (active is ContainerControl && ((ContainerControl)active).ActiveControl != null)
				{
					active = ((ContainerControl)active).ActiveControl;
				}
				TextBox text = active as TextBox;
				if ((text != null && text.Multiline) || active is DataGridView)
				{
					return;
				}
				this.SelectNextControl(this.ActiveControl, true, true, true, true);
				e.Handled = true;
			}
		}
	}
}
