/*
 * Manages the employee detail form's department and position choice, its ID-card lookup, the photo
 * picker and the child-record tabs, all working on the shared employeeId and employeeBI. Choosing
 * a department rebinds the position list to that department and adds the employee's stored
 * position to it when it is missing. Entering an ID card number first looks for duplicate records
 * and can switch the whole form to an existing employee through InitValues, then fills place, sex
 * and birthday from the parsed number. Each child tab loads its grid when it is selected, and
 * every add, edit and delete handler calls tabControl1_SelectedIndexChanged again after a change
 * to reload the selected tab.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using humanresource.business;
using humanresource.business.bi;
using HumanResource.common;
using System.Data;
using System.Management;
using System.IO;
using etier.util.tools;
using System.Drawing.Printing;
using etier.util.system;
using etier.windows;
using humanresource.business.util;
using HumanResource.report;


namespace HumanResource
{
	public partial class EmployeeInfoModifyForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Runs when a department node is chosen. It points _deptpositionbi at that department, and
        /// refreshes the employee-number prefix only when adding, not when _isedit is set. It then
        /// rebinds cmbPosition to the department's positions so the employee's stored position
        /// stays selectable.
        /// </summary>
        private void treeDept_AfterSelect(object sender, TreeViewEventArgs e)
		{
            try
            {
                //先获取选中部门
                string deptid = treeDept.SelectedID;
                //显示部门名称
                lblDeptName.Text = treeDept.SelectedText;
                //清除，批量绑定
                chbAllPosition.Checked = false;
                _deptpositionbi.DEPTID = deptid;
                if (!_isedit)
                {
                    //获取部门编号前缀
                    GetDeptEmpPrefix(deptid);
                }
                //部门职位
                cmbPosition.DisplayMember = "positionname";
                // DisplayMember and ValueMember are set before any DataSource is assigned below,
                // so the combo shows position names and its SelectedValue is a deptpositionid.
                cmbPosition.ValueMember = "deptpositionid";
                // Only when the employee already has a non-empty position name must it match a row
                // here. A null or empty name goes to the else branch, which binds the list and
                // sets Text from that name.
                DataView aa = _deptpositionbi.QueryByDeptID(deptid);
                //如果当前员工已经配置了职位
                if (aa != null
                    && employeeBI.POSITIONNAME != null
                    && employeeBI.POSITIONNAME.Length > 0)
                {
                    // Single quotes are doubled so that a name such as O'Neil becomes
                    // positionname='O''Neil', a valid DataTable filter literal. Table.Select
                    // searches the view's underlying table, not the view's filter.
                    DataRow[] rows = aa.Table.Select("positionname='" + employeeBI.POSITIONNAME.Replace("'", "''") + "'");
                    if (rows.Length > 0)
                    {
                        cmbPosition.DataSource = aa;
                        // Selecting by deptpositionid rather than by text picks the exact matched
                        // row. When several rows share the name, the first one wins.
                        cmbPosition.SelectedValue = rows[0]["deptpositionid"];
                    }
                    else
                    {
                        // The employee's position is missing from this department, so it is
                        // inserted as a new department position and the list is queried again so
                        // the name can be shown. If Insert fails, cmbPosition keeps whatever data
                        // source it had before.
                        _deptpositionbi.DEPTID = treeDept.SelectedID;
                        _deptpositionbi.POSITIONNAME = employeeBI.POSITIONNAME;
                        if (_deptpositionbi.Insert())
                        {
                            cmbPosition.DataSource = _deptpositionbi.QueryByDeptID(treeDept.SelectedID);
                            cmbPosition.Text = employeeBI.POSITIONNAME;
                        }
                    }
                }
                else
                {
                    cmbPosition.DataSource = aa;
                    cmbPosition.Text = employeeBI.POSITIONNAME;
                }

                // cmbSalaryLevel holds decimal values, so the stored pay string is parsed first. A
                // non-numeric value throws here, and the catch below reports it before the two pay
                // text boxes are filled.
                if (employeeBI.POSITIONPAY != null && employeeBI.POSITIONPAY.Length > 0)
                    cmbSalaryLevel.SelectedValue = decimal.Parse(employeeBI.POSITIONPAY);
                txtPositionpay.Text = employeeBI.POSITIONPAY;
                txtBaseSalary.Text = employeeBI.BASESALARY;
            }
            catch (Exception ex)
            {
                // Errors are shown in an information box instead of being thrown on, so the form
                // stays open with whatever controls were already updated.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
		}

        /// <summary>
        /// Checks the entered ID card number against existing records, then parses it to fill
        /// province, city, county, sex, address and birthday. The outcome is kept in IdValid and
        /// IdErrMsg rather than returned.
        /// </summary>
        private void GetNativePlace()
        {
            try
            {
                if (txtIdCardNo.Text.Length > 0)
                {
                    // A false result from ChcekIdentityCardOnly means the number is already in
                    // use, and only then are the matching records fetched.
                    if (!employeeBI.ChcekIdentityCardOnly(txtIdCardNo.Text))
                    {
                        // empConditon is the login user's department filter clause. The query
                        // keeps rows with the same card number, other than this employee, that are
                        // either blacklisted or inside departments the user may see.
                        string empConditon = _privilegebi.GetDeptConditionByUserID(AppGlobalParams.loginBI.Userid);
                        DataView ff = employeeBI.QueryAllByCondition("idcardno='" + txtIdCardNo.Text.Trim().Replace("'", "''")
                            + "' and employeeid!='" + employeeId
                            + "' and (employeetype='黑名单' or " + empConditon + ")");
                        // Blacklisted matches take priority. The view is filtered to them first,
                        // and only if there are none is the filter cleared so that all matches are
                        // shown.
                        if (ff.Count > 0)
                        {
                            ff.RowFilter = "employeetype='黑名单'";
                            if (ff.Count > 0)
                            {
                                QueryResultForm qresult = new QueryResultForm();
                                qresult.Text = "提示：公司离职档案黑名单中有相同身份证人员";
                                qresult.DataSource = ff;
                                if (qresult.ShowDialog() == DialogResult.OK)
                                {
                                    // Confirming a row in the result dialog switches the form to
                                    // that existing employee. employeeId is replaced, InitValues
                                    // reloads every field and CurrentRowView is cleared.
                                    employeeId = qresult.SelectRow["employeeid"].ToString();
                                    InitValues();
                                    CurrentRowView = null;
                                }
                                else
                                {
                                    txtIdCardNo.Focus();
                                }
                            }
                            else
                            {
                                ff.RowFilter = null;
                                QueryResultForm qresult = new QueryResultForm();
                                qresult.Text = "提示：公司员工档案中有相同身份证人员";
                                qresult.DataSource = ff;
                                if (qresult.ShowDialog() == DialogResult.OK)
                                {
                                    employeeId = qresult.SelectRow["employeeid"].ToString();
                                    InitValues();
                                    CurrentRowView = null;
                                }
                            }
                            // After matches have been shown, ID parsing is skipped whatever the
                            // dialog result, so the fields keep the loaded or typed values.
                            return;
                        }
                        else
                        {
                            // A duplicate that is neither blacklisted nor in the user's
                            // departments returns no rows, so the user is only asked whether to
                            // continue. Any answer other than Yes refocuses the field and stops
                            // before parsing.
                            if (MessageBox.Show("企业人事档案库中有重复身份证的员工存在，是否继续？", "提示", MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                            {
                                txtIdCardNo.Focus();
                                return;
                            }
                        }
                    }
                }
                // Parsing is reached when the number is empty, unique, or accepted as a duplicate.
                etier.business.bi.IDCardParserBI pp = ABusinessFactory.BusinessFactory.IDCardParserBI;
                pp.IDCardNo = txtIdCardNo.Text;
                if (pp.Parse())
                {
                    IdValid = true;
                    // Each parsed part that is null leaves its control unchanged, so earlier
                    // values survive a partial parse.
                    if (pp.ProvinceName != null)
                        txtProvince.Text = pp.ProvinceName;
                    if (pp.CityName != null)
                        txtCity.Text = pp.CityName;
                    if (pp.CountyName != null)
                        txtCounty.Text = pp.CountyName;
                    if (pp.Sex != null)
                        cmbSex.Text = pp.Sex;
                    // The address is built from the parsed place only when the box is empty, so a
                    // typed address is never overwritten.
                    if (string.Compare(txtAddress.Text, "") == 0)
                    {
                        txtAddress.Text = txtProvince.Text + txtCity.Text + txtCounty.Text;
                    }
                    try
                    {
                        if (pp.Birthday != null)
                        {
                            // When chkDateType is checked, the parsed birthday is passed through
                            // CNDate.GetLunarDate before it is shown; otherwise it is converted
                            // directly.
                            if (chkDateType.Checked)
                            {
                                dtBirthday.Value = Convert.ToDateTime(etier.util.tools.CNDate.GetLunarDate(pp.Birthday));
                            }
                            else
                            {
                                dtBirthday.Value = Convert.ToDateTime(pp.Birthday);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("身份证中日期无效!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        string ss = ex.Message;
                    }
                }
                else
                {
                    // A failed parse shows nothing here. The parser's message is stored in
                    // IdErrMsg for whoever checks IdValid later.
                    IdValid = false;
                    IdErrMsg = pp.ErrMsg;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Lets the user pick a BMP, JPG or PNG photo and checks it against the size limit from the
        /// system parameters. The chosen image is shown in pictureBox1 and its path is stored in
        /// picPath.
        /// </summary>
        private void SelectPicture()
        {
            try
            {
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Title = "个人照片";
                fileDialog.Filter = "(*.BMP;*.JPG;*.PNG)|*.BMP;*.JPG;*.PNG";
                DialogResult info = fileDialog.ShowDialog();
                if (info == System.Windows.Forms.DialogResult.OK)
                {
                    string picPathTemp = fileDialog.FileName;
                    string picSize = _systemparambi.QueryValueByName("照片大小");
                    //验证大小是否有效
                    if (picSize != null && picSize.Length > 0 && picSize != "0")
                    {
                        FileInfo fInfo = new FileInfo(picPathTemp);
                        if (fInfo.Length > (int.Parse(picSize) * 1024))
                        {
                            MessageBox.Show("选中的文件大小超过" + picSize + "K!", "选择失败");
                            return;
                        }
                    }
                    try
                    {
                        // The previous image is disposed before the new one is loaded.
                        // Image.FromFile keeps its source file open until the image is disposed,
                        // so this releases that file.
                        if (pictureBox1.Image != null)
                        {
                            pictureBox1.Image.Dispose();
                            pictureBox1.Image = null;
                        }
                        pictureBox1.Image = Image.FromFile(picPathTemp);
                        picPath = picPathTemp;
                    }
                    catch
                    {
                        // A file that cannot be loaded as an image clears picPath. By this point
                        // pictureBox1 has already lost its previous image.
                        MessageBox.Show("无效的指定文件", "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        picPath = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Double-clicking the photo is the way to choose a new picture.
        /// </summary>
        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            SelectPicture();
        }

        /// <summary>
        /// Loads the grid of the selected tab for the current employeeId, so child data is read
        /// only when its tab is shown. sender and e are ignored: the branch depends only on
        /// tabControl1.SelectedTab, which is why other handlers call this with any sender to reload
        /// the selected tab.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPageEducation)
            {
                dgEducation.DataSource = null;
                dgEducation.DataSource = educationBI.QueryByEmployeeID(employeeId);
            }
            else if (tabControl1.SelectedTab == tabPageWorkExperience)
            {
                dgWorkExperience.DataSource = null;
                dgWorkExperience.DataSource = workExperienceBI.QueryByEmployeeID(employeeId);
            }
            else if (tabControl1.SelectedTab == tabPageTraining)
            {
                dgTraining.DataSource = null;
                dgTraining.DataSource = trainingBI.QueryByEmployeeID(employeeId);
            }
            else if (tabControl1.SelectedTab == tabPageContract)
            {
                dgContract.DataSource = null;
                dgContract.DataSource = contractBI.QueryByEmployeeID(employeeId);
            }
            else if (tabControl1.SelectedTab == tabPageTransfer)
            {
                dgTransfer.DataSource = null;
                dgTransfer.DataSource = transferBI.QueryByEmployeeID(employeeId);
            }
            else if (tabControl1.SelectedTab == tabrec)
            {
                dgBorrow.DataSource = null;
                dgBorrow.DataSource = borrowDetailBI.QueryByEmployeeID(employeeId);
            }
            else if (tabControl1.SelectedTab == tabAssociateDocument)
            {
                dgDocument.DataSource = null;
                dgDocument.DataSource = documentBI.QueryByEmployeeID(employeeId);
            }
            else if (tabControl1.SelectedTab == tabReward)
            {
                etdgreward.DataSource = null;
                etdgreward.DataSource = rewardBI.QueryByEmployeeID(employeeId);
            }
            else if (tabControl1.SelectedTab == tpFamily)
            {
                dgFamily.DataSource = null;
                dgFamily.DataSource = _familymemberbi.QueryByEmployeeID(employeeId);
            }
            else if (tabControl1.SelectedTab.Tag != null)
            {
                Control vv = tabControl1.SelectedTab.Controls[0];
                if (vv != null && vv.GetType() == typeof(EmployeeCustomTableDetailUC))
                {
                    EmployeeCustomTableDetailUC eTable = (EmployeeCustomTableDetailUC)vv;
                    eTable.TableName = tabControl1.SelectedTab.Tag.ToString();
                    eTable.Condition = "employeeid='" + employeeId + "'";
                    eTable.ResetDataSource();

                }
            }

        }

        
        //获取婚恋史信息
        private void GetMarryInfo()
        {
            // Copies the first row of marrydv into the marriage fields and sets the marital status
            // from employeeBI.MARRIAGE. With no row the text fields are blanked, but typMarriage
            // is left as it was.
            try
            {
                if (marrydv != null && marrydv.Count > 0)
                {
                    typMarriage.TypeName = employeeBI.MARRIAGE;
                    txtmarrynumber.Text = marrydv[0]["marrynumber"].ToString();
                    dtpgoodlength.Text = marrydv[0]["goodlength"].ToString();
                    dtpcheckupdate.Text = marrydv[0]["checkupdate"].ToString();
                    txtbeardetails.Text = marrydv[0]["beardetails"].ToString();
                    txtbirthstep.Text = marrydv[0]["birthstep"].ToString();
                    txtRemas.Text = marrydv[0]["description"].ToString();
                }
                else
                {
                    txtmarrynumber.Text = "";
                    dtpgoodlength.Text = "";
                    dtpcheckupdate.Text = "";
                    txtbeardetails.Text = "";
                    txtbirthstep.Text = "";
                    txtRemas.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Checks the marriage dates and then saves the marriage fields through marryBI. It returns
        /// false on a date error, a failed Update or an exception, and true only after a successful
        /// save.
        /// </summary>
        private bool UpdateMarry()
        {
            try
            {
                // Both dates are cut to the day by the yyyy-MM-dd round trip, so the time of day
                // is ignored. A check date one day after the valid-until date is rejected, while
                // the same day with a later time passes.
                if (Convert.ToDateTime(dtpcheckupdate.Value.ToString("yyyy-MM-dd")) >
                    Convert.ToDateTime(dtpgoodlength.Value.ToString("yyyy-MM-dd")))
                {
                    MessageBox.Show("鉴定日期不能大于有效日期！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // An empty MARRYID is sent when the employee has no marriage row yet; otherwise
                // the id of the existing row is reused.
                string tagid = string.Empty;
                if (marrydv != null && marrydv.Count > 0)
                    tagid = marrydv[0]["marryid"].ToString();

                marryBI.MARRYID = tagid;
                marryBI.EMPLOYEEID = employeeId;
                marryBI.CHECKUPDATE = dtpcheckupdate.Text;
                marryBI.DESCRIPTION = txtRemas.Text;
                marryBI.BIRTHSTEP = txtbirthstep.Text;
                marryBI.GOODLENGTH = dtpgoodlength.Text;
                marryBI.MARRYNUMBER = txtmarrynumber.Text;
                marryBI.BEARDETAILS = txtbeardetails.Text;
                if (!marryBI.Update())
                    return false;

                // marrydv is read again after a save so that GetMarryInfo and a second save see
                // the stored marryid.
                marrydv = marryBI.QueryByEmployeeID(employeeId);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// The record id is read from the first grid column and passed to the editor. The tab is
        /// reloaded only when the editor reports a change.
        /// </summary>
        private void dgWorkExperience_rowDoubleClick(int rowId)
        {
            string id = dgWorkExperience[rowId, 0].ToString();
            WorkExperienceModifyForm ff = new WorkExperienceModifyForm();
            ff.IDValue = id;
            ff.EmployeeID = employeeId;
            ff.ShowDialog();
            if (ff.IsUpdated)
            {
                tabControl1_SelectedIndexChanged(tabPageWorkExperience, null);
            }
        }

        private void btnWorkAdd_Click(object sender, System.EventArgs e)
        {
            WorkExperienceModifyForm ff = new WorkExperienceModifyForm();
            ff.EmployeeID = employeeId;
            // Controls are hidden while the modal editor is open and shown again once it closes,
            // before the result is checked.
            SetControlsVisible(false);
            ff.ShowDialog();
            SetControlsVisible(true);
            if (ff.IsUpdated)
            {
                tabControl1_SelectedIndexChanged(tabPageWorkExperience, null);
            }
        }

        /// <summary>
        /// Deletes only when a row is current and the user confirms. The grid is reloaded only if
        /// Delete succeeds, and a failed delete gives no message here.
        /// </summary>
        private void btnWorkDelete_Click(object sender, System.EventArgs e)
        {
            if (dgWorkExperience.CurrentRowIndex > -1)
            {
                if (MessageBox.Show("是否删除选中记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    string id = dgWorkExperience[dgWorkExperience.CurrentRowIndex, 0].ToString();
                    workExperienceBI.WORKEXPERIENCEID = id;
                    if (workExperienceBI.Delete())
                    {
                        MessageBox.Show("记录" + id + "删除成功！", "删除", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabControl1_SelectedIndexChanged(tabPageWorkExperience, null);
                    }
                }
            }
        }

        /// <summary>
        /// Works the same way as the work-experience editor, against the education records.
        /// </summary>
        private void dgEducation_rowDoubleClick(int rowId)
        {
            string id = dgEducation[rowId, 0].ToString();
            EducationModifyForm ff = new EducationModifyForm();
            ff.IDValue = id;
            ff.EmployeeID = employeeId;
            ff.ShowDialog();
            if (ff.IsUpdated)
            {
                tabControl1_SelectedIndexChanged(tabPageEducation, null);
            }
        }

        private void btnEducationAdd_Click(object sender, System.EventArgs e)
        {
            EducationModifyForm ff = new EducationModifyForm();
            ff.EmployeeID = employeeId;
            SetControlsVisible(false);
            ff.ShowDialog();
            SetControlsVisible(true);
            if (ff.IsUpdated)
            {
                tabControl1_SelectedIndexChanged(tabPageEducation, null);
            }
        }

        /// <summary>
        /// Uses the same confirm, delete and reload steps as the work-experience delete, with the
        /// id taken from column 0.
        /// </summary>
        private void btnEducationDelete_Click(object sender, System.EventArgs e)
        {
            if (dgEducation.CurrentRowIndex > -1)
            {
                if (MessageBox.Show("是否删除选中记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    string id = dgEducation[dgEducation.CurrentRowIndex, 0].ToString();
                    educationBI.EDUCATIONID = id;
                    if (educationBI.Delete())
                    {
                        MessageBox.Show("记录" + id + "删除成功！", "删除", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabControl1_SelectedIndexChanged(tabPageEducation, null);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the training editor for the double-clicked row's id and reloads the selected tab
        /// on change.
        /// </summary>
        private void dgTraining_rowDoubleClick(int rowId)
        {
            string id = dgTraining[rowId, 0].ToString();
            TrainingModifyForm ff = new TrainingModifyForm();
            ff.IDValue = id;
            ff.EmployeeID = employeeId;
            ff.ShowDialog();
            if (ff.IsUpdated)
            {
                tabControl1_SelectedIndexChanged(tabPageTraining, null);
            }
        }

        private void btnTrainingAdd_Click(object sender, System.EventArgs e)
        {
            TrainingModifyForm ff = new TrainingModifyForm();
            ff.EmployeeID = employeeId;
            SetControlsVisible(false);
            ff.ShowDialog();
            SetControlsVisible(true);
            if (ff.IsUpdated)
            {
                tabControl1_SelectedIndexChanged(tabPageTraining, null);
            }
        }

        /// <summary>
        /// Deletes the current training row after confirmation and reloads the grid on success.
        /// </summary>
        private void btnTrainingDelete_Click(object sender, System.EventArgs e)
        {
            if (dgTraining.CurrentRowIndex > -1)
            {
                if (MessageBox.Show("是否删除选中记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    string id = dgTraining[dgTraining.CurrentRowIndex, 0].ToString();
                    trainingBI.TRAININGID = id;
                    if (trainingBI.Delete())
                    {
                        MessageBox.Show("记录" + id + "删除成功！", "删除", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabControl1_SelectedIndexChanged(tabPageTraining, null);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the contract editor for the double-clicked row's id and reloads the selected tab
        /// on change.
        /// </summary>
        private void dgContract_rowDoubleClick(int rowId)
        {
            string id = dgContract[rowId, 0].ToString();
            ContractModifyForm ff = new ContractModifyForm();
            ff.IDValue = id;
            ff.EmployeeID = employeeId;
            ff.ShowDialog();
            if (ff.IsUpdated)
            {
                tabControl1_SelectedIndexChanged(tabPageContract, null);
            }
        }
        private void btnContractAdd_Click(object sender, System.EventArgs e)
        {
            ContractModifyForm ff = new ContractModifyForm();
            ff.EmployeeID = employeeId;
            SetControlsVisible(false);
            ff.ShowDialog();
            SetControlsVisible(true);
            if (ff.IsUpdated)
            {
                tabControl1_SelectedIndexChanged(tabPageContract, null);
            }
        }

        /// <summary>
        /// Deletes the current contract row after confirmation and reloads the grid on success.
        /// </summary>
        private void btnContractDelte_Click(object sender, System.EventArgs e)
        {
            if (dgContract.CurrentRowIndex > -1)
            {
                if (MessageBox.Show("是否删除选中记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    string id = dgContract[dgContract.CurrentRowIndex, 0].ToString();
                    contractBI.CONTRACTID = id;
                    if (contractBI.Delete())
                    {
                        MessageBox.Show("记录" + id + "删除成功！", "删除", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabControl1_SelectedIndexChanged(tabPageContract, null);
                    }
                }
            }
        }

        /// <summary>
        /// When a transfer is edited, the transfer grid is not reloaded. Instead the employee's
        /// main fields are reloaded with InitValues, and cmbPosition is set from the reloaded
        /// employeeBI.
        /// </summary>
        private void dgTransfer_rowDoubleClick(int rowId)
        {
            string id = dgTransfer[rowId, 0].ToString();
            TransferModifyForm ff = new TransferModifyForm();
            ff.IDValue = id;
            ff.EmployeeID = employeeId;
            ff.ShowDialog();
            if (ff.IsUpdated)
            {
                InitValues();
                cmbPosition.Text = employeeBI.POSITIONNAME;
            }
        }
        /// <summary>
        /// Adding a transfer also reloads the employee through InitValues and then sets the
        /// position text from the reloaded record.
        /// </summary>
        private void btnTransferAdd_Click(object sender, System.EventArgs e)
        {
            TransferModifyForm ff = new TransferModifyForm();
            ff.EmployeeID = employeeId;
            SetControlsVisible(false);
            ff.ShowDialog();
            SetControlsVisible(true);
            if (ff.IsUpdated)
            {
                InitValues();
                cmbPosition.Text = employeeBI.POSITIONNAME;
            }
        }

        /// <summary>
        /// Unlike adding or editing, deleting a transfer reloads only the grid, so the employee
        /// fields keep their values until the next reload.
        /// </summary>
        private void btnTransferDelete_Click(object sender, System.EventArgs e)
        {
            if (dgTransfer.CurrentRowIndex > -1)
            {
                if (MessageBox.Show("是否删除选中记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    string id = dgTransfer[dgTransfer.CurrentRowIndex, 0].ToString();
                    transferBI.TRANSFERID = id;
                    if (transferBI.Delete())
                    {
                        MessageBox.Show("记录" + id + "删除成功！", "删除", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabControl1_SelectedIndexChanged(tabPageTransfer, null);
                    }
                }
            }
        }

        /// <summary>
        /// Switches the form between current-employee and departed-employee mode. Each set makes
        /// the employee number read-only, changes the title, shows the leave-info group and hides
        /// the dormitory group, or does the reverse.
        /// </summary>
        public bool IsDiss
        {
            get
            {
                return _isdiss;
            }
            set
            {
                _isdiss = value;
                txtDeptEmpNO.ReadOnly = _isdiss;
                if (_isdiss)
                {
                    this.Text = "离职员工详细信息";
                }
                else
                {
                    this.Text = "员工详细信息";
                }
                groupLeaveInfo.Visible = _isdiss;
                groupDormitory.Visible = !_isdiss;
            }
        }

        /// <summary>
        /// Holds a department id with no side effects; the setter does not touch treeDept.
        /// </summary>
        public string DeptID
        {
            get { return _deptID; }
            set { _deptID = value; }
        }

        /// <summary>
        /// Shows the document business object's error message with its operation text as the
        /// caption.
        /// </summary>
        private void documentBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Deleting needs a current row. The confirmed id comes from column 0, and the selected tab
        /// is reloaded only when the delete succeeds.
        /// </summary>
        private void butDocDelete_Click(object sender, EventArgs e)
        {
            if (dgDocument.CurrentRowIndex < 0)
            {
                MessageBox.Show("请选中一行", "关联文档删除", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show("是否删除选中记录？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                string id = dgDocument[dgDocument.CurrentRowIndex, 0].ToString();
                documentBI.DOCUMENTID = id;
                if (documentBI.Delete())
                {
                    MessageBox.Show("删除成功！", "删除", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    tabControl1_SelectedIndexChanged(butAssociateAdd, null);
                }
            }
        }

        /// <summary>
        /// Opens the document form in add mode for this employee and reloads the selected tab only
        /// when that form reports IsSave.
        /// </summary>
        private void butAssociateAdd_Click(object sender, EventArgs e)
        {
            AssociateDocumentForm ff = new AssociateDocumentForm();
            ff.IsAdd = true;
            ff.EmployyeID = employeeId;
            SetControlsVisible(false);
            ff.ShowDialog();
            SetControlsVisible(true);
            if (ff.IsSave)
            {
                tabControl1_SelectedIndexChanged(butAssociateAdd, null);
            }
        }

        /// <summary>
        /// Opens the document form in edit mode for the current row's id, with the same hide, show
        /// and reload steps as adding.
        /// </summary>
        private void butModify_Click(object sender, EventArgs e)
        {
            if (dgDocument.CurrentRowIndex < 0)
            {
                MessageBox.Show("请选中一行", "关联文档编辑", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            AssociateDocumentForm ff = new AssociateDocumentForm();
            ff.IsAdd = false;
            ff.EmployyeID = employeeId;
            ff.DocumentID = dgDocument[dgDocument.CurrentRowIndex, 0].ToString();
            SetControlsVisible(false);
            ff.ShowDialog();
            SetControlsVisible(true);
            if (ff.IsSave)
            {
                tabControl1_SelectedIndexChanged(butAssociateAdd, null);
            }
        }

        /// <summary>
        /// Sets DOCUMENTID and passes the path returned by OpenFile to Process.Start, which opens
        /// it with the program the system associates with it. A null or empty path opens nothing,
        /// and any error is shown in a message box.
        /// </summary>
        private void OpenDocument(string docmentid)
        {
            try
            {
                documentBI.DOCUMENTID = docmentid;
                if (documentBI.OpenFile() != null && documentBI.OpenFile().Length > 0)
                {
                    System.Diagnostics.Process.Start(documentBI.OpenFile());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Double-clicking a document row opens its file, and only when a row is current.
        /// </summary>
        private void dgDocument_DoubleClick(object sender, EventArgs e)
        {
            if (dgDocument.CurrentRowIndex > -1)
            {
                OpenDocument(dgDocument[dgDocument.CurrentRowIndex, 0].ToString());
            }
        }

        /// <summary>
        /// Shows the reward business object's error message with its operation text as the caption.
        /// </summary>
        private void rewardBI_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Any exception from RewarkDetails(true) is shown as a message instead of being thrown on.
        /// </summary>
        private void butrewardAdd_Click(object sender, EventArgs e)
        {
            try
            {
                RewarkDetails(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
