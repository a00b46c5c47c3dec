/*
 * Event handlers for the employee edit form. They fill and edit the child records (rewards, family
 * members and part-time jobs) and fill the position, salary-level and base-salary fields from
 * business objects. They manage the photo in pictureBox1 together with picPath, and open the
 * report, ID-copy, scanner, camera, dormitory and ID-card-reader dialogs. Many actions that are
 * tied to a record check first that employeeId is non-empty, meaning the employee has been saved,
 * and otherwise return or prompt. Child dialogs open modally. When a dialog reports a change
 * through IsUpdate, IsUpdated or DialogResult.OK, the matching grid is queried again by
 * employeeid.
 */
#region

using System;
using System.IO;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Management;

using Microsoft.Win32;

using etier.util;
using etier.util.tools;
using etier.business;
using etier.business.bi;
using etier.windows.ui;
using humanresource.business;
using humanresource.business.bi;

using HumanResource.common;
using HumanResource.report;
using HumanResource.employee;


using Janus.Windows.GridEX;

#endregion

namespace HumanResource
{
    public partial class EmployeeInfoModifyForm : Form
    {
        /// <summary>
        /// 奖罚信息
        /// </summary>
        private void GetRewark()
        {
            // Rebinds the reward grid to every reward row whose employeeid equals the current
            // employeeId. It runs after a successful edit or delete, so the grid shows what is now
            // stored.
            this.etdgreward.DataSource = rewardBI.QueryByCondition("employeeid='" + employeeId + "'");
        }

        /// <summary>
        /// 奖罚信息编辑
        /// </summary>
        /// <param name="isAdd">true:添加;false:编辑</param>
        private void RewarkDetails(bool isAdd)
        {
            // Shared by the edit button and the grid double-click. isAdd true opens the dialog
            // with an empty RewardID for a new record. false passes the key taken from column 0 of
            // the selected row. Any exception from the dialog or the reload is shown in a message
            // box and goes no further.
            try
            {
                // With no employeeId there is no saved employee to attach a reward to, so the
                // method returns without a message.
                if (employeeId == null || employeeId.Length == 0)
                {
                    return;
                }
                RewardForm f_rf = new RewardForm();
                if (isAdd)
                {
                    f_rf.EmployeeID = this.employeeId;
                    f_rf.RewardID = "";
                }
                else
                {
                    // CurrentRowIndex is -1 when the grid has no current row, for example when it
                    // is empty, and indexing column 0 would then fail.
                    if (this.etdgreward.CurrentRowIndex < 0)
                    {
                        MessageBox.Show("请选中一行", "奖罚信息编辑", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    f_rf.EmployeeID = this.employeeId;
                    // Column 0 of the reward grid is read as the reward key, so that column must
                    // stay first in the grid.
                    f_rf.RewardID = this.etdgreward[this.etdgreward.CurrentRowIndex, 0].ToString();
                }

                this.SetControlsVisible(false);
                f_rf.ShowDialog();
                this.SetControlsVisible(true);
                // The grid reloads only when the dialog reports a saved change, so closing without
                // saving runs no query.
                if (f_rf.IsUpdate)
                {
                    GetRewark();
                }
            }
            catch (Exception le_ex)
            {
                MessageBox.Show(le_ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 奖罚-编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butrewardModify_Click(object sender, System.EventArgs e)
        {
            RewarkDetails(false);
        }

        /// <summary>
        /// 奖罚-删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butrewardDelete_Click(object sender, System.EventArgs e)
        {
            // The condition short-circuits. No confirmation box appears when no row is current,
            // and the delete runs only when the user answers Yes.
            if (this.etdgreward.CurrentRowIndex > -1 && MessageBox.Show("是否删除选中记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                // The key from column 0 of the current row is set on the shared rewardBI before
                // Delete. The grid is refreshed only if Delete returns true.
                this.rewardBI.REWARDID = this.etdgreward[this.etdgreward.CurrentRowIndex, 0].ToString();
                if (this.rewardBI.Delete())
                {
                    this.GetRewark();
                }
            }
        }

        /// <summary>
        /// 奖罚-编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void etdgreward_DoubleClick(object sender, System.EventArgs e)
        {
            RewarkDetails(false);
        }

        /// <summary>
        /// 更新薪水
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbPosition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs whenever the position combo's selection changes. A null or empty value leaves
            // the salary-level list, the level text and the base salary exactly as they were.
            if (this.cmbPosition.SelectedValue != null && this.cmbPosition.SelectedValue.ToString().Length != 0)
            {
                // 取得职级信息
                this.cmbSalaryLevel.DisplayMember = "salarylevelname";
                // DisplayMember and ValueMember are set before DataSource, so the salary-level
                // combo's SelectedValue is the salary column. cmbSalaryLevel_SelectedIndexChanged
                // then copies that value into txtPositionpay.
                this.cmbSalaryLevel.ValueMember = "salary";
                this.cmbSalaryLevel.DataSource = _salarylevelbi.QueryByDeptPositionID(this.cmbPosition.SelectedValue.ToString());
                // The department-position record is loaded by id because its DESCRIPTION holds the
                // position level name. That name is shown and then used to look up a base salary.
                this._deptpositionbi.IDValue = this.cmbPosition.SelectedValue.ToString();

                if (this._deptpositionbi.Retrieve())
                {
                    this.txtPositionLevel.Text = this._deptpositionbi.DESCRIPTION;
                    if (this._deptpositionbi.DESCRIPTION != null && this._deptpositionbi.DESCRIPTION.Length > 0)
                    {
                        // Single quotes are doubled so a level name containing an apostrophe still
                        // forms a valid filter literal: a'b becomes 'a''b'. Only the first
                        // matching row is used.
                        DataView dv = this._positionlevelbi.QueryByCondition("positionlevelname='" + this._deptpositionbi.DESCRIPTION.Replace("'", "''") + "'");

                        if (dv.Count > 0)
                        {
                            string s_base = dv[0]["basesalary"].ToString();
                            // Only a non-empty value other than the exact text "0" overwrites
                            // txtBaseSalary. A basesalary of 3000 sets the box to 3000, while 0 or
                            // an empty value keeps what the user typed.
                            if (s_base.Length > 0 && s_base != "0")
                            {
                                this.txtBaseSalary.Text = s_base;
                            }
                        }
                    }
                }
            }
        }

        private void marryBI_FireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            // Handler for a business object's FireBusinessError event. It shows the error message,
            // with the operation description as the caption.
            MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void butSelect_Click(object sender, EventArgs e)
        {
            SelectPicture();
        }

        /// <summary>
        /// 清除照片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butClear_Click(object sender, EventArgs e)
        {
            try
            {
                // The old image is disposed before it is cleared, which releases its resources and
                // the file lock that Image.FromFile holds. Clearing picPath as well marks the
                // photo as removed, not just hidden.
                if (this.pictureBox1.Image != null)
                {
                    this.pictureBox1.Image.Dispose();
                    this.pictureBox1.Image = null;
                }
                this.picPath = string.Empty;
            }
            catch (Exception le_ex)
            {
                MessageBox.Show(le_ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 简历预览与打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            ReportPrint();
        }

        /// <summary>
        /// 简历预览与打印
        /// </summary>
        private void ReportPrint()
        {
            try
            {
                // 查询员工主信息
                string ls_where = string.Empty;

                // The where clause is built once and reused for the employee, education and
                // work-experience queries, so all three filter on the same employeeid. An unsaved
                // employee produces no report.
                if (employeeId != null && employeeId.Length > 0)
                {
                    ls_where = "employeeid='" + employeeId + "'";
                }
                else
                {
                    return;
                }

                DataView dv = employeeBI.GetSelectPrintEmployee(ls_where, true);

                // 查询学历信息
                DataView dvedu = this.educationBI.QueryByCondition(ls_where);
                // When there is no education row, one blank row is added to the view. The report
                // form therefore always gets at least one education row. The work-experience view
                // gets no such row and may be empty.
                if (dvedu.Count == 0)
                {
                    dvedu.AddNew();
                }

                // 查询工作经验信息
                DataView dvwork = this.workExperienceBI.QueryByCondition(ls_where);

                // The three views are handed to the report form through properties and the form
                // opens modally. Nothing is written back from it.
                RptForm f_rf = new RptForm();
                f_rf.DV = dv;
                f_rf.GetSubDataView = dvedu;
                f_rf.GetWorkDataView = dvwork;

                f_rf.ShowDialog();
            }
            catch (Exception le_ex)
            {
                MessageBox.Show(le_ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 合同变更时,同步更新员工号和合同编号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDeptEmpNO_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // While _isdiss is true this handler does nothing, so text changes made in that
                // state never reach UpdateEmpNO.
                if (this._isdiss)
                    return;
                // Clearing the box to empty does not call UpdateEmpNO, so any values derived
                // earlier stay as they were.
                if (this.txtDeptEmpNO.Text.Length > 0)
                {
                    this.UpdateEmpNO();
                }
            }
            catch (Exception le_ex)
            {
                MessageBox.Show(le_ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 按键事件控制,合同编号是否只能输入数字
        /// </summary>
        private void txtDeptEmpNO_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // When deptdigit is positive, every key except a character char.IsNumber accepts,
                // or Backspace, is blocked by setting Handled. With deptdigit 3, typing A is
                // blocked and 5 goes through. With deptdigit 0 any key goes through.
                if (this.deptdigit > 0 && !char.IsNumber(e.KeyChar) && e.KeyChar.ToString() != ((Char)Keys.Back).ToString())
                {
                    e.Handled = true;
                }
            }
            catch (Exception le_ex)
            {
                MessageBox.Show(le_ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 取得职级薪水
        /// </summary>
        private void cmbSalaryLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is the salary of the chosen level, because
            // cmbPosition_SelectedIndexChanged binds ValueMember to salary. With no selection,
            // txtPositionpay becomes 0.
            if (this.cmbSalaryLevel.SelectedValue != null && this.cmbSalaryLevel.SelectedValue.ToString().Length != 0)
            {
                this.txtPositionpay.Text = this.cmbSalaryLevel.SelectedValue.ToString();
            }
            else
            {
                this.txtPositionpay.Text = "0";
            }
        }

        /// <summary>
        /// 打开身份证复印件
        /// </summary>
        private void btnIDCopyOpen_Click(object sender, System.EventArgs e)
        {
            // Without a saved employee there is no stored ID copy to look up, so the user is told
            // and the method returns.
            if (employeeId == null || employeeId.Length == 0)
            {
                MessageBox.Show("没有与员工关联的身份证复印件！", "打开身份证复印件失败");
                return;
            }

            // GetIDCopy returns a file path, and Process.Start opens it with the shell's
            // associated program. A null or empty path does nothing, with no message.
            string s_filepath = this.employeeBI.GetIDCopy(employeeId);
            if (s_filepath != null && s_filepath.Length != 0)
            {
                Process.Start(s_filepath);
            }
        }

        /// <summary>
        /// 设置身份证复印件
        /// </summary>
        private void btnIDCopySelect_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (employeeId == null || employeeId.Length == 0)
                {
                    MessageBox.Show("请先保存员工信息！", "提示");
                    return;
                }

                OpenFileDialog dlg = new OpenFileDialog();
                dlg.FilterIndex = 2;
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes. Other handlers here use relative file names such as tempzp.bmp and
                // camera.jpg, which resolve against that directory.
                dlg.RestoreDirectory = true;

                if (dlg.ShowDialog() == DialogResult.OK && dlg.FileName != null && dlg.FileName.Length != 0)
                {
                    // The chosen path and the current text of the name box are passed to
                    // UpdateIDCopy. The success message appears only when it returns true.
                    if (this.employeeBI.UpdateIDCopy(employeeId, this.txtEmployeeName.Text, dlg.FileName))
                    {
                        MessageBox.Show("身份证复印件设置成功！", "提示");
                    }
                }
            }
            catch (Exception lo_Exp1)
            {
                MessageBox.Show(lo_Exp1.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void chbHasSalary_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// 员工职位配置
        /// </summary>
        private void btnSelectPosition_Click(object sender, System.EventArgs e)
        {
            // A department must be selected because a position not already in the combo is
            // inserted under treeDept.SelectedID.
            if (this.treeDept.SelectedID == null || this.treeDept.SelectedID.Length == 0)
            {
                MessageBox.Show("请选择部门！", "提示");
                return;
            }
            PositionConfigForm positionConfigForm = new PositionConfigForm();
            positionConfigForm.IsSelect = true;

            if (positionConfigForm.ShowDialog() == DialogResult.OK)
            {
                // Unchecking chbAllPosition does not rebind the combo, because its handler acts
                // only when the box becomes checked. The lookup below therefore searches whatever
                // rows the combo currently holds.
                this.chbAllPosition.Checked = false;
                string positionName = positionConfigForm.PositionName;
                string positionId = positionConfigForm.PositionID;
                string positionLevelId = positionConfigForm.PositionLevelID;
                string positionLevel = positionConfigForm.PositionLevel;

                if (positionConfigForm.PositionName != null && positionConfigForm.PositionName.Length > 0)
                {
                    DataView dv = (DataView)this.cmbPosition.DataSource;
                    if (dv != null)
                    {
                        // Searches the rows bound to cmbPosition for the chosen name. A match only
                        // selects that row by deptpositionid; no match creates a new department
                        // position together with its salary levels.
                        DataRow[] drs = dv.Table.Select("positionname='" + positionName + "'");
                        if (drs.Length > 0)
                        {
                            this.cmbPosition.SelectedValue = drs[0]["deptpositionid"];
                        }
                        else
                        {
                            // The new record takes the current department, the chosen name and the
                            // level name as DESCRIPTION. cmbPosition_SelectedIndexChanged later
                            // reads DESCRIPTION to find the base salary.
                            this._deptpositionbi.DEPTID = this.treeDept.SelectedID;
                            this._deptpositionbi.POSITIONNAME = positionName;
                            this._deptpositionbi.DESCRIPTION = positionLevel;

                            this.txtPositionLevel.Text = positionLevel;
                            if (this._deptpositionbi.Insert())
                            {
                                // The filter 1=2 matches no rows, so the result is an empty view
                                // with the salary-level schema. New rows are appended to it and
                                // saved together through UpdateRows.
                                dv = this._salarylevelbi.QueryByCondition("1=2");
                                if (dv != null)
                                {
                                    // The position level record supplies the bottom and top salary
                                    // levels that bound which reference salary rows are copied.
                                    this._positionlevelbi.IDValue = positionLevelId;

                                    if (this._positionlevelbi.Retrieve())
                                    {
                                        string bottomsalarylevel = this._positionlevelbi.BOTTOMSALARYLEVEL;
                                        string topsalarylevel = this._positionlevelbi.TOPSALARYLEVEL;
                                        if (bottomsalarylevel.Length > 0 && topsalarylevel.Length > 0)
                                        {
                                            // With bottom 3 and top 5 the filter is salarylevel>=3
                                            // and salarylevel<=5, so reference levels 3, 4 and 5
                                            // are copied. If either bound is empty, no levels are
                                            // generated.
                                            string ls_where = "salarylevel>=" + bottomsalarylevel + " and salarylevel<=" + topsalarylevel;

                                            DataView dv1 = this._salarylevelrefbi.QueryByCondition(ls_where);
                                            if (dv1 != null && dv1.Count > 0)
                                            {
                                                //生成默认职位对应的薪水职级级别,职位默认为此
                                                for (int i = 0; i < dv1.Count; i++)
                                                {
                                                    // Each copied row gets a salarylevelname from its
                                                    // loop position (1 to n), not from the reference
                                                    // level, so levels 3, 4 and 5 become 1, 2 and 3.
                                                    // salarylevelid is left DBNull, and salary and
                                                    // description are copied as text.
                                                    DataRowView dr = dv.AddNew();
                                                    dr["salarylevelid"] = System.DBNull.Value;
                                                    // DEPTPOSITIONID is read after Insert returned true,
                                                    // and it links every generated level to the new
                                                    // position.
                                                    dr["deptpositionid"] = this._deptpositionbi.DEPTPOSITIONID;
                                                    dr["salarylevelname"] = (i + 1).ToString();
                                                    dr["salary"] = dv1[i]["salary"].ToString();
                                                    dr["description"] = dv1[i]["description"].ToString();

                                                    dr.EndEdit();
                                                }
                                                this._salarylevelbi.UpdateRows(dv);
                                            }
                                        }
                                    }
                                }

                                // The combo is rebound to the department's positions, which now
                                // include the inserted one. The new record is then selected by
                                // IDValue, so the position handler loads its salary levels.
                                this.cmbPosition.DataSource = this._deptpositionbi.QueryByDeptID(this.treeDept.SelectedID);
                                this.cmbPosition.SelectedValue = this._deptpositionbi.IDValue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 出生日期类型切换
        /// </summary>
        private void chkDateType_CheckedChanged(object sender, EventArgs e)
        {
            // The birthday comes from the ID card number, not from the date picker. Toggling
            // therefore changes nothing unless txtIdCardNo parses and yields a birthday.
            IDCardParserBI cardparser = humanresource.business.ABusinessFactory.BusinessFactory.IDCardParserBI;
            cardparser.IDCardNo = this.txtIdCardNo.Text;
            if (cardparser.Parse() && cardparser.Birthday != null)
            {
                // Checked converts the parsed birthday with CNDate.GetLunarDate and parses the
                // result back into a DateTime. If that fails, the user is asked to enter the date
                // by hand and the picker keeps its old value. Unchecked sets the birthday as
                // parsed.
                if (this.chkDateType.Checked)
                {
                    try
                    {
                        this.dtBirthday.Value = Convert.ToDateTime(CNDate.GetLunarDate(cardparser.Birthday));
                    }
                    catch
                    {
                        MessageBox.Show("日期转换成阴历日期失败，请手动填入！", "提示");
                    }
                }
                else
                {
                    this.dtBirthday.Value = Convert.ToDateTime(cardparser.Birthday);
                }
            }
        }

        /// <summary>
        /// 本地配置
        /// </summary>
        private void btnConfigLocal_Click(object sender, System.EventArgs e)
        {
            LocalConfigForm localConfigForm = new LocalConfigForm();
            // Only OK copies province, city and county into the address boxes. Cancel leaves them
            // unchanged.
            if (localConfigForm.ShowDialog() == DialogResult.OK)
            {
                this.txtProvince.Text = localConfigForm.Province;
                this.txtCity.Text = localConfigForm.City;
                this.txtCounty.Text = localConfigForm.County;
            }
        }

        private void txtEmployeNo_Enter(object sender, System.EventArgs e)
        {
            // Entering the employee number box moves focus to txtDeptEmpNO on the position tab, so
            // the number is edited there and goes through its TextChanged and KeyPress handlers.
            this.tabControl1.SelectedTab = this.tabPagePositionInfo;
            this.txtDeptEmpNO.Focus();
        }

        private void btnAddFamily_Click(object sender, System.EventArgs e)
        {
            FamilyMemberModifyForm familyForm = new FamilyMemberModifyForm();
            familyForm.EmployeeID = this.employeeId;
            // The family dialog gets this employeeId. On an update the tab's selection handler is
            // called directly with tpFamily as the sender and null EventArgs, so that handler must
            // not rely on e.
            familyForm.ShowDialog();
            if (familyForm.IsUpdated)
            {
                tabControl1_SelectedIndexChanged(this.tpFamily, null);
            }
        }

        private void btnEditFamily_Click(object sender, System.EventArgs e)
        {
            if (this.dgFamily.CurrentRowIndex > -1)
            {
                // Column 0 of dgFamily holds the family member key, which is passed as IDValue so
                // the dialog edits that existing row.
                string s_id = this.dgFamily[this.dgFamily.CurrentRowIndex, 0].ToString();

                FamilyMemberModifyForm familyForm = new FamilyMemberModifyForm();
                familyForm.IDValue = s_id;
                familyForm.ShowDialog();
                if (familyForm.IsUpdated)
                {
                    tabControl1_SelectedIndexChanged(this.tpFamily, null);
                }
            }
        }

        private void btnDeleteFamily_Click(object sender, System.EventArgs e)
        {
            // Deletion needs a current row and a Yes answer. The key comes from column 0 and goes
            // to the shared _familymemberbi, and the list refreshes only after Delete returns
            // true.
            if (this.dgFamily.CurrentRowIndex > -1 && MessageBox.Show("是否删除选中记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                string s_id = this.dgFamily[this.dgFamily.CurrentRowIndex, 0].ToString();
                this._familymemberbi.IDValue = s_id;

                if (this._familymemberbi.Delete())
                {
                    MessageBox.Show("记录删除成功！", "删除", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    tabControl1_SelectedIndexChanged(this.tpFamily, null);
                }
            }
        }

        /// <summary>
        /// 婚姻状况发生变化
        /// </summary>
        private void typMarriage_TypeNameChanged(object sender, EventArgs e)
        {
            // Every change of the marriage type picker is mirrored into txtMarriage.
            this.txtMarriage.Text = this.typMarriage.TypeName;
        }

        /// <summary>
        /// 名字失去焦点
        /// </summary>
        private void txtEmployeeName_Leave(object sender, EventArgs e)
        {
            // The duplicate-name checks run only for an unsaved employee. Editing an existing
            // employee skips them.
            if (this.employeeId == null || this.employeeId.Length == 0)
            {
                //检查黑名单,检查姓名重复
                if (this.txtEmployeeName.Text.Length > 0)
                {
                    // One history query by exact name is filtered twice: first the blacklist rows,
                    // then rows that are neither blacklisted nor reinstated. With the
                    // current-employee check, up to three modal lists can open in that order. They
                    // only warn and never block the name.
                    DataView dv = _employeehistoryBI.QueryByCondition("employeename='" + this.txtEmployeeName.Text.Replace("'", "''") + "'");
                    dv.RowFilter = "employeetype='黑名单'";
                    if (dv.Count > 0)
                    {
                        QueryResultForm qrf = new QueryResultForm();
                        qrf.Text = "提示：公司离职档案黑名单中有同姓名人员，请确认";
                        qrf.DataSource = dv;
                        qrf.ShowDialog();

                    }

                    // Setting RowFilter replaces the earlier blacklist filter instead of combining
                    // with it, so both filters apply to the same full query result.
                    dv.RowFilter = "employeetype<>'已复职' and employeetype<>'黑名单'";
                    if (dv.Count > 0)
                    {
                        QueryResultForm qrf = new QueryResultForm();
                        qrf.Text = "提示：公司离职档案当中有重复姓名人员";
                        qrf.DataSource = dv;
                        qrf.ShowDialog();
                    }

                    // dv is reassigned to current employee records with the same escaped name, and
                    // the history view is no longer used.
                    dv = employeeBI.QuerySimpleByCondition("employeename='" + this.txtEmployeeName.Text.Replace("'", "''") + "'");
                    if (dv.Count > 0)
                    {
                        QueryResultForm qrf = new QueryResultForm();
                        qrf.Text = "提示：公司员工档案当中有重复姓名人员";
                        qrf.DataSource = dv;
                        qrf.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// 报表输出，输出员工的名称和借用的东西
        /// </summary>
        private void btnReport_Click(object sender, System.EventArgs e)
        {
            if (employeeId != null && employeeId.Length != 0)
            {
                DataView dv = this.borrowDetailBI.QueryByCondition("employeeid = '" + employeeId + "'");

                // Rewrites needreturn in place for each row. A value of 是 becomes 要归还, and
                // anything else, including empty, becomes 不要归还.
                for (int i = 0; i < dv.Count; i++)
                {
                    if (dv[i]["needreturn"].ToString() == "是")
                    {
                        dv[i]["needreturn"] = "要归还";
                    }
                    else
                    {
                        dv[i]["needreturn"] = "不要归还";
                    }
                }

                // Renaming columns changes the underlying DataTable itself. The view handed to the
                // report then has columns named state and resno instead of needreturn and
                // resourcename.
                dv.Table.Columns["needreturn"].ColumnName = "state";
                dv.Table.Columns["resourcename"].ColumnName = "resno";

                report.ReportForm rf = new report.ReportForm();

                rf.DV = dv;
                rf.ReportPath = "\\crResBorrow.rpt";
                rf.ShowDialog();
            }
            else
            {
                MessageBox.Show("请先保存员工信息！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 相机拍摄通过摄像头拍摄照片,存放在员工资料页面
        /// </summary>
        private void btnCamera_Click(object sender, EventArgs e)
        {
            // The current photo is disposed before the camera form opens. If no photo comes back,
            // the picture box stays empty while picPath keeps its previous value.
            CameraForm frm = new CameraForm();
            if (pictureBox1.Image != null)
            {
                pictureBox1.Image.Dispose();
                pictureBox1.Image = null;
            }

            frm.ShowDialog();

            // A non-null PhotoPath is loaded. An unreadable file shows an error and clears
            // picPath. The camera form is disposed after either outcome.
            if (frm.PhotoPath != null)
            {
                try
                {
                    pictureBox1.Image = Image.FromFile(frm.PhotoPath);
                    this.picPath = frm.PhotoPath;
                    ResetPictureSize();
                }
                catch
                {
                    MessageBox.Show("无效的照片文件", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.picPath = "";
                }
            }

            frm.Dispose();
        }

        /// <summary>
        /// 申请宿舍
        /// </summary>
        private void btnApplyDormitory_Click(object sender, EventArgs e)
        {
            eTierQueryResultForm f_result = new eTierQueryResultForm();
            // Lists lodging rows with an empty or null deptid. SelectRow is used as a row index
            // into this same dv, so the bed id comes from the row the user picked.
            DataView dv = this._lodgingbi.QueryByCondition("deptid='' or deptid is null");
            f_result.DataSource = dv;

            if (f_result.ShowDialog() == DialogResult.OK)
            {
                string bedid = dv[f_result.SelectRow]["bedid"].ToString();

                SimpleSelectDateForm f_sel = new SimpleSelectDateForm();
                // The move-in is requested only after both the bed list and the date dialog return
                // OK, using the picked bed, this employeeId and the selected date.
                if (f_sel.ShowDialog() == DialogResult.OK)
                {
                    this._lodgingbi.ApplyMoveIn(bedid, employeeId, f_sel.SelectedDate);
                }
            }
        }

        /// <summary>
        /// 从扫描分类软件中取得扫描的身份证复印件
        /// </summary>
        private void btnScan_Click(object sender, EventArgs e)
        {
            if (employeeId == null || employeeId.Length == 0)
            {
                MessageBox.Show("请先保存员工信息！", "提示");
                return;
            }

            etier.windows.scanner.MainFrame f_frame = new etier.windows.scanner.MainFrame();
            // The scanner form starts with temp.jpg in the startup folder. Its FileName is read
            // again after OK, so whatever path it then holds is the one stored as the ID copy.
            f_frame.FileName = Application.StartupPath + "\\temp.jpg";

            if ((DialogResult)f_frame.ShowDialog() == DialogResult.OK)
            {
                if (f_frame.FileName != null
                    && this.employeeBI.UpdateIDCopy(employeeId, this.txtEmployeeName.Text, f_frame.FileName))
                {
                    MessageBox.Show("身份证复印件设置成功！", "提示");
                }
            }
        }

        /// <summary>
        /// 查找工资历史
        /// </summary>
        private void btnSalaryHistory_Click(object sender, EventArgs e)
        {
            if (employeeId != null && employeeId.Length > 0)
            {
                // The parallel arrays pair the salarydate column with its display caption. A null
                // or empty result shows a message instead of an empty list.
                DataView dv = this._salarybi.GetSalaryHistoryStatistics("employeeid='" + employeeId + "'", new string[] { "salarydate" }, new string[] { "工资月份" });

                if (dv == null || dv.Count == 0)
                {
                    MessageBox.Show("没有相关的工资历史记录！");
                    return;
                }
                QueryResultForm f_result = new QueryResultForm();
                f_result.DataSource = dv;
                f_result.ShowDialog();
            }
        }

        private void btnIDCardReader_Click(object sender, EventArgs e)
        {
            // The reader form gets the selected department. On OK, text from its controls fills
            // name, ID number, address, birthday, sex and ethnicity.
            IDCardForm f_id = new IDCardForm();
            f_id.DeptID = this.treeDept.SelectedID;
            if (f_id.ShowDialog() == DialogResult.OK)
            {
                // The old photo is disposed only when it came from a file (picPath non-empty),
                // which releases that file before a new photo is loaded.
                if (picPath != null && picPath.Length > 0 && this.pictureBox1.Image != null)
                {
                    pictureBox1.Image.Dispose();
                    pictureBox1.Image = null;
                }
                this.txtEmployeeName.Text = f_id.txtName.Text;
                this.txtIdCardNo.Text = f_id.txtIDNo.Text;
                this.txtAddress.Text = f_id.txtAddress.Text;

                // DateTime.Parse uses the current culture to read the birthday text from the
                // reader form.
                this.dtBirthday.Value = DateTime.Parse(f_id.txtBirthday.Text);
                this.cmbSex.Text = f_id.txtSex.Text;
                this.usePeople.TypeName = f_id.txtPeople.Text;

                // _dvcustomercolumn must hold exactly one row, and each ID-card value is written
                // only if its column exists. Validity and issue dates need a dot after the first
                // character, and their dots become dashes, so yyyy.MM.dd becomes yyyy-MM-dd.
                if (this._dvcustomercolumn != null && this._dvcustomercolumn.Count == 1)
                {
                    if (this._dvcustomercolumn.Table.Columns.IndexOf("身份证有效期限") >= 0
                        && f_id.txtTo.Text.IndexOf(".") > 0)
                    {
                        this._dvcustomercolumn[0]["身份证有效期限"] = f_id.txtTo.Text.Replace(".", "-");
                    }
                    if (this._dvcustomercolumn.Table.Columns.IndexOf("身份证签发日期") >= 0
                        && f_id.txtFrom.Text.IndexOf(".") > 0)
                    {
                        this._dvcustomercolumn[0]["身份证签发日期"] = f_id.txtFrom.Text.Replace(".", "-");
                    }

                    if (this._dvcustomercolumn.Table.Columns.IndexOf("身份证签发机关") >= 0)
                    {
                        this._dvcustomercolumn[0]["身份证签发机关"] = f_id.txtIssuedOrg.Text;
                    }

                    if (this._dvcustomercolumn.Table.Columns.IndexOf("身份证最新住址") >= 0)
                    {
                        this._dvcustomercolumn[0]["身份证最新住址"] = f_id.txtLatestAddress.Text;
                    }

                    // EndEdit commits the pending edits on the custom-column row.
                    this._dvcustomercolumn[0].EndEdit();
                }

                GetNativePlace();

                try
                {
                    // The reader's photo file zp.bmp is copied to tempzp.bmp and loaded from the
                    // copy. Image.FromFile locks the file it loads, so this keeps zp.bmp itself
                    // free of the lock.
                    File.Copy("zp.bmp", "tempzp.bmp", true);

                    pictureBox1.Image = Image.FromFile("tempzp.bmp");
                    this.picPath = "tempzp.bmp";
                }
                catch
                {
                    MessageBox.Show("无效的照片文件", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.picPath = "";
                }
            }
            else
            {
                // On cancel, the reader form's own photo is disposed so its image resources are
                // released.
                if (f_id.pbZhaopian.Image != null)
                {
                    f_id.pbZhaopian.Image.Dispose();
                }
            }
        }

        private void EmployeeInfoModifyForm_Closing(object sender, CancelEventArgs e)
        {
            // The photo is disposed on closing, which releases its image resources and any file it
            // was loaded from.
            if (pictureBox1.Image != null)
            {
                pictureBox1.Image.Dispose();
                pictureBox1.Image = null;
            }

        }

        /// <summary>
        /// 是否长期
        /// </summary>
        private void chbStay_CheckedChanged(object sender, EventArgs e)
        {
            // Checking chbStay also checks dtptemplength. Unchecking it changes nothing.
            if (this.chbStay.Checked)
            {
                this.dtptemplength.Checked = true;
            }
        }

        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only for an unsaved employee whose status becomes 试用, and only if the custom columns
            // include 转正日期, the user is asked for that date. It is stored in the first custom row
            // only on OK.
            if (this.cmbStatus.Text == "试用")
            {
                if (this.employeeId == null || this.employeeId.Length == 0)
                {
                    if (this._dvcustomercolumn != null && this._dvcustomercolumn.Count > 0)
                    {
                        if (this._dvcustomercolumn.Table.Columns.IndexOf("转正日期") >= 0)
                        {
                            SimpleSelectDateForm f_sel = new SimpleSelectDateForm();
                            f_sel.Text = "请输入转正日期";
                            if (f_sel.ShowDialog() == DialogResult.OK)
                            {
                                this._dvcustomercolumn[0]["转正日期"] = f_sel.SelectedDate;
                            }
                        }
                    }
                }
            }
        }

        private void btnConfigStatus_Click(object sender, EventArgs e)
        {
            SetStatusForm f_frm = new SetStatusForm();
            if (f_frm.ShowDialog() == DialogResult.OK)
            {
                // After the status setup dialog returns OK, the status combo is repopulated and
                // its text reset to the STATUS currently held by employeeBI.
                this.InitStatusCombo();

                this.cmbStatus.Text = this.employeeBI.STATUS;
            }
        }

        /// <summary>
        /// 全部职位职级对应薪水数据
        /// </summary>
        private void chbAllPosition_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.chbAllPosition.Checked)
            {
                // Replaces the combo's rows with all types of kind 职务类型. typename and attr3 are
                // renamed in the returned table to positionname and deptpositionid, the column
                // names the position lookup above reads. Unchecking does not restore the
                // department's list.
                DataView dv = this._typebi.QueryByKindName("职务类型");

                dv.Table.Columns["typename"].ColumnName = "positionname";
                dv.Table.Columns["attr3"].ColumnName = "deptpositionid";

                this.cmbPosition.DataSource = dv;
            }
        }

        /// <summary>
        /// 旋转照片
        /// </summary>
        private void btnRotateImg_Click(object sender, EventArgs e)
        {
            if (this.pictureBox1.Image != null)
            {
                // The rotated copy is made before the original is disposed. It is saved as
                // camera.jpg in the working directory and picPath points there, so picPath names
                // the rotated photo.
                Image img = RotateImg(pictureBox1.Image, 90);
                this.pictureBox1.Image.Dispose();
                this.pictureBox1.Image = null;
                picPath = "camera.jpg";
                img.Save(picPath);
                this.pictureBox1.Image = img;

                ResetPictureSize();
            }
        }

        private void btnAddparttimejob_Click(object sender, System.EventArgs e)
        {
            // Part-time jobs can be added only for a saved employee. On OK the grid is requeried,
            // and RetrieveStructure rebuilds its columns from the new source.
            if (this.employeeId != null && this.employeeId.Length > 0)
            {
                ParttimejobModifyForm ptjForm = new ParttimejobModifyForm();
                ptjForm.EmployeeID = this.employeeId;
                if (ptjForm.ShowDialog() == DialogResult.OK)
                {
                    this.dgParttimejob.DataSource = this._parttimejobbi.QueryByCondition("employeeid='" + this.employeeId + "'");
                    this.dgParttimejob.RetrieveStructure();
                }
            }
        }

        private void btnDeleteparttimejob_Click(object sender, System.EventArgs e)
        {
            // Row >= 0 and RowType.Record make sure the current grid row is a data record and not
            // another kind of grid row, so GetValue reads a real parttimejobid.
            if (this.dgParttimejob.Row >= 0 &&
                this.dgParttimejob.GetRow().RowType == RowType.Record &&
                MessageBox.Show("是否删除选中记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                // The key is read by column name, not by position. The grid is requeried only if
                // Delete returns true.
                this._parttimejobbi.IDValue = this.dgParttimejob.GetValue("parttimejobid").ToString();
                if (this._parttimejobbi.Delete())
                {
                    this.dgParttimejob.DataSource = this._parttimejobbi.QueryByCondition("employeeid='" + this.employeeId + "'");
                    this.dgParttimejob.RetrieveStructure();
                }
            }
        }

        private void btnEditParttimejob_Click(object sender, System.EventArgs e)
        {
            if (this.dgParttimejob.Row >= 0 && this.dgParttimejob.GetRow().RowType == RowType.Record)
            {
                ParttimejobModifyForm ptjForm = new ParttimejobModifyForm();
                // The dialog receives the selected part-time job's key. On OK the grid is
                // requeried and its structure rebuilt, as after an add.
                ptjForm.IDValue = this.dgParttimejob.GetValue("parttimejobid").ToString();

                if (ptjForm.ShowDialog() == DialogResult.OK)
                {
                    this.dgParttimejob.DataSource = this._parttimejobbi.QueryByCondition("employeeid='" + this.employeeId + "'");
                    this.dgParttimejob.RetrieveStructure();
                }
            }
        }
    }
}
