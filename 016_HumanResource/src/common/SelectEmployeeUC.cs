/*
 * A WinForms user control for picking one employee, either by typing an employee number or name or
 * through a SelectEmployeeForm dialog. When either box loses focus, the code counts the active
 * employees that match the text, limited by the user's department condition. One match fills both
 * boxes and raises FireSelectedEmployeeChanged. Several matches open the dialog filtered by the
 * typed text, and none opens it unfiltered. Load must run first, since it sets the department
 * condition and subscribes a handler to the event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using etier.business;

namespace HumanResource.common
{
	public class SelectEmployeeUC : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtEmployeeName;
		private System.Windows.Forms.TextBox txtEmployeeNO;
		private System.Windows.Forms.Button btnSelectEmployee;
		private System.Windows.Forms.Label label5;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Raised with this control as sender and null event args after a dialog selection or a
		/// single-match lookup.
		/// </summary>
		public event EventHandler FireSelectedEmployeeChanged;

		/// <summary>
		/// Replaced by the dialog's business object whenever the user confirms a selection there.
		/// </summary>
		humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
		humanresource.business.bi.PrivilegeBI _privilegebi = humanresource.business.ABusinessFactory.BusinessFactory.CreatePrivilegeBI();
		/// <summary>
		/// Starts as null, and becomes "" whenever a lookup or retrieve fails.
		/// </summary>
		String _employeeid = null;
		/// <summary>
		/// Condition fragment set in Load; when non-empty it is joined to each lookup condition
		/// with " and ".
		/// </summary>
		String _deptquerystring = null;
		/// <summary>
		/// Set just before the dialog opens after several matches; both flags are cleared once the
		/// dialog closes.
		/// </summary>
		bool _bleaveemployeeno = false;
		bool _bleaveemployeename = false;
		public SelectEmployeeUC()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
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


		#region 组件设计器生成的代码

		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectEmployeeUC));
			this.label4 = new System.Windows.Forms.Label();
			this.txtEmployeeName = new System.Windows.Forms.TextBox();
			this.txtEmployeeNO = new System.Windows.Forms.TextBox();
			this.btnSelectEmployee = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 17);
            this.label4.TabIndex = 57;
            this.label4.Text = "工号：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtEmployeeName
            // 
            this.txtEmployeeName.Location = new System.Drawing.Point(224, 0);
            this.txtEmployeeName.Name = "txtEmployeeName";
            this.txtEmployeeName.Size = new System.Drawing.Size(96, 21);
            this.txtEmployeeName.TabIndex = 1;
            this.txtEmployeeName.Text = "";
            this.txtEmployeeName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEmployeeName_KeyPress);
            this.txtEmployeeName.Leave += new System.EventHandler(this.txtEmployeeName_Leave);
            // 
            // txtEmployeeNO
            // 
            this.txtEmployeeNO.Location = new System.Drawing.Point(56, 0);
            this.txtEmployeeNO.Name = "txtEmployeeNO";
            this.txtEmployeeNO.Size = new System.Drawing.Size(64, 21);
            this.txtEmployeeNO.TabIndex = 0;
            this.txtEmployeeNO.Text = "";
            this.txtEmployeeNO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEmployeeNO_KeyPress);
            this.txtEmployeeNO.Leave += new System.EventHandler(this.txtEmployeeNO_Leave);
            // 
            // btnSelectEmployee
            // 
            this.btnSelectEmployee.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectEmployee.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectEmployee.Image")));
            this.btnSelectEmployee.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectEmployee.Location = new System.Drawing.Point(120, 0);
            this.btnSelectEmployee.Name = "btnSelectEmployee";
            this.btnSelectEmployee.Size = new System.Drawing.Size(24, 22);
            this.btnSelectEmployee.TabIndex = 59;
            this.btnSelectEmployee.TabStop = false;
            this.btnSelectEmployee.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectEmployee.Click += new System.EventHandler(this.btnSelectEmployee_Click);
            // 
            // label5
            // 
            this.label5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label5.Location = new System.Drawing.Point(152, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 23);
            this.label5.TabIndex = 56;
            this.label5.Text = "员工姓名：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SelectEmployeeUC
            // 
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtEmployeeName);
            this.Controls.Add(this.txtEmployeeNO);
            this.Controls.Add(this.btnSelectEmployee);
            this.Controls.Add(this.label5);
            this.Name = "SelectEmployeeUC";
            this.Size = new System.Drawing.Size(320, 24);
            this.Load += new System.EventHandler(this.SelectEmployeeUC_Load);
            this.ResumeLayout(false);
        }
		#endregion


		/// <summary>
		/// A non-empty ID is retrieved and both boxes are filled. If the retrieve fails, the ID
		/// becomes "" and the boxes stay unchanged. A null or empty value is only stored.
		/// </summary>
		public String EmployeeID
		{
			set
			{
				_employeeid = value;
				if (_employeeid!=null && _employeeid.Length>0)
				{
					_employeebi.IDValue = _employeeid;
					if (_employeebi.Retrieve())
					{
						txtEmployeeNO.Text = _employeebi.EMPLOYEENO;
						txtEmployeeName.Text = _employeebi.EMPLOYEENAME;
					}
					else
					{
						_employeeid="";
					}
				}
			}
			get
			{
				return _employeeid;
			}
		}

		public String EmployeeNO
		{
			set
			{
				txtEmployeeNO.Text = value;
			}
			get
			{
				return txtEmployeeNO.Text ;
			}
		}

		public String EmployeeName
		{
			set
			{
				txtEmployeeName.Text = value;
			}
			get
			{
				return txtEmployeeName.Text;
			}
		}

		/// <summary>
		/// If both flags are set, the number condition wins because it is assigned last. For
		/// example, the name O'Li gives employeename like '%O''Li%'. Cancelling leaves the ID and
		/// boxes as they were.
		/// </summary>
		private void btnSelectEmployee_Click(object sender, System.EventArgs e)
		{
			SelectEmployeeForm sef = new SelectEmployeeForm();
			if (_bleaveemployeename==true)
			{
				sef.Condition = "employeename like '%" + txtEmployeeName.Text.Replace("'", "''") + "%'";
			}
			if (_bleaveemployeeno ==true)
			{
				sef.Condition = "employeeno like '%" + txtEmployeeNO.Text.Replace("'", "''") + "%'";
			}
			sef.ShowDialog();
			if (sef.IsUpdated == true)
			{
				this._employeebi = sef.EmployeeBI;
				_employeeid = _employeebi.EMPLOYEEID;
				txtEmployeeNO.Text = _employeebi.EMPLOYEENO;
				txtEmployeeName.Text = _employeebi.EMPLOYEENAME;
				FireSelectedEmployeeChanged(this,null);
			}
			_bleaveemployeeno = false;
			_bleaveemployeename = false;
		}

		/// <summary>
		/// For number 007 and department condition D, this builds D and employeeno='007' and
		/// (status&lt;&gt;'离职' or status is null). Rows whose status is null are kept.
		/// </summary>
		private void txtEmployeeNO_Leave(object sender, EventArgs e)
		{
			if (txtEmployeeNO.Text.Trim().Length>0)
			{
				String cond = "";
				if (_deptquerystring!=null && _deptquerystring.Length>0)
				{
					cond = cond + _deptquerystring + " and ";
				}
				cond = cond + "employeeno='" + txtEmployeeNO.Text.Replace("'", "''") + "' and (status<>'离职' or status is null)";
				
				int recordcount = _employeebi.GetCountByCondition(cond);
				if (recordcount ==1)
				{
					DataView vd = _employeebi.QueryByCondition(cond);
					if (vd!=null)
					{
						_employeeid = vd[0]["employeeid"].ToString();
						txtEmployeeNO.Text = vd[0]["employeeno"].ToString();
						txtEmployeeName.Text = vd[0]["employeename"].ToString();
						this.FireSelectedEmployeeChanged(this,null);
						 return;
					}
				}
				else if (recordcount >1)
				{
					// After the dialog, the stored ID is retrieved again. On cancel, this restores
					// the previously chosen employee if there was one.
					_bleaveemployeeno = true;
					btnSelectEmployee_Click(null,null);

					if (_employeeid !=null && _employeeid.Length>0)
					{
						_employeebi.IDValue = _employeeid;
						if (_employeebi.Retrieve())
						{
							txtEmployeeNO.Text = _employeebi.EMPLOYEENO;
							txtEmployeeName.Text = _employeebi.EMPLOYEENAME;
							return;
						}
					}
				}
				else
				{
					// With no match, the dialog opens without a condition.
					btnSelectEmployee_Click(null,null);
					if (_employeeid !=null && _employeeid.Length>0)
					{
						_employeebi.IDValue = _employeeid;
						if (_employeebi.Retrieve())
						{
							txtEmployeeNO.Text = _employeebi.EMPLOYEENO;
							txtEmployeeName.Text = _employeebi.EMPLOYEENAME;
							return;
						}
					}
				}
			}
			// Reached when the box is blank, when no ID is left after the dialog, when the
			// retrieve fails, or when the single-match query returns null. All three values are
			// then cleared.
			_employeeid="";
			txtEmployeeNO.Text="";
			txtEmployeeName.Text="";
		}

		private void SelectEmployeeUC_Load(object sender, System.EventArgs e)
		{
			// This empty handler gives the event a subscriber from Load onward.
			this.FireSelectedEmployeeChanged += new EventHandler(SelectEmployeeUC_FireSelectedEmployeeChanged);

            // The department condition comes from the logged-in user's ID.
            _deptquerystring = _privilegebi.GetDeptConditionByUserID(etier.util.system.AppGlobalParams.loginBI.Userid);
		}

		private void SelectEmployeeUC_FireSelectedEmployeeChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Same flow as the number box, but it matches the exact name and sets the name flag.
		/// </summary>
		private void txtEmployeeName_Leave(object sender, System.EventArgs e)
		{
			if (txtEmployeeName.Text.Trim().Length>0)
			{
				String cond = "";
				if (_deptquerystring!=null && _deptquerystring.Length>0)
				{
					cond = cond + _deptquerystring + " and ";
				}
				cond = cond + "employeename='" + txtEmployeeName.Text.Replace("'", "''") + "' and (status<>'离职' or status is null)";
				
				int recordcount = _employeebi.GetCountByCondition(cond);
				if (recordcount ==1)
				{
					DataView vd = _employeebi.QueryByCondition(cond);
					if (vd!=null)
					{
						_employeeid = vd[0]["employeeid"].ToString();
						txtEmployeeNO.Text = vd[0]["employeeno"].ToString();
						txtEmployeeName.Text = vd[0]["employeename"].ToString();
						this.FireSelectedEmployeeChanged(this,null);
						 return;
					}
				}
				else if (recordcount >1)
				{
					_bleaveemployeename = true;
					btnSelectEmployee_Click(null,null);

					if (_employeeid !=null && _employeeid.Length>0)
					{
						_employeebi.IDValue = _employeeid;
						if (_employeebi.Retrieve())
						{
							txtEmployeeNO.Text = _employeebi.EMPLOYEENO;
							txtEmployeeName.Text = _employeebi.EMPLOYEENAME;
							return;
						}
					}
				}
				else
				{
					btnSelectEmployee_Click(null,null);
					if (_employeeid !=null && _employeeid.Length>0)
					{
						_employeebi.IDValue = _employeeid;
						if (_employeebi.Retrieve())
						{
							txtEmployeeNO.Text = _employeebi.EMPLOYEENO;
							txtEmployeeName.Text = _employeebi.EMPLOYEENAME;
							return;
						}
					}
				}
			}
			_employeeid="";
			txtEmployeeNO.Text="";
			txtEmployeeName.Text="";
		}

		/// <summary>
		/// Enter is swallowed and sent as Tab, so focus moves on and the Leave lookup runs.
		/// </summary>
		private void txtEmployeeNO_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar=='\r')
			{
				e.Handled = true;
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}
		}

		private void txtEmployeeName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar=='\r')
			{
				e.Handled = true;
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}
		}
    }//end SelectEmployeeUC
}//end namespace
