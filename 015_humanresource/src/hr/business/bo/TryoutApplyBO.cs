/*
 * Backs a tryout application with a workflow object and hires or moves the applicant when it is
 * accepted. Flow name and flow ID are kept paired through FlowHelper, and the current status maps
 * onto the record's STATUS column. QueryByCondition reads the v_tryoutapply view. Accept loads the
 * application and then its recruit record. It then takes one of two paths: it records a transfer
 * for an employee who already exists, or it creates a new employee through the recruit object.
 * Each instance holds its own set of helper business objects, and their FireBusinessError events
 * all feed this object's ProcessException.
 */
namespace hr.business.bo 
{
	using System;
	using System.Data;

	/// <summary>
	/// 业务对象: TryoutApplyBO
	/// 功能描述: 试用申请业务对象
	/// </summary>
	public class TryoutApplyBO : DefaultTryoutApplyBO , hr.business.bi.TryoutApplyBI
	{	
		
		string			_flowid;
		string			_flowname;
		/// <summary>
		/// Field initializers run before the constructor body, so this helper already exists when
		/// the constructor assigns FlowName.
		/// </summary>
		FlowHelper      _flowhelper = new FlowHelper();
		/// <summary>
		/// Helper business objects that Accept reuses. Their IDValue and field values stay set
		/// between calls, so each step sets what it reads before using it.
		/// </summary>
		humanresource.business.bi.EmprecruitBI  _recruitbi=humanresource.business.ABusinessFactory.BusinessFactory.CreateEmprecruitBI();
		humanresource.business.bi.TransferBI    _transferbi=humanresource.business.ABusinessFactory.BusinessFactory.TransferBI;
		humanresource.business.bi.ContractBI    _contractbi=humanresource.business.ABusinessFactory.BusinessFactory.ContractBI;
		humanresource.business.bi.EmployeeBI    _employeebi=humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
		humanresource.business.bi.DeptPositionBI _deptpositionbi=humanresource.business.ABusinessFactory.BusinessFactory.DeptPositionBI;
		etier.business.bi.DepartmentBI           _deptbi=etier.business.ABusinessFactory.BusinessFactory.CreateDepartmentBI();
		public TryoutApplyBO()
		{
			// Each event gets an empty handler here, so the events are never null when
			// FireStatusChanged, FireBeforeActivity or FireAction raise them.
			this.OnBeforeActivity += new etier.flow.BeforeActivityEventHandler(TryoutApplyBO_FireBeforeActivity);
			this.OnStatusChanged += new etier.flow.StatusChangedEventHandler(TryoutApplyBO_FireStatusChanged);
			this.OnAction += new etier.flow.StatusChangedEventHandler(TryoutApplyBO_OnAction);
			// Setting FlowName also looks up and stores the matching FlowID through FlowHelper.
			this.FlowName="试用申请流程";

			// Errors raised by any helper are passed to this object's ProcessException, so a
			// caller of Accept sees them on this object.
			this._contractbi.FireBusinessError+=new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
			this._deptbi.FireBusinessError+=new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
			this._deptpositionbi.FireBusinessError+=new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
			this._employeebi.FireBusinessError+=new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
			this._recruitbi.FireBusinessError+=new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
			this._transferbi.FireBusinessError+=new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);

		}


		#region IFlow 成员
		public event etier.flow.StatusChangedEventHandler OnStatusChanged;

		public event etier.flow.BeforeActivityEventHandler OnBeforeActivity;

		public event etier.flow.StatusChangedEventHandler OnAction;

		/// <summary>
		/// 流程ID
		/// </summary>
		public string FlowID
		{
			get
			{ 
				return this._flowid;
			}
			set
			{ 
				this._flowid = value;
				// Keeps the name in step with the ID. FlowName's setter does the reverse lookup,
				// so whichever was set last decides the pair.
				this._flowname = this._flowhelper.GetFlowNameByID(value);
			}
		}

		/// <summary>
		/// 流程类ID
		/// </summary>
		public string FlowObjectID
		{
			get
			{
				return this.IDValue;
			}
			set
			{
				this.IDValue = value;
			}
		}

		/// <summary>
		/// 流程名称
		/// </summary>
		public string FlowName
		{
			get
			{
				return this._flowname;
			}
			set
			{
				this._flowname = value;
				this._flowid = this._flowhelper.GetFlowIDByName(value);
			}
		}

		/// <summary>
		/// 流程对象提交申请的执行者部门ID
		/// </summary>
		public string DeptID
		{
			get
			{
				// The department is derived from the application's DEPTPOSITIONID on every read.
				// The setter below stores nothing.
				return humanresource.business.ABusinessFactory.BusinessFactory.DeptPositionBI.GetDeptIDByID(this.DEPTPOSITIONID);
			}
			set
			{
			}
		}

		/// <summary>
		/// 得到此流程类ID相应的对象的当前状态
		/// </summary>
		public string CurrentStatus
		{
			get
			{
				return this.STATUS;
			}

			set
			{
				this.STATUS = value;
				// Changing the status writes the record straight away through Update, not just in
				// memory.
				this.Update();
			}
		}

		

		public void FireStatusChanged(object sender, etier.flow.StatusChangedEventArgs e)
		{
			this.OnStatusChanged(sender,e);		
		}

		public void FireBeforeActivity(object sender, etier.flow.BeforeActivityEventArgs e)
		{
			this.OnBeforeActivity(sender,e);
		}

		public void FireAction(object sender, etier.flow.StatusChangedEventArgs e)
		{
			this.OnAction(sender,e);
		}
		#endregion
		#region 查询

		/// <summary>
		/// 按辅件编号检索试用申请记录集
		/// </summary>
		/// <param name="strWhere">限制条件</param>
		/// <returns>试用申请记录集</returns>
		public override DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;

			try
			{
				#region //
				string strSQL = "SELECT tryoutapplyid,deptid,emprecruitid,employeename, deptname, positionname,startdate,enddate,status,description FROM v_tryoutapply";
							
				// The condition is appended as raw SQL text, so callers must pass a valid WHERE
				// fragment with any values already quoted.
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSQL = strSQL + " WHERE " + strWhere;
				}
			
				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"v_tryoutapply");
				
				// Captions are only relabelled when IsShowChineseColumnName is on. If the query
				// throws, dv stays null and null is returned.
				if(this.IsShowChineseColumnName==true)
				{
					dv.Table.Columns["tryoutapplyid"].Caption="试用申请编号";
					dv.Table.Columns["deptid"].Caption="部门编号";
					dv.Table.Columns["emprecruitid"].Caption="简历编号";
					dv.Table.Columns["employeename"].Caption="姓名";
					dv.Table.Columns["deptname"].Caption="部门名称";
					dv.Table.Columns["positionname"].Caption="应聘职务";
					dv.Table.Columns["startdate"].Caption="开始日期";
					dv.Table.Columns["enddate"].Caption="结束日期";
					dv.Table.Columns["status"].Caption="状态";
					dv.Table.Columns["description"].Caption="备注";
				}
				#endregion
			}
			catch (Exception e)
			{
				this.ProcessException("检索数据集失败",e.Message);
			}
			
			return dv;
		}

			#endregion

		/// <summary>
		/// Returns true only when the application and its recruit record both load and then one of
		/// two paths succeeds. If the recruit has an EMPLOYEEID that loads, a transfer row is
		/// inserted and the employee is then updated. Otherwise InEmployee must return non-null to
		/// create the employee.
		/// </summary>
		public bool Accept()
		{
			bool bret=false;
			if(this.Retrieve())
			{
				this._recruitbi.IDValue=this.EMPRECRUITID;
				if(this._recruitbi.Retrieve())
				{
					this._employeebi.IDValue=this._recruitbi.EMPLOYEEID;
					// The existing-employee path requires a non-empty EMPLOYEEID that Retrieve
					// finds. A recruit with no employee, or with one that cannot be loaded, falls
					// through to InEmployee.
					if(this._recruitbi.EMPLOYEEID != null && this._recruitbi.EMPLOYEEID.Length>0 && this._employeebi.Retrieve())
					{
						this._transferbi.EMPLOYEEID=this._employeebi.IDValue;//员工编号
						this._transferbi.OLDDEPTID=this._employeebi.DEPTID;//原部门编号
						this._deptbi.IDValue=this._employeebi.DEPTID;
						// The old side of the transfer is captured from the employee before any of
						// the employee's fields change further down.
						this._transferbi.OLDDEPTNAME=this._deptbi.GetDeptNameByID(this._employeebi.DEPTID);//原部门名称
						this._transferbi.OLDPOSITION=this._employeebi.POSITIONNAME;//原职位名称

						//部门职位
						this._deptpositionbi.IDValue=this.DEPTPOSITIONID;
						// Loads the target department position so its DEPTID can fill the new side
						// of the transfer.
						this._deptpositionbi.Retrieve();
						this._transferbi.NEWDEPTID=this._deptpositionbi.DEPTID;//新部门编号
						this._transferbi.NEWDEPTNAME=this._deptbi.GetDeptNameByID(this._deptpositionbi.DEPTID);//新部门名称
						this._transferbi.NEWPOSITION=this._deptpositionbi.GetPositionNameByID(this.DEPTPOSITIONID);//新职位名称
						this._transferbi.TRANSFERDATE=this.STARTDATE;
						this._transferbi.DESCRIPTION=this.DESCRIPTION;
						this._transferbi.OLDPOSITIONPAY=this._employeebi.POSITIONPAY;//原职位薪金
						this._transferbi.NEWPOSITIONPAY=this._deptpositionbi.GetInitialPositionPay(this.DEPTPOSITIONID).ToString();//新职位薪金
						this._transferbi.TRANSFERTYPE="转岗";//异动类型
						// The employee is only changed after the transfer row is stored. If Insert
						// fails, the employee is left as it was and the method returns false.
						if(this._transferbi.Insert())
						{
							this._employeebi.DEPTID=this._transferbi.NEWDEPTID;//部门编号
							this._employeebi.POSITIONNAME=this._transferbi.NEWPOSITION;//职位名称
							this._employeebi.BASESALARY=this.BASESALARY;//保存薪金
							this._employeebi.BASESALARYFACTOR=this.BASESALARYFACTOR;
							this._employeebi.POSITIONPAY=this.POSITIONPAY;
							this._employeebi.POSITIONPAYFACTOR=this.POSITIONPAYFACTOR;
							// Moves the employee into the status string "试用" and copies the
							// application's four salary values and factors onto the employee.
							this._employeebi.STATUS="试用";//状态
							this._employeebi.HASSALARY=this.ISNEEDBED;
							if(this._employeebi.Update())
							{
								bret=true;
							}
							
						}
					}
					else if(this._recruitbi.InEmployee(this._recruitbi.IDValue,this.DEPTPOSITIONID,this.STARTDATE,null)!=null)//添加新员工
					{
						this._employeebi.IDValue=this._recruitbi.EMPLOYEEID;
						this._employeebi.BASESALARY=this.BASESALARY;//保存薪金
						this._employeebi.BASESALARYFACTOR=this.BASESALARYFACTOR;
						this._employeebi.POSITIONPAY=this.POSITIONPAY;
						this._employeebi.POSITIONPAYFACTOR=this.POSITIONPAYFACTOR;
						this._employeebi.HASSALARY=this.ISNEEDBED;
						// On this path the result of Update does not change the return value. bret
						// becomes true once InEmployee has returned non-null.
						this._employeebi.Update();
						bret=true;
					}
				}
			}
			return bret;
		}

		#region 事件处理
		private void TryoutApplyBO_FireBeforeActivity(object sender, etier.flow.BeforeActivityEventArgs e)
		{
			
		}

		private void TryoutApplyBO_FireStatusChanged(object sender, etier.flow.StatusChangedEventArgs e)
		{
			
		}

		private void TryoutApplyBO_OnAction(object sender, etier.flow.StatusChangedEventArgs e)
		{
			
		}
		#endregion

		private void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			this.ProcessException(e.OperateInfo,e.ErrMsg);
		}
	}
}
