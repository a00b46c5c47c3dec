/*
 * Fills the employee edit form, either with blank defaults when employeeId is empty (new record)
 * or with the stored record loaded through employeeBI (edit). In edit mode it also pulls in
 * marriage data, the photo, lodging, bank account, leave details and the department-relative
 * employee number. Both modes then bind the custom data grid and the part-time job grid.
 * GetCustomerColumn binds each employee's extra column values and picks an editor per column from
 * a separate structure view. The form-level fields employeeId, employeeBI, _isdiss and deptprefix
 * carry state between these steps, and any exception in InitValues ends loading with a message
 * box.
 */
namespace HumanResource
{
    using etier.windows.ui;
    using etier.windows.ui.janus;
    using humanresource.business.bi;
    using humanresource.business.bo;
    using Janus.Windows.GridEX;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class EmployeeInfoModifyForm : Form
    {
        /// <summary>
        /// Chooses new or edit mode from employeeId, then runs the shared custom-column and
        /// part-time job loading; edit mode skips those only when the record cannot be retrieved.
        /// Exceptions are not rethrown, so a failure leaves the form partly filled.
        /// </summary>
        private void InitValues()
        {
            try
            {
                // The old photo is released in both modes, so a form reused for another employee
                // or a new record never keeps showing the previous picture.
                if (this.pictureBox1.Image != null)
                {
                    this.pictureBox1.Image.Dispose();
                    this.pictureBox1.Image = null;
                }

                // A null or empty id selects new-record mode; any other value is treated as an
                // existing employee to load.
                if (employeeId == null || employeeId.Length == 0)
                {
                    IsDiss = false;
                    this.groupDormitory.Visible = false;

                    // New mode removes the extra tabs that edit mode adds back through
                    // AddtabControl, and always opens on the base info tab.
                    this.RemoveTabControls();
                    tabControl1.SelectedTab = tabPageBaseInfo;
                    this.Text = "人员信息管理  新增";

                    this.txtEmployeeName.Text = "";
                    this.txtDeptEmpNO.Text = "";

                    txtIdCardNo.Text = "";
                    txtTelephone.Text = "";
                    txtMobile.Text = "";
                    txtOtherContact.Text = "";
                    txtContactAddress.Text = "";
                    txtEmail.Text = "";
                    txtAddress.Text = "";
                    txtServiceLength.Text = "0";
                    txtBaseSalary.Text = "0";
                    txtBaseSalaryFactor.Text = "1";
                    txtDescription.Text = "";
                    txtPositionpay.Text = "0";
                    txtPositionpayFactor.Text = "1";
                    txtMajor.Text = "";
                    txtLastSchool.Text = "";
                    txtEmployeNo.Text = "";
                    // The chained assignment gives all five date pickers the same current
                    // timestamp.
                    dtBirthday.Value = dtpcheckupdate.Value = dtpgoodlength.Value = dtptemplength.Value = dtStartDate.Value = DateTime.Now;

                    label21.Text = "所属部门:";

                    // When the form was opened with a department id, that department is
                    // preselected in the tree; otherwise the tree keeps its current selection.
                    if (_deptID != null && _deptID.Length != 0)
                    {
                        treeDept.SelectedID = _deptID;
                    }

                    IdValid = false;
                    employeeBI.PICTUREID = "";
                    this.groupDormitory.Visible = false;

                    txtBankAccount.Text = "";
                    _bankaccountid = null;
                    cmbStatus.Enabled = true;
                    this.usePeople.TypeName = "";
                    this.usePolitics.TypeName = "";
                    this.useQuality.TypeName = "";

                    this.cmbSex.Text = "男";
                    this.useTitle1.TypeName = "";
                    this.typPositiontype.TypeName = "";

                    this.txtmarrynumber.Text = "";
                    this.dtpgoodlength.Text = "";
                    this.dtpcheckupdate.Text = "";
                    this.txtbeardetails.Text = "";
                    this.txtbirthstep.Text = "";
                    this.txtRemas.Text = "";

                    this.txtProvince.Text = "";
                    this.txtCity.Text = "";
                    this.txtCounty.Text = "";
                    // New mode replaces employeeBI with the object the factory returns and
                    // subscribes OnFireBusinessError on it; edit mode keeps the existing
                    // employeeBI and adds no handler.
                    employeeBI = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
                    employeeBI.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
                }
                else
                {
                    employeeBI.EMPLOYEEID = employeeId;

                    // Retrieve loads by the EMPLOYEEID set just above; on failure the id is
                    // cleared and the form closes, returning before custom columns and part-time
                    // jobs are bound.
                    if (employeeBI.Retrieve() == false)
                    {
                        employeeBI.EMPLOYEEID = null;
                        this.Close();
                        return;
                    }
                    _isedit = true;
                    this.groupDormitory.Visible = true;
                    marrydv = marryBI.QueryByEmployeeID(employeeId);
                    AddtabControl();

                    tabControl1.SelectedTab = tabPageBaseInfo;
                    this.Text = "人员信息管理  修改";

                    // The status "离职" marks a departed employee; this flag selects which process
                    // is checked for edit rights and whether leave fields are filled further down.
                    IsDiss = (employeeBI.STATUS == "离职");

                    //检查权限
                    this.SetControlsVisible(etier.privilege.PrivilegeHelper.CanRoleAccessProcess(etier.util.system.AppGlobalParams.loginBI.RoleID, _isdiss ? "离职员工查询" : "员工基本信息", "编辑"));

                    this.txtEmployeeName.Text = employeeBI.EMPLOYEENAME;
                    this.txtIdCardNo.Text = employeeBI.IDCARDNO;
                    this.txtTelephone.Text = employeeBI.TELEPHONE;
                    this.txtMobile.Text = employeeBI.MOBILE;
                    this.txtOtherContact.Text = employeeBI.OTHERCONTACT;
                    this.txtEmail.Text = employeeBI.EMAIL;
                    this.txtAddress.Text = employeeBI.ADDRESS;
                    this.txtContactAddress.Text = employeeBI.CONTACTADDRESS;
                    this.txtServiceLength.Text = employeeBI.SERVICELENGTH;
                    this.txtBaseSalaryFactor.Text = employeeBI.BASESALARYFACTOR;
                    this.txtDescription.Text = employeeBI.DESCRIPTION;

                    this.cmbSex.Text = employeeBI.SEX;
                    this.usePeople.TypeName = employeeBI.PEOPLE;
                    this.typMarriage.TypeName = employeeBI.MARRIAGE;
                    this.usePolitics.TypeName = employeeBI.POLITICS;

                    this.typEmployeeType.TypeName = employeeBI.EMPLOYEETYPE;//员工级别

                    // A non-empty TEMPLENGTH checks the picker and sets its text; an empty one
                    // unchecks it. A null TEMPLENGTH would throw here and be caught by the outer
                    // handler.
                    if (employeeBI.TEMPLENGTH.Length > 0)
                    {
                        dtptemplength.Checked = true;
                        dtptemplength.Text = employeeBI.TEMPLENGTH;
                    }
                    else
                    {
                        dtptemplength.Checked = false;
                    }

                    cmbStatus.Text = employeeBI.STATUS;

                    this.txtServiceLength.Text = employeeBI.SERVICELENGTH;

                    if (employeeBI.BIRTHPLACE == null || employeeBI.BIRTHPLACE.Length == 0)
                    {
                        txtProvince.Text = "";
                        txtCity.Text = "";
                        txtCounty.Text = "";
                    }
                    else
                    {
                        // Splits into at most three parts on '-', so "A-B-C-D" gives province "A",
                        // city "B", county "C-D", while "A" alone leaves city and county empty.
                        string[] p = employeeBI.BIRTHPLACE.Split(new char[] { '-' }, 3);
                        if (p != null)
                        {
                            if (p.Length >= 1)
                                txtProvince.Text = p[0];
                            else
                                txtProvince.Text = "";
                            if (p.Length >= 2)
                                txtCity.Text = p[1];
                            else
                                txtCity.Text = "";
                            if (p.Length >= 3)
                                txtCounty.Text = p[2];
                            else
                                txtCounty.Text = "";
                        }
                    }

                    this.useQuality.TypeName = employeeBI.DEGREE;
                    this.useTitle1.TypeName = employeeBI.TITLE;
                    this.typPositiontype.TypeName = employeeBI.POSITIONTYPE;//职务类别
                    this.txtMajor.Text = employeeBI.MAJOR;
                    this.txtLastSchool.Text = employeeBI.LASTSCHOOL;
                    this.typEmployeeType.TypeName = employeeBI.EMPLOYEETYPE;//员工级别


                    treeDept.SelectedID = employeeBI.DEPTID;
                    lblDeptName.Text = treeDept.SelectedText;
                    this.txtEmployeNo.Text = employeeBI.EMPLOYEENO;
                    this.txtTempidno.Text = employeeBI.TEMPIDCARDNO;
                    this.cmbPosition.Text = employeeBI.POSITIONNAME;

                    // The position level comes from a separate query by employee id rather than
                    // from the loaded record.
                    this.txtPositionLevel.Text = employeeBI.GetPositionLevelByEmployeeID(employeeId);

                    this.txtPositionpayFactor.Text = employeeBI.POSITIONPAYFACTOR;
                    this.txtBaseSalary.Text = employeeBI.BASESALARY;
                    this.txtPositionpay.Text = employeeBI.POSITIONPAY;
                    // POSITIONPAY selects the salary level by decimal value, e.g. "1200" selects
                    // 1200m; text that does not parse throws to the outer handler and stops the
                    // remaining loading.
                    if ((employeeBI.POSITIONPAY != null) && (employeeBI.POSITIONPAY.Length != 0))
                    {
                        this.cmbSalaryLevel.SelectedValue = Decimal.Parse(employeeBI.POSITIONPAY);
                    }
                    // Bad start or birth dates are caught locally and shown, so loading continues
                    // and the picker keeps its earlier value.
                    if (employeeBI.STARTDATE != null && employeeBI.STARTDATE.Trim().Length > 0)
                    {
                        try
                        {
                            DateTime d = DateTime.Parse(employeeBI.STARTDATE);
                            this.dtStartDate.Value = d;
                        }
                        catch (Exception x)
                        {
                            MessageBox.Show(x.Message, "入司日期格式不正确");
                        }
                    }
                    if (employeeBI.BIRTHDAY != null && employeeBI.BIRTHDAY.Trim().Length > 0)
                    {
                        try
                        {
                            DateTime d = DateTime.Parse(employeeBI.BIRTHDAY);
                            this.dtBirthday.Value = d;
                        }
                        catch (Exception x)
                        {
                            MessageBox.Show(x.Message, "生日日期格式不正确");
                        }
                    }
                    IdValid = true;

                    // The photo bytes are read through DocumentBI by PICTUREID; any failure clears
                    // PICTUREID instead of aborting the form.
                    if (employeeBI.PICTUREID != null && employeeBI.PICTUREID.Length != 0)
                    {
                        try
                        {
                            if (this.pictureBox1.Image != null)
                            {
                                this.pictureBox1.Image.Dispose();
                                this.pictureBox1.Image = null;
                            }
                            DocumentBI documentBI = humanresource.business.ABusinessFactory.BusinessFactory.DocumentBI;
                            documentBI.DOCUMENTID = employeeBI.PICTUREID;
                            byte[] v = documentBI.OpenImge();
                            if (v != null)
                            {
                                System.IO.MemoryStream image = new System.IO.MemoryStream(v);

                                // The picture is copied into a new Bitmap so it no longer depends
                                // on the stream, which is closed right after; the image is then
                                // resized to fit.
                                using (Image loaded = Image.FromStream(image))
                                {
                                    this.pictureBox1.Image = new Bitmap(loaded);
                                }
                                image.Close();
                                ResetPictureSize();
                            }
                        }
                        catch
                        {
                            employeeBI.PICTUREID = "";
                        }
                    }
                    // The four alert flags are looked up for the currently logged-in user, not
                    // stored on the employee record itself.
                    ckBirthday.Checked = employeeBI.IsBirthdayAlert(this._loginBI.Userid);
                    chkDateType.Checked = employeeBI.IsLunarBirthday(this._loginBI.Userid);
                    ckMarryAlter.Checked = employeeBI.IsMarryAlter(this._loginBI.Userid);
                    chbStay.Checked = employeeBI.IsCtayAlter(this._loginBI.Userid);
                    GetMarryInfo();

                    // BEDID is cleared and EMPLOYEEID set before Retrieve, so no bed id left from
                    // an earlier lookup stays on the object. A found lodging fills the dormitory
                    // fields and disables applying; none clears them and enables it.
                    _lodgingbi.BEDID = null;
                    _lodgingbi.EMPLOYEEID = employeeId;
                    if (_lodgingbi.Retrieve())
                    {
                        txtDormitory.Text = _lodgingbi.DORMITORYNAME;
                        txtRoom.Text = _lodgingbi.ROOMNO;
                        txtBed.Text = _lodgingbi.BEDNO;
                        txtBedStatus.Text = _lodgingbi.BEDSTATUS;
                        btnApplyDormitory.Enabled = false;
                    }
                    else
                    {
                        txtDormitory.Text = "";
                        txtRoom.Text = "";
                        txtBed.Text = "";
                        txtBedStatus.Text = "";
                        btnApplyDormitory.Enabled = true;
                    }

                    // Leave date, type and cause are only filled for departed employees; otherwise
                    // those boxes keep whatever they held.
                    if (_isdiss)
                    {
                        txtLeaveDate.Text = employeeBI.OUTDATE;
                        txtLeaveType.Text = employeeBI.LEAVETYPE;
                        txtLeaveCause.Text = employeeBI.LEAVECAUSE;
                    }

                    // The bank account id is kept in _bankaccountid alongside the shown number,
                    // and reset to null when the employee has no account.
                    if (_bankaccountbi.RetrieveByEmployeeID(employeeId))
                    {
                        txtBankAccount.Text = _bankaccountbi.ACCOUNTNO;
                        _bankaccountid = _bankaccountbi.BANKACCOUNTID;
                    }
                    else
                    {
                        txtBankAccount.Text = "";
                        _bankaccountid = null;
                    }
                    // Status can only be chosen when creating an employee; edit mode locks the
                    // combo.
                    cmbStatus.Enabled = false;


                    // For active employees with a number, the department prefix from
                    // GetDeptEmpPrefix is stripped for display: prefix "HR" and number "HR015"
                    // show "015", while a number equal to the prefix stays whole. A number not
                    // starting with the prefix clears deptprefix, sets deptdigit to 0 and shows
                    // the full number.
                    if (this.txtEmployeNo.Text.Length > 0 && !_isdiss)
                    {
                        GetDeptEmpPrefix(employeeBI.DEPTID);
                        string empl = employeeBI.EMPLOYEENO;

                        if (empl.IndexOf(deptprefix) == 0)
                        {
                            string temp;
                            if (empl.Length > deptprefix.Length)
                            {
                                temp = empl.Substring(deptprefix.Length);
                            }
                            else
                            {
                                temp = empl;
                            }
                            this.txtDeptEmpNO.Text = temp;
                        }
                        else
                        {
                            deptprefix = "";
                            this.deptdigit = 0;
                            this.txtDeptEmpNO.Text = employeeBI.EMPLOYEENO;
                            txtEmployeNo.Text = employeeBI.EMPLOYEENO;
                        }
                    }
                    else
                        this.txtDeptEmpNO.Text = txtEmployeNo.Text;



                }

                //=======设置自定义数据的信息
                GetCustomerColumn();

                //===============检查是否有兼职任务
                dgParttimejob.DataSource = _parttimejobbi.QueryByCondition("employeeid='" + (employeeId ?? "").Replace("'", "''") + "'");
                // Columns are rebuilt from the part-time job data just bound. The filter doubles
                // single quotes in employeeId and uses an empty id in new mode.
                dgParttimejob.RetrieveStructure();
            }
            catch (Exception ex)
            {
                // Any failure during loading, including bad number parsing or a failed query, ends
                // here with its message under "提示".
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Binds the employee's custom column values with adding and deleting rows disabled, hides
        /// column 0, then reads the column structure to set each column's editor from its
        /// "datatype" value.
        /// </summary>
        private void GetCustomerColumn()
        {
            _dvcustomercolumn = customercolumnBI.GetTableValue(employeeId);//查询附加数据列
            _dvcustomercolumn.AllowDelete = false;
            _dvcustomercolumn.AllowNew = false;
            dgCustomeColumn.DataSource = _dvcustomercolumn;
            dgCustomeColumn.RetrieveStructure();
            dgCustomeColumn.RootTable.Columns[0].Visible = false;

            // Each structure row names a grid column by "dbcolumnname"; types not matched below
            // keep the grid's default editing.
            DataView columndv = customercolumnBI.GatTableStructure();
            for (int i = 0; i < columndv.Count; i++)
            {
                // Date columns get a calendar drop-down edited in the cell.
                if (columndv[i]["datatype"].ToString() == "日期类型")//设置编辑样式
                {
                    dgCustomeColumn.RootTable.Columns[columndv[i]["dbcolumnname"].ToString()].EditType = EditType.CalendarCombo;
                    dgCustomeColumn.RootTable.Columns[columndv[i]["dbcolumnname"].ToString()].EditTarget = EditTarget.Cell;
                }
                else if (columndv[i]["datatype"].ToString() == "小类类型")
                {
                    // Type columns become drop-down lists filled with every "typename" of the kind
                    // named by "chinesename"; existing items are cleared first so repeated loading
                    // does not duplicate entries.
                    dgCustomeColumn.RootTable.Columns[columndv[i]["dbcolumnname"].ToString()].EditType = EditType.DropDownList;
                    dgCustomeColumn.RootTable.Columns[columndv[i]["dbcolumnname"].ToString()].HasValueList = true;
                    GridEXValueListItemCollection items = dgCustomeColumn.RootTable.Columns[columndv[i]["dbcolumnname"].ToString()].ValueList;
                    if (items.Count > 0)
                    {
                        items.Clear();
                    }
                    DataView detailrol = etier.business.ABusinessFactory.BusinessFactory.CreateTypeBI().QueryByKindName(columndv[i]["chinesename"].ToString());//处理类名，添加值列表
                    for (int j = 0; j < detailrol.Count; j++)
                    {
                        // Each list item uses the type name as both stored value and shown text.
                        items.Add(new GridEXValueListItem(detailrol[j]["typename"], detailrol[j]["typename"].ToString()));
                    }
                }
                else if (columndv[i]["datatype"].ToString() == "数字类型")
                {
                    // Numeric columns default to 0 and get an empty format string.
                    dgCustomeColumn.RootTable.Columns[columndv[i]["dbcolumnname"].ToString()].DefaultValue = 0;
                    dgCustomeColumn.RootTable.Columns[columndv[i]["dbcolumnname"].ToString()].FormatString = "";
                }
            }
        }
    }
}
