/*
 * Shows a dialog for building a text-field query condition from an operator choice and a value,
 * and turns the result into leaf query tree nodes. On load it fills the operator combo from an
 * in-memory table whose value column holds the SQL fragment and whose display column holds the
 * caption. It then prefills both controls from any existing QueryString through ParseQueryString.
 * On OK, btnOk_Click writes QueryTreeNodes: one node per comma-separated value, or a single
 * valueless node for the null test. FieldName, TableName, FieldType, QueryNodeName and QueryString
 * come from the QueryDialog base and must be set before the form loads.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace etier.windows.ui
{
    public class DefaultStringQueryDialog : QueryDialog
    {
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblNodeName;
        private System.Windows.Forms.ComboBox cmbOperator;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Button btnCancel;


        /// <summary>
        /// Because btnOk carries DialogResult.OK and is the AcceptButton, pressing Enter runs
        /// btnOk_Click and still ends the modal dialog with OK; Escape maps to btnCancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblNodeName = new System.Windows.Forms.Label();
            this.cmbOperator = new System.Windows.Forms.ComboBox();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(184, 64);
            this.btnOk.Name = "btnOk";
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(264, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            // 
            // lblNodeName
            // 
            this.lblNodeName.AutoSize = true;
            this.lblNodeName.Location = new System.Drawing.Point(16, 8);
            this.lblNodeName.Name = "lblNodeName";
            this.lblNodeName.Size = new System.Drawing.Size(91, 17);
            this.lblNodeName.TabIndex = 2;
            this.lblNodeName.Text = "查询节点名称：";
            this.lblNodeName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbOperator
            // 
            this.cmbOperator.Location = new System.Drawing.Point(56, 32);
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.Size = new System.Drawing.Size(88, 20);
            this.cmbOperator.TabIndex = 3;
            this.cmbOperator.Text = "comboBox1";
            this.cmbOperator.SelectedIndexChanged += new System.EventHandler(this.cmbOperator_SelectedIndexChanged);
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(152, 32);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(192, 21);
            this.txtValue.TabIndex = 4;
            this.txtValue.Text = "";
            // 
            // DefaultStringQueryDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 95);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.cmbOperator);
            this.Controls.Add(this.lblNodeName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DefaultStringQueryDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.DefaultQueryDialog_Load);
            this.ResumeLayout(false);

        }
        public DefaultStringQueryDialog()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // The null test needs no value, so it produces exactly one node whose QueryString is
            // the field name followed by " is null ", and the disabled text box is ignored.
            if (cmbOperator.SelectedValue.Equals(" is null "))
            {
                this.QueryTreeNodes = new eTierQueryTreeNode[1];
                this.QueryTreeNodes[0] = new eTierQueryTreeNode();
                this.QueryTreeNodes[0].IsLeaf = true;
                this.QueryTreeNodes[0].QueryString = this.FieldName + cmbOperator.SelectedValue;
                this.QueryTreeNodes[0].Text = cmbOperator.Text;
                this.QueryTreeNodes[0].FieldName = this.FieldName;
                this.QueryTreeNodes[0].TableName = this.TableName;
                this.QueryTreeNodes[0].FieldType = this.FieldType;
                this.QueryTreeNodes[0].QueryNodeName = this.QueryNodeName;
            }
            else
            {
                string strValue = this.txtValue.Text;
                // Each comma-separated piece becomes its own node, so "a,b" gives two nodes. An
                // empty box still yields one node with an empty value, because Split returns a
                // single empty element.
                string[] arrayValue = strValue.Split(new char[] { ',' });
                this.QueryTreeNodes = new eTierQueryTreeNode[arrayValue.Length];
                // Only the two pattern operators wrap the value in % wildcards; every other
                // operator compares against the plain quoted value.
                if (cmbOperator.SelectedValue.Equals(" like ") || cmbOperator.SelectedValue.Equals(" not LIKE "))
                {
                    for (int i = 0; i < arrayValue.Length; i++)
                    {
                        this.QueryTreeNodes[i] = new eTierQueryTreeNode();
                        this.QueryTreeNodes[i].IsLeaf = true;
                        // Single quotes are doubled inside the SQL literal only. For example, a
                        // field "name" with the value O'Neil gives name like  '%O''Neil%', with a
                        // double space from the operator plus the leading space of the literal.
                        this.QueryTreeNodes[i].QueryString = FieldName + cmbOperator.SelectedValue + " '%" + arrayValue[i].Replace("'", "''") + "%'";
                        // The display text keeps the raw value and pairs it with the operator's
                        // caption rather than its SQL fragment.
                        this.QueryTreeNodes[i].Text = cmbOperator.Text + "'" + arrayValue[i] + "'";
                        this.QueryTreeNodes[i].FieldName = this.FieldName;
                        this.QueryTreeNodes[i].TableName = this.TableName;
                        this.QueryTreeNodes[i].FieldType = this.FieldType;
                        this.QueryTreeNodes[i].QueryNodeName = this.QueryNodeName;
                    }
                }
                else
                {
                    for (int i = 0; i < arrayValue.Length; i++)
                    {
                        this.QueryTreeNodes[i] = new eTierQueryTreeNode();
                        this.QueryTreeNodes[i].IsLeaf = true;
                        // The value is appended directly after the operator value, so "=" with abc
                        // gives name='abc'.
                        this.QueryTreeNodes[i].QueryString = FieldName + cmbOperator.SelectedValue + "'" + arrayValue[i].Replace("'", "''") + "'";
                        this.QueryTreeNodes[i].Text = cmbOperator.Text + "'" + arrayValue[i] + "'";
                        this.QueryTreeNodes[i].FieldName = this.FieldName;
                        this.QueryTreeNodes[i].TableName = this.TableName;
                        this.QueryTreeNodes[i].FieldType = this.FieldType;
                        this.QueryTreeNodes[i].QueryNodeName = this.QueryNodeName;
                    }
                }
            }
            this.Close();
        }

        /// <summary>
        /// Builds the operator list before calling ParseQueryString. That method casts the combo's
        /// DataSource back to a DataView, so the binding must already exist when it runs.
        /// </summary>
        private void DefaultQueryDialog_Load(object sender, System.EventArgs e)
        {
            this.Text = this.QueryNodeName + "查询";
            this.lblNodeName.Text = this.QueryNodeName;
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("operatorvalue", typeof(System.String)));
            dt.Columns.Add(new DataColumn("operatordisplay", typeof(System.String)));
            DataView dv = dt.DefaultView;

            // Rows go in through the view's AddNew/EndEdit, and their order here is the order
            // ParseQueryString tries the operators in.
            DataRowView rowView = dv.AddNew();
            rowView["operatorvalue"] = " like ";
            rowView["operatordisplay"] = "包含";
            rowView.EndEdit();

            rowView = dv.AddNew();
            rowView["operatorvalue"] = "=";
            rowView["operatordisplay"] = "等于";
            rowView.EndEdit();

            rowView = dv.AddNew();
            rowView["operatorvalue"] = " not LIKE ";
            rowView["operatordisplay"] = "不包含";
            rowView.EndEdit();

            rowView = dv.AddNew();
            rowView["operatorvalue"] = " > ";
            rowView["operatordisplay"] = "大于";
            rowView.EndEdit();

            rowView = dv.AddNew();
            rowView["operatorvalue"] = " < ";
            rowView["operatordisplay"] = "小于";
            rowView.EndEdit();

            rowView = dv.AddNew();
            rowView["operatorvalue"] = " <> ";
            rowView["operatordisplay"] = "不等于";
            rowView.EndEdit();

            rowView = dv.AddNew();
            rowView["operatorvalue"] = " is null ";
            rowView["operatordisplay"] = "空值";
            rowView.EndEdit();

            this.cmbOperator.DataSource = dv;
            this.cmbOperator.ValueMember = "operatorvalue";
            this.cmbOperator.DisplayMember = "operatordisplay";
            ParseQueryString();
            this.txtValue.Focus();
        }

        /// <summary>
        /// Does nothing for a null or empty QueryString. Otherwise it stops at the first operator,
        /// in list order, that ParseOperator finds in the string.
        /// </summary>
        public override void ParseQueryString()
        {
            if (this.QueryString == null || this.QueryString.Length == 0)
            {
                return;
            }
            DataView dv = (DataView)this.cmbOperator.DataSource;
            for (int i = 0; i < dv.Count; i++)
            {
                // Column 0 is "operatorvalue", so the SQL fragment is searched for, not the
                // caption.
                if (ParseOperator(dv[i][0].ToString()))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Returns true and prefills the controls when strOperator occurs after position 0. A match
        /// at the very start is ignored, since the field name is expected to come first.
        /// </summary>
        private bool ParseOperator(string strOperator)
        {
            int indexOfOperator = this.QueryString.IndexOf(strOperator);
            if (indexOfOperator > 0)
            {
                // Setting SelectedValue changes the selection, which raises SelectedIndexChanged
                // and so enables or disables txtValue to suit the operator.
                this.cmbOperator.SelectedValue = strOperator;
                // Everything after the operator becomes the value, with all quotes removed, then
                // trimmed, then all % removed. For example, name like  '%a%' leaves " '%a%'", then
                // " %a%", then "%a%", and finally "a".
                txtValue.Text = this.QueryString.Substring(indexOfOperator + strOperator.Length).Replace("'", "").Trim().Replace("%","");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps the value box disabled while the null test is selected, since that operator takes
        /// no value.
        /// </summary>
        private void cmbOperator_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.cmbOperator.SelectedValue.Equals(" is null "))
            {
                this.txtValue.Enabled = false;
            }
            else
            {
                this.txtValue.Enabled = true;
            }
        }
    }
}
