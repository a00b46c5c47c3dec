/*
 * Validates and saves the employee edit form, then keeps its other state in step with the saved
 * record. SaveValues checks the name, the work number and its uniqueness, any position change and
 * the ID-card warning, then copies every control into employeeBI and calls Update. After a
 * successful update it saves the bank account and refreshes the grid row through UpdateRowView.
 * btnSave_Click runs SaveValues first and only then syncs the alerts, marriage data and custom
 * columns. btnAdd_Click clears the ids so the next save inserts a new record, and GetDeptEmpPrefix
 * and UpdateEmpNO build the work number from the department's prefix and digit count.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using humanresource.business;
using HumanResource.common;
using humanresource.business.bi;
using etier.business;
using etier.util;
using etier.util.system;

namespace HumanResource
{
	/// <summary>
	/// Summary description for EmployeeInfoModifyForm.
	/// </summary>
	public partial class EmployeeInfoModifyForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Returns true only when employeeBI.Update succeeds. Hard checks (empty name, empty work
        /// number, duplicate number, an unconfirmed position change) return false with the focus
        /// moved to the field at fault. An invalid ID card is only a warning that the user may
        /// override. Any exception is shown under the save-failed caption and gives false, so
        /// callers never see it thrown.
        /// </summary>
        private bool SaveValues()
		{
            try
            {
                string strMessage = "";
                if (txtEmployeeName.Text.Trim().Length == 0)
                {
                    strMessage = "员工姓名不能为空";
                    txtEmployeeName.Focus();
                    MessageBox.Show(strMessage, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return false;
                }
                // Both boxes are checked because txtEmployeNo is built from txtDeptEmpNO by
                // UpdateEmpNO. Either one being empty means no usable number exists yet.
                if (txtEmployeNo.Text.Trim().Length == 0 || txtDeptEmpNO.Text.Length == 0)
                {
                    strMessage = "员工工号不能为空";
                    this.tabControl1.SelectedTab = tabPagePositionInfo;
                    // Focus goes to the department tree when nothing is picked there, since
                    // choosing a department is what fills in the prefix and the next number.
                    if (this.treeDept.Enabled && this.treeDept.SelectedNode == null)
                    {
                        this.treeDept.Focus();
                    }
                    else
                    {
                        txtDeptEmpNO.Focus();
                    }
                    MessageBox.Show(strMessage, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return false;
                }
                // A false result means the number already exists. The matching records are then
                // listed in a dialog. The list is filtered by the logged-in user's department
                // condition, and single quotes in the number are doubled so they stay inside the
                // SQL literal.
                if (!employeeBI.ChcekWorkNoOnly(txtEmployeNo.Text.Trim()))
                {
                    MessageBox.Show("员工工号[" + this.txtEmployeNo.Text + "]已存在！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    QueryResultForm queryresultform = new QueryResultForm();
                    queryresultform.Text = "提示：公司员工档案当中有重复工号人员";
                    string condition = this._privilegebi.GetDeptConditionByUserID(AppGlobalParams.loginBI.Userid);
                    queryresultform.DataSource = this.employeeBI.QueryAllByCondition("employeeno='" + this.txtEmployeNo.Text.Trim().Replace("'", "''") + "' and " + condition);
                    queryresultform.ShowDialog();
                    return false;
                }
                // This test must run before POSITIONNAME is overwritten further down, because at
                // this point employeeBI still holds the position loaded for an existing employee.
                // New records, with an empty employeeId, skip the prompt.
                if (employeeId != null && employeeId.Length > 0 && employeeBI.POSITIONNAME != cmbPosition.Text)
                {
                    if (MessageBox.Show("职务由‘" + employeeBI.POSITIONNAME + "’变为‘" + cmbPosition.Text + "’，是否继续？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        this.tabControl1.SelectedTab = this.tabPagePositionInfo;
                        this.cmbPosition.Focus();
                        return false;
                    }
                }

                // The ID-card problem is only recorded here. It is raised below as a Yes/No
                // question, so saving can go on with an invalid number.
                if (!IdValid)
                {
                    strMessage = "身份证无效 " + IdErrMsg;
                }
                // When no department is selected, the tree's first node is checked.
                if (this.treeDept.SelectedNode == null)
                {
                    this.treeDept.Nodes[0].Checked = true;
                }


                if (strMessage.Length > 0)
                {
                    if (MessageBox.Show(strMessage + ",是否还要继续保存？", "错误", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return false;
                    }
                }

                employeeBI.EMPLOYEEID = employeeId;
                employeeBI.EMPLOYEENAME =
                    txtEmployeeName.Text;
                employeeBI.IDCARDNO = txtIdCardNo.Text;
                employeeBI.TELEPHONE = txtTelephone.Text;
                employeeBI.MOBILE = txtMobile.Text;
                employeeBI.OTHERCONTACT = txtOtherContact.Text;
                employeeBI.EMAIL = txtEmail.Text;
                employeeBI.ADDRESS = txtAddress.Text;
                employeeBI.CONTACTADDRESS = txtContactAddress.Text;
                employeeBI.SERVICELENGTH = txtServiceLength.Text;
                employeeBI.BASESALARY = txtBaseSalary.Text;
                employeeBI.BASESALARYFACTOR = txtBaseSalaryFactor.Text;
                employeeBI.MAJOR = txtMajor.Text;
                employeeBI.LASTSCHOOL = txtLastSchool.Text;
                employeeBI.EMPLOYEETYPE = typEmployeeType.TypeName;
                employeeBI.DESCRIPTION = txtDescription.Text;

                // The status comes from the combo box on first save, when no stored status exists.
                // A later change to the resignation value only shows the message and leaves the
                // stored status as it was, while the rest of the save continues.
                if (employeeBI.STATUS == null || employeeBI.STATUS.Length == 0)
                {
                    employeeBI.STATUS = cmbStatus.Text;
                }
                else if (employeeBI.STATUS != cmbStatus.Text)
                {
                        if (cmbStatus.Text == "离职")
                        {
                            MessageBox.Show("员工状态不能直接修改成离职，请关闭本对话框进行离职处理！", "提示");
                        }
                        else
                        {
                            employeeBI.STATUS = cmbStatus.Text;
                        }
                    
                }

                // The date is saved only while the picker's check box is on; otherwise the field
                // is stored empty. btnSave_Click reads the same Checked flag to decide whether the
                // stay alert is set.
                if (dtptemplength.Checked)
                {
                    employeeBI.TEMPLENGTH = dtptemplength.Text;
                }
                else
                {
                    employeeBI.TEMPLENGTH = "";
                }

                employeeBI.SEX = cmbSex.Text;
                // Empty or null type names are stored as "" rather than null, so the record and
                // the grid row never receive null for these fields.
                if (usePeople.TypeName == null || usePeople.TypeName.Length == 0)
                {
                    employeeBI.PEOPLE = "";
                }
                else
                {
                    employeeBI.PEOPLE = usePeople.TypeName;
                }
                if (typMarriage.TypeName == null || typMarriage.TypeName.Length == 0)
                {
                    employeeBI.MARRIAGE = "";
                }
                else
                {
                    employeeBI.MARRIAGE = typMarriage.TypeName;
                }
                if (usePolitics.TypeName == null || usePolitics.TypeName.Length == 0)
                {
                    employeeBI.POLITICS = "";
                }
                else
                {
                    employeeBI.POLITICS = usePolitics.TypeName;
                }

                // Joined with dashes. For example, province P, city C and an empty county give
                // "P-C-".
                employeeBI.BIRTHPLACE = 
                    txtProvince.Text + "-" + txtCity.Text + "-" + txtCounty.Text;
                employeeBI.DEGREE = useQuality.TypeName;
                employeeBI.POSITIONNAME = cmbPosition.Text;
                if (typPositiontype.TypeName == null || typPositiontype.TypeName.Length == 0)
                {
                    employeeBI.POSITIONTYPE = "";
                }
                else
                {
                    employeeBI.POSITIONTYPE = typPositiontype.TypeName;
                }

                employeeBI.TITLE = useTitle1.TypeName;
                employeeBI.POSITIONPAY = txtPositionpay.Text;
                employeeBI.POSITIONPAYFACTOR = txtPositionpayFactor.Text;
                // Both dates are stored as yyyy-MM-dd text. For example, 5 March 2020 becomes
                // "2020-03-05".
                employeeBI.STARTDATE =
                    dtStartDate.Value.ToString("yyyy-MM-dd");
                employeeBI.BIRTHDAY =
                    dtBirthday.Value.ToString("yyyy-MM-dd");

                // The department is taken from the tree only for a new employee. An existing
                // record keeps whatever DEPTID employeeBI already holds, even if the tree
                // selection changed.
                if (employeeId == null || employeeId.Length == 0)
                {
                    employeeBI.DEPTID = treeDept.SelectedID;
                }

                employeeBI.TEMPIDCARDNO = txtTempidno.Text;

                    employeeBI.EMPLOYEENO = this.txtEmployeNo.Text;
                
                
                // Everything after this depends on the update having set EMPLOYEEID. For a new
                // record that id is read back into employeeId, so the bank account and any later
                // save refer to the stored employee.
                if (employeeBI.Update())
                {
                    // picPath is reset to "" on load and on Add, so the picture is written only
                    // when a new image path has been set since then.
                    if (picPath.Length != 0)
                    {
                        employeeBI.UpdatePicture(picPath);
                    }
                    UpdateRowView();
                    employeeId = employeeBI.EMPLOYEEID;

                    // The bank account row is written after the employee because it needs the
                    // employee id. The returned BANKACCOUNTID is kept so the next save targets the
                    // same account row.
                    _bankaccountbi.EMPLOYEEID = employeeId;
                    _bankaccountbi.BANKACCOUNTID = _bankaccountid;
                    _bankaccountbi.ACCOUNTNO = txtBankAccount.Text;
                    _bankaccountbi.Update();
                    _bankaccountid = _bankaccountbi.BANKACCOUNTID;

                    btnPrint.Enabled = true;
                    // Marks the form as editing a saved record. btnAdd_Click uses this to add a
                    // fresh grid row, and GetDeptEmpPrefix skips generating a new number.
                    _isedit = true;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "保存失败");
                return false;
            }
		}

        /// <summary>
        /// Copies the saved values into the grid row the form was opened from. It does nothing when
        /// the form has no such row. Custom columns and the per-level department name columns are
        /// filled as well, then the row is committed.
        /// </summary>
        private void UpdateRowView()
        {
            if (_currentRowView != null)
            {
                _currentRowView["address"] = employeeBI.ADDRESS;
                _currentRowView["birthday"] =
                    employeeBI.BIRTHDAY;
                _currentRowView["birthplace"] =
                    employeeBI.BIRTHPLACE;
                _currentRowView["contactaddress"] = 
                    employeeBI.CONTACTADDRESS;
                _currentRowView["degree"] = 
                    employeeBI.DEGREE;
                _currentRowView["deptid"] = 
                    employeeBI.DEPTID;
                _currentRowView["description"] = 
                    employeeBI.DESCRIPTION;
                _currentRowView["email"] = 
                    employeeBI.EMAIL;
                _currentRowView["employeeid"] =
                    employeeBI.EMPLOYEEID;
                _currentRowView["employeename"] =
                    employeeBI.EMPLOYEENAME;
                _currentRowView["employeeno"] =
                    employeeBI.EMPLOYEENO;
                _currentRowView["idcardno"] =
                    employeeBI.IDCARDNO;
                _currentRowView["lastschool"] =
                    employeeBI.LASTSCHOOL;
                _currentRowView["major"] =
                    employeeBI.MAJOR;
                _currentRowView["marriage"] =
                    employeeBI.MARRIAGE;
                _currentRowView["mobile"] =
                    employeeBI.MOBILE;
                _currentRowView["othercontact"] =
                    employeeBI.OTHERCONTACT;
                _currentRowView["people"] =
                    employeeBI.PEOPLE;
                _currentRowView["pictureid"] =
                    employeeBI.PICTUREID;
                _currentRowView["politics"] =
                    employeeBI.POLITICS;
                _currentRowView["positionname"] =
                    employeeBI.POSITIONNAME;
                _currentRowView["positiontype"] =
                    employeeBI.POSITIONTYPE;
                _currentRowView["servicelength"] =
                    employeeBI.SERVICELENGTH;
                _currentRowView["sex"] =
                    employeeBI.SEX;
                _currentRowView["startdate"] =
                    employeeBI.STARTDATE;
                _currentRowView["telephone"] =
                    employeeBI.TELEPHONE;
                _currentRowView["tempidcardno"] =
                    employeeBI.TEMPIDCARDNO;
                _currentRowView["templength"] =
                    employeeBI.TEMPLENGTH;
                _currentRowView["title"] =
                    employeeBI.TITLE;
                _currentRowView["employeetype"] =
                    employeeBI.EMPLOYEETYPE;
                _currentRowView["status"] =
                    employeeBI.STATUS;


                
                
                //自定义内容
                if (this._dvcustomercolumn != null && this._dvcustomercolumn.Count > 0)
                {
                    // Starts at column 1, so column 0 of the custom-column view is not copied. The
                    // values come from its first row, so its other column names must exist in the
                    // grid row.
                    for (int i = 1; i < this._dvcustomercolumn.Table.Columns.Count; i++)
                    {
                        this._currentRowView[this._dvcustomercolumn.Table.Columns[i].ToString()] = this._dvcustomercolumn[0][i];
                    }

                }
                // With no organisation levels defined, the single department-name column gets the
                // selected node's text.
                DataView dvorglevel = this._orglevelbi.QueryByCondition(null);
                if (dvorglevel == null || dvorglevel.Count == 0)
                {
                    this._currentRowView["部门名称"] = this.treeDept.SelectedText;
                }
                else
                {
                    ArrayList deptlist = new ArrayList();
                    // Walks from the selected node up to, but not including, the root, collecting
                    // names leaf first. For a path root > A > B > C with C selected, deptlist is
                    // [C, B, A].
                    for (TreeNode curnode = this.treeDept.SelectedNode; curnode != null && curnode.Parent != null; curnode = curnode.Parent)
                    {
                        deptlist.Add(curnode.Text);

                    }
                    // Fills level i from the top of the path. Continuing the example, level 0 gets
                    // A, level 1 gets B and level 2 gets C, and each target column is named by
                    // column 1 of that level's row. Extra levels or extra path nodes are left out.
                    for (int i = 0; i < dvorglevel.Count && i < deptlist.Count; i++)
                    {
                        this._currentRowView[dvorglevel[i][1].ToString()] = deptlist[deptlist.Count - i - 1].ToString();
                    }
                }

                
                // EndEdit commits the row edit, and AcceptChanges marks the row unchanged, so the
                // grid's table does not treat the values as pending changes of its own.
                this._currentRowView.EndEdit();
                this._currentRowView.Row.AcceptChanges();
                
            }
        }

        /// <summary>
        /// Each business-error handler shows the error text with the operation info as the dialog
        /// caption.
        /// </summary>
        private void provinceBI_FireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        private void cityBI_FireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        private void countyBI_FireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        private void txtIdCardNo_Leave(object sender, System.EventArgs e)
        {
            GetNativePlace(); 
        }
        /// <summary>
        /// Runs the lookup only when the trimmed text is exactly six characters long. A lookup
        /// failure is shown in a message box instead of being raised from the event.
        /// </summary>
        private void txtIdCardNo_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (this.txtIdCardNo.Text.Trim().Length == 6)
                {
                    this.GetCityInfo();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }

        }

        private void reinderBI_FireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }
        private void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            MessageBox.Show(e.ErrMsg, e.OperateInfo, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        /// <summary>
        /// Recommenders are tied to the employee id, so the employee must be saved before the
        /// dialog can open.
        /// </summary>
        private void btnRecommender_Click(object sender, System.EventArgs e)
        {
            if (employeeId != null && employeeId.Length != 0)
            {
                RecommenderModifyForm frm = new RecommenderModifyForm();
                frm.RecommendeeID = employeeId;
                frm.ShowDialog();
            }
            else
            {
                MessageBox.Show("这是一条新增的员工记录，请先保存记录内容，再设置推荐人", "警告", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Marks the selected borrowed item as returned. This works only when the item needs
        /// returning and has not been returned yet.
        /// </summary>
        private void butReturn_Click(object sender, System.EventArgs e)
        {
           if ( this.dgBorrow.CurrentRowIndex >= 0 )
           {
               DataView dvbrowdetail = (DataView)this.dgBorrow.DataSource;
               if (dvbrowdetail[this.dgBorrow.CurrentRowIndex]["hasreturn"].ToString() == "" &&
                   dvbrowdetail[this.dgBorrow.CurrentRowIndex]["needreturn"].ToString() == "是")
               {
                   // Writes today's date and the returned flag. EndEdit then commits the row edit
                   // so that UpdateRows sees the new values.
                   dvbrowdetail[this.dgBorrow.CurrentRowIndex]["returndate"] = DateTime.Now.Date.ToString("yyyy-MM-dd");
                   dvbrowdetail[this.dgBorrow.CurrentRowIndex]["hasreturn"] = "是";
                   dvbrowdetail[this.dgBorrow.CurrentRowIndex].EndEdit();
                   if (this.borrowDetailBI.UpdateRows(dvbrowdetail))
                   {
                       //已审核的如果归还增加库存
                       if ("已审核".CompareTo(dvbrowdetail[this.dgBorrow.CurrentRowIndex]["status"].ToString()) == 0)
                       {
                           // Stock is added back only when the row's status equals the approved
                           // value. The amount is unboxed with a direct decimal cast, so the
                           // column must hold a decimal or the cast throws.
                           humanresource.business.ABusinessFactory.BusinessFactory.CreateResBI().ReturnRes(dvbrowdetail[this.dgBorrow.CurrentRowIndex]["resid"].ToString(),(decimal)dvbrowdetail[this.dgBorrow.CurrentRowIndex]["amount"]);
                       }
                       System.Windows.Forms.MessageBox.Show("更新成功!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                   }
                   
               }
               else
               {
                   System.Windows.Forms.MessageBox.Show("请确认当前物品是否要归还或是已归还!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
               }
           }
        }

        /// <summary>
        /// A progress window is shown and DoEvents lets it paint before the slow loading runs. The
        /// window is closed even when loading fails, because the exception is caught first.
        /// </summary>
        private void EmployeeInfoModifyForm_Load(object sender, System.EventArgs e)
        {
            ShowStateForm frm = new ShowStateForm();
            frm.ShowMessage = "正在加载数据，请稍候...";
            frm.Show();
            frm.TopMost = true;
            Application.DoEvents();
            try
            {
                // InitControls runs before InitValues so the controls exist before values are
                // loaded into them.
                InitControls();
                this.picPath = "";
                InitValues();
                this.ActiveControl = this.txtEmployeeName;

                


                // Reset after loading, so values filled in by InitValues do not count as user
                // changes.
                isChanged = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "错误");
            }
            frm.Close();
            Application.DoEvents();
        }

		/// <summary>
		/// The button is disabled while saving, which blocks a second click during the save. It is
		/// enabled again on every path out of the method.
		/// </summary>
		private void btnSave_Click(object sender,System.EventArgs e)
		{
            this.btnSave.Enabled = false;

            if (SaveValues())
            {
                // Clears the stored picture when the picture box shows no image after a successful
                // save.
                if (pictureBox1.Image == null || pictureBox1.Image.ToString().Length == 0)
                {
                    employeeBI.ClearPicture();
                }
                if (ckBirthday.Checked)
                {

                    // Each alert check box is set to the actual result. If setting an alert fails
                    // it becomes unchecked, and if cancelling fails it stays checked.
                    if (employeeBI.SetBirthdayAlert(_loginBI.Userid, chkDateType.Checked))
                    {
                        ckBirthday.Checked = true;

                    }
                    else
                    {
                        ckBirthday.Checked = false;
                    }
                }
                else
                {
                    if (employeeBI.CancelBirthdayAlert(_loginBI.Userid))
                    {
                        ckBirthday.Checked = false;

                    }
                    else
                    {
                        ckBirthday.Checked = true;
                    }

                }

                // The stay alert is set only when the temp-length date is checked too. In every
                // other case it is cancelled.
                if (chbStay.Checked && dtptemplength.Checked)
                {
                    if (employeeBI.SetCtayAlter(_loginBI.Userid))
                    {
                        chbStay.Checked = true;

                    }
                    else
                    {
                        chbStay.Checked = false;
                    }
                }
                else
                {
                    if (employeeBI.CancelCtayAlter(_loginBI.Userid))
                    {
                        chbStay.Checked = false;

                    }
                    else
                    {
                        chbStay.Checked = true;
                    }

                }

                if (ckMarryAlter.Checked)
                {
                    if (employeeBI.SetMarryAlter(dtpgoodlength.Text, _loginBI.Userid))
                    {
                        ckMarryAlter.Checked = true;
                    }
                    else
                    {
                        ckMarryAlter.Checked = false;
                    }
                }
                else
                {
                    if (employeeBI.CancelMarryAlter(_loginBI.Userid))
                    {
                        ckMarryAlter.Checked = false;
                    }
                    else
                    {
                        ckMarryAlter.Checked = true;
                    }

                }

                
                isChanged = true;
               
                
                // Marriage data and custom columns are saved after the employee record. A failure
                // in either keeps the form open, and the employee record stays saved.
                if (!UpdateMarry())
                {
                    this.btnSave.Enabled = true;
                    return;
                }
                if (!UpdateCustomerColumn())
                {
                    this.btnSave.Enabled = true;
                    return;
                }

                // Yes closes the form; No and Cancel keep it open. AddtabControl and the Add
                // button still run after Close.
                if (MessageBox.Show("保存成功，是否关闭？", "保存", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question ) == DialogResult.Yes)
                {
                    this.Close();
                }
                
                AddtabControl();
                this.btnAdd.Enabled = true;
              }
            // The dormitory group is made visible after any save attempt, whether or not
            // SaveValues succeeded.
            if (!this.groupDormitory.Visible)
            {
                this.groupDormitory.Visible = true;
                this.btnApplyDormitory.Enabled = true;
            }
            this.btnSave.Enabled = true;
		}

		/// <summary>
		/// Switches the form to a new, empty record. The caller needs permission for the add
		/// function and, when a saved record is open, must confirm the switch.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
            if (!CanAccessFunction("新增"))
			{
				return ;
			}

			if (employeeId != null && employeeId.Length != 0)
			{
				DialogResult dr = MessageBox.Show("您正在编辑当前记录, 确定要转到新增加记录吗", "新增记录", MessageBoxButtons.OKCancel);
				if (dr != DialogResult.OK)
				{
				    return ;
				}
				this.picPath = "";
				if (this.pictureBox1.Image != null)
				{
                    // The old image is disposed before it is cleared, so the Image object is not
                    // left holding its resources.
                    this.pictureBox1.Image.Dispose();
                    this.pictureBox1.Image = null ;
				}
			    
				// Clearing the ids makes the next SaveValues treat the form as a new employee.
				// That allows DEPTID to be taken from the tree and EMPLOYEEID to be returned by
				// Update.
				employeeBI.EMPLOYEEID = "";
				employeeBI.EMPLOYEENO = "";
				employeeId = null;
			}

            
			tabControl1.SelectedTab = tabPageBaseInfo;
			firstPage = tabPageBaseInfo;
			
			InitValues();
			txtEmployeeName.Focus();
            
            //取消部门选中
            treeDept.UncheckAll();
            this.treeDept.SelectedNode = null;
            this.lblDeptName.Text = "";

            // Clears the number parts so a prefix from the previous department cannot end up in
            // the new work number.
            this.txtDeptEmpNO.Text = string.Empty;
            this.deptdigittext = string.Empty;
            this.deptprefix = string.Empty;
	        // After an edit, a new grid row is added so the next save fills that row instead of
	        // overwriting the one just edited.
	        if (_currentRowView != null && _isedit)
	        {
                
	            _currentRowView = _currentRowView.DataView.AddNew();
	            this.isChanged = false;
	        }

	        // With _isedit false, choosing a department in GetDeptEmpPrefix fetches a fresh
	        // employee number.
	        _isedit = false;
		}
		private void btnClose_Click(object sender, System.EventArgs e)
		{
            Close();
		}
        #region "自动生成工号"
        /// <summary>
        /// Keeps only the characters that char.IsNumber accepts, in order. For example, "A-012"
        /// gives "012" and an empty string gives "".
        /// </summary>
        private string CkeckString(string txt)
        {
            string result = string.Empty;
            try
            {
                char[] chars = txt.ToCharArray();
                for (int i = 0; i < chars.Length; i++)
                {
                    if (char.IsNumber(chars[i]))
                    {
                        result += chars[i].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);                
            }
            return result;
        }

        /// <summary>
        /// 更新编号
        /// </summary>
        private void UpdateEmpNO()
        {
            try
            {
                // With a positive digit count, the number is zero-padded to that width. For
                // example, prefix "HR", strFormat "0000" and typed "12" give "HR0012". Typed
                // "00012" parses to 12 and also gives "HR0012", while a number wider than the
                // format, such as 12345, is kept in full as "HR12345".
                if ( deptdigit > 0 )
                {
                    string nextno = string.Empty;
                    if (this.txtDeptEmpNO.Text.Length > 0)
                    {
                        // The digits-only text is written back into the box, so stray characters
                        // are removed from what the user sees.
                        nextno = CkeckString(this.txtDeptEmpNO.Text);
                        this.txtDeptEmpNO.Text = nextno;
                        this.txtEmployeNo.Text = deptprefix +
                            int.Parse(nextno).ToString(strFormat);
                    }
                    else
                    {
                        this.txtEmployeNo.Text = deptprefix;
                    }
                }
                else
                {
                    // With no digit count, the typed text is used as the whole work number,
                    // without the prefix.
                    this.txtEmployeNo.Text = this.txtDeptEmpNO.Text;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Loads the department's prefix and digit count and sets up the number box to match. For a
        /// new record it also fetches the next number. When _isdiss is set, the method does
        /// nothing.
        /// </summary>
        private void GetDeptEmpPrefix(string deptid)
        {
            try
            {
                if (this._isdiss)
                {
                    return;
                }
                DataView dvPrefix = employeeBI.GetDeptPrefix(deptid);
                if (dvPrefix != null && dvPrefix.Count > 0)
                {
                    deptprefix = dvPrefix[0]["prefix"].ToString();
                    if (deptprefix != null && deptprefix.Length > 0)
                    {
                        txtEmployeNo.Text = deptprefix;
                    }
                    deptdigittext = dvPrefix[0]["digit"].ToString();
                    // An empty digit count or "0" means no padding, and input is limited to 10
                    // characters. In that case deptdigit is reset to 0.
                    if (deptdigittext != null && deptdigittext.Length > 0 && !deptdigittext.Equals("0"))
                    {
                        // The digit count is parsed twice here: once for the padding width and
                        // once for the box's maximum length.
                        deptdigit = int.Parse(deptdigittext);
                        txtDeptEmpNO.MaxLength = int.Parse(deptdigittext);
                        if (!_isedit)
                        {
                            this.txtDeptEmpNO.Text = employeeBI.GetNewEmployeeNo(deptprefix).ToString();
                        }
                        
                    }
                    else
                    {
                        deptdigit = 0;
                        txtDeptEmpNO.MaxLength = 10;
                    }
                    // Must be set before UpdateEmpNO, which formats with it. A digit count of 4
                    // gives "0000".
                    strFormat = new string('0', deptdigit);
                    UpdateEmpNO();
                }
                else
                {

                    // With no prefix row, the number is built from the typed text alone, and the
                    // box accepts up to 20 characters.
                    deptprefix = "";
                    deptdigit = 0;
                    UpdateEmpNO();
                    txtDeptEmpNO.MaxLength = 20;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion
    }
}
