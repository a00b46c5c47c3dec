/*
 * Lets the user pick a record from a grid. The caller sets BusinessInterface, Condition and, if
 * wanted, SearchText and AddNewForm, then shows the dialog. On load the rows from QueryByCondition
 * fill the grid, and a search filters them with LIKE over every string column. Selecting puts the
 * first column of each selected row into SelectIDs, sets bi.IDValue from the current row, and
 * closes with OK only if Retrieve returns true. AcceptButton follows focus, and ProcessCmdKey uses
 * it to decide whether Enter searches or selects.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace etier.windows.ui
{
	public class eTierSelectDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Key-down and system-key-down window message codes, checked in ProcessCmdKey.
		/// </summary>
		private const int WM_KEYDOWN = 0x100;
		private const int WM_SYSKEYDOWN = 0x104;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.Button btnSearch;
		private eTierDataGrid dataGrid;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnAddNew;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private etier.business.BusinessInterface bi = null;
		private string condition = null;
		private string searchtext = null;
		private System.Windows.Forms.Form addNewForm = null;
		private string[] ids = null;

		public eTierSelectDialog()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(eTierSelectDialog));
			this.dataGrid = new eTierDataGrid();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnAddNew = new System.Windows.Forms.Button();
			this.btnSearch = new System.Windows.Forms.Button();
			this.btnSelect = new System.Windows.Forms.Button();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGrid
			// 
			this.dataGrid.AllowNavigation = false;
			this.dataGrid.AlternatingBackColor = System.Drawing.Color.GhostWhite;
			this.dataGrid.BackColor = System.Drawing.Color.GhostWhite;
			this.dataGrid.BackgroundColor = System.Drawing.Color.Lavender;
			this.dataGrid.CaptionBackColor = System.Drawing.Color.RoyalBlue;
			this.dataGrid.CaptionForeColor = System.Drawing.Color.White;
			this.dataGrid.DataMember = "";
			this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid.FlatMode = true;
			this.dataGrid.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dataGrid.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid.GridLineColor = System.Drawing.Color.RoyalBlue;
			this.dataGrid.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.dataGrid.HeaderForeColor = System.Drawing.Color.Lavender;
			this.dataGrid.LinkColor = System.Drawing.Color.Teal;
			this.dataGrid.Location = new System.Drawing.Point(0, 40);
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.ReadOnly = true;
			this.dataGrid.ReportTitle = "";
			this.dataGrid.RowHeaderColor = System.Drawing.Color.White;
			this.dataGrid.RowHeaderColumnIndex = -1;
			this.dataGrid.Size = new System.Drawing.Size(498, 344);
			this.dataGrid.TabIndex = 0;
			this.dataGrid.TableStyle = null;
			this.dataGrid.TabStop = false;
			this.dataGrid.UseToolTip = false;
			this.dataGrid.DoubleClick += new System.EventHandler(this.eTierSelectDialog_DoubleClick);
			this.dataGrid.CurrentCellChanged += new System.EventHandler(this.dataGrid_CurrentCellChanged);
			this.dataGrid.Enter += new System.EventHandler(this.dataGrid_Enter);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnAddNew);
			this.panel1.Controls.Add(this.btnSearch);
			this.panel1.Controls.Add(this.btnSelect);
			this.panel1.Controls.Add(this.txtSearch);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(498, 40);
			this.panel1.TabIndex = 1;
			// 
			// btnAddNew
			// 
			this.btnAddNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddNew.Location = new System.Drawing.Point(448, 8);
			this.btnAddNew.Name = "btnAddNew";
			this.btnAddNew.Size = new System.Drawing.Size(40, 23);
			this.btnAddNew.TabIndex = 16;
			this.btnAddNew.Text = "新增";
			this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
			// 
			// btnSearch
			// 
			this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
			this.btnSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSearch.Location = new System.Drawing.Point(384, 8);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(24, 24);
			this.btnSearch.TabIndex = 15;
			this.btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// btnSelect
			// 
			this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelect.Location = new System.Drawing.Point(408, 8);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(38, 24);
			this.btnSelect.TabIndex = 1;
			this.btnSelect.Text = "选择";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// txtSearch
			// 
			this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSearch.Location = new System.Drawing.Point(8, 8);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(376, 21);
			this.txtSearch.TabIndex = 0;
			this.txtSearch.Text = "";
			this.txtSearch.Enter += new System.EventHandler(this.txtSearch_Enter);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(264, 120);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 16;
			this.btnCancel.Text = "btnCancel";
			this.btnCancel.Visible = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// eTierSelectDialog
			// 
			this.AcceptButton = this.btnSearch;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(498, 384);
			this.Controls.Add(this.dataGrid);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "eTierSelectDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "选择";
			this.Load += new System.EventHandler(this.eTierSelectDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region 属性。
		public etier.business.BusinessInterface BusinessInterface
		{
			get{return bi;}
			set{bi = value;}
		}

		public string Condition
		{
			get{return condition;}
			set{condition = value;}
		}

		public string SearchText
		{
			get{return searchtext;}
			set{searchtext = value;}
		}

		public Form AddNewForm
		{
			get{return addNewForm;}
			set{addNewForm = value;}
		}

		/// <summary>
		/// 已经选中的选项的ID值的数组，在返回为OK的情况下使用
		/// </summary>
		public string[] SelectIDs
		{
			get{return ids;}
			set{ids = value;}
		}
		#endregion

		#region 事件处理。
		private void ResetDataSource()
		{
			if(bi != null)
			{
				DataView dv = bi.QueryByCondition(condition);
				// A null or empty result leaves whatever the grid already showed.
				if(dv != null && dv.Count > 0)
				{
					dataGrid.DataSource = dv;
					dataGrid.Select(0);
				}
			}
		}

		private void eTierSelectDialog_Load(object sender, System.EventArgs e)
		{
			if(addNewForm == null)
			{
				this.btnAddNew.Visible = false;
			}

			txtSearch.Text = searchtext;
			ResetDataSource();
			// A starting search text filters the rows at once.
			if(txtSearch.Text.Length > 0)
			{
				this.btnSearch_Click(null, null);
			}
		}

		/// <summary>
		/// Wraps *, %, [ and ] in brackets so RowFilter LIKE treats them as plain characters, and
		/// doubles quotes; for example "50%" becomes "50[%]".
		/// </summary>
		private static string EscapeLikeValue(string value)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
			foreach(char c in value)
			{
				if(c == '*' || c == '%' || c == '[' || c == ']')
				{
					sb.Append('[').Append(c).Append(']');
				}
				else if(c == '\'')
				{
					sb.Append("''");
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			searchtext = txtSearch.Text;

			if(dataGrid.DataSource != null)
			{
				DataView dv = (DataView)dataGrid.DataSource;
				string filter = "";
				// Blank or all-space text leaves the filter empty, and assigning an empty filter
				// shows all rows.
				if(searchtext.Trim().Length != 0)
				{
					foreach(DataColumn dc in dv.Table.Columns)
					{
						// Only columns whose type name contains "String" are searched.
						if(dc.DataType.Name.IndexOf("String") > -1)
						{
							// Brackets each column name, escaping backslash and ], and ORs the
							// terms together.
							filter = filter + "[" + dc.ColumnName.Replace("\\", "\\\\").Replace("]", "\\]") + "] like '%" + EscapeLikeValue(searchtext) + "%' or ";
						}
					}
					if(filter.Length > 0)
					{
						// Drops the trailing "or "; for columns a and b this leaves "[a] like
						// '%x%' or [b] like '%x%' ".
						filter = filter.Remove(filter.Length - 3, 3);
					}
				}
			
				dv.RowFilter = filter;
			}
			dataGrid.Focus();
			if(dataGrid.Count > 0)
			{
				dataGrid.Select(0);
			}
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			// With no current row, focus goes back to the search box.
			if(dataGrid.CurrentRowIndex >= 0)
			{
				DataView dv = (DataView)dataGrid.DataSource;
				ArrayList al = new ArrayList();
				for(int i=0; i < dv.Count; i++)
				{
					if(dataGrid.IsSelected(i))
					{
						// Column 0 of each highlighted row goes into SelectIDs.
						al.Add(dv[i][0].ToString());
					}
				}
				ids = (string[])al.ToArray(typeof(string));

				// The id for Retrieve comes from the current cell's row, not from the highlighted
				// rows.
				bi.IDValue = dataGrid[dataGrid.CurrentCell.RowNumber, 0].ToString();

				// If Retrieve returns false, the dialog stays open.
				if(bi.Retrieve())
				{				
					this.DialogResult = DialogResult.OK;
					Close();
				}
			}
			else
			{
				txtSearch.Focus();
				txtSearch.SelectAll();
			}
		}

		private void dataGrid_Enter(object sender, System.EventArgs e)
		{
			// Entering the grid makes Enter select, which ProcessCmdKey checks.
			AcceptButton = btnSelect;
		}

		private void txtSearch_Enter(object sender, System.EventArgs e)
		{
			AcceptButton = btnSearch;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if(msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN)
			{
				Keys keyCode= keyData;

				switch(keyCode) 
				{
					// Enter in the grid selects directly and consumes the key; elsewhere it falls
					// through to the default handling.
					case Keys.Enter:
						if(AcceptButton == btnSelect)
						{
							this.btnSelect_Click(null, null);
							return true;
						}
						break;
					case Keys.Up:
					case Keys.Down:
					case Keys.Left:
					case Keys.Right:
						// Arrow keys pressed outside the grid move focus into it.
						if(AcceptButton != btnSelect)
						{
							dataGrid.Focus();
						}
						break;
					default:
						// Any other key, including keys with modifier bits set, moves focus to the
						// search box, so typing goes there.
						if(!txtSearch.Focused)
						{
							txtSearch.Focus();
						}
						break;
				}
				// Returns false so the key is still processed normally after focus moves.
				return false;
			}
			else
			{
				return false;
			}
			
		}

		private void dataGrid_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Highlights the whole row of the newly current cell.
			dataGrid.Select(dataGrid.CurrentCell.RowNumber);
		}

		private void eTierSelectDialog_DoubleClick(object sender, System.EventArgs e)
		{
			if(dataGrid.CurrentRowIndex >= 0)
			{
				dataGrid.Select(dataGrid.CurrentRowIndex);
				btnSelect_Click(null, null);
			}
		}

		/// <summary>
		/// btnCancel is hidden and acts only as the form's CancelButton.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnAddNew_Click(object sender, System.EventArgs e)
		{
			// Reloads the grid after the add form closes with OK.
			if(addNewForm != null && addNewForm.ShowDialog() == DialogResult.OK)
			{
				ResetDataSource();
			}			
		}
		#endregion

	}
}
