/*
 * Imports consume records from an Excel sheet or a text file into the system. Browse fills the
 * sheet list. Choosing a sheet writes a schema.ini for text files and then runs InitValues, which
 * reads the sheet's columns into a mapping grid where each file column can be paired with a system
 * field. Import rereads the sheet, shows a preview and renames the mapped date, time and amount
 * columns. It then stamps each row with an employee id matched by name, number, card or enroll
 * number, inserts the stamped rows and lists the rows left unmatched. Both queries read an
 * optional column list from the "consumerecordimportsql" system parameter.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using etier.windows.ui.janus;

namespace att.consume
{
    /// <summary>
    /// Summary description for ConsumeRecordImportForm.
    /// </summary>
    public class ConsumeRecordImportForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panel1;
        private etier.windows.ui.janus.JanusDataGrid dgMain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbTable;
        private System.Windows.Forms.TextBox txtReportPath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rbname;
        private System.Windows.Forms.RadioButton rbnumber;
        private System.Windows.Forms.Button btnExpressions;
        private System.Windows.Forms.RadioButton rbcard;
        private System.Windows.Forms.RadioButton rbEnrollNo;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Rows of the mapping grid: column 0 holds a file column name and column 1 the English
        /// system field name chosen for it. InitDataGrid replaces this view each time InitValues
        /// runs.
        /// </summary>
        private DataView _importFieldDV = null;
        /// <summary>
        /// Drop-down source for the mapping column: Chinese display name and English field name.
        /// Its first row is blank so that a file column can stay unmapped.
        /// </summary>
        private DataView _dbFieldDV = null;
        /// <summary>
        /// Both business objects have their FireBusinessError events routed to bi_FireBusinessError
        /// in the Load handler.
        /// </summary>
        private att.business.bi.ConsumeRecordBI _consumerecordbi = att.business.ABOFactory.BOFactory.GetConsumeRecordBI();
        private etier.business.bi.SystemParamBI _systemparambi = new etier.business.bo.SystemParamBO();

        public ConsumeRecordImportForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the dialog. A top panel holds the read-only path box, the sheet list and four
        /// employee-key radio buttons, with name checked by default. The mapping grid fills the
        /// middle, and a bottom panel holds the formula, import and cancel buttons. Cancel carries
        /// DialogResult.Cancel, so it closes the form when the form is shown modally. Browse,
        /// Import, Formula, sheet selection and Load are the events wired to handlers.
        /// </summary>
        private void InitializeComponent() {
            dgMain = new etier.windows.ui.janus.JanusDataGrid();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            panel1 = new System.Windows.Forms.Panel();
            btnExpressions = new System.Windows.Forms.Button();
            txtReportPath = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            panel2 = new System.Windows.Forms.Panel();
            rbcard = new System.Windows.Forms.RadioButton();
            label2 = new System.Windows.Forms.Label();
            rbnumber = new System.Windows.Forms.RadioButton();
            rbname = new System.Windows.Forms.RadioButton();
            cmbTable = new System.Windows.Forms.ComboBox();
            label4 = new System.Windows.Forms.Label();
            btnBrowse = new System.Windows.Forms.Button();
            rbEnrollNo = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(dgMain)).BeginInit();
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
            this.dgMain.FilterText = "";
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
            this.dgMain.Size = new System.Drawing.Size(658, 327);
            this.dgMain.TabIndex = 0;
            this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(480, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "导入(&I)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(562, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消(&C)";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnExpressions);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 399);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(658, 40);
            this.panel1.TabIndex = 3;
            // 
            // btnExpressions
            // 
            this.btnExpressions.Location = new System.Drawing.Point(16, 8);
            this.btnExpressions.Name = "btnExpressions";
            this.btnExpressions.Size = new System.Drawing.Size(80, 23);
            this.btnExpressions.TabIndex = 3;
            this.btnExpressions.Text = "配置公式(&D)";
            this.btnExpressions.Click += new System.EventHandler(this.btnExpressions_Click);
            // 
            // txtReportPath
            // 
            this.txtReportPath.Location = new System.Drawing.Point(88, 8);
            this.txtReportPath.Name = "txtReportPath";
            this.txtReportPath.ReadOnly = true;
            this.txtReportPath.Size = new System.Drawing.Size(392, 21);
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
            this.panel2.Controls.Add(this.rbEnrollNo);
            this.panel2.Controls.Add(this.rbcard);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.rbnumber);
            this.panel2.Controls.Add(this.rbname);
            this.panel2.Controls.Add(this.cmbTable);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.btnBrowse);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.txtReportPath);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(658, 72);
            this.panel2.TabIndex = 4;
            // 
            // rbcard
            // 
            this.rbcard.Location = new System.Drawing.Point(480, 40);
            this.rbcard.Name = "rbcard";
            this.rbcard.Size = new System.Drawing.Size(72, 24);
            this.rbcard.TabIndex = 18;
            this.rbcard.Text = "卡号";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(240, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 16);
            this.label2.TabIndex = 17;
            this.label2.Text = "员工对应列：";
            // 
            // rbnumber
            // 
            this.rbnumber.Location = new System.Drawing.Point(408, 45);
            this.rbnumber.Name = "rbnumber";
            this.rbnumber.Size = new System.Drawing.Size(80, 19);
            this.rbnumber.TabIndex = 16;
            this.rbnumber.Text = "工号";
            // 
            // rbname
            // 
            this.rbname.Checked = true;
            this.rbname.Location = new System.Drawing.Point(344, 45);
            this.rbname.Name = "rbname";
            this.rbname.Size = new System.Drawing.Size(80, 19);
            this.rbname.TabIndex = 15;
            this.rbname.TabStop = true;
            this.rbname.Text = "姓名";
            // 
            // cmbTable
            // 
            this.cmbTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTable.Location = new System.Drawing.Point(88, 40);
            this.cmbTable.Name = "cmbTable";
            this.cmbTable.Size = new System.Drawing.Size(144, 20);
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
            this.btnBrowse.Location = new System.Drawing.Point(480, 8);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(64, 23);
            this.btnBrowse.TabIndex = 12;
            this.btnBrowse.Text = "浏览...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // rbEnrollNo
            // 
            this.rbEnrollNo.Location = new System.Drawing.Point(552, 40);
            this.rbEnrollNo.Name = "rbEnrollNo";
            this.rbEnrollNo.Size = new System.Drawing.Size(72, 24);
            this.rbEnrollNo.TabIndex = 19;
            this.rbEnrollNo.Text = "登记号";
            // 
            // ConsumeRecordImportForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(658, 439);
            this.Controls.Add(this.dgMain);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "ConsumeRecordImportForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Excel报表导入";
            this.Load += new System.EventHandler(this.ConsumeRecordImportForm_Load);
            ((System.ComponentModel.ISupportInitialize)(dgMain)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Doubles single quotes so that a value can sit inside a quoted literal of a DataTable
        /// Select or RowFilter expression, and turns null into an empty string. For example, O'Neil
        /// becomes O''Neil, giving the filter [Name]='O''Neil'.
        /// </summary>
        private static string EscapeFilterValue(object value) {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Creates a fresh mapping table and binds it. RetrieveStructure builds the grid columns
        /// from the view, so it has to run before the file column is made unselectable and before
        /// InitValues attaches the drop-down.
        /// </summary>
        private void InitDataGrid() {
            DataTable t = new DataTable("EmployeeImporter");
            t.Columns.Add("导入的Excel属性");
            t.Columns.Add("对应的系统属性");
            _importFieldDV = t.DefaultView;

            dgMain.DataSource = _importFieldDV;
            dgMain.RetrieveStructure();
            this.dgMain.RootTable.Columns["导入的Excel属性"].Selectable = false;
        }

        /// <summary>
        /// Rebuilds the system field list and reads the chosen sheet only for its column structure.
        /// It then fills one mapping row per file column. Its failures are reported in message
        /// boxes and are not rethrown.
        /// </summary>
        private void InitValues() {
            try {
                DataTable t = new DataTable("SystemColumns");
                t.Columns.Add("中文名");
                t.Columns.Add("英文名");
                _dbFieldDV = t.DefaultView;
                // The blank entry lets a mapping row show an empty choice.
                DataRowView drv = _dbFieldDV.AddNew();
                drv[0]="";
                drv[1]="";
                drv.EndEdit();
                for(int i=0,count=att.business.bi.ConsumeRecordEnColumn.Columns.Length;i<count;i++) {
                    // The two arrays are read with the same index i, so the Chinese and English
                    // column lists must stay aligned. consumerecordid and cardno are never
                    // offered, and employeeid is offered under a fixed label instead of its
                    // Chinese name.
                    if(att.business.bi.ConsumeRecordEnColumn.Columns[i].Equals("consumerecordid") ||
                        att.business.bi.ConsumeRecordEnColumn.Columns[i].Equals("cardno") ) {
                        continue;
                    }
                    drv = _dbFieldDV.AddNew();
                    if(att.business.bi.ConsumeRecordEnColumn.Columns[i].Equals("employeeid")) {
                        drv[0]="员工";
                        drv[1]="employeeid";
                    } else {
                        drv[0]=att.business.bi.ConsumeRecordCnColumn.Columns[i];
                        drv[1]=att.business.bi.ConsumeRecordEnColumn.Columns[i];
                    }
                    drv.EndEdit();
                }
                DataView dv;
                try {
                    etier.report.IExcelAccess excel = etier.db.DBAccessFactory.GetExcelAccess(txtReportPath.Text);
                    string sql = this._systemparambi.QueryValueByName("consumerecordimportsql");

                    // Only a value with exactly one colon is used. Its second part becomes the
                    // select list, so "x:a,b" gives "select a,b from [T]". A value with no colon,
                    // or with more than one, falls back to select *.
                    string[] sqlParts = sql.Split(':');

                    if ( sqlParts!=null && sqlParts.Length == 2 ) {
                        dv = excel.QueryDataView("select "+sqlParts[1]+" from ["+cmbTable.Text+"]",cmbTable.Text);
                    } else {
                        dv = excel.QueryDataView("select * from [" + cmbTable.Text + "]", cmbTable.Text);
                    }

                    
                } catch(Exception ex) {
                    // A failed open or query shows the message and returns before InitDataGrid, so
                    // the grid keeps its earlier rows.
                    MessageBox.Show(ex.Message, "取得Excel表单定义失败");
                    return;
                }
                
                if ( dv==null ) {
                    Close();
                    return;
                }
                InitDataGrid();
                // The drop-down has to be attached after InitDataGrid has created the mapping
                // column.
                dgMain.AddDropDown("对应的系统属性", _dbFieldDV, "英文名", "中文名", "对应的系统属性");

                for(int i = 0; i < dv.Table.Columns.Count; i++) {
                    drv = _importFieldDV.AddNew();
                    drv[0] = dv.Table.Columns[i].ColumnName;
                    // A file header that exactly equals a field's Chinese name is preselected with
                    // that field's English name. Any other header starts unmapped.
                    System.Data.DataRow[] rows = _dbFieldDV.Table.Select("中文名='" + EscapeFilterValue(dv.Table.Columns[i].ColumnName) + "'");
                    if ( rows.Length>0 )
                        drv[1] = rows[0][1];
                    else
                        drv[1] = "";
                    drv.EndEdit();
                }
            } catch(Exception ex) {
                MessageBox.Show(ex.Message, "错误",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the chosen path, or null if the dialog is cancelled or throws. Only one existing
        /// file can be picked.
        /// </summary>
        private string GetReportPath() {
            try {
                OpenFileDialog open = new OpenFileDialog();
                open.Title = "选择需要导入的文件";
                open.Filter = "Excel文件(*.xls)|*.xls|文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
                open.RestoreDirectory=true;
                open.Multiselect=false;
                open.CheckFileExists=true;

                if (open.ShowDialog()==DialogResult.OK)	{
                    return open.FileName;
                }
                return null;
            } catch(Exception ex) {
                MessageBox.Show(ex.Message,"提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
        }

        private void ConsumeRecordImportForm_Load(object sender, System.EventArgs e) {
            _consumerecordbi.FireBusinessError +=new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);
            _systemparambi.FireBusinessError+=new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);
        }

        /// <summary>
        /// Shows the business object's message, with its operation info as the caption.
        /// </summary>
        private void bi_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e) {
            System.Windows.Forms.MessageBox.Show(e.ErrMsg,e.OperateInfo);
        }

        /// <summary>
        /// Runs the import. Any exception is shown in a single message box and ends the click.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e) {
            humanresource.business.bi.EmployeeBI employeebi = new humanresource.business.bo.EmployeeBO ();
            try {
                //工号、姓名、指纹号转换
                DataView employeesdv;
                // The employee loop below reads employeename, employeeno, cardno or enrollno from
                // this view. For card or enroll numbers the list comes from the attendance user
                // info source, and otherwise from the employee source.
                if(this.rbcard.Checked||this.rbEnrollNo.Checked) {
                    employeesdv = att.business.ABOFactory.BOFactory.GetAttUserInfoBI().QueryByCondition(null);//查询所有员工
                } else {
                    employeesdv = employeebi.QueryAllByCondition(null);//查询所有员工
                }

                // 取得Excel数据
                etier.report.IExcelAccess excel = etier.db.DBAccessFactory.GetExcelAccess(txtReportPath.Text);
                DataView dv;
                // Uses the same column-list rule as InitValues, so the preview and the import see
                // the columns that were mapped.
                string sql = this._systemparambi.QueryValueByName("consumerecordimportsql");

                string[] sqlParts = sql.Split(':');

                if ( sqlParts!=null && sqlParts.Length == 2 ) {
                    dv = excel.QueryDataView("select " + sqlParts[1] + " from [" + cmbTable.Text + "]", cmbTable.Text);
                } else {
                    dv = excel.QueryDataView("select * from [" + cmbTable.Text + "]", cmbTable.Text);
                }
                etier.windows.ui.eTierQueryResultForm resultform = new etier.windows.ui.eTierQueryResultForm();
                resultform.Text = "将要导入考勤记录...";
                resultform.DataSource = dv;
                if(resultform.ShowDialog() == DialogResult.OK) {
                    // employeeid receives the matched id in the loop below.
                    dv.Table.Columns.Add("employeeid",typeof(string));
                    dv.Table.Columns.Add("consumerecordid",typeof(int));
                    // The employee, date and time mappings are all required. If any one is
                    // missing, the click returns silently with nothing inserted. If a field is
                    // mapped twice, the first mapping row wins.
                    System.Data.DataRow[] rows = _importFieldDV.Table.Select("对应的系统属性='employeeid'");
                    if ( rows.Length==0 ) {
                        return;
                    }
                    // Bracketed, with \ and ] escaped, so a header with a space or another special
                    // character stays one column name in the row filters below.
                    string empcolumn = "[" + rows[0][0].ToString().Replace("\\", "\\\\").Replace("]", "\\]") + "]";
                    rows = _importFieldDV.Table.Select("对应的系统属性='consumedate'");
                    if ( rows.Length==0 ) {
                        return;
                    }
                    // The date and time names are used only as Columns indexers, not inside
                    // filters, so they stay unbracketed.
                    string datecolumn = rows[0][0].ToString();
                    rows = _importFieldDV.Table.Select("对应的系统属性='consumetime'");
                    if ( rows.Length==0 ) {
                        return;
                    }
                    string timecolumn = rows[0][0].ToString();
                    // Renames the mapped file columns to the system field names so that InsertRows
                    // finds consumedate, consumetime and, where one is mapped, consumeamount.
                    dv.Table.Columns[datecolumn].ColumnName = "consumedate";
                    dv.Table.Columns[timecolumn].ColumnName = "consumetime";
                    rows = _importFieldDV.Table.Select("对应的系统属性='consumeamount'");
                    if ( rows.Length>0 ) {
                        dv.Table.Columns[rows[0][0].ToString()].ColumnName = "consumeamount";
                    }
                    // For each employee, the view is filtered to file rows whose employee column
                    // equals that employee's key, and employeeid is written into them. The filter
                    // tests only the key column, so writing employeeid never removes a row from
                    // the view during the inner loop. If several employees share a key, a row
                    // keeps the id of the last one. For example, with the number key, an employee
                    // with number E01 and id 7 gives [No]='E01', and every matching row gets 7.
                    for(int i=0;i<employeesdv.Count;i++) {

                        if(rbname.Checked) {
                            dv.RowFilter = empcolumn + "='" + EscapeFilterValue(employeesdv[i]["employeename"]) + "'";
                            for(int j=0;j<dv.Count;j++) {//把找到的员工ID赋值
                                dv[j]["employeeid"] = employeesdv[i]["employeeid"];
                                dv[j].EndEdit();
                            }
                        } else if(rbnumber.Checked) {
                            dv.RowFilter = empcolumn + "='" + EscapeFilterValue(employeesdv[i]["employeeno"]) + "'";
                            for(int j=0;j<dv.Count;j++) {//把找到的员工ID赋值
                                dv[j]["employeeid"] = employeesdv[i]["employeeid"];
                                dv[j].EndEdit();
                            }
                        } else if(rbcard.Checked) {
                            // Employees with an empty card or enroll number are skipped, so blank
                            // cells in the file are not matched to them.
                            if(employeesdv[i]["cardno"].ToString().Length>0) {
                                dv.RowFilter = empcolumn + "='" + EscapeFilterValue(employeesdv[i]["cardno"]) + "'";
                                for(int j=0;j<dv.Count;j++) {//把找到的员工ID赋值
                                    dv[j]["employeeid"] = employeesdv[i]["employeeid"];
                                    dv[j].EndEdit();
                                }
                            }
                        } else {//指纹机登记号
                            if (employeesdv[i]["enrollno"].ToString().Length > 0) {
                                dv.RowFilter = empcolumn + "='" + EscapeFilterValue(employeesdv[i]["enrollno"]) + "'";
                                for (int j = 0; j < dv.Count; j++) {//把找到的员工ID赋值
                                    dv[j]["employeeid"] = employeesdv[i]["employeeid"];
                                    dv[j].EndEdit();
                                }
                            }
                        }
                    }

                    dv.RowFilter = "employeeid <>'' or employeeid is not null";
                    // InsertRows receives the view under this filter. The success message appears
                    // only when it returns true.
                    if(_consumerecordbi.InsertRows(dv)) {
                        System.Windows.Forms.MessageBox.Show("导入成功！","提示");
                    }
                    // Rows left without an employee id are listed in a second dialog, whether or
                    // not the insert succeeded.
                    dv.RowFilter = "employeeid='' or employeeid is null";
                    resultform = new etier.windows.ui.eTierQueryResultForm();
                    resultform.Text = "存在未导入成功记录";
                    resultform.DataSource = dv;
                    resultform.ShowDialog();
                }
            } catch(Exception ex) {
                MessageBox.Show(ex.Message,"工号转换失败" );
                return;
            }

        }

        private void btnBrowse_Click(object sender, System.EventArgs e) {
            string path = GetReportPath();
            if(path != null  && path.Length>0 ){
                txtReportPath.Text=path;
                // Continues only when a path was chosen and the file exists.
                if(System.IO.File.Exists(path)) {
                    etier.report.IExcelAccess excel;
                    // The lowercased path is searched for ".txt" anywhere after the first
                    // character, not only at the end. For example, C:\a.txt.bak is treated as
                    // text.
                    if(path.ToLower().IndexOf(".txt")>0) {
                        excel = etier.db.DBAccessFactory.GetExcelAccess(path);
                        // Only the file name is kept, because it later becomes the sheet name
                        // shown in the list.
                        path = path.Substring(path.LastIndexOf("\\")+1);
                    } else if(path.ToLower().IndexOf(".xls") > 0) {
                        excel = etier.db.DBAccessFactory.GetExcelAccess(path);
                        excel.ValidateExcelFile(path);
                    } else {
                        // Any other file type is copied to a .txt file after confirmation.
                        // Answering No returns with the path box showing the original file and the
                        // sheet list unchanged.
                        if(MessageBox.Show("系统将自动复职文件为文本文件，是否继续？", "提示",MessageBoxButtons.YesNo)
                            ==DialogResult.Yes) {
                            // The copy replaces the file's own extension, if any, with .txt in
                            // the same folder. For example, C:\data\punch.dat is copied to
                            // C:\data\punch.txt, and an existing file of that name is overwritten.
                            string textfilepath = System.IO.Path.ChangeExtension(path,".txt");
                            System.IO.File.Copy(path,textfilepath,true);
                            path = textfilepath;
                            this.txtReportPath.Text = textfilepath;
                            excel = etier.db.DBAccessFactory.GetExcelAccess(path);
                            path = path.Substring(path.LastIndexOf("\\")+1);
                        } else {
                            return;
                        }
                    }

                    // Column 2 of each returned row is taken, trimmed, as a table name.
                    DataView dv = excel.QueryTables() ;
                    this.cmbTable.Items.Clear();
                    foreach ( System.Data.DataRow r in dv.Table.Rows  ) {
                        this.cmbTable.Items.Add(r[2].ToString().Trim());
                    }

                    // A text file is selected by its file name with dots replaced by '#', so
                    // punch.txt becomes punch#txt. An Excel file selects its first sheet. Either
                    // selection raises SelectedIndexChanged, which loads the mapping.
                    if ( path.IndexOf(".txt")>0 ) {
                        this.cmbTable.Text=path.Replace(".","#");
                    } else {
                        this.cmbTable.SelectedIndex=0;
                    }
                }
            }
        }

        /// <summary>
        /// Runs again on every sheet change and always ends by rebuilding the mapping through
        /// InitValues.
        /// </summary>
        private void cmbTable_SelectedIndexChanged(object sender, System.EventArgs e) {
            try {
                if(this.txtReportPath.Text.IndexOf(".txt")>=0) {
                    // Writes schema.ini in the text file's folder and replaces any file already
                    // there. The section name turns '#' back into '.', and the settings describe a
                    // file with no header row, ANSI text and a single character column, column1,
                    // of width 255.
                    string schemapath = this.txtReportPath.Text.Substring(0,this.txtReportPath.Text.LastIndexOf("\\"))+"\\schema.ini";
                    System.IO.StreamWriter sw = System.IO.File.CreateText(schemapath);
                    sw.WriteLine("[" + this.cmbTable.Text.Replace("#",".") + "]");
                    sw.WriteLine("ColNameHeader=false");
                    sw.WriteLine("CharacterSet=ANSI");
                    sw.WriteLine("Col1=column1 Char Width 255");
                    sw.Close();
                }
                InitValues();
            } catch(Exception ex) {
                MessageBox.Show(ex.Message, "错误",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// The dialog is modal and the mapping is not refreshed afterwards. A changed column list
        /// is picked up the next time a sheet is selected, and on each import, because the import
        /// reads the parameter again.
        /// </summary>
        private void btnExpressions_Click(object sender, System.EventArgs e) {
            att.consume.ConsumeRecordImportSqlForm frm = new att.consume.ConsumeRecordImportSqlForm();
            frm.ShowDialog();
        }

    }
}
