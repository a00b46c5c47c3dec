/*
 * Imports every file in a chosen folder as a document attached to the employee whose staff number
 * begins the file's name. The select button fills the read-only path box, and the load handler
 * fills the document type list. On import, each file name is matched to an employee through
 * _employeebi, then documentBi inserts a row and loads the file's contents. Optionally the
 * employee's picture id is pointed at the new document and the old picture document is deleted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using etier.business;

namespace HumanResource
{
	/// <summary>
	/// 导入关联文档窗口
	/// </summary>
	public class AssociateImportForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblCorporation;
		private System.Windows.Forms.Label lblSynopsis;
		private System.Windows.Forms.TextBox txtDescription;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button butSelectDocument;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtAssociateDocument;

		/// <summary>
		/// These business objects are held for the form's lifetime, so the import loop reuses the
		/// same instances and overwrites their properties for each file.
		/// </summary>
		private etier.business.bi.TypeBI typeBI = humanresource.business.ABusinessFactory.BusinessFactory.TypeBI;
		private humanresource.business.bi.DocumentBI documentBi = humanresource.business.ABusinessFactory.BusinessFactory.DocumentBI;
		private humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;

		private etier.windows.ui.eTierCategoryControl useDocumentType;
		private CheckBox chkShowAsPicture;
		private CheckBox chbRecover;

		public AssociateImportForm()
		{
			InitializeComponent();
  
			// Only type and document errors are routed to message boxes; the employee object gets
			// no handler here.
			this.typeBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(this.typeBI_FireBusinessError);          
			this.documentBi.FireBusinessError+=new etier.business.BusinessErrorEventHandler(this.documentBi_FireBusinessError);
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
    
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.txtAssociateDocument = new System.Windows.Forms.TextBox();
			this.lblCorporation = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lblSynopsis = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.butSelectDocument = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.useDocumentType = new etier.windows.ui.eTierCategoryControl();
			this.chkShowAsPicture = new System.Windows.Forms.CheckBox();
			this.chbRecover = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// txtAssociateDocument
			// 
			this.txtAssociateDocument.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAssociateDocument.Location = new System.Drawing.Point(80, 16);
			this.txtAssociateDocument.Name = "txtAssociateDocument";
			this.txtAssociateDocument.ReadOnly = true;
			this.txtAssociateDocument.Size = new System.Drawing.Size(304, 21);
			this.txtAssociateDocument.TabIndex = 8;
			this.txtAssociateDocument.Text = "";
			// 
			// lblCorporation
			// 
			this.lblCorporation.AutoSize = true;
			this.lblCorporation.Location = new System.Drawing.Point(8, 16);
			this.lblCorporation.Name = "lblCorporation";
			this.lblCorporation.Size = new System.Drawing.Size(66, 17);
			this.lblCorporation.TabIndex = 2;
			this.lblCorporation.Text = "导入目录：";
			// 
			// txtDescription
			// 
			this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDescription.Location = new System.Drawing.Point(80, 96);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDescription.Size = new System.Drawing.Size(376, 120);
			this.txtDescription.TabIndex = 4;
			this.txtDescription.Text = "";
			// 
			// lblSynopsis
			// 
			this.lblSynopsis.AutoSize = true;
			this.lblSynopsis.Location = new System.Drawing.Point(8, 96);
			this.lblSynopsis.Name = "lblSynopsis";
			this.lblSynopsis.Size = new System.Drawing.Size(66, 17);
			this.lblSynopsis.TabIndex = 12;
			this.lblSynopsis.Text = "文档说明：";
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.SystemColors.Control;
			this.btnOK.Location = new System.Drawing.Point(296, 232);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "导入";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(384, 232);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "关闭";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// butSelectDocument
			// 
			this.butSelectDocument.BackColor = System.Drawing.SystemColors.Control;
			this.butSelectDocument.Location = new System.Drawing.Point(384, 16);
			this.butSelectDocument.Name = "butSelectDocument";
			this.butSelectDocument.TabIndex = 1;
			this.butSelectDocument.Text = "选择...";
			this.butSelectDocument.Click += new System.EventHandler(this.butSelectDocument_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 17);
			this.label2.TabIndex = 21;
			this.label2.Text = "文档类型：";
			// 
			// useDocumentType
			// 
			this.useDocumentType.FormHeight = 0;
			this.useDocumentType.IsReadonly = false;
			this.useDocumentType.IsSort = false;
			this.useDocumentType.KindName = null;
			this.useDocumentType.Location = new System.Drawing.Point(80, 56);
			this.useDocumentType.Name = "useDocumentType";
			this.useDocumentType.NotIsOnly = false;
			this.useDocumentType.Size = new System.Drawing.Size(168, 21);
			this.useDocumentType.TabIndex = 24;
			this.useDocumentType.TypeName = "";
			// 
			// chkShowAsPicture
			// 
			this.chkShowAsPicture.Location = new System.Drawing.Point(264, 56);
			this.chkShowAsPicture.Name = "chkShowAsPicture";
			this.chkShowAsPicture.Size = new System.Drawing.Size(88, 24);
			this.chkShowAsPicture.TabIndex = 25;
			this.chkShowAsPicture.Text = "显示为照片";
			this.chkShowAsPicture.CheckedChanged += new System.EventHandler(this.chkShowAsPicture_CheckedChanged);
			// 
			// chbRecover
			// 
			this.chbRecover.Location = new System.Drawing.Point(352, 56);
			this.chbRecover.Name = "chbRecover";
			this.chbRecover.TabIndex = 26;
			this.chbRecover.Text = "覆盖原照片";
			this.chbRecover.Visible = false;
			// 
			// AssociateImportForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(474, 271);
			this.Controls.Add(this.chbRecover);
			this.Controls.Add(this.chkShowAsPicture);
			this.Controls.Add(this.useDocumentType);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.lblSynopsis);
			this.Controls.Add(this.txtAssociateDocument);
			this.Controls.Add(this.lblCorporation);
			this.Controls.Add(this.butSelectDocument);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AssociateImportForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "导入关联文档";
			this.Load += new System.EventHandler(this.CompanyInfoForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
		   

		/// <summary>
		/// 填充检查文本框是否合法，不合法将中断
		/// </summary>
		/// <returns>若检查合法则返回=True,否则=False</returns>
		private bool TextCheck()
		{
			// Only emptiness is checked; a folder that no longer exists makes Directory.GetFiles
			// throw, which lands in the catch of btnOK_Click.
			if(this.txtAssociateDocument.Text.Trim().Length == 0)
			{
				MessageBox.Show("导入目录不能为空!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.txtAssociateDocument.Focus();
				return false;
			}
			return true;
		}
        
		/// <summary>
		/// 响应"确定"按钮的单击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(TextCheck())
			{
				try
				{
					//如果目录存在则查找是否有子文档
					string[] files = Directory.GetFiles(this.txtAssociateDocument.Text);
					// GetFiles returns only the folder's top-level files, so subfolders are not
					// searched; an empty folder takes the else branch.
					if(files != null && files.Length>0)
					{
						for(int i=0;i<files.Length;i++)
						{
							// Keeps only the file's own name, so "D:\scan\A1023.jpg" (or
							// "/scan/A1023.jpg") gives "A1023.jpg".
							string filename = Path.GetFileName(files[i]);
							// The staff number is everything before the first dot, so
							// "A1023.front.jpg" gives "A1023". A name with no dot is skipped.
							if (filename.IndexOf(".") < 0)
								continue;
							string eNo = filename.Substring(0, filename.IndexOf("."));
							// The prefix is the lookup key for the retrieve below, and a prefix
							// matching no employee simply skips the file.
							_employeebi.EMPLOYEENO = eNo;
							//如果根据工号查询员工信息存在，则继续往下执行
							if(_employeebi.RetrieveByEmployeeNo())
							{
								this.documentBi.DOCUMENTNAME = filename;
								this.documentBi.DOCUMENTTYPE = useDocumentType.TypeName;
								this.documentBi.DESCRIPTION = txtDescription.Text;
								// Stored as zero-padded year-month-day text with the time dropped.
								this.documentBi.CREATEDATE = DateTime.Now.Date.ToString("yyyy-MM-dd");
								// Taken from the employee just retrieved, linking the document to
								// that record.
								this.documentBi.EMPLOYEEID = _employeebi.EMPLOYEEID;
                                //调用文档插入方法插入到数据库表中,并将文档的二进制内容更新到数据库;
								if(this.documentBi.Insert() && documentBi.UpdateFromFile(files[i]))
								{
									//若“显示为照片”的选取框被选中，
									if (chkShowAsPicture.Checked) 
									{
										//将该员工的图片id字段设置成该文档的id,（并将原图片文档覆盖）；
										string oldVideoId = _employeebi.PICTUREID;
										// The new document's id is read only after Insert and
										// UpdateFromFile have both returned true, and the old id
										// was saved first so it can still be deleted.
										_employeebi.PICTUREID = this.documentBi.IDValue;
										if (_employeebi.Update())
										{
											// The old document is deleted only when overwrite is
											// ticked, the employee update succeeded and there was
											// a previous id.
											if ((chbRecover.Checked) && (oldVideoId != null) && (oldVideoId.Length>0)) 
											{
												   humanresource.business.bi.DocumentBI documentBII = humanresource.business.ABusinessFactory.BusinessFactory.DocumentBI;
												   documentBII.IDValue = oldVideoId;
												   documentBII.Delete();
											}
										}
 
									}

								}
							}
						}

						// Reached after the loop however many files matched; setting DialogResult
						// closes the form when it is shown modally.
						MessageBox.Show("导入成功！");
						this.DialogResult = DialogResult.OK;
					}
					else
					{
						MessageBox.Show("选中的导入目录为空！", "导入失败");
					}
				}
				catch(System.Exception ex)
				{
					// Any exception stops the remaining files and shows only its message.
					MessageBox.Show(ex.Message);
				}
			}
		}

		/// <summary>
		/// 响应"关闭"按钮的单击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 窗口的Load事件
		/// </summary> 
		private void CompanyInfoForm_Load(object sender, System.EventArgs e)
		{       
			// The list is filled at load time, so the TypeName read during import comes from these
			// types.
			this.useDocumentType.BasicTypes = Util.DocumentTypes.Types;
			this.useDocumentType.KindName = "关联文档";
		}

		/// <summary>
		/// 选择文档
		/// </summary>
		private void butSelectDocument_Click(object sender, System.EventArgs e)
		{
			try 
			{
				FolderBrowserDialog fb=new FolderBrowserDialog();
				fb.ShowNewFolderButton=false;
				if(fb.ShowDialog()==DialogResult.OK)
				{
					this.txtAssociateDocument.Text=fb.SelectedPath;
				}

			} 
			catch(Exception err) 
			{          
				MessageBox.Show(err.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		#region 业务层出错事件处理
		private void typeBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
        
		private void documentBi_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		#endregion

		private void chkShowAsPicture_CheckedChanged(object sender, EventArgs e)
		{
			// While hidden, the overwrite box's state is never read, because the import checks it
			// only when the picture box is ticked.
			chbRecover.Visible = chkShowAsPicture.Checked;
		}
	}
}
