/*
 * Imports attendance punch records from an Excel sheet, a text file, or, when no file is chosen, a
 * table reached through BusinessParams.BeldeViaDBAccess. InitValues reads the source's columns
 * into a mapping grid, where each source column can be paired with a system field. btnOK_Click
 * reads the source again with the same query rules and matches each row to an employee through the
 * column mapped to employeeid. It inserts the matched rows and then removes duplicate punches. For
 * text files, cmbTable_SelectedIndexChanged first writes a copy with tabs turned into commas to
 * tempimportfile.txt under the startup folder. A disabled table combo tells both readers to use
 * that copy.
 */
namespace att.data
{
    using static att.business.ABOFactory;
    using att.business.bi;
    using etier.business;
    using etier.business.bi;
    using etier.business.bo;
    using etier.business.common;
    using etier.db;
    using etier.report;
    using etier.windows.ui.janus;
    using static humanresource.business.ABusinessParams;
    using HumanResource.common;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    public class AttRecordImportForm : Form
    {
        /// <summary>
        /// Receives the matched rows in btnOK_Click. Its business errors are shown by
        /// bi_FireBusinessError once the form has loaded.
        /// </summary>
        private AttRecordBI _attrecordbi = BOFactory.GetAttRecordBI();
        /// <summary>
        /// Target fields offered in the mapping drop-down: column 0 is the display name and column
        /// 1 the English field name written into a mapping. The first row is an empty pair, so a
        /// source column can be left unmapped.
        /// </summary>
        private DataView _dbFieldDV = null;
        /// <summary>
        /// One row per source column: column 0 holds the source header, column 1 the chosen English
        /// field name. btnOK_Click searches it by target name to find which source column feeds
        /// employeeid, checkdate, checktime and attmachineid.
        /// </summary>
        private DataView _importFieldDV = null;
        /// <summary>
        /// Reads the import query parameter and reads and writes the remembered table name used
        /// when no file is chosen.
        /// </summary>
        private SystemParamBI _systemparambi = new SystemParamBO();
        private Button btnBrowse;
        private Button btnCancel;
        private Button btnExpressions;
        private Button btnOK;
        private IContainer components = null;
        /// <summary>
        /// Encoding for text files, read only by cmbTable_SelectedIndexChanged: index 1 is UTF-8,
        /// index 2 is Unicode, and anything else falls back to Encoding.Default.
        /// </summary>
        private ComboBox comboBox1;
        private ComboBox cmbTable;
        private JanusDataGrid dgMain;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Panel panel1;
        private Panel panel2;
        private RadioButton rbcard;
        private RadioButton rbEnrollNo;
        private RadioButton rbname;
        private RadioButton rbnumber;
        private TextBox txtReportPath;

        public AttRecordImportForm()
        {
            this.InitializeComponent();
        }

        private void AttRecordImportForm_Load(object sender, EventArgs e)
        {
            ((BaseBI)this._attrecordbi).FireBusinessError += new BusinessErrorEventHandler(this.bi_FireBusinessError);
            ((BaseBI)this._systemparambi).FireBusinessError += new BusinessErrorEventHandler(this.bi_FireBusinessError);
            // A table name saved by an earlier database import reopens that table at once, but
            // only when the database access object exists. Otherwise the form waits for a file to
            // be browsed.
            string tableName = this._systemparambi.QueryValueByName("导入表名");
            if ((tableName != null) && (tableName.Length > 0) && (BusinessParams.BeldeViaDBAccess != null))
            {
                this.cmbTable.Text = tableName;
                this.InitValues();
            }
        }

        /// <summary>
        /// Shared by both business objects, so a failing business call shows its message and
        /// operation text instead of throwing here.
        /// </summary>
        private void bi_FireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            string reportPath = this.GetReportPath();
            if ((reportPath != null) && (reportPath.Length != 0))
            {
                this.txtReportPath.Text = reportPath;
                if (File.Exists(reportPath))
                {
                    IExcelAccess excelAccess;
                    // The test matches ".txt" anywhere after the first character, not only at the
                    // end, so a path like "a.txt.bak" is also handled as text.
                    if (reportPath.ToLower().IndexOf(".txt") > 0)
                    {
                        excelAccess = DBAccessFactory.GetExcelAccess(reportPath);
                        // Only the bare file name is kept, for example "C:\in\a.txt" becomes
                        // "a.txt". It serves solely to build the table name further down.
                        reportPath = reportPath.Substring(reportPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    }
                    else if (reportPath.ToLower().IndexOf(".xls") > 0)
                    {
                        excelAccess = DBAccessFactory.GetExcelAccess(reportPath);
                        excelAccess.ValidateExcelFile(reportPath);
                    }
                    else
                    {
                        // Any extension other than .txt or .xls is treated as text only after the
                        // user agrees to make a .txt copy. Declining leaves the path shown but
                        // loads no tables.
                        if (MessageBox.Show("系统将自动复制文件为文本文件，是否继续？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            return;
                        }
                        // The copy is named by replacing the file's own extension, if any, in the
                        // same folder, for example "C:\in\a.dat" becomes "C:\in\a.txt". An existing file of
                        // that name is overwritten.
                        string destFileName = Path.ChangeExtension(reportPath, ".txt");
                        File.Copy(reportPath, destFileName, true);
                        reportPath = destFileName;
                        this.txtReportPath.Text = destFileName;
                        excelAccess = DBAccessFactory.GetExcelAccess(reportPath);
                        reportPath = reportPath.Substring(reportPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    }
                    // Column 2 of each returned row is taken as the table or sheet name and listed
                    // in cmbTable.
                    DataView dv = excelAccess.QueryTables();
                    this.cmbTable.Items.Clear();
                    foreach (DataRow row in dv.Table.Rows)
                    {
                        this.cmbTable.Items.Add(row[2].ToString().Trim());
                    }
                    if (reportPath.ToLower().IndexOf(".txt") > 0)
                    {
                        // Text sources are queried as a table named after the file with every dot
                        // replaced by '#', for example "punch.txt" gives "punch#txt". Locking the
                        // combo switches btnOK_Click and InitValues to the temp copy.
                        this.cmbTable.Text = reportPath.Replace(".", "#");
                        this.cmbTable.Enabled = false;
                        this.comboBox1.Enabled = true;
                    }
                    else
                    {
                        // Items were just cleared, so moving from index -1 to 0 raises
                        // SelectedIndexChanged, which loads the column mapping through InitValues.
                        // With no tables listed, this assignment throws, and no handler in this
                        // method catches it.
                        this.cmbTable.SelectedIndex = 0;
                        this.cmbTable.Enabled = true;
                        this.comboBox1.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the query configuration dialog. InitValues also opens it after a failed read so
        /// the stored query can be corrected.
        /// </summary>
        private void btnExpressions_Click(object sender, EventArgs e)
        {
            new AttRecordImportSqlForm().ShowDialog();
        }

        /// <summary>
        /// Must follow a mapping load: it uses _importFieldDV as InitValues left it. It then reads
        /// the source, shows a preview, and on confirmation inserts only rows whose key column
        /// matches an employee.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            humanresource.business.bi.EmployeeBI bi = new humanresource.business.bo.EmployeeBO();
            try
            {
                DataView employeesdv;
                // Card and enroll numbers come from the attendance user list, while name and
                // employee number matching uses the full employee list. The branches below read
                // the cardno and enrollno columns only in the first case.
                if (this.rbcard.Checked || this.rbEnrollNo.Checked)
                {
                    employeesdv = BOFactory.GetAttUserInfoBI().QueryByCondition(null);
                }
                else
                {
                    employeesdv = bi.QueryAllByCondition(null);
                }
                string source = this.txtReportPath.Text;
                string tableName = this.cmbTable.Text;
                string sql = this._systemparambi.QueryValueByName("attrecordimportsql");
                bool isSQL = false;
                DataView dv;
                // txtReportPath is read-only and set only by browsing, so an empty path means the
                // database table named in cmbTable.
                if (source.Length == 0)
                {
                    if (BusinessParams.BeldeViaDBAccess == null)
                    {
                        return;
                    }
                    isSQL = true;
                    if ((sql == null) || (sql.Length == 0))
                    {
                        dv = BusinessParams.BeldeViaDBAccess.QueryDataView("select * from [" + tableName + "]", tableName);
                    }
                    else
                    {
                        // The stored query is split on ';': part 1 becomes the select list, for
                        // example "x;a,b" gives "select a,b from [t]". With fewer than two parts
                        // every column is read.
                        string[] sqlParts = sql.Split(new char[] { ';' });
                        if ((sqlParts != null) && (sqlParts.Length >= 2))
                        {
                            dv = BusinessParams.BeldeViaDBAccess.QueryDataView("select " + sqlParts[1] + " from [" + tableName + "]", tableName);
                        }
                        else
                        {
                            dv = BusinessParams.BeldeViaDBAccess.QueryDataView("select * from [" + tableName + "]", tableName);
                        }
                    }
                    // Remembered so the form's Load handler reopens this table next time.
                    this._systemparambi.UpdateValue("导入表名", this.cmbTable.Text);
                }
                else
                {
                    // Text mode reads the comma-converted copy, so cmbTable_SelectedIndexChanged
                    // must have written it before this runs.
                    if (!this.cmbTable.Enabled)
                    {
                        source = Path.Combine(Application.StartupPath, "tempimportfile.txt");
                        tableName = "tempimportfile#txt";
                    }
                    IExcelAccess excelAccess = DBAccessFactory.GetExcelAccess(source);
                    if ((sql == null) || (sql.Length == 0))
                    {
                        dv = excelAccess.QueryDataView("select * from [" + tableName + "]", tableName);
                    }
                    else
                    {
                        string[] sqlParts = sql.Split(new char[] { ';' });
                        if ((sqlParts != null) && (sqlParts.Length >= 2))
                        {
                            dv = excelAccess.QueryDataView("select " + sqlParts[1] + " from [" + tableName + "]", tableName);
                        }
                        else
                        {
                            dv = excelAccess.QueryDataView("select * from [" + tableName + "]", tableName);
                        }
                    }
                }
                // The preview dialog must return OK before anything is changed. Any other result
                // leaves the data untouched.
                if (dv.Count == 0)
                {
                    MessageBox.Show("没有可以导入的记录！");
                }
                else
                {
                    QueryResultForm form = new QueryResultForm();
                    form.Text = "将要导入考勤记录...";
                    form.DataSource = dv;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        DataColumn column;
                        // These output columns are added to the in-memory table only after
                        // confirmation, so the preview shows source columns alone. attrecordid is
                        // added but never filled here.
                        column = dv.Table.Columns.Add("employeeid", typeof(string));
                        column.Caption = "员工编号";
                        column = dv.Table.Columns.Add("employeeno", typeof(string));
                        column.Caption = "员工工号";
                        column = dv.Table.Columns.Add("employeename", typeof(string));
                        column.Caption = "员工姓名";
                        column = dv.Table.Columns.Add("checktype", typeof(string));
                        column.Caption = "打卡类型";
                        column = dv.Table.Columns.Add("attrecordid", typeof(int));
                        column.Caption = "打卡编号";
                        // If several source columns map to the same target, the first match wins.
                        // A missing employeeid, checkdate or checktime mapping makes the method
                        // return without importing or showing a message.
                        DataRow[] rows = this._importFieldDV.Table.Select("对应的系统属性='employeeid'");
                        if (rows.Length != 0)
                        {
                            string datecolumn;
                            string timecolumn;
                            // Bracketed, with \ and ] escaped, so a header with a space or another special
                            // character stays one column name in the row filters below.
                            string columnName = "[" + rows[0][0].ToString().Replace("\\", "\\\\").Replace("]", "\\]") + "]";
                            rows = this._importFieldDV.Table.Select("对应的系统属性='checkdate'");
                            if (rows.Length != 0)
                            {
                                datecolumn = rows[0][0].ToString();
                                rows = this._importFieldDV.Table.Select("对应的系统属性='checktime'");
                                if (rows.Length != 0)
                                {
                                    timecolumn = rows[0][0].ToString();
                                    // Source columns are renamed to the system names so InsertRows
                                    // finds checkdate, checktime and, when mapped, attmachineid.
                                    dv.Table.Columns[datecolumn].ColumnName = "checkdate";
                                    dv.Table.Columns[timecolumn].ColumnName = "checktime";
                                    rows = this._importFieldDV.Table.Select("对应的系统属性='attmachineid'");
                                    if (rows.Length > 0)
                                    {
                                        dv.Table.Columns[rows[0][0].ToString()].ColumnName = "attmachineid";
                                    }
                                    // Each pass filters the source rows to those whose key column
                                    // equals one employee's value, then copies that employee's
                                    // identity into every visible row. The key column itself is
                                    // never written, so the filtered count stays fixed while the
                                    // inner loop runs. When two employees share a value, the later
                                    // one overwrites the earlier.
                                    for (int i = 0; i < employeesdv.Count; i++)
                                    {
                                        int j;
                                        if (this.rbname.Checked)
                                        {
                                            // Single quotes are doubled for the filter literal,
                                            // for example O'Neil becomes 'O''Neil'.
                                            dv.RowFilter = columnName + "='" + employeesdv[i]["employeename"].ToString().Replace("'", "''") + "'";
                                            for (j = 0; j < dv.Count; j++)
                                            {
                                                dv[j]["employeeid"] = employeesdv[i]["employeeid"];
                                                dv[j]["employeeno"] = employeesdv[i]["employeeno"];
                                                dv[j]["employeename"] = employeesdv[i]["employeename"];
                                                dv[j]["checktype"] = "导入";
                                                dv[j].EndEdit();
                                            }
                                        }
                                        else if (this.rbnumber.Checked)
                                        {
                                            dv.RowFilter = columnName + "='" + employeesdv[i]["employeeno"].ToString().Replace("'", "''") + "'";
                                            for (j = 0; j < dv.Count; j++)
                                            {
                                                dv[j]["employeeid"] = employeesdv[i]["employeeid"];
                                                dv[j]["employeeno"] = employeesdv[i]["employeeno"];
                                                dv[j]["employeename"] = employeesdv[i]["employeename"];
                                                dv[j]["checktype"] = "导入";
                                                dv[j].EndEdit();
                                            }
                                        }
                                        else if (this.rbcard.Checked)
                                        {
                                            // Employees without a card number are skipped, so
                                            // source rows with an empty key are not given to them.
                                            // The enroll-number branch below applies the same
                                            // rule.
                                            if (employeesdv[i]["cardno"].ToString().Length > 0)
                                            {
                                                dv.RowFilter = columnName + "='" + employeesdv[i]["cardno"].ToString().Replace("'", "''") + "'";
                                                for (j = 0; j < dv.Count; j++)
                                                {
                                                    dv[j]["employeeid"] = employeesdv[i]["employeeid"];
                                                    dv[j]["employeeno"] = employeesdv[i]["employeeno"];
                                                    dv[j]["employeename"] = employeesdv[i]["employeename"];
                                                    dv[j]["checktype"] = "导入";
                                                    dv[j].EndEdit();
                                                }
                                            }
                                        }
                                        else if (employeesdv[i]["enrollno"].ToString().Length > 0)
                                        {
                                            // Reached when neither name, number nor card is
                                            // selected, that is, enroll-number matching.
                                            dv.RowFilter = columnName + "='" + employeesdv[i]["enrollno"].ToString().Replace("'", "''") + "'";
                                            for (j = 0; j < dv.Count; j++)
                                            {
                                                dv[j]["employeeid"] = employeesdv[i]["employeeid"];
                                                dv[j]["employeeno"] = employeesdv[i]["employeeno"];
                                                dv[j]["employeename"] = employeesdv[i]["employeename"];
                                                dv[j]["checktype"] = "导入";
                                                dv[j].EndEdit();
                                            }
                                        }
                                    }
                                    // Only rows matched to an employee reach InsertRows. In a
                                    // DataView filter, a comparison with null is false, so
                                    // unmatched rows, which still hold null, are excluded along
                                    // with empty ones. The filter below then shows the null or
                                    // empty rows as not imported.
                                    dv.RowFilter = "employeeid <>''";
                                    if (this._attrecordbi.InsertRows(dv))
                                    {
                                        // Keeps only the highest attrecordid for each employeeid,
                                        // checkdate, checktime and attmachineid group, so punches
                                        // imported twice leave only the newest copy. This runs
                                        // across the whole table, not just this import.
                                        DBAccessFactory.GetDBAccess(null).ExecNonQuery("delete from t_attrecord where  attrecordid not in(select max(attrecordid) from t_attrecord group by  employeeid,checkdate,checktime,attmachineid)");
                                        MessageBox.Show("导入成功！", "提示");
                                        dv.RowFilter = "employeeid='' or employeeid is null";
                                        form = new QueryResultForm();
                                        form.DataSource = dv;
                                        form.Text = "导入完成，以下是未导入记录";
                                        form.ShowDialog();
                                        // The offer to empty the source table is made only for
                                        // database imports in which every row was matched. A file
                                        // source is never deleted.
                                        if (isSQL && (dv.Count == 0))
                                        {
                                            if (MessageBox.Show("是否删除原始数据！", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                            {
                                                // Any ']' in the name is doubled to keep it one
                                                // bracketed identifier, for example "a]b" becomes
                                                // "[a]]b]". Every row of the table is removed.
                                                BusinessParams.BeldeViaDBAccess.ExecNonQuery("delete from [" + tableName.Replace("]", "]]") + "]");
                                            }
                                        }
                                    }
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception from reading, mapping or inserting ends here. Rows already
                // inserted are not rolled back by this method.
                MessageBox.Show(exception.Message, "工号转换失败");
            }
        }

        /// <summary>
        /// For a text path it converts the file first, then rebuilds the mapping. Other sources go
        /// straight to InitValues.
        /// </summary>
        private void cmbTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.txtReportPath.Text.ToLower().IndexOf(".txt") >= 0)
                {
                    this.cmbTable.Enabled = false;
                    string path = this.txtReportPath.Text;
                    Encoding encoding = Encoding.Default;
                    // Index 0 and -1, when nothing is selected, both keep Encoding.Default.
                    if (this.comboBox1.SelectedIndex == 1)
                    {
                        encoding = Encoding.UTF8;
                    }
                    else if (this.comboBox1.SelectedIndex == 2)
                    {
                        encoding = Encoding.Unicode;
                    }
                    StreamReader reader = new StreamReader(path, encoding);
                    string contents = reader.ReadToEnd();
                    // Tab-separated lines become comma-separated, for example "001\t08:00" becomes
                    // "001,08:00". A comma already inside a field therefore also splits it.
                    contents = contents.Replace('\t', ',');
                    // The copy is always written in Encoding.Default and replaces any earlier
                    // copy, whatever encoding the original used.
                    path = Path.Combine(Application.StartupPath, "tempimportfile.txt");
                    StreamWriter writer = new StreamWriter(path, false, Encoding.Default);
                    writer.Write(contents);
                    writer.Flush();
                    writer.Close();
                    reader.Close();
                }
                this.InitValues();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the chosen path, or null when the dialog is cancelled or throws. CheckFileExists
        /// keeps the dialog from returning a path that does not exist.
        /// </summary>
        private string GetReportPath()
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Title = "选择需要导入的文件";
                dialog.Filter = "Excel文件(*.xls)|*.xls|文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
                dialog.RestoreDirectory = true;
                dialog.Multiselect = false;
                dialog.CheckFileExists = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return dialog.FileName;
                }
                return null;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
        }

        /// <summary>
        /// Each call creates a new mapping table, so mappings made earlier are lost when a new
        /// table or file is loaded.
        /// </summary>
        private void InitDataGrid()
        {
            DataTable t = new DataTable("EmployeeImporter");
            t.Columns.Add("导入的Excel属性");
            t.Columns.Add("对应的系统属性");
            this._importFieldDV = t.DefaultView;
            this.dgMain.DataSource = this._importFieldDV;
            this.dgMain.RetrieveStructure();
            // The source header column is locked, so only the target mapping can be edited.
            this.dgMain.RootTable.Columns["导入的Excel属性"].Selectable = false;
        }

        /// <summary>
        /// Builds the target field list, reads the current source with the same rules as
        /// btnOK_Click, and fills the mapping grid with one row per source column. It returns
        /// early, leaving the grid as it was, when no file is chosen and no database access object
        /// exists.
        /// </summary>
        private void InitValues()
        {
            try
            {
                DataTable t = new DataTable("SystemColumns");
                t.Columns.Add("中文名");
                t.Columns.Add("英文名");
                this._dbFieldDV = t.DefaultView;
                DataRowView drv = this._dbFieldDV.AddNew();
                drv[0] = "";
                drv[1] = "";
                drv.EndEdit();
                for (int i = 0; i < AttRecordEnColumn.Columns.Length; i++)
                {
                    // attrecordid and cardno are never offered as targets. AttRecordCnColumn is
                    // read at the same index as AttRecordEnColumn, so the two arrays must stay
                    // parallel.
                    if (!AttRecordEnColumn.Columns[i].Equals("attrecordid") && !AttRecordEnColumn.Columns[i].Equals("cardno"))
                    {
                        drv = this._dbFieldDV.AddNew();
                        if (AttRecordEnColumn.Columns[i].Equals("employeeid"))
                        {
                            drv[0] = "员工";
                            drv[1] = "employeeid";
                        }
                        else
                        {
                            drv[0] = AttRecordCnColumn.Columns[i];
                            drv[1] = AttRecordEnColumn.Columns[i];
                        }
                        drv.EndEdit();
                    }
                }
                DataView dv = null;
                try
                {
                    string source = this.txtReportPath.Text;
                    string tableName = this.cmbTable.Text;
                    // Unlike btnOK_Click, blank query text and a blank part 1 both fall back to
                    // selecting every column.
                    string sql = this._systemparambi.QueryValueByName("attrecordimportsql");
                    if (source.Length == 0)
                    {
                        if (BusinessParams.BeldeViaDBAccess == null)
                        {
                            return;
                        }
                        if ((sql == null) || (sql.Trim().Length == 0))
                        {
                            dv = BusinessParams.BeldeViaDBAccess.QueryDataView("select * from [" + tableName + "]", tableName);
                        }
                        else
                        {
                            string[] sqlParts = sql.Split(new char[] { ';' });
                            if ((sqlParts != null) && ((sqlParts.Length >= 2) && (sqlParts[1].Trim().Length > 0)))
                            {
                                dv = BusinessParams.BeldeViaDBAccess.QueryDataView("select " + sqlParts[1] + " from [" + tableName + "]", tableName);
                            }
                            else
                            {
                                dv = BusinessParams.BeldeViaDBAccess.QueryDataView("select * from [" + tableName + "]", tableName);
                            }
                        }
                    }
                    else
                    {
                        if (!this.cmbTable.Enabled)
                        {
                            source = Path.Combine(Application.StartupPath, "tempimportfile.txt");
                            tableName = "tempimportfile#txt";
                        }
                        IExcelAccess excelAccess = DBAccessFactory.GetExcelAccess(source);
                        if ((sql == null) || (sql.Trim().Length == 0))
                        {
                            dv = excelAccess.QueryDataView("select * from [" + tableName + "]", tableName);
                        }
                        else
                        {
                            string[] sqlParts = sql.Split(new char[] { ';' });
                            if ((sqlParts != null) && ((sqlParts.Length >= 2) && (sqlParts[1].Trim().Length > 0)))
                            {
                                if (sqlParts.Length >= 3)
                                {
                                    // A third part is written as Schema.ini in the current working
                                    // directory, replacing any existing file, before the query
                                    // runs.
                                    StreamWriter writer = File.CreateText("Schema.ini");
                                    writer.Write(sqlParts[2]);
                                    writer.Flush();
                                    writer.Close();
                                }
                                dv = excelAccess.QueryDataView("select " + sqlParts[1] + " from [" + tableName + "]", tableName);
                            }
                            else
                            {
                                dv = excelAccess.QueryDataView("select * from [" + tableName + "]", tableName);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, "取得Excel表单定义失败");
                    // After a failed read, the message is followed by the query configuration
                    // dialog, and the mapping grid is left unchanged.
                    this.btnExpressions_Click(null, null);
                    return;
                }
                // Reached with a null view only if the data access call returned null. The form is
                // then closed.
                if (dv == null)
                {
                    base.Close();
                }
                else
                {
                    this.InitDataGrid();
                    this.dgMain.AddDropDown("对应的系统属性", this._dbFieldDV, "英文名", "中文名", "对应的系统属性");
                    for (int j = 0; j < dv.Table.Columns.Count; j++)
                    {
                        drv = this._importFieldDV.AddNew();
                        drv[0] = dv.Table.Columns[j].ColumnName;
                        // Auto-mapping: a source header equal to a target display name is pre-set
                        // to that field. Headers with no match stay empty until the user chooses
                        // one.
                        DataRow[] rows = this._dbFieldDV.Table.Select("中文名='" + dv.Table.Columns[j].ColumnName.Replace("'", "''") + "'");
                        if (rows.Length > 0)
                        {
                            drv[1] = rows[0][1];
                        }
                        else
                        {
                            drv[1] = "";
                        }
                        drv.EndEdit();
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Lays out a top panel with the file, table, encoding and matching-key controls, a bottom
        /// panel with the buttons, and the mapping grid filling the rest. It wires the Load,
        /// browse, table change, import and query events. btnCancel closes the dialog through its
        /// Cancel result, and employee-number matching is checked by default.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgMain = new JanusDataGrid();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.panel1 = new Panel();
            this.btnExpressions = new Button();
            this.txtReportPath = new TextBox();
            this.label1 = new Label();
            this.panel2 = new Panel();
            this.comboBox1 = new ComboBox();
            this.label3 = new Label();
            this.rbEnrollNo = new RadioButton();
            this.rbcard = new RadioButton();
            this.label2 = new Label();
            this.rbnumber = new RadioButton();
            this.rbname = new RadioButton();
            this.cmbTable = new ComboBox();
            this.label4 = new Label();
            this.btnBrowse = new Button();
            this.dgMain.BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.dgMain.AlternatingColors = true;
            this.dgMain.AlternatingRowFormatStyle.BackColor = Color.GhostWhite;
            this.dgMain.BackColor = Color.GhostWhite;
            this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
            this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgMain.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgMain.Cursor = Cursors.Default;
            this.dgMain.Dock = DockStyle.Fill;
            this.dgMain.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgMain.FilterText = "";
            this.dgMain.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.dgMain.GridLineColor = Color.MidnightBlue;
            this.dgMain.GroupByBoxFormatStyle.BackColor = Color.Gainsboro;
            this.dgMain.GroupByBoxInfoFormatStyle.BackColor = Color.Gainsboro;
            this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
            this.dgMain.GroupRowFormatStyle.BackColor = Color.White;
            this.dgMain.HeaderFormatStyle.BackColor = Color.AliceBlue;
            this.dgMain.HeaderFormatStyle.Font = new Font("Tahoma", 8f);
            this.dgMain.HeaderFormatStyle.ForeColor = Color.Black;
            this.dgMain.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.IsShowOrder = false;
            this.dgMain.Location = new Point(0, 0x60);
            this.dgMain.ModuleName = null;
            this.dgMain.Name = "dgMain";
            this.dgMain.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.dgMain.RecordNavigator = true;
            this.dgMain.RecordNavigatorText = "记录:|到";
            this.dgMain.ReportFooter = "";
            this.dgMain.ReportHeader = "";
            this.dgMain.ReportModuleName = null;
            this.dgMain.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgMain.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgMain.Size = new Size(0x292, 0x12f);
            this.dgMain.TabIndex = 0;
            this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
            this.btnOK.Anchor = AnchorStyles.Right;
            this.btnOK.Location = new Point(0x1e0, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "导入(&I)";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Anchor = AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(0x232, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消(&C)";
            this.panel1.Controls.Add(this.btnExpressions);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 0x18f);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x292, 40);
            this.panel1.TabIndex = 3;
            this.btnExpressions.Location = new Point(0x10, 8);
            this.btnExpressions.Name = "btnExpressions";
            this.btnExpressions.Size = new Size(80, 0x17);
            this.btnExpressions.TabIndex = 3;
            this.btnExpressions.Text = "配置公式(&D)";
            this.btnExpressions.Click += new EventHandler(this.btnExpressions_Click);
            this.txtReportPath.Location = new Point(0x58, 8);
            this.txtReportPath.Name = "txtReportPath";
            this.txtReportPath.ReadOnly = true;
            this.txtReportPath.Size = new Size(0x1d0, 0x15);
            this.txtReportPath.TabIndex = 7;
            this.txtReportPath.Text = "";
            this.label1.Location = new Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(80, 0x17);
            this.label1.TabIndex = 6;
            this.label1.Text = "文件：";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            this.panel2.Controls.Add(this.comboBox1);
            this.panel2.Controls.Add(this.label3);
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
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0x292, 0x60);
            this.panel2.TabIndex = 4;
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] { "默认", "UTF-8", "Unicode" });
            this.comboBox1.Location = new Point(0x58, 0x48);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(0x90, 20);
            this.comboBox1.TabIndex = 0x15;
            this.label3.Location = new Point(8, 0x48);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x48, 0x17);
            this.label3.TabIndex = 20;
            this.label3.Text = "编码方式：";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            this.rbEnrollNo.Location = new Point(0x228, 40);
            this.rbEnrollNo.Name = "rbEnrollNo";
            this.rbEnrollNo.Size = new Size(0x48, 0x18);
            this.rbEnrollNo.TabIndex = 0x13;
            this.rbEnrollNo.Text = "登记号";
            this.rbcard.Location = new Point(480, 40);
            this.rbcard.Name = "rbcard";
            this.rbcard.Size = new Size(0x48, 0x18);
            this.rbcard.TabIndex = 0x12;
            this.rbcard.Text = "卡号";
            this.label2.Location = new Point(240, 0x2d);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x60, 0x10);
            this.label2.TabIndex = 0x11;
            this.label2.Text = "员工对应列：";
            this.rbnumber.Checked = true;
            this.rbnumber.Location = new Point(0x198, 0x2d);
            this.rbnumber.Name = "rbnumber";
            this.rbnumber.Size = new Size(80, 0x13);
            this.rbnumber.TabIndex = 0x10;
            this.rbnumber.TabStop = true;
            this.rbnumber.Text = "工号";
            this.rbname.Location = new Point(0x158, 0x2d);
            this.rbname.Name = "rbname";
            this.rbname.Size = new Size(80, 0x13);
            this.rbname.TabIndex = 15;
            this.rbname.Text = "姓名";
            this.cmbTable.Location = new Point(0x58, 40);
            this.cmbTable.Name = "cmbTable";
            this.cmbTable.Size = new Size(0x90, 20);
            this.cmbTable.TabIndex = 14;
            this.cmbTable.SelectedIndexChanged += new EventHandler(this.cmbTable_SelectedIndexChanged);
            this.label4.Location = new Point(8, 40);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x48, 0x17);
            this.label4.TabIndex = 13;
            this.label4.Text = "表单名称：";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            this.btnBrowse.Location = new Point(0x228, 8);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(0x40, 0x17);
            this.btnBrowse.TabIndex = 12;
            this.btnBrowse.Text = "浏览...";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            base.AutoScaleBaseSize = new Size(6, 14);
            base.ClientSize = new Size(0x292, 0x1af);
            base.Controls.Add(this.dgMain);
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MinimizeBox = false;
            base.Name = "AttRecordImportForm";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "打卡数据导入";
            base.Load += new EventHandler(this.AttRecordImportForm_Load);
            this.dgMain.EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
