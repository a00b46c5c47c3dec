/*
 * Runs and queries a table-driven workflow: it checks who may perform an activity, whether the
 * activity is allowed from the flow object's current status and whether it may lead to the
 * requested status. After those checks it updates the flow object, writes a flow log row and
 * raises the object's before-activity and status-changed events. It then rebuilds approval
 * reminders for everyone who can perform the next activities. The business-object fields hold one
 * loaded row each, and the methods set and retrieve them in turn, so the order of calls inside a
 * method decides which row a property reads. Failures are not thrown: they are raised through
 * FireBusinessError and the method returns false.
 */
using System;
using etier.business;
using etier.business.bi;
using hr.business.bi;
using etier.business.bo;
using hr.business.bo;
using System.Data;
using etier.flow;

namespace hr
{
	public class FlowHelper
	{
		/// <summary>
		/// Carries a caption and a message for each rejected operation; the public methods raise it
		/// and then return false instead of throwing.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Each business object below keeps the row it last retrieved in its properties, and the
		/// methods of this class reuse and overwrite that state.
		/// </summary>
		private DepartmentBI _deptbi = ABusinessFactory.BusinessFactory.CreateDepartmentBI();
		private ActivityBI _activitybi = ABusinessFactory.BusinessFactory.CreateActivityBI();
		private StatusBI _statusbi = ABusinessFactory.BusinessFactory.CreateStatusBI();
		private FlowlogBI _flowlogbi = ABusinessFactory.BusinessFactory.CreateFlowlogBI();
		private Deptposition_ActivityBI _deptposition_activitybi = new Deptposition_ActivityBO();
		private ActivityInfoBI _activityinfobi = new ActivityInfoBO();
		private FlowBI _flowbi = ABusinessFactory.BusinessFactory.CreateFlowBI();
        private humanresource.business.bi.UserInfoBI _userinfobi = humanresource.business.ABusinessFactory.BusinessFactory.CreateUserInfoBI();
		private Status_activityBI _statusactivitybi = new Status_activityBO();
		private Activity_statusBI _activitystatusbi = new Activity_statusBO();
        private humanresource.business.bi.PrivilegeBI _privilege = humanresource.business.ABusinessFactory.BusinessFactory.CreatePrivilegeBI();
        private humanresource.business.bi.ReminderBI _reminderbi = humanresource.business.ABusinessFactory.BusinessFactory.ReminderBI;
        private humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;

		public FlowHelper()
		{
			// Subscribing an empty handler keeps the event non-null, so ProcessException can
			// invoke it even when no caller has subscribed.
			this.FireBusinessError += new BusinessErrorEventHandler(FlowHelper_FireBusinessError);
		}


		/// <summary>
		/// 执行操作
		/// </summary>
		/// <param name="flowobject">流程对象,如预算数据,采购计划等</param>
		/// <param name="userid">用户代码</param>
		/// <param name="activityid">操作代码</param>
		/// <param name="statusid">新状态代码</param>
		/// <param name="description">操作描述</param>
		/// <returns></returns>
		public bool DoActivity(IFlow flowobject,string deptid, string userid, string activityid, string statusid, string description)
		{
			// Only the three ids are required; deptid and description may be null, and a null or
			// empty deptid skips the department privilege filter in CanAccessBy and
			// NotifyNextActivityUsers.
			if(userid==null||activityid==null||statusid==null)
			{
				ProcessException("流程操作失败","编号不能为空!");
				return false;
			}
			
			// Loads the user account; its EMPLOYEEID is used for the access check and is also what
			// the flow log stores as USERID.
			if(_userinfobi.RetrieveByUserID(userid))
			{
                if (!this.CanAccessBy(deptid, activityid, _userinfobi.EMPLOYEEID))
				{
					ProcessException("流程操作失败","当前用户无权进行此操作!");
					return false;
				}
			}
			else
			{
				ProcessException("流程操作失败","没有与用户相对应的员工!");
				return false;
			}
			
			// The flow object holds its status by name, so the name is resolved inside the flow
			// and must be linked to the activity in the status-to-activity table.
			if(!HasPreviousStatusName(flowobject.FlowID,activityid,flowobject.CurrentStatus))
			{
				ProcessException("流程操作失败","在当前状态下不能进行此操作!");
				return false;
			}

			if(!HasNextStatusID(activityid,statusid))
			{
				ProcessException("流程操作失败","此操作不能改变流程到新的状态!");
				return false;
			}
		
			// Taken before _statusbi is pointed at the new status below, because this call reloads
			// _statusbi with the current status row.
			string oldstatusid=GetStatusIDByName(flowobject.FlowID,flowobject.CurrentStatus);
			
			_statusbi.STATUSID=statusid;

			// Loads the target status so its name can be copied onto the flow object; if the row
			// is missing, the method returns false without raising an error.
			if(_statusbi.Retrieve())
			{
				BeforeActivityEventArgs e =new BeforeActivityEventArgs();
				e.ActivityID=activityid;
				e.AfterStatusID=statusid;
				e.BeforeStatusID=oldstatusid;
				e.Cancel=false;
				e.FlowID=flowobject.FlowID;
				e.Key=flowobject.FlowObjectID;
				// Handlers can set Cancel to veto the change, and in that case nothing is written
				// and the result is false.
				flowobject.FireBeforeActivity(flowobject,e);
				if(!e.Cancel)
				{
					flowobject.CurrentStatus=_statusbi.STATUSNAME;
					// Log timestamp text such as "2-digit" fields in the form year-month-day
					// hour:minute:second, local time.
					_flowlogbi.ACTIVITYDATE=System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
					_flowlogbi.ACTIVITYID=activityid;
					_flowlogbi.FLOWID=flowobject.FlowID;
					_flowlogbi.FLOWOBJECTID=flowobject.FlowObjectID;
					_flowlogbi.STATUSID=statusid;
					_flowlogbi.USERID=_userinfobi.EMPLOYEEID;
					_flowlogbi.DESCRIPTION=description;
					_flowlogbi.Insert();

					StatusChangedEventArgs e1 =new StatusChangedEventArgs();
					e1.ActivityID=activityid;
					e1.FlowID=flowobject.FlowID;
					e1.Key=flowobject.FlowObjectID;
					e1.StatusID=statusid;
					flowobject.FireStatusChanged(flowobject,e1);

                    // Runs only after a committed change, so the reminders always follow the new
                    // status.
                    NotifyNextActivityUsers(flowobject, statusid,deptid);
					
					return true;
				}
			}

			return false;

		}

		/// <summary>
		/// 执行操作
		/// </summary>
		/// <param name="flowobject">流程对象,如预算数据,采购计划等</param>
		/// <param name="employeeid">员工代码</param>
		/// <param name="activityid">操作代码</param>
		/// <param name="statusid">新状态代码</param>
		/// <param name="description">操作描述</param>
		/// <returns></returns>
		public bool DoActivityByEmployeeID(IFlow flowobject,string employeeid, string activityid, string statusid, string description)
		{
			
			// Same sequence as DoActivity, except that the caller supplies the employee directly
			// and the department comes from the flow object.
			if(employeeid==null||activityid==null||statusid==null)
			{
				ProcessException("流程操作失败","编号不能为空!");
				return false;
			}

            // No separate employee lookup is made; an id with no department position fails here,
            // because CanAccessBy returns false for it.
            if (!this.CanAccessBy(flowobject.DeptID, activityid, employeeid))
			{
				ProcessException("流程操作失败","当前用户无权进行此操作!");
				return false;
			}
			
			
			if(!HasPreviousStatusName(flowobject.FlowID,activityid,flowobject.CurrentStatus))
			{
				ProcessException("流程操作失败","在当前状态下不能进行此操作!");
				return false;
			}

			if(!HasNextStatusID(activityid,statusid))
			{
				ProcessException("流程操作失败","此操作不能改变流程到新的状态!");
				return false;
			}
		
			string oldstatusid=GetStatusIDByName(flowobject.FlowID,flowobject.CurrentStatus);
			
			_statusbi.STATUSID=statusid;

			if(_statusbi.Retrieve())
			{
				BeforeActivityEventArgs e =new BeforeActivityEventArgs();
				e.ActivityID=activityid;
				e.AfterStatusID=statusid;
				e.BeforeStatusID=oldstatusid;
				e.Cancel=false;
				e.FlowID=flowobject.FlowID;
				e.Key=flowobject.FlowObjectID;
				flowobject.FireBeforeActivity(flowobject,e);
				if(!e.Cancel)
				{
					flowobject.CurrentStatus=_statusbi.STATUSNAME;
					_flowlogbi.ACTIVITYDATE=System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
					_flowlogbi.ACTIVITYID=activityid;
					_flowlogbi.FLOWID=flowobject.FlowID;
					_flowlogbi.FLOWOBJECTID=flowobject.FlowObjectID;
					_flowlogbi.STATUSID=statusid;
                    // The employee id goes into USERID, matching what DoActivity logs.
                    _flowlogbi.USERID = employeeid;
					_flowlogbi.DESCRIPTION=description;
					_flowlogbi.Insert();

					StatusChangedEventArgs e1 =new StatusChangedEventArgs();
					e1.ActivityID=activityid;
					e1.FlowID=flowobject.FlowID;
					e1.Key=flowobject.FlowObjectID;
					e1.StatusID=statusid;
					flowobject.FireStatusChanged(flowobject,e1);

                    NotifyNextActivityUsers(flowobject, statusid, flowobject.DeptID);
					
					return true;
				}
			}

			return false;

		}

		/// <summary>
		/// 执行操作
		/// </summary>
		/// <param name="flowobject">流程对象,如预算数据,采购计划等</param>
		/// <param name="userid">用户代码</param>
		/// <param name="activityname">操作名称</param>
		/// <param name="statusname">新状态名称</param>
		/// <param name="description">操作描述</param>
		/// <returns></returns>
		public bool DoActivityByName(IFlow flowobject,string deptid, string userid, string activityname,string statusname, string description)
		{
			// Both names are resolved within the flow object's flow, and the ids are copied into
			// locals because DoActivity reloads _statusbi several times.
			if(!_activitybi.RetrieveByName(flowobject.FlowID,activityname))
			{
				ProcessException("流程操作失败","不存在此操作名称!");
				return false;
			}
			if(!_statusbi.RetrieveByName(flowobject.FlowID,statusname))
			{
				ProcessException("流程操作失败","不存在此状态名称!");
				return false;
			}
			string activityid=_activitybi.ACTIVITYID;
			string statusid=_statusbi.STATUSID;
			return DoActivity(flowobject,deptid,userid,activityid,statusid,description);
		}

		/// <summary>
		/// 判断操作代码是否为工作流中央操作
		/// </summary>
		/// <param name="activityid">操作代码</param>
		/// <returns></returns>
		public bool IsAction(string activityid)
		{
			return _activitybi.IsAction(activityid);
		}
		
		/// <summary>
		/// 获取流程名称
		/// </summary>
		/// <param name="flowid">流程代码</param>
		/// <returns></returns>
		public string GetFlowNameByID(string flowid)
		{
			// Returns null when no flow has this id.
			_flowbi.FLOWID=flowid;
			if(_flowbi.Retrieve())
			{
				return _flowbi.FLOWNAME;
			}
			return null;

		}
		/// <summary>
		/// 获取流程代码
		/// </summary>
		/// <param name="flowname">流程名称</param>
		/// <returns></returns>
		public string GetFlowIDByName(string flowname)
		{
			if(_flowbi.RetrieveByName(flowname))
			{
				return _flowbi.FLOWID;
			}

			return null;
		}

		/// <summary>
		/// 获取状态代码
		/// </summary>
		/// <param name="flowid">流程代码</param>
		/// <param name="statusname">状态名称</param>
		/// <returns></returns>
		public string GetStatusIDByName(string flowid,string statusname)
		{
			 // Leaves _statusbi loaded with the found row, which callers such as DoActivity rely
			 // on or overwrite.
			 if(_statusbi.RetrieveByName(flowid,statusname))
			 {
				 return _statusbi.STATUSID;
			 }

			return null;
		}

		/// <summary>
		/// 获取系统流程代码. 如果不存在名称为flowname的流程类型为"系统流程"的流程,将会自动创建一个.
		/// </summary>
		/// <param name="flowname">系统流程名称</param>
		/// <returns></returns>
		public string GetSystemFlowIDByName(string flowname)
		{
			// An existing flow with this name is returned; otherwise a new row is inserted with
			// the system flow type and its IDValue is returned, or null if the insert fails.
			if(_flowbi.RetrieveByName(flowname))
			{
				return _flowbi.FLOWID;
			}
			else
			{
				_flowbi.FLOWNAME=flowname;
				_flowbi.FLOWTYPE="系统流程";
				if(_flowbi.Insert())
				{
					return _flowbi.IDValue;
				}
			}
			return null;
		}

		/// <summary>
		/// 判断员工是否具有审批权限
		/// </summary>
		/// <param name="deptid">部门代码</param>
		/// <param name="activityid">操作代码</param>
		/// <param name="employeeid">员工代码</param>
		/// <returns></returns>
		public bool CanAccessBy(string deptid,string activityid,string employeeid)
		{
            // Grants access in two ways. The first is by the employee's department position, if
            // that position may act in the department and is mapped to the activity. The second is
            // as the department's manager or parent manager, when the activity's info row allows
            // it. For example, a manager whose position is not mapped to the activity still passes
            // if CANACCESSBYMANAGER is "是" and the department row's MANAGER equals the employee
            // id.
            bool can = false;

            string deptpositionid = this._employeebi.GetDeptPositionIDByEmployeeID(employeeid);

            // An employee without a department position is refused outright, even if they manage
            // the department.
            if (deptpositionid != null && deptpositionid.Length > 0)
            {
                // With no department given, the position-to-activity mapping alone decides.
                if (deptid == null || deptid.Length == 0 || this._privilege.CanAccessByDeptpositionid(deptpositionid, deptid))
                {
                    can = this._deptposition_activitybi.CanActivityAccessByPosition(activityid, deptpositionid);
                }
                // The manager fallback needs a department, because it compares against that
                // department's manager fields.
                if (!can && deptid != null && deptid.Length > 0)
                {
                    if (this._activityinfobi.RetrieveByActivityID(activityid))
                    {
                        if (this._activityinfobi.CANACCESSBYMANAGER == "是")
                        {
                            this._deptbi.IDValue = deptid;
                            if (this._deptbi.Retrieve())
                            {
                                if (this._deptbi.MANAGER == employeeid)
                                {
                                    can = true;
                                }
                            }
                        }
                        else if (this._activityinfobi.CANACCESSBYPARENTMANAGER == "是")
                        {
                            this._deptbi.IDValue = deptid;
                            if (this._deptbi.Retrieve())
                            {
                                if (this._deptbi.PARENTMANAGER == employeeid)
                                {
                                    can = true;
                                }
                            }
                        }
                    }
                }
            }

			return can;
		}

		/// <summary>
		/// 判断当前操作是否允许转移到新的状态
		/// </summary>
		/// <param name="activityid">操作代码</param>
		/// <param name="statusid">状态代码</param>
		/// <returns></returns>
		public bool HasNextStatusID(string activityid,string statusid)
		{
			// Counts rows in the activity-to-status table that pair this activity with the target
			// status; any count above zero means the transition is allowed.
			string condition="{0}='{1}' and {2}='{3}'";
			condition=condition.Replace("{0}","statusid");
			// Values are quote-escaped before insertion because the condition is passed on as a
			// raw filter string.
			condition=condition.Replace("{1}",EscapeValue(statusid));
			condition=condition.Replace("{2}","activityid");
			condition=condition.Replace("{3}",EscapeValue(activityid));

			int iscan=_activitystatusbi.GetCountByCondition(condition);

			if(iscan>0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// 判断当前操作是否允许转移到该状态
		/// </summary>
		/// <param name="activityid">操作代码</param>
		/// <param name="statusid">状态代码</param>
		/// <returns></returns>
		public bool HasPreviousStatusID(string activityid,string statusid)
		{
			// Checks the status-to-activity table, that is whether the activity may start from
			// this status, not whether it leads to it.
			string condition="{0}='{1}' and {2}='{3}'";
			condition=condition.Replace("{0}","statusid");
			condition=condition.Replace("{1}",EscapeValue(statusid));
			condition=condition.Replace("{2}","activityid");
			condition=condition.Replace("{3}",EscapeValue(activityid));

			int iscan=_statusactivitybi.GetCountByCondition(condition);
			
			if(iscan>0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// 判断当前操作是否允许转移到该状态
		/// </summary>
		/// <param name="flowid">流程代码. </param>
		/// <param name="activityid">操作代码</param>
		/// <param name="statusname">状态名称</param>
		/// <returns></returns>
		public bool HasPreviousStatusName(string flowid,string activityid,string statusname)
		{
			// An unknown status name yields false; a found name leaves _statusbi holding that
			// status row.
			if(_statusbi.RetrieveByName(flowid,statusname))
			{
				string condition="{0}='{1}' and {2}='{3}'";
				condition=condition.Replace("{0}","statusid");
				condition=condition.Replace("{1}",EscapeValue(_statusbi.STATUSID));
				condition=condition.Replace("{2}","activityid");
				condition=condition.Replace("{3}",EscapeValue(activityid));

				int iscan=_statusactivitybi.GetCountByCondition(condition);
			
				if(iscan>0)
				{
					return true;
				}

				return false;
			}
			return false;
		}

		/// <summary>
		/// 获取某个流程中的状态列表
		/// </summary>
		/// <param name="flowid">流程代码</param>
		/// <returns></returns>
		public DataView GetStatusNames(string flowid)
		{
			DataView statuses=_statusbi.QueryByFlowID(flowid);
			return statuses;
		}

		/// <summary>
		/// 获取某个流程中的操作列表
		/// </summary>
		/// <param name="flowid">流程代码</param>
		/// <returns></returns>
		public DataView GetActivityNames(string flowid)
		{
			DataView activities=_activitybi.QueryByFlowID(flowid);
			return activities; 
		}

		/// <summary>
		/// 获取当前操作的前置状态列表
		/// </summary>
		/// <param name="activityid">操作代码</param>
		/// <returns></returns>
		public DataView GetPreviousStatusNames(string activityid)
		{
			// Lists the statuses linked to the activity in the status-to-activity table, which are
			// the statuses the activity may start from.
			string condition="{2}='{3}'";
			condition=condition.Replace("{2}","activityid");
			condition=condition.Replace("{3}",EscapeValue(activityid));

			DataView ststuses=_statusactivitybi.QueryStatusByCondition(condition);
			
			return ststuses;
		}

		/// <summary>
		/// 获取当前操作的后置状态列表
		/// </summary>
		/// <param name="activityid">操作代码</param>
		/// <returns></returns>
		public DataView GetNextStatusNames(string activityid)
		{
			// Lists the statuses linked to the activity in the activity-to-status table, which are
			// the statuses the activity may move to.
			string condition="{2}='{3}'";
			condition=condition.Replace("{2}","activityid");
			condition=condition.Replace("{3}",EscapeValue(activityid));

			DataView ststuses=_activitystatusbi.QueryStatusByCondition(condition);
			
			return ststuses;
		}

		/// <summary>
		/// 获取当前状态的后置操作列表
		/// </summary>
		/// <param name="statusid">状态代码</param>
		/// <returns></returns>
		public DataView GetNextActivityNames(string statusid)
		{
			// Lists the activities that may start from the given status.
			string condition="{2}='{3}'";
			condition=condition.Replace("{2}","statusid");
			condition=condition.Replace("{3}",EscapeValue(statusid));

			DataView activities=_statusactivitybi.QueryActivityByCondition(condition);
			
			return activities;
		}

        /// <summary>
        /// Clears this flow object's earlier approval reminders, then adds fresh ones for the
        /// activities reachable from the new status. For each such activity, every mapped
        /// department position allowed in the department gets one user reminder per user account
        /// and one employee reminder per employee linked to a portal member. If the new status has
        /// no next activities, only the deletion happens, so a finished flow leaves no pending
        /// reminders.
        /// </summary>
        public void NotifyNextActivityUsers(IFlow flowobject, string statusid,string deptid)
        {
            string flowname = this.GetFlowNameByID(flowobject.FlowID);
            // The old reminders are matched on the flow name, the reminder type and the flow
            // object id, which are the same three values the inserts below write.
            this._reminderbi.DeleteByCondition("remindername='" + EscapeValue(flowname) + "' and remindertype='流程审批提醒' and associatedid='" + EscapeValue(flowobject.FlowObjectID) + "'");

            DataView activities = this.GetNextActivityNames(statusid);

            if (activities != null && activities.Count > 0)
            {
                for (int i = 0; i < activities.Count; i++)
                {
                    DataView activitypositionids = this._deptposition_activitybi.QueryByCondition("activityid=" + activities[i]["activityid"]);
                    for (int j = 0; j < activitypositionids.Count; j++)
                    {
                        string deptpositionid = activitypositionids[j]["deptpositionid"].ToString();
                      
                        // The same department filter as in CanAccessBy, so reminders reach only
                        // positions that could pass the position-based check.
                        if (deptid == null || deptid.Length == 0 || this._privilege.CanAccessByDeptpositionid(deptpositionid, deptid))
                        {
                            DataView users = this._userinfobi.QueryByDeptPositionID(deptpositionid);
                            for (int k = 0; k < users.Count; k++)
                            {
                                // Every field is set on each pass because the single reminder
                                // object is reused; each reminder is shown from today and ends
                                // tomorrow.
                                this._reminderbi.ALERTDATE = System.DateTime.Now.ToString("yyyy-MM-dd");
                                this._reminderbi.ASSOCIATEDID = flowobject.FlowObjectID;
                                this._reminderbi.ENDDATE = System.DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
                                this._reminderbi.ISALERT = "是";
                                this._reminderbi.REMINDERDATE = System.DateTime.Now.ToString("yyyy-MM-dd");
                                this._reminderbi.REMINDERNAME = flowname;
                                this._reminderbi.REMINDERTYPE = "流程审批提醒";
                                this._reminderbi.REPEATTYPE = "不重复";
                                this._reminderbi.USERID = users[k]["userid"].ToString();
                                // Cleared so that an employee id left over from an earlier insert
                                // does not attach to this user reminder.
                                this._reminderbi.EMPLOYEEID = null;
								this._reminderbi.Insert();
                            }

                            // Only employees linked to a portal member are reminded here.
                            // EMPLOYEEID is set, and USERID is cleared.
                            DataView employees = this._employeebi.QueryEmployeePosition("deptpositionid='" + EscapeValue(deptpositionid) + "' and employeeid in(select associatedid from u_portalmember)");
                           
                            for (int k = 0; k < employees.Count; k++)
                            {
                                this._reminderbi.ALERTDATE = System.DateTime.Now.ToString("yyyy-MM-dd");
                                this._reminderbi.ASSOCIATEDID = flowobject.FlowObjectID;
                                this._reminderbi.ENDDATE = System.DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
                                this._reminderbi.ISALERT = "是";
                                this._reminderbi.REMINDERDATE = System.DateTime.Now.ToString("yyyy-MM-dd");
                                this._reminderbi.REMINDERNAME = flowname;
                                this._reminderbi.REMINDERTYPE = "流程审批提醒";
                                this._reminderbi.REPEATTYPE = "不重复";
                                this._reminderbi.EMPLOYEEID = employees[k]["employeeid"].ToString();
                                this._reminderbi.USERID = null;
                                this._reminderbi.Insert();

                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Doubles single quotes so the value stays inside a quoted SQL literal, e.g. O'Neil
		/// becomes O''Neil; null passes through and concatenates as empty text.
		/// </summary>
		private static string EscapeValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// Passes the message first and the operation caption second, the order the event-args
			// constructor takes.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		private void FlowHelper_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{

		}
	}
}
