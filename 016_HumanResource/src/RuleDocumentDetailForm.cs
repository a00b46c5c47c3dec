/*
 * A dialog that edits one rule-document record and its attached file. On Load it sets the category
 * kind for the type picker and, when IDValue was given, retrieves the record and fills the fields
 * and the stored file path. OK validates, copies the fields into the document object, uploads a
 * newly chosen file through the file object, and updates the record. Only a successful update sets
 * IsUpdated and closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using etier;
using etier.util;
using etier.util.system;
using etier.business.bi;
using humanresource.business.bi;


namespace HumanResource
{
	public class RuleDocumentDetailForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Holds the file record loaded in InitValue. SaveValue compares its PHYSICALNAME with the
        /// chosen path to decide whether to upload, so the same instance must live across both
        /// calls.
        /// </summary>
        FileBI _fileBI = etier.business.ABusinessFactory.BusinessFactory.CreateFileBI();
        /// <summary>
        /// IDValue reads and writes this object's key, so the key set before Load decides which
        /// record is retrieved and later updated.
        /// </summary>
        RuleDocumentBI _documentbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateRuleDocumentBI();

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Stays false unless a save succeeded; callers read it through IsUpdated after the dialog
		/// closes.
		/// </summary>
		private bool _isupdated=false;

        private System.Windows.Forms.TextBox txtAssociateFile;
        private System.Windows.Forms.Label lblCorporation;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label lblSynopsis;
        private System.Windows.Forms.TextBox txtDocumentName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button butSelectDocument;
        private System.Windows.Forms.Label label2;
        private etier.windows.ui.eTierCategoryControl useDocumentType;
        private System.Windows.Forms.DateTimePicker dtpStartdate;
        private System.Windows.Forms.DateTimePicker dtpExpiredate;
        private System.Windows.Forms.Label label4;

		public RuleDocumentDetailForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Business errors from the document object's Retrieve and Update appear as message
            // boxes through this handler; the file object is not subscribed.
            this._documentbi.FireBusinessError += new etier.business.BusinessErrorEventHandler(this.BI_FireBusinessError);
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtAssociateFile = new System.Windows.Forms.TextBox();
            this.lblCorporation = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblSynopsis = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtDocumentName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.butSelectDocument = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.useDocumentType = new etier.windows.ui.eTierCategoryControl();
            this.dtpStartdate = new System.Windows.Forms.DateTimePicker();
            this.dtpExpiredate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtAssociateFile
            // 
            this.txtAssociateFile.Location = new System.Drawing.Point(80, 248);
            this.txtAssociateFile.Name = "txtAssociateFile";
            this.txtAssociateFile.ReadOnly = true;
            this.txtAssociateFile.Size = new System.Drawing.Size(312, 21);
            this.txtAssociateFile.TabIndex = 8;
            this.txtAssociateFile.Text = "";
            // 
            // lblCorporation
            // 
            this.lblCorporation.AutoSize = true;
            this.lblCorporation.Location = new System.Drawing.Point(8, 248);
            this.lblCorporation.Name = "lblCorporation";
            this.lblCorporation.Size = new System.Drawing.Size(66, 17);
            this.lblCorporation.TabIndex = 2;
            this.lblCorporation.Text = "关联文档：";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(8, 80);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(66, 17);
            this.lblDate.TabIndex = 4;
            this.lblDate.Text = "生效日期：";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(80, 112);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescription.Size = new System.Drawing.Size(387, 120);
            this.txtDescription.TabIndex = 4;
            this.txtDescription.Text = "";
            // 
            // lblSynopsis
            // 
            this.lblSynopsis.AutoSize = true;
            this.lblSynopsis.Location = new System.Drawing.Point(8, 112);
            this.lblSynopsis.Name = "lblSynopsis";
            this.lblSynopsis.Size = new System.Drawing.Size(42, 17);
            this.lblSynopsis.TabIndex = 12;
            this.lblSynopsis.Text = "备注：";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.Location = new System.Drawing.Point(288, 288);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(376, 288);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtDocumentName
            // 
            this.txtDocumentName.Location = new System.Drawing.Point(80, 48);
            this.txtDocumentName.Name = "txtDocumentName";
            this.txtDocumentName.Size = new System.Drawing.Size(384, 21);
            this.txtDocumentName.TabIndex = 0;
            this.txtDocumentName.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 17);
            this.label1.TabIndex = 16;
            this.label1.Text = "文档名称：";
            // 
            // butSelectDocument
            // 
            this.butSelectDocument.BackColor = System.Drawing.SystemColors.Control;
            this.butSelectDocument.Location = new System.Drawing.Point(392, 248);
            this.butSelectDocument.Name = "butSelectDocument";
            this.butSelectDocument.TabIndex = 1;
            this.butSelectDocument.Text = "选择文档";
            this.butSelectDocument.Click += new System.EventHandler(this.butSelectDocument_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 17);
            this.label2.TabIndex = 21;
            this.label2.Text = "文档类型：";
            // 
            // useDocumentType
            // 
            this.useDocumentType.FormHeight = 0;
            this.useDocumentType.IsReadonly = true;
            this.useDocumentType.IsSort = false;
            this.useDocumentType.KindName = null;
            this.useDocumentType.Location = new System.Drawing.Point(80, 16);
            this.useDocumentType.Name = "useDocumentType";
            this.useDocumentType.NotIsOnly = false;
            this.useDocumentType.Size = new System.Drawing.Size(384, 21);
            this.useDocumentType.TabIndex = 24;
            this.useDocumentType.TypeName = "";
            // 
            // dtpStartdate
            // 
            this.dtpStartdate.CustomFormat = "yyyy-MM-dd";
            this.dtpStartdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStartdate.Location = new System.Drawing.Point(80, 80);
            this.dtpStartdate.Name = "dtpStartdate";
            this.dtpStartdate.ShowCheckBox = true;
            this.dtpStartdate.Size = new System.Drawing.Size(112, 21);
            this.dtpStartdate.TabIndex = 25;
            // 
            // dtpExpiredate
            // 
            this.dtpExpiredate.Checked = false;
            this.dtpExpiredate.CustomFormat = "yyyy-MM-dd";
            this.dtpExpiredate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpExpiredate.Location = new System.Drawing.Point(280, 80);
            this.dtpExpiredate.Name = "dtpExpiredate";
            this.dtpExpiredate.ShowCheckBox = true;
            this.dtpExpiredate.Size = new System.Drawing.Size(112, 21);
            this.dtpExpiredate.TabIndex = 27;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(208, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 17);
            this.label4.TabIndex = 26;
            this.label4.Text = "失效日期：";
            // 
            // RuleDocumentDetailForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(482, 327);
            this.Controls.Add(this.dtpExpiredate);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtpStartdate);
            this.Controls.Add(this.useDocumentType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDocumentName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblSynopsis);
            this.Controls.Add(this.txtAssociateFile);
            this.Controls.Add(this.lblCorporation);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.butSelectDocument);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RuleDocumentDetailForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "政策制度文档信息";
            this.Load += new System.EventHandler(this.CompanyInfoForm_Load);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Must be set before Load runs, because Load passes it to InitValue. A null or empty value
        /// skips retrieval and leaves every field at its designer default.
        /// </summary>
        public string IDValue
        {
            set { this._documentbi.IDValue = value; }
            get { return this._documentbi.IDValue; }
        }

		public bool IsUpdated
		{
			get{return this._isupdated;}
		}

		/// <summary>
		/// Checks the name first and the type second, and stops at the first failure. The name is
		/// trimmed, so an all-space name fails.
		/// </summary>
		private bool TextCheck()
		{
            if (this.txtDocumentName.Text.Trim().Length == 0)
            {
                MessageBox.Show("文档名称不能为空!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.txtDocumentName.Focus();
                return false;
            }
            if (this.useDocumentType.TypeName == null || this.useDocumentType.TypeName.Length == 0)
            {
                MessageBox.Show("文档类型不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.useDocumentType.Focus();
                return false;
            }
			return true;
		}

        private bool SaveValue()
        {
            this._documentbi.RULEDOCUMENTTYPE = this.useDocumentType.TypeName;
            this._documentbi.DOCUMENTNAME = this.txtDocumentName.Text;
            this._documentbi.DESCRIPTION = this.txtDescription.Text;
            // The update time is the local clock rendered as text with a 24-hour clock.
            _documentbi.UPDATETIME = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // An unchecked picker stores an empty string. A checked one stores its Text, which the
            // custom format makes a ten-character yyyy-MM-dd string.
            if (this.dtpStartdate.Checked)
            {
                _documentbi.STARTDATE = this.dtpStartdate.Text;
            }
            else
            {
                _documentbi.STARTDATE = "";
            }
            if (this.dtpExpiredate.Checked)
            {
                _documentbi.EXPIREDATE = this.dtpExpiredate.Text;
            }
            else
            {
                _documentbi.EXPIREDATE = "";
            }
            _documentbi.UPDATEUSER = AppGlobalParams.loginBI.Username;

            // Uploads only when a path has been chosen and it differs from the stored physical name.
            // An empty path leaves the record's FILEID unchanged.
            if (this.txtAssociateFile.Text.Length > 0 && this.txtAssociateFile.Text != this._fileBI.PHYSICALNAME)
            {
                _fileBI.FILENAME = this._documentbi.DOCUMENTNAME + "文件";
                // With no FILEID yet, a file row is inserted first so that UpdateFromFile has an
                // id to write to. An existing FILEID is reused.
                if (this._fileBI.FILEID == null || this._fileBI.FILEID.Length == 0)
                {
                    this._fileBI.Insert();
                }
                this._fileBI.UpdateFromFile(this.txtAssociateFile.Text);
                // Links the document to the uploaded file. When no upload happens, the FILEID from
                // retrieval stays unchanged.
                this._documentbi.FILEID = this._fileBI.FILEID;
            }

            if(this._documentbi.Update())
            {
                return true;
            }
         
            return false;
		}

		private void InitValue(string idvalue)
		{
            if (idvalue != null && idvalue.Length != 0)
            {
                _documentbi.IDValue = idvalue;
                if (_documentbi.Retrieve())
                {
                    useDocumentType.TypeName = this._documentbi.RULEDOCUMENTTYPE;
                    this.txtDocumentName.Text = this._documentbi.DOCUMENTNAME;
                    this.txtDescription.Text = this._documentbi.DESCRIPTION;
                    // The designer leaves dtpStartdate checked, so an empty stored start date
                    // still shows as checked and saves the picker's date unless the user unchecks
                    // it.
                    if (this._documentbi.STARTDATE.Length > 0)
                    {
                        this.dtpStartdate.Checked = true;
                        this.dtpStartdate.Text = this._documentbi.STARTDATE;
                    }
                    if (this._documentbi.EXPIREDATE.Length > 0)
                    {
                        this.dtpExpiredate.Checked = true;
                        this.dtpExpiredate.Text = this._documentbi.EXPIREDATE;
                    }
                    // The retrieved PHYSICALNAME becomes both the shown path and the baseline that
                    // SaveValue compares against, so an unchanged path skips the re-upload.
                    this._fileBI.FILEID = _documentbi.FILEID;
                    if (this._fileBI.Retrieve())
                    {
                        this.txtAssociateFile.Text = this._fileBI.PHYSICALNAME;
                    }
                }
            }
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// A failed check or a failed update leaves the dialog open with the entered values kept.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(TextCheck())
			{
				if (SaveValue())
				{
					MessageBox.Show("保存成功!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this._isupdated=true;
					this.Close();
				}
			}
        }

		private void CompanyInfoForm_Load(object sender, System.EventArgs e)
		{
            // KindName is set before InitValue assigns TypeName from the record.
            this.useDocumentType.KindName = "政策法规文档类型";	
			InitValue(this.IDValue);
		}

        private void butSelectDocument_Click(object sender, System.EventArgs e)
        {
            try
            {
                OpenFileDialog ofdlg = new OpenFileDialog();
                ofdlg.FilterIndex = 2;
                ofdlg.RestoreDirectory = true;
                DialogResult result = ofdlg.ShowDialog();
                // Only OK with a non-empty path replaces the text; cancelling keeps the earlier
                // path.
                if ((result == DialogResult.OK) && ofdlg.FileName != null && ofdlg.FileName.Length != 0)
                {
                    string strFileName = ofdlg.FileName;
                    txtAssociateFile.Text = strFileName;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

		private void BI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
	}
}
