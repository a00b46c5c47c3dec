/*
 * Shows a dialog that picks one type entry and produces a single equality query node for it. On
 * load it fills the combo from TypeBO.QueryByKindName, but only when KindName has been set. It
 * then prefills the combo from QueryString. IsQueryValue decides whether the condition compares
 * against the selected item's typeid value or against the typed text. That flag and KindName must
 * therefore both be set before the form is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using etier.business.bi;
using etier.business.bo;

namespace etier.windows.ui
{
    public class DefaultTypeQueryDialog : QueryDialog
    {
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblNodeName;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Kind whose types fill the combo; while it is null the combo gets no data source.
        /// </summary>
        private String kindname;
        /// <summary>
        /// When true, the node matches the selected typeid and the entry must come from the list.
        /// When false, it matches the combo's text.
        /// </summary>
        private bool bQueryValue = false;

        private void InitializeComponent()
        {
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblNodeName = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(88, 64);
            this.btnOk.Name = "btnOk";
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(168, 64);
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
            // cmbType
            // 
            this.cmbType.Location = new System.Drawing.Point(64, 32);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(184, 20);
            this.cmbType.TabIndex = 3;
            // 
            // DefaultTypeQueryDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(258, 95);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.lblNodeName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DefaultTypeQueryDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.DefaultQueryDialog_Load);
            this.ResumeLayout(false);
        }

        public DefaultTypeQueryDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OK is set only after validation passes, so a failed check leaves the dialog open with
        /// focus back on the combo.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if (cmbType.Text.Length == 0)
            {
                MessageBox.Show("请输入数据！", "警告");
                cmbType.Focus();
                return;
            }
            // Free text that matches no list item leaves SelectedValue null. In value mode that
            // case is rejected, and it also applies when no KindName was given, since the combo
            // then has no list.
            if (bQueryValue && cmbType.SelectedValue == null)
            {
                MessageBox.Show("请从列表中选择数据！", "警告");
                cmbType.Focus();
                return;
            }

            this.QueryTreeNodes = new eTierQueryTreeNode[1];
            this.QueryTreeNodes[0] = new eTierQueryTreeNode();
            this.QueryTreeNodes[0].IsLeaf = true;
            if (bQueryValue)
            {
                // Uses the bound typeid as it stands inside the quotes, so a selected value A
                // gives FieldName='A'.
                this.QueryTreeNodes[0].QueryString = FieldName + "='" + cmbType.SelectedValue + "'";
            }
            else
            {
                // In text mode the typed text is stored with single quotes doubled so it stays one
                // SQL literal.
                this.QueryTreeNodes[0].QueryString = FieldName + "='" + cmbType.Text.Replace("'", "''") + "'";
            }

            this.QueryTreeNodes[0].Text = cmbType.Text;
            this.QueryTreeNodes[0].FieldName = this.FieldName;
            this.QueryTreeNodes[0].TableName = this.TableName;
            this.QueryTreeNodes[0].FieldType = this.FieldType;
            this.QueryTreeNodes[0].QueryNodeName = this.QueryNodeName;
            this.QueryTreeNodes[0].KindName = this.KindName;
            // Setting DialogResult on a modally shown form closes it, because btnOk has no
            // DialogResult of its own.
            this.DialogResult = DialogResult.OK;
        }

        private void DefaultQueryDialog_Load(object sender, System.EventArgs e)
        {
            this.Text = this.QueryNodeName + "查询";
            this.lblNodeName.Text = this.QueryNodeName;

            TypeBI type = new TypeBO();
            // Display and value members are set before the data source is bound, so the list shows
            // typename and SelectedValue yields typeid.
            this.cmbType.DisplayMember = "typename";
            this.cmbType.ValueMember = "typeid";
            if (kindname != null)
            {
                this.cmbType.DataSource = type.QueryByKindName(kindname);
            }
            ParseQueryString();
            this.cmbType.Focus();
        }

        /// <summary>
        /// Takes everything after the first '=' and removes all single quotes. For example, x='A'
        /// gives A. It then assigns that as SelectedValue in value mode or as the combo text
        /// otherwise, and it skips strings where '=' is absent or first.
        /// </summary>
        public override void ParseQueryString()
        {
            if (this.QueryString == null || this.QueryString.Length == 0)
            {
                return;
            }
            int indexOfEqual = this.QueryString.IndexOf('=');
            if (indexOfEqual > 0)
            {
                String id;
                if (IsQueryValue)
                {
                    id = this.QueryString.Substring(indexOfEqual + 1).Replace("'", "");
                    this.cmbType.SelectedValue = id;
                }
                else
                {
                    String name = this.QueryString.Substring(indexOfEqual + 1).Replace("'", "");
                    this.cmbType.Text = name;
                }
            }
        }

        public String KindName
        {
            set
            {
                kindname = value;
            }
            get
            {
                return kindname;
            }
        }

        public bool IsQueryValue
        {
            set
            {
                bQueryValue = value;
            }
            get
            {
                return bQueryValue;
            }
        }
    }
}
