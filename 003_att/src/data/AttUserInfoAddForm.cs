/*
 * Registers each checked employee as an attendance user, using either the employee ID or the
 * numeric employee number as the enrollment number, and can also attach a shift schedule. On load
 * it either opens the employee picker or, when EmployeeID was set beforehand, lists just that
 * employee. It then restores the enrollment-number mode from a system parameter. Saving requires
 * at least one checked employee, inserts one user per eligible employee through the user business
 * object and batches the shift rows into one write. After a successful save it stores the chosen
 * mode, sets IsUpdated and closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace att.data
{
	/// <summary>
	/// AttUserInfoAddForm 的摘要说明。
	/// </summary>
	public class AttUserInfoAddForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.MenuItem miSelectAll;
		private System.Windows.Forms.MenuItem miClearSelect;
		private System.Windows.Forms.CheckedListBox clbEmployee;
		private System.Windows.Forms.Button btnSelectEmployee;
		private System.Windows.Forms.ContextMenu cmSelectAllEmployees;
		private System.Windows.Forms.GroupBox gbEmployee;
		private System.Windows.Forms.CheckBox chbOverride;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.RadioButton rbenrollequalid;
		private System.Windows.Forms.RadioButton rbenrollequalno;
		private System.Windows.Forms.TextBox txtshiftname;
		private System.Windows.Forms.Button btnselectshift;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btncancelshift;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 是否有更新，保存成功了就需要更新
		/// </summary>
		private bool _bUpdated = false;

		#region business子类实例
		/// <summary>
		/// These business objects are obtained when the form is constructed; _attuserinfobi's field
		/// properties are overwritten for every employee before each Insert, so it serves as a
		/// reusable record buffer.
		/// </summary>
		private att.business.bi.AttUserInfoBI _attuserinfobi = att.business.ABOFactory.BOFactory.GetAttUserInfoBI();
		private humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;

		/// <summary>
		/// _shiftbi also holds the selected shift: a null SHIFTID means no fixed shift was chosen,
		/// so each employee falls back to their department's shift.
		/// </summary>
		private att.business.bi.ShiftBI _shiftbi = att.business.ABOFactory.BOFactory.GetShiftBI();

		private att.business.bi.EmployeeShiftBI _employeeshiftbi = att.business.ABOFactory.BOFactory.GetEmployeeShiftBI();

		private etier.business.bi.SystemParamBI _parambi = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
		
		private att.business.bi.DeptShiftBI _deptshiftbi = att.business.ABOFactory.BOFactory.GetDeptShiftBI();
		#endregion
		
		//员工编号，用来确定是否设置了选中的员工编号
		private string _employeeid = null;

						
		public AttUserInfoAddForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.btnClose = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.clbEmployee = new System.Windows.Forms.CheckedListBox();
			this.cmSelectAllEmployees = new System.Windows.Forms.ContextMenu();
			this.miSelectAll = new System.Windows.Forms.MenuItem();
			this.miClearSelect = new System.Windows.Forms.MenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbenrollequalno = new System.Windows.Forms.RadioButton();
			this.rbenrollequalid = new System.Windows.Forms.RadioButton();
			this.gbEmployee = new System.Windows.Forms.GroupBox();
			this.btnSelectEmployee = new System.Windows.Forms.Button();
			this.chbOverride = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.txtshiftname = new System.Windows.Forms.TextBox();
			this.btnselectshift = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.btncancelshift = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.gbEmployee.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(456, 408);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 23);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "取消";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.SystemColors.Control;
			this.btnSave.Location = new System.Drawing.Point(376, 408);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(72, 23);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "确定";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// clbEmployee
			// 
			this.clbEmployee.ColumnWidth = 100;
			this.clbEmployee.ContextMenu = this.cmSelectAllEmployees;
			this.clbEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbEmployee.Location = new System.Drawing.Point(3, 17);
			this.clbEmployee.MultiColumn = true;
			this.clbEmployee.Name = "clbEmployee";
			this.clbEmployee.Size = new System.Drawing.Size(274, 372);
			this.clbEmployee.TabIndex = 81;
			// 
			// cmSelectAllEmployees
			// 
			this.cmSelectAllEmployees.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								 this.miSelectAll,
																								 this.miClearSelect});
			// 
			// miSelectAll
			// 
			this.miSelectAll.Index = 0;
			this.miSelectAll.Text = "全选";
			this.miSelectAll.Click += new System.EventHandler(this.miSelectAll_Click);
			// 
			// miClearSelect
			// 
			this.miClearSelect.Index = 1;
			this.miClearSelect.Text = "全不选";
			this.miClearSelect.Click += new System.EventHandler(this.miClearSelect_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbenrollequalno);
			this.groupBox1.Controls.Add(this.rbenrollequalid);
			this.groupBox1.Location = new System.Drawing.Point(312, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(224, 88);
			this.groupBox1.TabIndex = 83;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "登记号设置";
			// 
			// rbenrollequalno
			// 
			this.rbenrollequalno.Location = new System.Drawing.Point(24, 56);
			this.rbenrollequalno.Name = "rbenrollequalno";
			this.rbenrollequalno.Size = new System.Drawing.Size(152, 24);
			this.rbenrollequalno.TabIndex = 1;
			this.rbenrollequalno.Text = "登记号默认为员工工号";
			// 
			// rbenrollequalid
			// 
			this.rbenrollequalid.Checked = true;
			this.rbenrollequalid.Location = new System.Drawing.Point(24, 24);
			this.rbenrollequalid.Name = "rbenrollequalid";
			this.rbenrollequalid.Size = new System.Drawing.Size(152, 24);
			this.rbenrollequalid.TabIndex = 0;
			this.rbenrollequalid.TabStop = true;
			this.rbenrollequalid.Text = "登记号默认为员工编号";
			// 
			// gbEmployee
			// 
			this.gbEmployee.Controls.Add(this.clbEmployee);
			this.gbEmployee.Location = new System.Drawing.Point(16, 8);
			this.gbEmployee.Name = "gbEmployee";
			this.gbEmployee.Size = new System.Drawing.Size(280, 392);
			this.gbEmployee.TabIndex = 84;
			this.gbEmployee.TabStop = false;
			this.gbEmployee.Text = "选择的员工";
			// 
			// btnSelectEmployee
			// 
			this.btnSelectEmployee.Location = new System.Drawing.Point(24, 408);
			this.btnSelectEmployee.Name = "btnSelectEmployee";
			this.btnSelectEmployee.Size = new System.Drawing.Size(96, 23);
			this.btnSelectEmployee.TabIndex = 85;
			this.btnSelectEmployee.Text = "重新选择员工";
			this.btnSelectEmployee.Click += new System.EventHandler(this.btnSelectEmployee_Click);
			// 
			// chbOverride
			// 
			this.chbOverride.Location = new System.Drawing.Point(24, 24);
			this.chbOverride.Name = "chbOverride";
			this.chbOverride.Size = new System.Drawing.Size(136, 24);
			this.chbOverride.TabIndex = 86;
			this.chbOverride.Text = "覆盖现有用户信息";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.chbOverride);
			this.groupBox2.Location = new System.Drawing.Point(312, 208);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(224, 56);
			this.groupBox2.TabIndex = 87;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "其它设置";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.txtDesc);
			this.groupBox3.Location = new System.Drawing.Point(312, 272);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(224, 128);
			this.groupBox3.TabIndex = 88;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "备注";
			// 
			// txtDesc
			// 
			this.txtDesc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDesc.Location = new System.Drawing.Point(3, 17);
			this.txtDesc.Multiline = true;
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtDesc.Size = new System.Drawing.Size(218, 108);
			this.txtDesc.TabIndex = 0;
			this.txtDesc.Text = "";
			// 
			// txtshiftname
			// 
			this.txtshiftname.Location = new System.Drawing.Point(64, 24);
			this.txtshiftname.Name = "txtshiftname";
			this.txtshiftname.ReadOnly = true;
			this.txtshiftname.Size = new System.Drawing.Size(152, 21);
			this.txtshiftname.TabIndex = 89;
			this.txtshiftname.Text = "";
			// 
			// btnselectshift
			// 
			this.btnselectshift.Location = new System.Drawing.Point(112, 48);
			this.btnselectshift.Name = "btnselectshift";
			this.btnselectshift.Size = new System.Drawing.Size(48, 23);
			this.btnselectshift.TabIndex = 90;
			this.btnselectshift.Text = "选择";
			this.btnselectshift.Click += new System.EventHandler(this.btnselectshift_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.TabIndex = 91;
			this.label1.Text = "班次：";
			// 
			// btncancelshift
			// 
			this.btncancelshift.BackColor = System.Drawing.SystemColors.Control;
			this.btncancelshift.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btncancelshift.Location = new System.Drawing.Point(168, 48);
			this.btncancelshift.Name = "btncancelshift";
			this.btncancelshift.Size = new System.Drawing.Size(48, 23);
			this.btncancelshift.TabIndex = 92;
			this.btncancelshift.Text = "取消";
			this.btncancelshift.Click += new System.EventHandler(this.btncancelshift_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label2);
			this.groupBox4.Controls.Add(this.txtshiftname);
			this.groupBox4.Controls.Add(this.btnselectshift);
			this.groupBox4.Controls.Add(this.label1);
			this.groupBox4.Controls.Add(this.btncancelshift);
			this.groupBox4.Location = new System.Drawing.Point(312, 104);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(224, 96);
			this.groupBox4.TabIndex = 93;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "选择班次";
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.Red;
			this.label2.Location = new System.Drawing.Point(16, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(200, 16);
			this.label2.TabIndex = 93;
			this.label2.Text = "注意：不选择默认按部门的排班";
			// 
			// AttUserInfoAddForm
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(546, 439);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.btnSelectEmployee);
			this.Controls.Add(this.gbEmployee);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSave);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AttUserInfoAddForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "登记用户信息";
			this.Load += new System.EventHandler(this.AttUserInfoAddForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.gbEmployee.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// 获取或设置是否已更新
		/// </summary>
		public bool IsUpdated
		{
			// Set false on load and true only after a successful save, so the caller can tell
			// whether to reload its data.
			get{return _bUpdated;}
			set{_bUpdated=value;}
		}
		
		
		/// <summary>
		/// 获取或设置员工编号
		/// </summary>
		public string EmployeeID
		{
			// Set before the form loads to register one known employee instead of opening the
			// picker; if left null, the picker opens on load.
			get{return _employeeid;}
			set{_employeeid=value;}
		}
		
		/// <summary>
		/// 获取或设置考勤用户ID
		/// </summary>
		public string AttUserID
		{
			// Reads and writes the user business object's key directly; the form keeps no separate
			// field for it.
			get{return _attuserinfobi.IDValue;}
			set{_attuserinfobi.IDValue = value;}
		}
		
		
		#region 控件数据相关的函数

		//转义条件中的单引号
		private static string EscapeSql(string sValue)
		{
			if(sValue==null)
			{
				return null;
			}
			// Doubling quotes keeps a value inside its SQL literal, e.g. O'Neil becomes O''Neil;
			// null passes through unchanged.
			return sValue.Replace("'","''");
		}
       
		//初始化控件里面的数据
		private void InitControls()
		{
			string sCondition;
			DataView dv;

			//设置好员工
			if(_employeeid==null)
			{
				// With no preset employee the picker runs at once; if it returns nothing the list
				// stays empty and ValidateValues refuses to save.
				btnSelectEmployee_Click(null,null);
			}
			else
			{
				sCondition = "employeeid ='" + EscapeSql(_employeeid) + "'";
				dv = _employeebi.QuerySimpleByCondition(sCondition);
				clbEmployee.DataSource = dv;
				clbEmployee.ValueMember = "employeeid";
				clbEmployee.DisplayMember = "employeename";
				// The preset employee is checked so that it is saved without further action.
				miSelectAll_Click(null,null);
			}
			string sParamValue = _parambi.QueryValueByName("考勤登记号设置");
			// Only the exact stored value for the employee-number mode selects that option; a
			// missing or any other value falls back to the employee-ID mode.
			if(sParamValue=="员工工号")
			{
				rbenrollequalno.Checked = true;
			}
			else
			{
				rbenrollequalid.Checked = true;
			}
		}

		//保存数据
		private bool SaveValue()
		{
			try
			{
				// The condition 1=2 matches no rows, so the shift view starts empty but has the
				// table's columns; new rows are added to it below and inserted in one batch.
				_attuserinfobi.QueryByCondition("1=2");
				DataView dvshift = _employeeshiftbi.QueryByCondition("1=2");
				string sResult ="";
				//登记数据
				for(int i=0; i<clbEmployee.CheckedItems.Count; i++)
				{
					// Checked items are DataRowView rows from whichever query bound the list, so
					// both queries must return the employeeid, deptid, employeeno and employeename
					// columns.
					string sEmployeeID = ((DataRowView)clbEmployee.CheckedItems[i])["employeeid"].ToString();
					string sDeptID = ((DataRowView)clbEmployee.CheckedItems[i])["deptid"].ToString();
					string sEmployeeNO = ((DataRowView)clbEmployee.CheckedItems[i])["employeeno"].ToString();

					#region 删除已有登记
					// With override on, earlier registrations that share the employee ID or the
					// enrollment number about to be used are deleted first; with override off, an
					// employee who is already registered is skipped silently.
					if(chbOverride.Checked)
					{
						if(rbenrollequalid.Checked)
						{
							_attuserinfobi.DeleteByCondition("employeeid='"+EscapeSql(sEmployeeID)+"' or enrollno='"+EscapeSql(sEmployeeID)+"'");
						}
						else
						{
							// An empty employee number gives nothing to match on, so no deletion
							// happens for that employee.
							if(sEmployeeNO.Length>0)
							{
								_attuserinfobi.DeleteByCondition("employeeid='"+EscapeSql(sEmployeeID)+"' or enrollno='"+EscapeSql(sEmployeeNO)+"'");
							}
						}
					}
					else
					{
						if(_attuserinfobi.GetCountByCondition("employeeid='"+EscapeSql(sEmployeeID)+"'")>0)
						{
							continue;
						}
					}
					#endregion
					_attuserinfobi.EMPLOYEEID = sEmployeeID;
					_attuserinfobi.AMOUNT = "0";
					_attuserinfobi.DESCRIPTION = txtDesc.Text;
					
					if(rbenrollequalno.Checked==true)
					{
						try
						{
							// Parsing normalises the number, e.g. 0042 becomes 42; a non-numeric
							// or empty number throws, and the user then chooses whether to skip
							// that employee or stop.
							_attuserinfobi.ENROLLNO = Int32.Parse(sEmployeeNO).ToString();

						}
						catch
						{
							if(MessageBox.Show("员工'"+((DataRowView)clbEmployee.CheckedItems[i])["employeename"]+"'，工号'"+sEmployeeNO+"'不能转换成登记号，是否继续？","警告",MessageBoxButtons.YesNo)==DialogResult.No)
							{
								// Answering No writes the shift rows batched so far and returns;
								// users inserted earlier in this loop stay inserted.
								if(dvshift.Count>0)
									_employeeshiftbi.InsertRows(dvshift);
								return false;
							}
							else
							{
								continue;
							}
						}
					}
					if(rbenrollequalid.Checked==true)
					{
						_attuserinfobi.ENROLLNO = sEmployeeID;
					}
					
					// An enrollment number that is already in use is not inserted; the employee's
					// name is added to sResult, reported once after the loop, and the loop
					// continues.
					if((_attuserinfobi.ENROLLNO!=null) && (_attuserinfobi.ENROLLNO.Length>0) && (_attuserinfobi.GetCountByCondition("enrollno='"+EscapeSql(_attuserinfobi.ENROLLNO)+"'")>0))
					{
						sResult += ((DataRowView)clbEmployee.CheckedItems[i])["employeename"].ToString() + " ";
					}
					else
					{	
						_attuserinfobi.PRIVILEGE = "一般用户";
						_attuserinfobi.Insert();
						//增加已插入的考勤用户
						//增加排班
						//是否固定班次
						if(_shiftbi.SHIFTID!=null)
						{
							DataRowView drvshift =dvshift.AddNew();
							drvshift["enddate"]="2060-01-01";
							drvshift["shiftid"]=_shiftbi.IDValue;
							drvshift["shifttype"]=_shiftbi.SHIFTTYPE;
							drvshift["startdate"]="2009-01-01";
							drvshift["employeeid"]=sEmployeeID;
							drvshift.EndEdit();
						}
						else
						{
							_deptshiftbi.IDValue=sDeptID;
							if(_deptshiftbi.Retrieve())
							{
								DataRowView drvshift =dvshift.AddNew();
								drvshift["enddate"]="2060-01-01";
								drvshift["shiftid"]=_deptshiftbi.SHIFTID;
								drvshift["startdate"]="2009-01-01";
								drvshift["employeeid"]=sEmployeeID;
								drvshift.EndEdit();
							}
						}
					}
				} //end for

				// Shift rows are written only after all users have been inserted, so a failure
				// here is caught below while the users remain inserted.
				if(dvshift.Count>0)     
					_employeeshiftbi.InsertRows(dvshift);
				
				if(sResult.Length>0)
				{
					MessageBox.Show(sResult+"登记失败，登记号已经存在！","提示");
				}
				// True is returned even when some employees were skipped or reported, so the form
				// still closes.
				return true;
			}
			catch(Exception ex)
			{
				// Any exception aborts the remaining employees; users already inserted are not
				// removed here, and the shift rows collected so far are not written.
				MessageBox.Show(ex.Message,"保存失败");
				return false;
			}
		}
		
		#endregion

		//数据校验
		private bool ValidateValues()
		{
			if(clbEmployee.CheckedItems.Count<=0)
			{
				MessageBox.Show("请选择员工！","提示");
				return false;
			}
			return true;
		}


		//初始化控件
		private void AttUserInfoAddForm_Load(object sender, System.EventArgs e)
		{
			//设置错误处理
			_attuserinfobi.FireBusinessError +=new etier.business.BusinessErrorEventHandler(OnFireBusinessError);

			//初始化_bUpdated标志为false
			_bUpdated = false;

			//初始化数据
			InitControls();
		}
		
		//保存
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			
			// The order is validate, then save; the mode parameter is stored only when the save
			// returned true.
			if(ValidateValues())
			{
				if(SaveValue())
				{
					if(rbenrollequalid.Checked==true)
					{
						_parambi.UpdateValue("考勤登记号设置","员工编号");	
					}
					if(rbenrollequalno.Checked==true)
					{
						_parambi.UpdateValue("考勤登记号设置","员工工号");	
					}
					_bUpdated = true;
					this.Close();
				}
			}
		}

		//取消
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// btnClose is also the form's CancelButton, so Escape closes the form the same way,
			// and IsUpdated stays false.
			this.Close();
		}

		/// <summary>
		/// 由业务对象触发的错误事件，必须在Load事件中加入：_attuserinfobi.FireBusinessError +=new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			//处理错误
			MessageBox.Show(e.ErrMsg,e.OperateInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		
      
		//选择员工->全不选
		private void miClearSelect_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<clbEmployee.Items.Count;i++)
			{
				clbEmployee.SetItemChecked(i,false);
			}
		}

		//选择员工->全选
		private void miSelectAll_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<clbEmployee.Items.Count;i++)
			{
				clbEmployee.SetItemChecked(i,true);
			}
		}

		//选择员工
		private void btnSelectEmployee_Click(object sender, System.EventArgs e)
		{
			HumanResource.SelectEmployeeForm frm = new HumanResource.SelectEmployeeForm();
			// The picker offers only employees who have no row in t_attuserinfo.
			frm.Condition = "(employeeid not in (select EMPLOYEEID from t_attuserinfo))";
			frm.Text = "选择未登记考勤的人员";
			frm.ShowDialog();
			if(frm.SelectIDs!=null && frm.SelectIDs.Length>0)
			{
				// Builds an IN list from the selected IDs, e.g. A and B give employeeid
				// in('A','B'); the first ID is written without a leading comma.
				string sCondition = "employeeid in('" + EscapeSql(frm.SelectIDs[0]) + "'";
				for(int i=1;i<frm.SelectIDs.Length;i++)
				{
					sCondition += ",'" + EscapeSql(frm.SelectIDs[i]) + "'";
				}
				sCondition +=")";
				DataView dv = _employeebi.QueryAllByCondition(sCondition);
				clbEmployee.DataSource = dv;
				clbEmployee.ValueMember = "employeeid";
				clbEmployee.DisplayMember = "employeename";
				// Every picked employee starts checked; the context menu can clear or restore the
				// checks.
				miSelectAll_Click(null,null);
			}
		}
		//取消选择的班次
		private void btncancelshift_Click(object sender, System.EventArgs e)
		{
			// Clearing SHIFTID makes SaveValue use department shifts again.
			_shiftbi.SHIFTID=null;
			txtshiftname.Text="";
		}
		//选择班次
		private void btnselectshift_Click(object sender, System.EventArgs e)
		{
			etier.windows.ui.eTierSelectDialog selectDialog = new etier.windows.ui.eTierSelectDialog();
			//向选择对话框传入业务对象
			selectDialog.BusinessInterface = _shiftbi;
			//打开选择对话框
			if(selectDialog.ShowDialog() == DialogResult.OK)
			{
				// On OK the name is read back from _shiftbi, the object handed to the dialog;
				// SaveValue reads its SHIFTID and IDValue.
				txtshiftname.Text=_shiftbi.SHIFTNAME;
			}
		}
	}//end class
}//end namespace
