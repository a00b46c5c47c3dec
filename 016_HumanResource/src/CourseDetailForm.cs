/*
 * Edits one course record in a dialog. On load, the course business object reads the record picked
 * by IDValue and fills the name, type and description boxes, the linked-document box, and a grid
 * of teachers linked through the teacher-course table. OK checks the name, stores a newly chosen
 * file through the file object, and updates the course; IsUpdated then tells the caller the save
 * worked. The teacher buttons insert or delete teacher-course rows and reload the grid, and Open
 * fetches the stored document and launches it. All handlers share the four business-object fields.
 */
using etier.business;
using etier.business.bi;
using etier.windows;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// CourseDetailForm 的摘要说明。
	/// </summary>
	public class CourseDetailForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblCorporation;
		private System.Windows.Forms.Button butSelectDocument;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtAssociateFile;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtdescription;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label1;
		private etier.windows.ui.eTierCategoryControl typcoursetype;
		private System.Windows.Forms.TextBox txtcoursename;
		private etier.windows.ui.janus.JanusDataGrid dgMain;
		private System.Windows.Forms.Button btnDeleteTeacher;
		private System.Windows.Forms.Button btnSelectTeacher;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds the course's linked document. InitValue sets its FILEID from DOCUMENTID, and
		/// SaveValue reuses that FILEID, inserting a new file record only when none is set.
		/// </summary>
		private etier.business.bi.FileBI _fileBI=etier.business.ABusinessFactory.BusinessFactory.CreateFileBI();
		private humanresource.business.bi.Teacher_CourseBI _teachercoursebi=humanresource.business.ABusinessFactory.BusinessFactory.CreateTeacherCourseBI();
		private humanresource.business.bi.CourseBI _coursebi=humanresource.business.ABusinessFactory.BusinessFactory.CreateCourseBI();
		private humanresource.business.bi.TeacherBI _teacherbi=humanresource.business.ABusinessFactory.BusinessFactory.CreateTeacherBI();
		/// <summary>
		/// Set only after OK saves successfully; callers read it through IsUpdated once the dialog
		/// closes.
		/// </summary>
		private bool _isupdated=false;
		private System.Windows.Forms.Button btnOpen;
		public CourseDetailForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// Only the course business object's error event is wired to the message-box handler.
			_coursebi.FireBusinessError+=new etier.business.BusinessErrorEventHandler(BI_FireBusinessError);
		}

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
			this.txtAssociateFile = new System.Windows.Forms.TextBox();
			this.lblCorporation = new System.Windows.Forms.Label();
			this.txtdescription = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.butSelectDocument = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.typcoursetype = new etier.windows.ui.eTierCategoryControl();
			this.label3 = new System.Windows.Forms.Label();
			this.txtcoursename = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.dgMain = new etier.windows.ui.janus.JanusDataGrid();
			this.btnDeleteTeacher = new System.Windows.Forms.Button();
			this.btnSelectTeacher = new System.Windows.Forms.Button();
			this.btnOpen = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).BeginInit();
			this.SuspendLayout();
			// 
			// txtAssociateFile
			// 
			this.txtAssociateFile.Location = new System.Drawing.Point(104, 416);
			this.txtAssociateFile.Name = "txtAssociateFile";
			this.txtAssociateFile.ReadOnly = true;
			this.txtAssociateFile.Size = new System.Drawing.Size(288, 21);
			this.txtAssociateFile.TabIndex = 8;
			this.txtAssociateFile.Text = "";
			// 
			// lblCorporation
			// 
			this.lblCorporation.AutoSize = true;
			this.lblCorporation.Location = new System.Drawing.Point(24, 416);
			this.lblCorporation.Name = "lblCorporation";
			this.lblCorporation.Size = new System.Drawing.Size(66, 17);
			this.lblCorporation.TabIndex = 2;
			this.lblCorporation.Text = "关联文档：";
			// 
			// txtdescription
			// 
			this.txtdescription.Location = new System.Drawing.Point(104, 88);
			this.txtdescription.Multiline = true;
			this.txtdescription.Name = "txtdescription";
			this.txtdescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtdescription.Size = new System.Drawing.Size(360, 96);
			this.txtdescription.TabIndex = 4;
			this.txtdescription.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.SystemColors.Control;
			this.btnOK.Location = new System.Drawing.Point(304, 456);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(392, 456);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// butSelectDocument
			// 
			this.butSelectDocument.BackColor = System.Drawing.SystemColors.Control;
			this.butSelectDocument.Location = new System.Drawing.Point(392, 416);
			this.butSelectDocument.Name = "butSelectDocument";
			this.butSelectDocument.Size = new System.Drawing.Size(40, 23);
			this.butSelectDocument.TabIndex = 1;
			this.butSelectDocument.Text = "选择";
			this.butSelectDocument.Click += new System.EventHandler(this.butSelectDocument_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(24, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 17);
			this.label2.TabIndex = 21;
			this.label2.Text = "课程类型：";
			// 
			// typcoursetype
			// 
			this.typcoursetype.FormHeight = 0;
			this.typcoursetype.IsReadonly = true;
			this.typcoursetype.IsSort = false;
			this.typcoursetype.KindName = null;
			this.typcoursetype.Location = new System.Drawing.Point(104, 56);
			this.typcoursetype.Name = "typcoursetype";
			this.typcoursetype.NotIsOnly = false;
			this.typcoursetype.Size = new System.Drawing.Size(152, 21);
			this.typcoursetype.TabIndex = 24;
			this.typcoursetype.TypeName = "";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(24, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 17);
			this.label3.TabIndex = 28;
			this.label3.Text = "课程名称：";
			// 
			// txtcoursename
			// 
			this.txtcoursename.Location = new System.Drawing.Point(104, 24);
			this.txtcoursename.Name = "txtcoursename";
			this.txtcoursename.Size = new System.Drawing.Size(360, 21);
			this.txtcoursename.TabIndex = 29;
			this.txtcoursename.Text = "";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(24, 88);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(42, 17);
			this.label8.TabIndex = 40;
			this.label8.Text = "备注：";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 200);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 17);
			this.label1.TabIndex = 41;
			this.label1.Text = "培训导师：";
			// 
			// dgMain
			// 
			this.dgMain.AcceptsEscape = false;
			this.dgMain.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.dgMain.AlternatingColors = true;
			this.dgMain.AlternatingRowFormatStyle.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BackColor = System.Drawing.Color.GhostWhite;
			this.dgMain.BorderStyle = Janus.Windows.GridEX.BorderStyle.Flat;
			this.dgMain.CardColumnHeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.False;
			this.dgMain.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.dgMain.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.dgMain.FilterText = "";
			this.dgMain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.dgMain.GridLineColor = System.Drawing.Color.MidnightBlue;
			this.dgMain.GroupByBoxFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.dgMain.GroupByBoxInfoText = "拖拽列到这里进行分组";
			this.dgMain.GroupByBoxVisible = false;
			this.dgMain.GroupRowFormatStyle.BackColor = System.Drawing.Color.White;
			this.dgMain.HeaderFormatStyle.BackColor = System.Drawing.Color.AliceBlue;
			this.dgMain.HeaderFormatStyle.Font = new System.Drawing.Font("Tahoma", 8F);
			this.dgMain.HeaderFormatStyle.ForeColor = System.Drawing.Color.Black;
			this.dgMain.IsShowOrder = false;
			this.dgMain.Location = new System.Drawing.Point(104, 200);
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
			this.dgMain.Size = new System.Drawing.Size(368, 168);
			this.dgMain.TabIndex = 42;
			this.dgMain.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			// 
			// btnDeleteTeacher
			// 
			this.btnDeleteTeacher.Location = new System.Drawing.Point(304, 376);
			this.btnDeleteTeacher.Name = "btnDeleteTeacher";
			this.btnDeleteTeacher.TabIndex = 43;
			this.btnDeleteTeacher.Text = "删除导师";
			this.btnDeleteTeacher.Click += new System.EventHandler(this.btnDeleteTeacher_Click);
			// 
			// btnSelectTeacher
			// 
			this.btnSelectTeacher.Location = new System.Drawing.Point(392, 376);
			this.btnSelectTeacher.Name = "btnSelectTeacher";
			this.btnSelectTeacher.TabIndex = 44;
			this.btnSelectTeacher.Text = "选择导师";
			this.btnSelectTeacher.Click += new System.EventHandler(this.btnSelectTeacher_Click);
			// 
			// btnOpen
			// 
			this.btnOpen.BackColor = System.Drawing.SystemColors.Control;
			this.btnOpen.Location = new System.Drawing.Point(432, 416);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(40, 23);
			this.btnOpen.TabIndex = 45;
			this.btnOpen.Text = "打开";
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// CourseDetailForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(490, 503);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.btnSelectTeacher);
			this.Controls.Add(this.btnDeleteTeacher);
			this.Controls.Add(this.dgMain);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.txtcoursename);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtdescription);
			this.Controls.Add(this.txtAssociateFile);
			this.Controls.Add(this.lblCorporation);
			this.Controls.Add(this.typcoursetype);
			this.Controls.Add(this.butSelectDocument);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CourseDetailForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "课程详细信息";
			this.Load += new System.EventHandler(this.CompanyInfoForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// The ID lives on the course business object itself, so assigning it before the form loads
		/// picks the record InitValue reads. With an empty ID, InitValue reads nothing and the form
		/// starts blank.
		/// </summary>
		public string IDValue
		{
			get
			{
				return _coursebi.IDValue;
			}
			set
			{
				//设置BI类的IDValue
				_coursebi.IDValue=value;
			}
		}
		public bool IsUpdated
		{
			get
			{
				return _isupdated;
			}
		}
		/// <summary>
		/// TextCheck
		/// 判断文本框中的值是否为空，如果为空返回false；否则返回True
		/// </summary>
		/// <returns></returns>
		private bool TextCheck()
		{
			//课程名称textbox的内容不能为空
			if (txtcoursename.Text.Trim().Length==0)
			{
				MessageBox.Show("课程名称不能为空!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				txtcoursename.Focus();
				return false;
			}
			return true;
		}

		/// <summary>
		/// The file step runs before Update so that DOCUMENTID already holds the stored file's id
		/// when the course is written. Returns whatever Update reports.
		/// </summary>
		private bool SaveValue()
		{
			_coursebi.COURSENAME=txtcoursename.Text;
			_coursebi.COURSETYPE=typcoursetype.TypeName;
			_coursebi.DESCRIPTION=txtdescription.Text;
			// A file is stored only when the box is non-empty and differs from the current
			// PHYSICALNAME; an empty box leaves DOCUMENTID as it was.
			if (txtAssociateFile.Text.Length>0 && txtAssociateFile.Text!=_fileBI.PHYSICALNAME)
			{
				_fileBI.FILENAME=_coursebi.COURSENAME+"关联文件";
				if (_fileBI.FILEID==null||_fileBI.FILEID.Length==0)
				{
					// Inserting first gives the file record a FILEID before its contents are
					// written from the chosen path.
					_fileBI.Insert();
				}
				_fileBI.UpdateFromFile(txtAssociateFile.Text);
				_coursebi.DOCUMENTID=_fileBI.FILEID;
			}
			if (_coursebi.Update())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The grid is refreshed only when Retrieve succeeds, and the document box is filled only
		/// when the file record can also be retrieved.
		/// </summary>
		private void InitValue(string idvalue)
		{
            if (idvalue!=null && idvalue.Length>0)
            {
                //设置BI类的IDValue
                _coursebi.IDValue = idvalue;

                //调用BI类的Retrieve方法读取信息
                if (_coursebi.Retrieve())
                {
                    //以下为界面控件的赋值
                    typcoursetype.TypeName = _coursebi.COURSETYPE;
                    txtdescription.Text = _coursebi.DESCRIPTION;
                    txtcoursename.Text = _coursebi.COURSENAME;
                    // Keeping this FILEID means a later SaveValue updates the same file record
                    // instead of inserting another.
                    _fileBI.FILEID = _coursebi.DOCUMENTID;
                    if (_fileBI.Retrieve())
                    {
                        // The box shows the physical name, which SaveValue later compares against
                        // PHYSICALNAME.
                        txtAssociateFile.Text = _fileBI.PHYSICALNAME;
                    }
                    ResetDataSource();
                }
            }
		}

        /// <summary>
        /// Doubles single quotes so a value placed inside a quoted SQL literal stays inside it, for
        /// example a'b becomes a''b. A null value passes through unchanged.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Lists the teachers whose id appears in t_teacher_course for this course.
        /// RetrieveStructure rebuilds the grid's columns from the new view.
        /// </summary>
        private void ResetDataSource()
        {
            DataView dv = _teacherbi.QueryByCondition("teacherid in(select teacherid from t_teacher_course where courseid='" + SqlQuote(IDValue) + "')");
            dgMain.DataSource = dv;
            dgMain.RetrieveStructure();
        }

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// SaveValue runs only when the name is non-empty, and the form closes only when Update
			// reports success.
			if (TextCheck()&&SaveValue())
			{
				MessageBox.Show("保存成功!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				_isupdated=true;
                Close();
			}
		}

		private void CompanyInfoForm_Load(object sender, System.EventArgs e)
		{
			// The category kind is assigned before InitValue sets TypeName from the record.
			typcoursetype.KindName="课程类型";
			InitValue(IDValue);
		}

		private void butSelectDocument_Click(object sender, System.EventArgs e)
		{
			try
			{
				OpenFileDialog ofd=new OpenFileDialog();
				ofd.FilterIndex = 2 ;
				ofd.RestoreDirectory=true;
				if(ofd.ShowDialog()==System.Windows.Forms.DialogResult.OK && ofd.FileName!=null && ofd.FileName.Length>0)
				{
					string filename=ofd.FileName;
					// Only the path is kept here; the file itself is read when SaveValue runs.
					txtAssociateFile.Text=filename;
				}
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		private void BI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show(e.ErrMsg,e.OperateInfo,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
		}

        private void btnDeleteTeacher_Click(object sender, System.EventArgs e)
        {
            // A negative Row means there is no current row, so there is nothing to delete.
            if (dgMain.Row < 0)
            {
                return;
            }
            DialogResult dr = MessageBox.Show("确定要删除关联的导师吗", "删除记录", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                string strCondition = "";
                // Appends "teacherid='x' or " for each selected record row and skips group and
                // other row types. Selecting A and B gives "teacherid='A' or teacherid='B' or ".
                for (int i = 0; i < dgMain.SelectedItems.Count; i++)
                {
                    if (dgMain.SelectedItems[i].RowType == Janus.Windows.GridEX.RowType.Record)
                    {
                        strCondition = strCondition + "teacherid='" + SqlQuote(Convert.ToString(dgMain.SelectedItems[i].GetRow().Cells["teacherid"].Value)) + "' or ";
                    }
                }
                if (strCondition.Length != 0)
                {
                    // Drops the trailing " or " (four characters) and limits the delete to this
                    // course, giving courseid='C' and (teacherid='A' or teacherid='B').
                    strCondition = "courseid='" + SqlQuote(IDValue) + "' and (" + strCondition.Remove(strCondition.Length - 4, 4) + ")";
                    if (_teachercoursebi.DeleteByCondition(strCondition))
                    {
                        ResetDataSource();
                    }
                }
            }
        }

        private void btnSelectTeacher_Click(object sender, System.EventArgs e)
        {
            // A new course has no ID yet, so a save is tried first to give the teacher links a
            // course to point to. If the ID is still empty afterwards, the method stops.
            if(IDValue==null || IDValue.Length==0)
            {
                SaveValue();
            }
            if (IDValue == null || IDValue.Length == 0)
            {
                return;
            }
            HumanResource.common.SelectWithPrivilegeDialog dlg = new HumanResource.common.SelectWithPrivilegeDialog();
            dlg.BusinessInterface = _teacherbi;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                DataView oldDV=(DataView)dgMain.DataSource;
                foreach (string str in dlg.SelectIDs)
                {
                    // Teachers already in the grid's table are skipped so the same link is not
                    // inserted twice. A null data source means no teachers are linked yet.
                    if (oldDV == null || oldDV.Table.Select("teacherid='" + SqlQuote(str) + "'").Length <= 0)
                    {
                        // The same teacher-course object is reused for every insert, with both
                        // keys overwritten on each pass.
                        _teachercoursebi.COURSEID = IDValue;
                        _teachercoursebi.TEACHERID = str;
                        _teachercoursebi.Insert();
                    }
                }
                ResetDataSource();
            }
        }

        private void btnOpen_Click(object sender, System.EventArgs e)
        {
            // Needs a saved course with a document id. _coursebi.DOCUMENTID changes only through
            // Retrieve in InitValue or through SaveValue.
            if (IDValue != null && IDValue.Length > 0 && _coursebi.DOCUMENTID!=null && _coursebi.DOCUMENTID.Length>0)
            {
                _fileBI.FILEID = _coursebi.DOCUMENTID;
                // A null or empty path means there is nothing to launch. Process.Start opens the
                // path with the program the shell associates with it, and any failure is shown in
                // a message box.
                string filepath = _fileBI.OpenFile();
                if (filepath != null && filepath.Length > 0)
                {
                    try
                    {
                        Process.Start(filepath);
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(err.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

	}
}
