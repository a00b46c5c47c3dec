/*
 * A small modal dialog in which the user chooses one existing XML file. The chosen path lands in a
 * read-only text box and is exposed through GETFILEPATH. The confirm button carries
 * DialogResult.OK, so clicking it closes the dialog with OK. The caller then reads GETFILEPATH
 * after ShowDialog returns.
 */
#region
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
#endregion

namespace att.consume
{
    public class ConsumeRecordRetrieveToXmlForm : System.Windows.Forms.Form
    {
        #region 控件与字段
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnRetriveData;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion

        #region 构造函数
        public ConsumeRecordRetrieveToXmlForm()
        {
            // Windows 窗体设计器支持所必需的
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnRetriveData = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(354, 12);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(56, 23);
            this.btnBrowse.TabIndex = 14;
            this.btnBrowse.Text = "浏览...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtFilePath
            // 
            this.txtFilePath.Location = new System.Drawing.Point(74, 12);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            this.txtFilePath.Size = new System.Drawing.Size(280, 21);
            this.txtFilePath.TabIndex = 13;
            this.txtFilePath.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(11, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 23);
            this.label1.TabIndex = 15;
            this.label1.Text = "文件路径:";
            // 
            // btnRetriveData
            // 
            this.btnRetriveData.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnRetriveData.Location = new System.Drawing.Point(283, 55);
            this.btnRetriveData.Name = "btnRetriveData";
            this.btnRetriveData.Size = new System.Drawing.Size(56, 23);
            this.btnRetriveData.TabIndex = 16;
            this.btnRetriveData.Text = "确定";
            this.btnRetriveData.Click += new System.EventHandler(this.btnRetriveData_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(355, 55);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(56, 23);
            this.btnClose.TabIndex = 17;
            this.btnClose.Text = "取消";
            // 
            // ConsumeRecordRetrieveToXmlForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(434, 88);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnRetriveData);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtFilePath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ConsumeRecordRetrieveToXmlForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "从本地采集数据";
            this.ResumeLayout(false);

        }
        #endregion

        #region 属性
        /// <summary>
        /// Returns the text box contents, which are empty if the user never picked a file.
        /// </summary>
        public string GETFILEPATH
        {
            get { return this.txtFilePath.Text; }
        }
        #endregion

        #region 函数与方法
        //获取文件路径
        private string GetFilePath()
        {
            // Returns null both when the dialog is cancelled and when showing it throws; the
            // exception message is shown to the user first.
            try
            {
                OpenFileDialog saveglg = new OpenFileDialog();
                saveglg.Title = "选择需要导入的XML文件";
                saveglg.Filter = "Xml文件(*.xml)|*.xml";
                saveglg.RestoreDirectory = true;
                saveglg.Multiselect = false;
                saveglg.CheckFileExists = true;
                if (saveglg.ShowDialog() == DialogResult.OK)
                    return saveglg.FileName;
                else
                    return null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
        }

        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            string path = GetFilePath();
            // A cancelled browse leaves any earlier path in place.
            if (path != null && path.Length != 0)
                this.txtFilePath.Text = path;
        }

        /// <summary>
        /// DialogResult is already OK from the button's property, so closing here returns OK even
        /// when no path was chosen.
        /// </summary>
        private void btnRetriveData_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion
	}
}
