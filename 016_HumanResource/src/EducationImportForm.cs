/*
 * Imports education records from one sheet of an Excel workbook. Browsing picks an .xls file and
 * lists its sheets. Choosing a sheet runs InitValues, which builds the list of system columns in
 * _dbFieldDV and a grid in _importFieldDV that maps each sheet header to a system column,
 * pre-matching headers that equal a Chinese system name. Import selects the mapped sheet columns
 * and renames them to the chosen system names. It looks up employee ids by the work-number column
 * and inserts matched rows through the education business object, then the custom-column object.
 * The rows left unmatched are shown at the end.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using etier.windows;
using etier.windows.ui.janus;
using humanresource.business.bi;
using HumanResource.common;
using etier.db;
using etier.report;
using static humanresource.business.ABusinessFactory;

namespace HumanResource
{
	/// <summary>
	/// EducationImportForm 的摘要说明。
	/// </summary>
    public class EducationImportForm : Form
	{
        private Button btnOK;
        private Button btnCancel;
        private Panel panel1;
        private JanusDataGrid dgMain;
        private Label label1;
        private Panel panel2;
        private Label label2;
        private Button btnBrowse;
        private Label label4;
        private ComboBox cmbTable;
        private ComboBox cmbWorkno;
        private TextBox txtReportPath;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Its business-error event is hooked in the Load handler, so insert failures are shown as
        /// message boxes.
        /// </summary>
        private humanresource.business.bi.EducationBI _educationbi = humanresource.business.ABusinessFactory.BusinessFactory.EducationBI;
        /// <summary>
        /// Receives the same filtered rows after the education insert reports success.
        /// </summary>
        private humanresource.business.bi.CustomerColumnBI _custBI = new humanresource.business.bo.EducationCustomerColumnBO();

        /// <summary>
        /// Mapping rows: column 0 holds the Excel header and column 1 the chosen system English
        /// name, where empty means skip. It stays null until InitDataGrid runs, and each sheet
        /// change replaces it.
        /// </summary>
        private System.Data.DataView _importFieldDV = null;
        /// <summary>
        /// System columns as (Chinese name, English name); these are the drop-down choices for the
        /// mapping column.
        /// </summary>
        private System.Data.DataView _dbFieldDV = null;
		
		public EducationImportForm()
		{
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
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
            this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtReportPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmbWorkno = new System.Windows.Forms.ComboBox();
            this.cmbTable = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgMain
            // 
            this.dgMain.AlternatingColors = true;
            this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
            this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.FixedSingle;
            this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgMain.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMain.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
            this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
            this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
            this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
            this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
            this.dgMain.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.IsShowOrder = false;
            this.dgMain.Location = new System.Drawing.Point(0, 72);
            this.dgMain.Name = "dgMain";
            this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.dgMain.RecordNavigator = true;
            this.dgMain.RecordNavigatorText = "记录:|到";
            this.dgMain.ReportFooter = "";
            this.dgMain.ReportHeader = "";
            this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgMain.Size = new System.Drawing.Size(498, 295);
            this.dgMain.TabIndex = 0;
            this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(320, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "导入(&I)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(402, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消(&C)";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 367);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(498, 40);
            this.panel1.TabIndex = 3;
            // 
            // txtReportPath
            // 
            this.txtReportPath.Location = new System.Drawing.Point(88, 8);
            this.txtReportPath.Name = "txtReportPath";
            this.txtReportPath.ReadOnly = true;
            this.txtReportPath.Size = new System.Drawing.Size(328, 21);
            this.txtReportPath.TabIndex = 7;
            this.txtReportPath.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 23);
            this.label1.TabIndex = 6;
            this.label1.Text = "报表路径：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cmbWorkno);
            this.panel2.Controls.Add(this.cmbTable);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.btnBrowse);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.txtReportPath);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(498, 72);
            this.panel2.TabIndex = 4;
            // 
            // cmbWorkno
            // 
            this.cmbWorkno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWorkno.Location = new System.Drawing.Point(352, 40);
            this.cmbWorkno.Name = "cmbWorkno";
            this.cmbWorkno.Size = new System.Drawing.Size(128, 20);
            this.cmbWorkno.TabIndex = 15;
            // 
            // cmbTable
            // 
            this.cmbTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTable.Location = new System.Drawing.Point(88, 40);
            this.cmbTable.Name = "cmbTable";
            this.cmbTable.Size = new System.Drawing.Size(128, 20);
            this.cmbTable.TabIndex = 14;
            this.cmbTable.SelectedIndexChanged += new System.EventHandler(this.cmbTable_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 40);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 23);
            this.label4.TabIndex = 13;
            this.label4.Text = "表单名称：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(416, 8);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(64, 23);
            this.btnBrowse.TabIndex = 12;
            this.btnBrowse.Text = "浏览...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(264, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 23);
            this.label2.TabIndex = 8;
            this.label2.Text = "工号对应列：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EducationImportForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(498, 407);
            this.Controls.Add(this.dgMain);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "EducationImportForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Excel报表导入";
            this.Load += new System.EventHandler(this.EducationImportForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
		#endregion
        /// <summary>
        /// Builds a fresh, empty mapping table on every call, so mappings from a previously chosen
        /// sheet are discarded.
        /// </summary>
        private void InitDataGrid()
        {
            // 创建一个成员DataTable。

            System.Data.DataTable dt = new System.Data.DataTable("EmployeeImporter");

            // 将2列添加到DataTable中。 

            dt.Columns.Add("导入的Excel属性");
            dt.Columns.Add("对应的系统属性");

            // 创建一个用于成员DataTable的DataView。

            _importFieldDV = dt.DefaultView;

            this.dgMain.DataSource = _importFieldDV;

            // Generates grid columns from the new view, so the column lookup below finds them.
            this.dgMain.RetrieveStructure();

            this.dgMain.RootTable.Columns["导入的Excel属性"].Selectable = false;
         
        }

        /// <summary>
        /// Rebuilds both views for the sheet named in cmbTable and binds cmbWorkno to that sheet's
        /// field list. Errors are reported here rather than thrown.
        /// </summary>
        private void InitValues()
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable("SystemColumns");

                // 将2列添加到DataTable中。 

                dt.Columns.Add("中文名");
                dt.Columns.Add("英文名");

                // 创建一个用于成员DataTable的DataView。

                _dbFieldDV = dt.DefaultView;

                // The blank first row gives the drop-down an empty choice. An empty mapping makes
                // btnOK_Click leave that Excel column out.
                System.Data.DataRowView drv = _dbFieldDV.AddNew();
                drv[0]="";
                drv[1]="";
                drv.EndEdit();

                // The Chinese and English arrays are read with the same index, so they must list
                // columns in the same order. educationid and employeeid are skipped because the
                // import fills them itself.
                for (int i = 0, j = humanresource.business.bi.EducationEnColumn.Columns.Length; i < j; i++)
                {
                    if (!humanresource.business.bi.EducationEnColumn.Columns[i].Equals("educationid")
                        && !humanresource.business.bi.EducationEnColumn.Columns[i].Equals("employeeid"))
                    {
                        drv = _dbFieldDV.AddNew();
                        drv[0]=humanresource.business.bi.EducationCnColumn.Columns[i];
                        drv[1]=humanresource.business.bi.EducationEnColumn.Columns[i];
                        drv.EndEdit();
                    }
                }

                DataView columnsDV;

                try
                {
                    // Custom columns use their column name as both display text and value. The
                    // loop starts at 1, so the first field returned is not offered.
                    columnsDV = etier.db.DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_education");

                    if (columnsDV != null && columnsDV.Count > 0)
                    {
                        for (int i = 1; i < columnsDV.Count; i++)
                        {
                            drv = _dbFieldDV.AddNew();
                            drv[0]=columnsDV[i]["ColumnName"];
                            drv[1]=columnsDV[i]["ColumnName"];
                            drv.EndEdit();
                        }
                    }
                }
                catch
                {
                }

                try
                {
                    // The same sheet field list feeds both the work-number combo and the mapping
                    // rows below.
                    IExcelAccess da = DBAccessFactory.GetExcelAccess(this.txtReportPath.Text);

                    columnsDV = da.QueryFieldDataView(cmbTable.Text);

                    cmbWorkno.DisplayMember = "ColumnName";
                    cmbWorkno.ValueMember = "ColumnName";

                    cmbWorkno.DataSource = columnsDV;
                }
                catch (Exception r)
                {
                    MessageBox.Show(r.Message, "取得Excel表单定义失败");
                    // Returning here leaves the grid as it was for the previous sheet.
                    return;
                }
                if (columnsDV == null)
                {
                    this.Close();
                }
                else
                {
                    InitDataGrid();
                    // The mapping column stores the English name and displays the Chinese name.
                    this.dgMain.AddDropDown("对应的系统属性", _dbFieldDV, "英文名", "中文名", "对应的系统属性");

                    for (int i = 0; i < columnsDV.Count; i++)
                    {
                        drv = _importFieldDV.AddNew();
                        drv[0]=columnsDV[i]["ColumnName"];
                        // Auto-matches a header whose text equals a Chinese system name. Single
                        // quotes are doubled for filter syntax, so O'Brien becomes 'O''Brien'.
                        // rs[0][1] is the matched English name.
                        DataRow[] rs = _dbFieldDV.Table.Select("中文名='"+ columnsDV[i]["ColumnName"].ToString().Replace("'", "''") +"'");
                        if (rs.Length > 0)
                        {
                            drv[1]= rs[0][1];
                        }
                        else
                        {
                            drv[1]="";
                        }
                        drv.EndEdit();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Returns the chosen file path, or null if the dialog is cancelled or throws.
        /// </summary>
        private string GetReportPath()
        {
            try
            {
                OpenFileDialog d = new OpenFileDialog();

                d.Title="选择需要导入的Excel报表文件";
                d.Filter="Excel文件(*.xls)|*.xls";
                d.RestoreDirectory = true;
                d.Multiselect = false;
                d.RestoreDirectory = true;
                d.CheckFileExists = true;
                d.CheckPathExists = true;

                if (d.ShowDialog() == DialogResult.OK)
                {
                    return d.FileName;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }

        }

        private void EducationImportForm_Load(object sender, System.EventArgs e)
        {
            // The handler is added once per load, so each business error shows one message.
            _educationbi.FireBusinessError += new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);
        }

        private void bi_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo);
        }

        /// <summary>
        /// Runs the import. Nothing is written unless a work-number column is chosen and the sheet
        /// query succeeds.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Data.DataView importDV;

                try
                {
                    if (cmbWorkno.Text.Trim().Length == 0)
                    {
                        MessageBox.Show("请在对应的系统列中选中员工工号和帐号对应列！", "导入失败");
                        return;
                    }

                    IExcelAccess excell = DBAccessFactory.GetExcelAccess(this.txtReportPath.Text);

                    // With work column 工号, mapped column 学历 and sheet Sheet1$, this builds "select
                    // 工号,[学历] from [Sheet1$]".
                    string sql = "select " + cmbWorkno.Text;
                    for (int i=0; i<_importFieldDV.Count; i++)
                    {
                        if (_importFieldDV[i][1].ToString().Length!=0)
                        {
                            sql += ",[" + _importFieldDV[i][0].ToString() + "]";
                        }
                    }
                    sql += " from [" + cmbTable.Text + "]";

                    importDV = excell.QueryDataView(sql, "导入信息");

                    for (int i=0; i<_importFieldDV.Count; i++)
                    {
                        if (_importFieldDV[i][1].ToString().Length != 0)
                        {
                            string importField = _importFieldDV[i][0].ToString();
                            string importDBField = _importFieldDV[i][1].ToString();
                            // Renames each mapped Excel column to its system English name, so the
                            // view's columns match the system column names.
                            importDV.Table.Columns[importField].ColumnName = importDBField;
                        }
                    }

                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message, "导入失败");
                    return;
                }

                // Both columns start empty. employeeid is filled below, and rows without a match
                // keep it null.
                importDV.Table.Columns.Add("educationid");
                importDV.Table.Columns.Add("employeeid");

                importDV.Sort = cmbWorkno.Text;

                EmployeeBI bi = BusinessFactory.EmployeeBI;
                // Walks backwards so that deleting row i does not shift the rows still to be
                // visited. Rows with a blank work number are dropped.
                for (int i = importDV.Count - 1; i >= 0; i--)
                {
                    if (importDV[i][cmbWorkno.Text].ToString().Length == 0) { importDV.Delete(i); }
                    else
                    {
                        bi.EMPLOYEENO = importDV[i][cmbWorkno.Text].ToString();

                        if (bi.RetrieveByEmployeeNo())
                        {
                            importDV[i]["employeeid"] = bi.IDValue;
                        }
                    }

                }

                bool b = false;
                // Comparison with null is not true, so this filter passes only rows whose employee
                // was found.
                importDV.RowFilter = "employeeid <>''";
                b = _educationbi.InsertRows(importDV);

                if (b)
                {
                    // The custom-column object receives the same filtered rows, with the id column
                    // under the name it uses.
                    importDV.Table.Columns["educationid"].ColumnName = "customercolumn_educationid";
                    _custBI.InsertRows(importDV);

                    MessageBox.Show("导入成功！", "提示");
                    // Switching the filter shows the rows that were not imported, those whose
                    // employee lookup failed.
                    importDV.RowFilter = "employeeid='' or employeeid is null";
                    QueryResultForm fm = new QueryResultForm();
                    fm.DataSource = importDV;
                    fm.Text = "导入完成，以下是未导入记录";
                    fm.ShowDialog();
                }



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Fills cmbTable from the workbook's table list, taking the text in field index 2 of each
        /// row.
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            string path = GetReportPath();
            if (path != null && path.Length > 0)
            {
                this.txtReportPath.Text = path;
                if (System.IO.File.Exists(path))
                {
                    ///增加检测sheet

                    IExcelAccess da = DBAccessFactory.GetExcelAccess(this.txtReportPath.Text);
                    da.ValidateExcelFile(path);
                    System.Data.DataView excelDV = da.QueryTables();

                    this.cmbTable.Items.Clear();

                    foreach (System.Data.DataRow drv in excelDV.Table.Rows)
                    {
                        this.cmbTable.Items.Add(drv[2].ToString().Trim());
                    }

                    // Clear resets the index to -1, so setting 0 always raises
                    // SelectedIndexChanged. That event runs InitValues, which binds cmbWorkno
                    // before the next line selects its first item.
                    cmbTable.SelectedIndex = 0;

                    cmbWorkno.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Reports any exception from InitValues in an error box instead of letting it escape the
        /// event.
        /// </summary>
        private void cmbTable_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                InitValues();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
        }
	}
}
