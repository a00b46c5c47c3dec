/*
 * Lets the user pick a type within a named kind through an editable combo box and a selection
 * dialog. Setting KindName or KindId resolves the kind through kindBI, creating the kind when its
 * name is unknown. InitControls then loads that kind's types into dvType, which is bound to the
 * combo box. Text typed into the box is stored as a new type when the control loses focus or when
 * TypeName is set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using static etier.business.ABusinessFactory;
using etier.business.bi;
using etier.business;
using etier.privilege;
using etier.util.system;

namespace etier.windows.ui
{
	/// <summary>
	/// eTierCategoryControl 的摘要说明。
	/// </summary>
	public class eTierCategoryControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button btnSelect;
		private bool isreadonly = false;
		private bool notisonly = false;
		private int formheight = 0;
		private string formtitle = string.Empty;
		private bool bSort = false;

		/// <summary>
		/// Both events keep their handlers in the private delegates ch and ci, which
		/// OnTypeNameChanged and OnDataChanged invoke.
		/// </summary>
		public event EventHandler TypeNameChanged
		{
			add{ ch += value; }
			remove{ ch -= value; }
		}
		public event EventHandler DataChanged
		{
			add{ ci += value; }
			remove{ ci -= value; }
		}

		public bool IsSort
		{
			get{ return bSort; }
			set{ bSort = value; }
		}
		public string FormTitle
		{
			set{ formtitle = value; }
		}
		private System.Windows.Forms.ComboBox cboCategory;

		private string kindname;
		private string kindid;
		private System.Data.DataView dvType;

		private System.EventHandler ch;
		private System.EventHandler ci;
		private System.ComponentModel.Container components = null;

		private TypeBI typeBI = BusinessFactory.CreateTypeBI();
		private KindBI kindBI = BusinessFactory.CreateKindBI();

		public eTierCategoryControl()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

			typeBI.FireBusinessError += new BusinessErrorEventHandler(typeBI_FireBusinessError);

			this.Leave += new EventHandler(eTierCategoryControl_Leave);
		}

		/// <summary>
		/// Shared by every instance: when false, InitControls makes the combo box a drop-down list,
		/// so users cannot type new names.
		/// </summary>
		public static bool s_canedit = true;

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

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(eTierCategoryControl));
			this.btnSelect = new System.Windows.Forms.Button();
			this.cboCategory = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// btnSelect
			// 
			this.btnSelect.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSelect.Image = ((System.Drawing.Image)(resources.GetObject("btnSelect.Image")));
			this.btnSelect.Location = new System.Drawing.Point(112, 0);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(24, 21);
			this.btnSelect.TabIndex = 1;
			this.btnSelect.TabStop = false;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// cboCategory
			// 
			this.cboCategory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cboCategory.Location = new System.Drawing.Point(0, 0);
			this.cboCategory.Name = "cboCategory";
			this.cboCategory.Size = new System.Drawing.Size(112, 20);
			this.cboCategory.TabIndex = 0;
			this.cboCategory.TextChanged += new System.EventHandler(this.cboCategory_TextChanged);
			this.cboCategory.SelectedIndexChanged += new System.EventHandler(this.cboCategory_SelectedIndexChanged);
			// 
			// eTierCategoryControl
			// 
			this.Controls.Add(this.cboCategory);
			this.Controls.Add(this.btnSelect);
			this.Name = "eTierCategoryControl";
			this.Size = new System.Drawing.Size(136, 21);
			this.ResumeLayout(false);

		}
		#endregion

		public string KindName
		{
			get{ return kindname; }
			set
			{
				// Assigning the same name does nothing; a new name resolves kindid again and
				// reloads the types.
				if(kindname != value)
				{
					kindname = value;
					if(RetrieveKindID())
					{
						// Only ever switches to read-only here: if the logged-in role cannot
						// access this kind under the "基础信息设置" module, the select button is
						// disabled.
						if(AppGlobalParams.loginBI !=null && AppGlobalParams.loginBI.RoleID !=null && !PrivilegeHelper.CanRoleAccessModule(AppGlobalParams.loginBI.RoleID,"基础信息设置",kindname))
							IsReadonly = true;
						InitControls();
					}
				}
			}
		}
		public string KindId
		{
			set
			{
				// kindname is left as is, so if it was never set, btnSelect_Click falls back to
				// RetrieveKindID, which fails and shows the configure-kind prompt.
				kindid = value;
				kindBI.KINDID = value;
				if(kindBI.Retrieve())
					InitControls();
			}
		}
		public string TypeId
		{
			get
			{
				// ValueMember is typeid, so this is the selected row's id.
				if(cboCategory.SelectedValue != null)
					return cboCategory.SelectedValue.ToString();
				return null;
			}
		}

		public string TypeName
		{
			get{ return cboCategory.Text; }
			set
			{
				// A null value leaves the box unchanged; other values are trimmed, e.g. " Red "
				// becomes "Red", and an unlisted name is inserted before it is shown.
				if(value == null)
					return;
				string typename = value.Trim();
				if(cboCategory.Text != typename)
				{
					InsertNewType(typename);
					OnTypeNameChanged();
				}
				cboCategory.Text = typename;
			}
		}

		public bool IsReadonly
		{
			get{ return isreadonly; }
			set
			{
				isreadonly = value;
				if(isreadonly)
				{
					this.btnSelect.Enabled = false;
				}
				else
				{
					this.btnSelect.Enabled = true;
				}
			}
		}

		public bool NotIsOnly
		{
			get{return notisonly;}
			set{notisonly=value;}
		}
		public int FormHeight
		{
			get{ return formheight; }
			set{ formheight = value; }
		}

		string[] _basicTypes=null;
		public string[] BasicTypes
		{
			set{ _basicTypes=value;}
		}

		/// <summary>
		/// 新增类型
		/// </summary>
		/// <param name="strtype"></param>
		public void InsertNewType(string strtype)
		{
			try
			{
				if(strtype == null)
					strtype = "";
				// Nothing is stored when read-only or when an item with exactly this display text
				// already exists.
				if(isreadonly)
					return;
				if(cboCategory.FindStringExact(strtype) > -1)
					return;
				typeBI.KINDID = kindid;
				typeBI.TYPENAME = strtype;
				if(!typeBI.Insert())
					return;

				// After the database insert succeeds, the row is mirrored into the bound view with
				// its new id, and AcceptChanges marks it Unchanged because it is already stored.
				DataRowView dr = dvType.AddNew();
				dr["typeid"] = typeBI.TYPEID;
				dr["typename"] = strtype;
				dr["kindid"] = kindid;
				dr.EndEdit();
				dr.Row.AcceptChanges();
				cboCategory.Text = strtype;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The dialog needs a resolved kind, and resolving one needs a non-blank kind name.
				if(kindid == null || kindid.Trim().Length == 0 || kindname == null || kindname.Trim().Length == 0)
				{
					if(!RetrieveKindID())
					{
						MessageBox.Show("请配置大类的名称！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						return;
					}
				}

				SelectCategoryForm f = new SelectCategoryForm();
				if(formtitle != null && formtitle.Length > 0)
					f.FormTitle = formtitle;
				f.TypeDataView = dvType;
				f.KindName = kindname;
				f.KindId = kindid;
				if(formheight > 0)
					f.Height = formheight;
				f.ShowDialog(this);
				// A non-null TypeName means a choice was made; the combo box selects it by typeid.
				if(f.TypeName != null)
				{
					cboCategory.SelectedValue = f.TypeId;
				}
				if(f.IsUpdate)
					OnDataChanged(this,new EventArgs());
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		private bool RetrieveKindID()
		{
			try
			{
				if(kindname == null || kindname.Trim().Length == 0)
					return false;
				// Any failure returns false, so the KindName setter skips InitControls.
				if(kindBI.RetrieveByKindName(kindname))
					kindid = kindBI.KINDID;
				else
				{
					kindBI.KINDNAME = kindname;
					kindBI.PARENTKINDID = "0";
					if(kindBI.Insert())
						kindid = kindBI.KINDID;
					else
						return false;
				}
				
				return true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		private void typeBI_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Error);
		}
		private void InitControls()
		{
			try
			{
				if(kindid == null || kindid.Length == 0)
				{
					return;
				}
				// DropDown allows typing new type names, which Leave and TypeName then store.
				if(s_canedit)
					cboCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
				else
					cboCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

				this.dvType = typeBI.QueryByKindID(kindid);
				if(bSort && dvType != null)
				{
					dvType.Sort = "typename";
				}
				if(_basicTypes != null && _basicTypes.Length > 0)
				{
					bool allExist = true;
					for(int i = 0; i < _basicTypes.Length; i++)
					{
						// Single quotes are doubled for the DataTable.Select filter, e.g. O'Neil
						// becomes O''Neil, while the unescaped name is what goes into the new row.
						string basicType = _basicTypes[i] == null ? "" : _basicTypes[i].Replace("'", "''");
						if(dvType.Table.Select("typename='" + basicType + "'").Length == 0)
						{
							DataRowView dr = dvType.AddNew();
							dr["typename"] = _basicTypes[i];
							dr["kindid"] = kindid;
							dr.EndEdit();
							allExist = false;
						}
					}
					// Rows added for missing basic types have no typeid yet, so after UpdateRows
					// succeeds the view is queried again; UpdateRows is skipped when all of them
					// existed.
					if(!allExist && typeBI.UpdateRows(dvType))
						this.dvType = typeBI.QueryByKindID(kindid);
				}
				// Members are set before DataSource so the binding shows typename and returns
				// typeid as SelectedValue.
				cboCategory.DisplayMember = "typename";
				cboCategory.ValueMember = "typeid";
				cboCategory.DataSource = dvType;
				if(dvType != null && dvType.Count > 0)
					cboCategory.SelectedIndex = 0;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void OnTypeNameChanged()
		{
			if(ch != null)
				ch(this,null);
		}

		private void OnDataChanged(object sender,EventArgs e)
		{
			if(ci != null)
				ci(sender,e);
		}

		private void eTierCategoryControl_Leave(object sender, System.EventArgs e)
		{
			// Text left in the box on leaving is stored as a new type unless it is already listed.
			InsertNewType(cboCategory.Text);
		}

		private void cboCategory_TextChanged(object sender, System.EventArgs e)
		{
			OnTypeNameChanged();
		}

		private void cboCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OnTypeNameChanged();
		}
	}
}
