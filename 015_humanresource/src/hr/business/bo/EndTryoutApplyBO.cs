/*
 * Provides the business object behind the end-of-probation application workflow, and applies an
 * accepted application to the employee's record. The flow properties (FlowID, FlowObjectID,
 * FlowName, DeptID, CurrentStatus) and the Fire* methods let a flow engine drive the object. The
 * constructor wires the three flow events and routes business errors from the helper objects into
 * ProcessException. Accept loads this application, then deletes, promotes or re-pays the employee
 * according to ENDTRYOUTTYPE. The shared _employeebi is reloaded by DeptID and Accept on each use,
 * so its loaded state reflects whichever call ran last.
 */
using System;
using System.Data ;
using etier ;
using etier.db ;
using etier.business ;
using etier.business.bi;
using etier.flow ;

using hr.business.bi;
using humanresource.business;
using humanresource.business.bi;

namespace hr.business.bo
{
	public   class EndTryoutApplyBO : DefaultEndTryoutApplyBO, EndTryoutApplyBI
	{
		#region IFlow 成员
		
		public event StatusChangedEventHandler OnStatusChanged;

		public event etier.flow.BeforeActivityEventHandler OnBeforeActivity;

		public event StatusChangedEventHandler OnAction;
		
		/// <summary>
		/// Kept in step with _flowname: setting either property looks up the other through
		/// _flowhelper.
		/// </summary>
		private string _flowid ;

		private FlowHelper _flowhelper = new FlowHelper();

		/// <summary>
		/// 流程编号
		/// </summary>
		public string FlowID
		{
			get
			{
				return _flowid;
			}
			set
			{
				// The name is resolved from the id, so FlowName stays consistent with FlowID.
				_flowid = value;
				_flowname = _flowhelper.GetFlowNameByID(value);
			}
		}

		/// <summary>
		/// 流程对象编号
		/// </summary>
		public string FlowObjectID
		{
			get
			{
				return IDValue;
			}
			set
			{
				IDValue = value;
			}
		}

		private string _flowname ;

		/// <summary>
		/// 流程名称
		/// </summary>
		public string FlowName
		{
			get
			{
				return _flowname;
			}
			set
			{
				_flowname = value;
				_flowid = _flowhelper.GetFlowIDByName(value);
			}
		}

		/// <summary>
		/// Shared by DeptID and Accept; each use sets IDValue and calls Retrieve before reading
		/// fields.
		/// </summary>
		humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI ;
		humanresource.business.bi.TransferBI _transferbi = humanresource.business.ABusinessFactory.BusinessFactory.TransferBI  ;

		/// <summary>
		/// 申请人所在部门编号
		/// </summary>
		public string DeptID
		{
			get
			{
				// Reloads the applicant's employee record on every read, so the result reflects
				// the current database row. It returns null when the record cannot be retrieved.
				_employeebi.IDValue = EMPLOYEEID ;
				if(_employeebi.Retrieve())
				{
					return _employeebi.DEPTID ; 
				}
				return null ;
			}
			// Assignments are ignored; the department always comes from the employee record.
			set
			{
				
			}
		}

		/// <summary>
		/// 当前状态
		/// </summary>
		public string CurrentStatus
		{
			get
			{
				return STATUS ;
			}
			set
			{
				// The new status is written to the database at once through Update.
				STATUS = value ;
				Update();
			}
		}

		public void FireStatusChanged(object sender, StatusChangedEventArgs e)
		{					
			// The constructor subscribes a handler to each event, so none of the three Fire
			// methods invoke a null delegate.
			OnStatusChanged(sender, e);
		}

		public void FireBeforeActivity(object sender, BeforeActivityEventArgs e)
		{
			OnBeforeActivity(sender, e);
		}
		
		public void FireAction(object sender, StatusChangedEventArgs e)
		{
			OnAction(sender, e);
		}
		#endregion

		public EndTryoutApplyBO()
		{
			//系统流程事件绑定
			OnBeforeActivity += new BeforeActivityEventHandler(EndTryoutApplyBO_FireBeforeActivity);
			OnStatusChanged += new StatusChangedEventHandler(EndTryoutApplyBO_FireStatusChanged);
			OnAction += new StatusChangedEventHandler(EndTryoutApplyBO_OnAction);
			_employeebi.FireBusinessError += new BusinessErrorEventHandler(bi_FireBusinessError);
			_flowhelper.FireBusinessError += new BusinessErrorEventHandler(bi_FireBusinessError);
			_transferbi.FireBusinessError += new BusinessErrorEventHandler (bi_FireBusinessError);
			// Set after the error handlers are wired, so a business error raised by the flow-name
			// lookup reaches ProcessException.
			FlowName = "结束试用申请流程";
		}

		public override System.Data.DataView QueryByCondition(string strWhere)
		{
			try
			{
				string strSql="SELECT endtryoutapplyid,deptid, deptname,positionname, employeeno, employeename,endtryouttype, enddate,status,description FROM v_endtryoutapply";

				// A null or empty condition returns every row of v_endtryoutapply.
				if (strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}

				DataView dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_endtryoutapply");

				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["endtryoutapplyid"].Caption= "结束试用申请编号";
					dv.Table.Columns["deptid"].Caption= "部门编号";
					dv.Table.Columns["deptname"].Caption= "部门名称";
					dv.Table.Columns["positionname"].Caption= "职务";
					dv.Table.Columns["employeeno"].Caption= "员工工号";
					dv.Table.Columns["employeename"].Caption= "员工姓名";
					dv.Table.Columns["endtryouttype"].Caption= "部门主管评定";
					dv.Table.Columns["enddate"].Caption= "结束试用日期";
					dv.Table.Columns["status"].Caption= "当前状态";
					dv.Table.Columns["description"].Caption= "备注";
				}
				return dv;
			}
			catch (Exception ex)
			{
				// On failure the error is reported and the method returns null instead of
				// throwing.
				ProcessException("检索数据集失败",ex.Message);
			}
			return null;
		}

		public  bool Accept()
		{
			bool boResult = false;
			// Returns false if the application itself cannot be loaded.
			if(Retrieve())
			{
				// "辞退" deletes the employee record; the result depends only on whether Delete
				// succeeds.
				if(ENDTRYOUTTYPE=="辞退")
				{
					_employeebi.IDValue = EMPLOYEEID;
					if(_employeebi.Delete())
					{
						boResult = true;
					}
				}
				else if(ENDTRYOUTTYPE == "予以定岗")
				{
					_employeebi.IDValue = EMPLOYEEID ;
					// For "予以定岗", the current pay, department, position and status are copied into
					// the transfer record as its OLD values before the employee is changed.
					if(_employeebi.Retrieve())//处理员工转正 
					{
						_transferbi.DESCRIPTION	= "申请结束试用成功" ;
						_transferbi.EMPLOYEEID = this.EMPLOYEEID ;
						_transferbi.OLDBASESALARY = _employeebi.BASESALARY ;
						_transferbi.OLDBASESALARYFACTOR  =_employeebi.BASESALARYFACTOR ;
						_transferbi.OLDDEPTID = _employeebi.DEPTID ;
						_transferbi.OLDDEPTNAME  = etier.business.ABusinessFactory.BusinessFactory.CreateDepartmentBI().GetDeptNameByID(((humanresource.business.bi.DefaultEmployeeBI)_employeebi).DEPTID);
						_transferbi.OLDEMPLOYEESTATUS = _employeebi.STATUS ;
						_transferbi.OLDPOSITION  = _employeebi.POSITIONNAME ;
						_transferbi.OLDPOSITIONFACTOR = _employeebi.POSITIONPAYFACTOR ;
						_transferbi.OLDPOSITIONPAY = _employeebi.POSITIONPAY ;

						// The employee becomes "正式" and takes the pay figures approved in this
						// application.
						_employeebi.STATUS =  "正式" ;
						_employeebi.BASESALARY = this.BASESALARY ;
						_employeebi.BASESALARYFACTOR = BASESALARYFACTOR ;
						_employeebi.POSITIONPAY = POSITIONSALARY ;
						_employeebi.POSITIONPAYFACTOR = POSITIONFACTOR ;

						if(_employeebi.Update())
						{
							_transferbi.NEWBASESALARY = BASESALARY ;
							_transferbi.NEWBASESALARYFACTOR = BASESALARYFACTOR  ;

							// Department and position carry over unchanged; only status and pay
							// get new values.
							_transferbi.NEWDEPTID = _transferbi.OLDDEPTID ;
							_transferbi.NEWDEPTNAME = _transferbi.OLDDEPTNAME ;
							_transferbi.NEWEMPLOYEESTATUS = _employeebi.STATUS ;
							_transferbi.NEWPOSITION = _transferbi.OLDPOSITION  ;
							_transferbi.NEWPOSITIONFACTOR = POSITIONFACTOR ;
							_transferbi.NEWPOSITIONPAY = POSITIONSALARY ;
							_transferbi.TRANSFERTYPE = "转正"  ;
							// The transfer record is inserted after the employee update succeeds,
							// and boResult becomes true whether or not Insert succeeds.
							_transferbi.Insert();

							boResult = true;
						}
					}
				}
				else
				{
					// Any other type updates only the four pay fields and leaves the employee's
					// status unchanged.
					_employeebi.IDValue = EMPLOYEEID ;
					if(_employeebi.Retrieve())
					{
						_employeebi.BASESALARY = BASESALARY;
						_employeebi.BASESALARYFACTOR = BASESALARYFACTOR;
						_employeebi.POSITIONPAY = POSITIONSALARY;
						_employeebi.POSITIONPAYFACTOR= POSITIONFACTOR;
						boResult = _employeebi.Update();
					}
				}
			}

			return boResult;

		}
		

		#region 系统事件处理
		private void EndTryoutApplyBO_FireBeforeActivity(object sender, BeforeActivityEventArgs e)
		{			
		}

		private void EndTryoutApplyBO_FireStatusChanged(object sender, StatusChangedEventArgs e)
		{
		}
		
		private void EndTryoutApplyBO_OnAction(object sender, StatusChangedEventArgs e)
		{
		}
		#endregion

		#region 消息处理
		private void bi_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Forwards errors raised by _employeebi, _flowhelper and _transferbi to this object's
			// error handling.
			ProcessException(e.OperateInfo, e.ErrMsg);
		}
		#endregion
	}
}
