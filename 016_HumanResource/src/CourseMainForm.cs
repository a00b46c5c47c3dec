/*
 * Lists training courses and lets the user query, add, edit, delete and print them. The condition
 * tree on the left supplies a query string, which the course business object turns into a DataView
 * bound to the grid. Toolbar buttons are dispatched by their Tag string, and each one except exit
 * first passes a role privilege check keyed by that same string. Add and edit open
 * CourseDetailForm modally and re-run the current query only when that form reports a change.
 * Delete removes the course and then its attached file record, both taken from the grid's current
 * row.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Janus.Windows.GridEX;
using etier.business;
using etier.privilege;
using etier.util.system;
using static humanresource.business.ABusinessFactory;
using humanresource.business.bi;
namespace HumanResource
{
    public partial class CourseMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// One course business object serves both querying and deleting; Delete acts on whatever
        /// IDValue was last assigned.
        /// </summary>
        private humanresource.business.bi.CourseBI _coursebi = humanresource.business.ABusinessFactory.BusinessFactory.CreateCourseBI();
        /// <summary>
        /// Removes the file record attached to a course once the course itself has been deleted.
        /// </summary>
        private etier.business.bi.FileBI _fileBI=etier.business.ABusinessFactory.BusinessFactory.CreateFileBI();

        public CourseMainForm()
        {
            
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        private void DormitoryQueryMainUI_Load(object sender, System.EventArgs e)
        {
            // Binds the condition tree under the course query name; the grid stays empty until a
            // query is run.
            this.treeQuery.QueryName ="培训课程查询";
            this.treeQuery.BindData();
        }


        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            ResetDataSource();
        }


        /// <summary>
        /// 处理error事件
        /// </summary>
        private void BI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 根据条件重新在界面中显示数据
        /// </summary>
        private void ResetDataSource()
        {
            // The tree's current conditions become the query string passed to the business object.
            string condition = this.treeQuery.QueryString;

            DataView dv=this._coursebi.QueryByCondition(condition);

            // The same view goes to the tree as reference columns and to the grid, and
            // RetrieveStructure rebuilds the grid's columns to match it.
            this.treeQuery.ReferenceColumns = dv;

            this.dgMain.DataSource=dv;
            this.dgMain.RetrieveStructure();
         

        }
        public void SetControlsVisible(bool bVisible)
        {
            // Only the query button is toggled; the toolbar stays as it is.
            this.btnQuery.Visible=bVisible;
        }

        private void EditRecord(bool isnew)
        {
            try
            {
                CourseDetailForm officeDocumentDetailForm = new CourseDetailForm();

                if (!isnew)
                {
                    // A negative Row means no current row, so an edit needs a selected record
                    // first.
                    if (dgMain.Row < 0)
                    {
                        MessageBox.Show("请选中一行！", "编辑", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // The detail form loads the record named by the row's courseid value.
                    officeDocumentDetailForm.IDValue = dgMain.GetValue("courseid").ToString();
                    officeDocumentDetailForm.ShowDialog();
                }
                else
                {
                    officeDocumentDetailForm.ShowDialog();
                }

                // If the dialog closed without a change, the grid is left as it is and no query is
                // re-run.
                if (officeDocumentDetailForm.IsUpdated)
                {
                    ResetDataSource();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void DeleteRecord()
        {
            try
            {
                if (dgMain.Row < 0)
                {
                    MessageBox.Show("请选中一行", "删除", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                DialogResult dr = MessageBox.Show("确定要删除记录吗", "删除记录", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    // The course id comes from the first grid column of the current row.
                    string id = dgMain.GetValue(0).ToString();
                    this._coursebi.IDValue = id;

                    if (this._coursebi.Delete())
                    {
                        // Read from the same row, documentid names the file record that is removed
                        // after the course.
                        id = this.dgMain.GetValue("documentid").ToString();
                        this._fileBI.IDValue= id;

                        this._fileBI.Delete();
                        MessageBox.Show("删除成功！", "删除", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // Re-runs the current conditions so the deleted row disappears from the
                        // grid.
                        ResetDataSource();
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        //权限检查
        private bool CanAccessFunction(string function)
        {
            // The check uses the logged-in role and the fixed process name, with the toolbar tag
            // as the function; on refusal it shows a message and returns false.
            if (!PrivilegeHelper.CanRoleAccessProcess(AppGlobalParams.loginBI.RoleID, "培训课程管理", function))
            {
                MessageBox.Show("你无权访问此功能，请联系管理员！");
                return false;
            }
            return true;
        }

        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            try
            {
                // Exit is handled before the privilege check, so closing never needs a permission.
                if (e.Button.Tag.ToString() == "exit")
                {
                    this.Close();
                    return;
                }

                if (!CanAccessFunction(e.Button.Tag.ToString()))
                {
                    return;
                }
                switch (e.Button.Tag.ToString())
                {
                    case "新增":
                        this.EditRecord(true);
                        break;
                    case "编辑":
                        this.EditRecord(false);
                        break;
                    case "删除":
                        this.DeleteRecord();
                        break;
                    case "打印":
                        this.PrintDG();
                        break;
                } 
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        private void PrintDG()
        {
            try
            {
                // Printing needs a bound data source, which exists only after a query has run.
                if (this.dgMain != null && this.dgMain.DataSource != null)
                {
                    this.dgMain.Print();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgMain_DoubleClick(object sender, System.EventArgs e)
        {
            // A double-click bypasses the toolbar, so it repeats the edit privilege check here.
            if (!CanAccessFunction("编辑"))
            {
                return;
            }
            EditRecord(false);
        }

        


    }
}
