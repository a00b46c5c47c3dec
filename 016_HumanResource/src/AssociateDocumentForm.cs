/*
 * Works as a modal dialog that creates or edits a document record through documentBi and can link
 * it to a file on disk. The caller sets DocumentID, IsAdd, EmployyeID, AssociatedID and
 * DocumentType before showing it. The Load handler reads those values to fill the type picker and,
 * when an ID is given, to retrieve the record into the controls. Saving copies the controls into
 * documentBi and calls Update. After a successful Update it attaches a newly chosen file, sets or
 * cancels the reminder for the logged-in user, and closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using humanresource.business.bi;
using static humanresource.business.ABusinessFactory;
using HumanResource.Util;
using etier.util.system;
using System.IO;
namespace HumanResource
{
	/// <summary>
	/// AssociateDocumentForm 的摘要说明。
	/// </summary>
	public class AssociateDocumentForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblCorporation;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.Label lblSynopsis;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Button butSelectDocument;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtAssociateDocument;
		private System.Windows.Forms.TextBox txtDocumentID;
		private System.Windows.Forms.TextBox txtDocumentName;
		private System.Windows.Forms.CheckBox ckIsCopy;
		private System.Windows.Forms.TextBox txtFoundDate;
		private System.Windows.Forms.TextBox txtModifyDate;
		private etier.windows.ui.eTierCategoryControl useDocumentType;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dtpReminder;
		private System.Windows.Forms.CheckBox chbReminder;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Retrieve in the Load handler and Update in btnOK_Click use this one instance, so fields
		/// that btnOK_Click does not assign keep their retrieved values.
		/// </summary>
		private DocumentBI documentBi = BusinessFactory.DocumentBI;
		private string employyeid="";
		private string documentid="";
		private string _associatedid="";
		private string _documenttype="";
		private bool isadd=false;
		/// <summary>
		/// Only a successful Update in btnOK_Click sets this to true, so the caller can read IsSave
		/// after the dialog closes to see whether anything was stored.
		/// </summary>
		private bool issave=false;

		public AssociateDocumentForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// Errors that documentBi raises through FireBusinessError are shown as a message box
			// by documentBi_FireBusinessError.
			documentBi.FireBusinessError+=new etier.business.BusinessErrorEventHandler(documentBi_FireBusinessError);
		}
		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtDocumentID = new System.Windows.Forms.TextBox();
			this.txtAssociateDocument = new System.Windows.Forms.TextBox();
			this.lblCorporation = new System.Windows.Forms.Label();
			this.lblDate = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lblSynopsis = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.txtDocumentName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.butSelectDocument = new System.Windows.Forms.Button();
			this.ckIsCopy = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtFoundDate = new System.Windows.Forms.TextBox();
			this.txtModifyDate = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.useDocumentType = new etier.windows.ui.eTierCategoryControl();
			this.label4 = new System.Windows.Forms.Label();
			this.dtpReminder = new System.Windows.Forms.DateTimePicker();
			this.chbReminder = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(8, 16);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(66, 17);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "文档编号：";
			// 
			// txtDocumentID
			// 
			this.txtDocumentID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDocumentID.Location = new System.Drawing.Point(80, 16);
			this.txtDocumentID.Name = "txtDocumentID";
			this.txtDocumentID.ReadOnly = true;
			this.txtDocumentID.Size = new System.Drawing.Size(384, 21);
			this.txtDocumentID.TabIndex = 7;
			this.txtDocumentID.Text = "";
			// 
			// txtAssociateDocument
			// 
			this.txtAssociateDocument.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAssociateDocument.Location = new System.Drawing.Point(80, 80);
			this.txtAssociateDocument.Name = "txtAssociateDocument";
			this.txtAssociateDocument.ReadOnly = true;
			this.txtAssociateDocument.Size = new System.Drawing.Size(304, 21);
			this.txtAssociateDocument.TabIndex = 8;
			this.txtAssociateDocument.Text = "";
			// 
			// lblCorporation
			// 
			this.lblCorporation.AutoSize = true;
			this.lblCorporation.Location = new System.Drawing.Point(8, 80);
			this.lblCorporation.Name = "lblCorporation";
			this.lblCorporation.Size = new System.Drawing.Size(66, 17);
			this.lblCorporation.TabIndex = 2;
			this.lblCorporation.Text = "关联文档：";
			// 
			// lblDate
			// 
			this.lblDate.AutoSize = true;
			this.lblDate.Location = new System.Drawing.Point(8, 144);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(66, 17);
			this.lblDate.TabIndex = 4;
			this.lblDate.Text = "创立时间：";
			// 
			// txtDescription
			// 
			this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDescription.Location = new System.Drawing.Point(80, 176);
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
			this.lblSynopsis.Location = new System.Drawing.Point(8, 176);
			this.lblSynopsis.Name = "lblSynopsis";
			this.lblSynopsis.Size = new System.Drawing.Size(66, 17);
			this.lblSynopsis.TabIndex = 12;
			this.lblSynopsis.Text = "文档说明：";
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.SystemColors.Control;
			this.btnOK.Location = new System.Drawing.Point(304, 304);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "保存";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(392, 304);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "关闭";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// txtDocumentName
			// 
			this.txtDocumentName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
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
			this.butSelectDocument.Location = new System.Drawing.Point(392, 80);
			this.butSelectDocument.Name = "butSelectDocument";
			this.butSelectDocument.TabIndex = 1;
			this.butSelectDocument.Text = "选择文档";
			this.butSelectDocument.Click += new System.EventHandler(this.butSelectDocument_Click);
			// 
			// ckIsCopy
			// 
			this.ckIsCopy.Location = new System.Drawing.Point(8, 304);
			this.ckIsCopy.Name = "ckIsCopy";
			this.ckIsCopy.Size = new System.Drawing.Size(136, 24);
			this.ckIsCopy.TabIndex = 2;
			this.ckIsCopy.Text = "复制到程序目录";
			this.ckIsCopy.Visible = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 17);
			this.label2.TabIndex = 21;
			this.label2.Text = "文档类型：";
			// 
			// txtFoundDate
			// 
			this.txtFoundDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtFoundDate.Location = new System.Drawing.Point(80, 142);
			this.txtFoundDate.Name = "txtFoundDate";
			this.txtFoundDate.ReadOnly = true;
			this.txtFoundDate.Size = new System.Drawing.Size(144, 21);
			this.txtFoundDate.TabIndex = 9;
			this.txtFoundDate.Text = "";
			// 
			// txtModifyDate
			// 
			this.txtModifyDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtModifyDate.Location = new System.Drawing.Point(320, 142);
			this.txtModifyDate.Name = "txtModifyDate";
			this.txtModifyDate.ReadOnly = true;
			this.txtModifyDate.Size = new System.Drawing.Size(144, 21);
			this.txtModifyDate.TabIndex = 10;
			this.txtModifyDate.Text = "";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(248, 144);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 17);
			this.label3.TabIndex = 23;
			this.label3.Text = "修改时间：";
			// 
			// useDocumentType
			// 
			this.useDocumentType.FormHeight = 0;
			this.useDocumentType.IsReadonly = false;
			this.useDocumentType.IsSort = false;
			this.useDocumentType.KindName = null;
			this.useDocumentType.Location = new System.Drawing.Point(80, 112);
			this.useDocumentType.Name = "useDocumentType";
			this.useDocumentType.NotIsOnly = false;
			this.useDocumentType.Size = new System.Drawing.Size(144, 21);
			this.useDocumentType.TabIndex = 24;
			this.useDocumentType.TypeName = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(248, 112);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 23);
			this.label4.TabIndex = 25;
			this.label4.Text = "到期时间：";
			// 
			// dtpReminder
			// 
			this.dtpReminder.CustomFormat = "yyyy-MM-dd";
			this.dtpReminder.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpReminder.Location = new System.Drawing.Point(320, 112);
			this.dtpReminder.Name = "dtpReminder";
			this.dtpReminder.Size = new System.Drawing.Size(96, 21);
			this.dtpReminder.TabIndex = 26;
			// 
			// chbReminder
			// 
			this.chbReminder.Location = new System.Drawing.Point(424, 112);
			this.chbReminder.Name = "chbReminder";
			this.chbReminder.TabIndex = 27;
			this.chbReminder.Text = "提醒";
			// 
			// AssociateDocumentForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(482, 335);
			this.Controls.Add(this.chbReminder);
			this.Controls.Add(this.dtpReminder);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.useDocumentType);
			this.Controls.Add(this.txtModifyDate);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtFoundDate);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.ckIsCopy);
			this.Controls.Add(this.butSelectDocument);
			this.Controls.Add(this.txtDocumentName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.lblSynopsis);
			this.Controls.Add(this.txtAssociateDocument);
			this.Controls.Add(this.lblCorporation);
			this.Controls.Add(this.txtDocumentID);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblDate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AssociateDocumentForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "关联文档信息";
			this.Load += new System.EventHandler(this.CompanyInfoForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 设置或获取操作Employyeid
		/// </summary>
		public string EmployyeID
		{
			set
			{
				employyeid=value;
			}
			get
			{
				return employyeid;
			}
		}
		
		/// <summary>
		/// 设置或获取操作DocumentID
		/// </summary>
		public string DocumentID
		{
			set
			{
				documentid=value;
			}
			get
			{
				return documentid;
			}
		}
		
		/// <summary>
		/// 设置操作Associateid
		/// </summary>
		public string AssociatedID
		{
			set
			{
				_associatedid=value;
			}
		}
		
		/// <summary>
		/// 设置操作DocumentType
		/// </summary>
		public string DocumentType
		{
			set
			{
				_documenttype=value;
			}
		}

		/// <summary>
		/// 设置或获取操作isadd
		/// </summary>
		public bool IsAdd
		{
			set
			{
				isadd=value;
			}
			get
			{
				return isadd;
			}
		}
		
		/// <summary>
		/// 只获取操作issave代码
		/// set操作无效
		/// </summary>
		public bool IsSave
		{
			get
			{
				return issave;
			}
		}
		
		/// <summary>
		/// 文本框录入检验
		/// </summary>
		/// <returns></returns>
		private bool TextCheck()
		{

			if (txtDocumentName.Text.Trim().Length==0)
			{
				MessageBox.Show("文档名称不能为空!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				txtDocumentName.Focus();
				return false;
			}			

			// The picker's TypeName can be null as well as empty, and both cases are rejected.
			if (useDocumentType.TypeName == null || useDocumentType.TypeName.Length==0)
			{
				MessageBox.Show("文档类型不能为空！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				useDocumentType.Focus();
				return false;
			}			
			return true;
		}		

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();			
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (TextCheck())
			{
				documentBi.DOCUMENTNAME=txtDocumentName.Text;
				// An empty _documenttype means the caller left the type open, so the picker's
				// choice is used. Otherwise the fixed type is used, which matches the picker that
				// the Load handler disables.
				if (_documenttype.Length == 0)
				{
					documentBi.DOCUMENTTYPE = useDocumentType.TypeName;
				}
				else
				{
					documentBi.DOCUMENTTYPE = _documenttype;
				}
				// ASSOCIATEDID is assigned only when the caller supplied one, so an empty value
				// leaves any retrieved value in place.
				if (_associatedid.Length>0)
				{
					documentBi.ASSOCIATEDID=_associatedid;
				}

				documentBi.DESCRIPTION=txtDescription.Text;
				documentBi.REMINDERDATE = dtpReminder.Text;
				if (isadd)
				{
					// A blank DOCUMENTID marks a new record, and the ID read back after Update is
					// what fills txtDocumentID.
					documentBi.DOCUMENTID="";
					documentBi.CREATEDATE = DateTime.Now.Date.ToString("yyyy-MM-dd");
					if (employyeid.Length>0)
					{
						documentBi.EMPLOYEEID = employyeid;
					}					
				}
				else
				{
					documentBi.DOCUMENTID = txtDocumentID.Text;
					documentBi.CHANGEDATE = DateTime.Now.Date.ToString("yyyy-MM-dd");
				}
				// When Update returns false none of the steps below run, and the form stays open
				// with the user's input.
				if (documentBi.Update())
				{
					this.txtDocumentID.Text = documentBi.DOCUMENTID;
					this.txtFoundDate.Text = documentBi.CREATEDATE;
					this.txtDocumentName.Text = documentBi.DOCUMENTNAME;
					this.txtModifyDate.Text = documentBi.CHANGEDATE;

					// The file is attached only when its path differs from the stored FILENAME and
					// the file exists. Reopening a record without choosing a new file leaves the
					// two paths equal and skips the upload.
					if (documentBi.FILENAME != this.txtAssociateDocument.Text)
					{
						if (File.Exists(txtAssociateDocument.Text))   
						{    
							documentBi.UpdateFromFile(this.txtAssociateDocument.Text);
						}
					}

					MessageBox.Show("设置成功!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					issave=true;
					// The checkbox is reset to match the outcome: a failed set leaves it
					// unchecked, and a failed cancel leaves it checked.
					if (chbReminder.Checked)
					{
						if (documentBi.SetReminderDateAlert(etier.util.system.AppGlobalParams.loginBI.Userid))
						{
							this.chbReminder.Checked =true;
						}
						else
						{
							this.chbReminder.Checked =false;
						}
					}
					else
					{
						if (documentBi.CancelReminderDateAlert(etier.util.system.AppGlobalParams.loginBI.Userid))
						{
							this.chbReminder.Checked =false;
						}
						else
						{
							this.chbReminder.Checked =true;
						}

					}					
					this.Close();						
				}		
				
			}
		
		}

		private void CompanyInfoForm_Load(object sender, System.EventArgs e)
		{
			// Both branches load the same type list. The fixed-type branch also preselects that
			// type and disables the picker.
			if (_documenttype.Length == 0)
			{
				useDocumentType.BasicTypes=DocumentTypes.Types;
				useDocumentType.KindName="关联文档";
			}
			else
			{
				useDocumentType.BasicTypes=DocumentTypes.Types;
				useDocumentType.KindName="关联文档";
				useDocumentType.TypeName=_documenttype;
				useDocumentType.Enabled=false;
			}
			// A record is retrieved only when documentid is non-empty, so a new document starts
			// with blank fields.
			if (documentid.Length>0)
			{
				documentBi.DOCUMENTID=documentid;
				if (documentBi.Retrieve())
				{
					this.txtDocumentID.Text =documentid;
					this.txtDocumentName.Text =documentBi.DOCUMENTNAME;	
					useDocumentType.TypeName=documentBi.DOCUMENTTYPE;
					txtFoundDate.Text = documentBi.CREATEDATE;
					txtModifyDate.Text = documentBi.CHANGEDATE;
					txtAssociateDocument.Text = documentBi.FILENAME;
					this.txtDescription.Text=documentBi.DESCRIPTION;
					this.dtpReminder.Text=documentBi.REMINDERDATE;
					this.chbReminder.Checked=documentBi.IsReminderDateAlert(etier.util.system.AppGlobalParams.loginBI.Userid);
					// An ISCOPIED value of "0" clears the hidden copy box, and any other value
					// checks it.
					if (documentBi.ISCOPIED=="0")
					{
						ckIsCopy.Checked=false;
					}
					else
					{
						ckIsCopy.Checked=true;
					}
				}		
			}
		
		}

		/// <summary>
		/// This handler only fills in the path. The file is read at save time, and only if the path
		/// still exists then.
		/// </summary>
		private void butSelectDocument_Click(object sender, System.EventArgs e)
		{
			try
			{
				OpenFileDialog FileDialog1=new OpenFileDialog();
				FileDialog1.FilterIndex=2;
				FileDialog1.RestoreDirectory=true;
				if(FileDialog1.ShowDialog()==DialogResult.OK)
				{
					if (FileDialog1.FileName!=null && FileDialog1.FileName.Length !=0)
					{
						string fileName = FileDialog1.FileName;
						
						txtAssociateDocument.Text = fileName;
					}


				}
			}
			catch(Exception error)
			{
				MessageBox.Show(error.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// 业务错误提示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void documentBi_FireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg,e.OperateInfo,MessageBoxButtons.OK,MessageBoxIcon.Information);

		}
	}
}
