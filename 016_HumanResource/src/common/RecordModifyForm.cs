using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace HumanResource.common
{
	/// <summary>
	/// Edits one record of a business object: the record whose id (the first column of the
	/// object's query) is IDValue, or a new record when IDValue is empty. Every column but the id
	/// gets a labelled text box (a list for the columns in Choices); EmployeeID presets the
	/// employeeid column of a new record. Save writes the row back through UpdateRows / InsertRows
	/// (which gives a new record its id) and its custom columns through CustomerColumnBI, then
	/// closes with DialogResult.OK and IsUpdated set. The record dialogs of the personnel
	/// screens (work experience, education, training, family, ...) are this form on their object.
	/// </summary>
	public class RecordModifyForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelFields;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		private etier.business.BusinessInterface _bi = null;
		private string _idvalue = "";
		private string _employeeid = null;
		private bool _isupdated = false;
		private DataView _dv = null;
		private string _title = "";
		private bool _isnew = false;

		/// <summary>
		/// When set, IDValue is looked up in this column instead of the id, and a record that is
		/// not found is added with the column preset (e.g. the recommender of an employee).
		/// </summary>
		protected string LookupColumn = null;

		/// <summary>The column that names the record (e.g. rolename): an empty one is refused.</summary>
		protected string NameColumn = null;

		/// <summary>
		/// Columns chosen from a list instead of typed: the column name gives the rows to choose from,
		/// whose first column is the value saved and whose second (if any) is the text shown.
		/// </summary>
		protected System.Collections.Hashtable Choices = new System.Collections.Hashtable();

		/// <summary>The object's custom columns (自定义列), saved with the record through UpdateValue.</summary>
		private humanresource.business.bi.CustomerColumnBI _customercolumnbi = null;

		public RecordModifyForm()
		{
			InitializeComponent();
		}

		/// <param name="bi">the business object whose records are edited</param>
		/// <param name="title">the caption, e.g. 工作经历</param>
		public RecordModifyForm(object bi, string title) : this()
		{
			_bi = (etier.business.BusinessInterface)bi;
			_title = title;
			this.Text = title;
			_bi.FireBusinessError += new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);
		}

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

		private void InitializeComponent()
		{
			this.panelFields = new System.Windows.Forms.Panel();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelFields
			// 
			this.panelFields.AutoScroll = true;
			this.panelFields.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelFields.Name = "panelFields";
			this.panelFields.TabIndex = 0;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnSave);
			this.panelButtons.Controls.Add(this.btnCancel);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(440, 40);
			this.panelButtons.TabIndex = 1;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.Location = new System.Drawing.Point(272, 8);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "保存";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(355, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "关闭";
			// 
			// RecordModifyForm
			// 
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(440, 420);
			this.Controls.Add(this.panelFields);
			this.Controls.Add(this.panelButtons);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RecordModifyForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.RecordModifyForm_Load);
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#region 属性
		/// <summary>The id of the record to edit; empty for a new record.</summary>
		public string IDValue
		{
			get{return _idvalue;}
			set{_idvalue = value == null ? "" : value;}
		}

		/// <summary>The employee a new record belongs to.</summary>
		public string EmployeeID
		{
			get{return _employeeid;}
			set{_employeeid = value;}
		}

		public bool IsAdd
		{
			get{return _isnew || _idvalue.Length == 0;}
		}

		public bool IsUpdated
		{
			get{return _isupdated;}
		}

		public bool IsSave
		{
			get{return _isupdated;}
		}

		protected etier.business.BusinessInterface BusinessInterface
		{
			get{return _bi;}
		}

		protected humanresource.business.bi.CustomerColumnBI CustomerColumnBI
		{
			get{return _customercolumnbi;}
			set
			{
				_customercolumnbi = value;
				_customercolumnbi.FireBusinessError += new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);
			}
		}

		/// <summary>The row being edited, once the form has loaded.</summary>
		protected DataRowView CurrentRow
		{
			get{return (_dv != null && _dv.Count > 0) ? _dv[0] : null;}
		}
		#endregion

		private void RecordModifyForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				// The first column of the object's query is its id, as in etier's select dialog.
				DataView schema = _bi.QueryByCondition("1=0");
				if (schema == null)
				{
					this.Close();
					return;
				}
				string key = schema.Table.Columns[0].ColumnName;
				if (LookupColumn != null && _idvalue.Length > 0)
				{
					_dv = _bi.QueryByCondition(LookupColumn + "='" + _idvalue.Replace("'", "''") + "'");
					_isnew = _dv == null || _dv.Count == 0;
					if (_isnew)
					{
						_dv = schema;
						DataRowView row = _dv.AddNew();
						row[LookupColumn] = _idvalue;
						row.EndEdit();
					}
					this.Text = _title;
				}
				else if (IsAdd)
				{
					_dv = schema;
					DataRowView row = _dv.AddNew();
					if (_employeeid != null && _dv.Table.Columns.Contains("employeeid"))
					{
						row["employeeid"] = _employeeid;
					}
					row.EndEdit();
					this.Text = _title + "  新增";
				}
				else
				{
					_dv = _bi.QueryByCondition(key + "='" + _idvalue.Replace("'", "''") + "'");
					if (_dv == null || _dv.Count == 0)
					{
						MessageBox.Show("记录" + _idvalue + "不存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
						this.Close();
						return;
					}
					this.Text = _title + "  编辑";
				}
				OnRecordLoaded(_dv[0]);
				BuildFields(key);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>Lets a dialog fill in values of the row before it is shown.</summary>
		protected virtual void OnRecordLoaded(DataRowView row)
		{
		}

		private void BuildFields(string key)
		{
			int top = 10;
			foreach (DataColumn column in _dv.Table.Columns)
			{
				if (column.ColumnName == key)
				{
					continue;
				}
				Label label = new Label();
				label.Text = (column.Caption != null && column.Caption.Length > 0 ? column.Caption : column.ColumnName) + "：";
				label.TextAlign = ContentAlignment.MiddleRight;
				label.Location = new Point(8, top);
				label.Size = new Size(140, 21);
				DataView items = (DataView)Choices[column.ColumnName];
				if (items != null)
				{
					ComboBox combo = new ComboBox();
					combo.Name = "txt" + column.ColumnName;
					combo.DropDownStyle = ComboBoxStyle.DropDownList;
					combo.Location = new Point(152, top);
					combo.Size = new Size(250, 21);
					// on the panel before it is bound, else Mono selects the first item over the row's value
					panelFields.Controls.Add(label);
					panelFields.Controls.Add(combo);
					combo.ValueMember = items.Table.Columns[0].ColumnName;
					combo.DisplayMember = items.Table.Columns[items.Table.Columns.Count > 1 ? 1 : 0].ColumnName;
					combo.DataSource = items;
					combo.DataBindings.Add("SelectedValue", _dv[0], column.ColumnName);
					top += 26;
					continue;
				}
				TextBox text = new TextBox();
				text.Name = "txt" + column.ColumnName;
				text.Location = new Point(152, top);
				text.Size = new Size(250, 21);
				text.DataBindings.Add("Text", _dv[0], column.ColumnName).Parse += new ConvertEventHandler(EmptyToNull);
				if ((column.ColumnName == "employeeid" && _employeeid != null) || column.ColumnName == LookupColumn)
				{
					text.ReadOnly = true;
				}
				panelFields.Controls.Add(label);
				panelFields.Controls.Add(text);
				top += 26;
			}
		}

		/// <summary>An empty box reaches a column that is not text (a number) as no value.</summary>
		private void EmptyToNull(object sender, ConvertEventArgs e)
		{
			if (e.DesiredType != typeof(string) && e.Value is string && ((string)e.Value).Trim().Length == 0)
			{
				e.Value = DBNull.Value;
			}
		}

		/// <summary>Checks the row before it is written; a false return keeps the dialog open.</summary>
		protected virtual bool CheckValues(DataRowView row)
		{
			if (NameColumn != null && row[NameColumn].ToString().Trim().Length == 0)
			{
				MessageBox.Show(row.DataView.Table.Columns[NameColumn].Caption + "不能为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				panelFields.Controls["txt" + NameColumn].Focus();
				return false;
			}
			return true;
		}

		/// <summary>
		/// A record of an employee (an employeeid and its 员工工号 employeeno) needs its employee: when
		/// employeeid is empty, the employeeno typed finds it; else the dialog stays open.
		/// </summary>
		private bool CheckEmployee(DataRowView row)
		{
			DataColumnCollection columns = row.DataView.Table.Columns;
			if (!columns.Contains("employeeid") || !columns.Contains("employeeno") || row["employeeid"].ToString().Trim().Length > 0)
			{
				return true;
			}
			string no = row["employeeno"].ToString().Trim();
			if (no.Length == 0)
			{
				MessageBox.Show("请输入员工工号！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			humanresource.business.bi.EmployeeBI employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
			employeebi.EMPLOYEENO = no;
			if (!employeebi.RetrieveByEmployeeNo())
			{
				MessageBox.Show("工号为" + no + "的员工不存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			row["employeeid"] = employeebi.IDValue;
			row.EndEdit();
			return true;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if (_dv == null || _dv.Count == 0)
			{
				return;
			}
			this.Validate();
			foreach (Control c in panelFields.Controls)
			{
				foreach (Binding b in c.DataBindings)
				{
					b.WriteValue();
				}
			}
			_dv[0].EndEdit();
			if (!CheckEmployee(_dv[0]) || !CheckValues(_dv[0]))
			{
				return;
			}
			bool ok = IsAdd ? _bi.InsertRows(_dv) : _bi.UpdateRows(_dv);
			if (ok && _customercolumnbi != null)
			{
				// As ContractModifyForm: the record stays saved; a failure is shown by the object's error.
				UpdateCustomerColumn();
			}
			_isnew = _isnew && !ok;
			if (ok)
			{
				_isupdated = true;
				if (LookupColumn == null)
				{
					_idvalue = _dv[0][0].ToString();
				}
				MessageBox.Show("保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>Saves the custom columns of the record (their row is keyed by the record's id).</summary>
		private bool UpdateCustomerColumn()
		{
			DataView dv = _customercolumnbi.GetTableValue(_dv[0][0].ToString());
			for (int i = 1; i < dv.Table.Columns.Count; i++)
			{
				string name = dv.Table.Columns[i].ColumnName;
				if (_dv.Table.Columns.Contains(name))
				{
					dv[0][name] = _dv[0][name];
				}
			}
			dv[0].EndEdit();
			return _customercolumnbi.UpdateValue(dv);
		}

		private void bi_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
