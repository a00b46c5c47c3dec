/*
 * Drives a status-based workflow, in which an activity moves a flow object from its current status
 * to a target status. The move happens only if the user's role may perform the activity, the
 * current status allows it, and the activity may lead to the target. DoActivity runs those checks
 * and raises the object's cancellable before-activity event. It then sets the new status name,
 * inserts a flow log row, and raises status-changed and, for system activities, the action event.
 * One business object per table is kept and reused, so each lookup overwrites the record loaded by
 * the previous one.
 */
using System;

using etier.business.bi;
using etier.business.bo;
using etier.util.system;
using System.Data;
using etier.business;

namespace etier.flow
{
	/// <summary>
	/// Summary description for FlowHelper.
	/// </summary>
	public class FlowHelper
	{
 
		private ActivityBI _activitybi = new ActivityBO();
		private StatusBI _statusbi = new StatusBO();
		private FlowlogBI _flowlogbi = new FlowlogBO();
		private Role_activityBI _roleactivitybi = new Role_activityBO();
		private FlowBI _flowbi = new FlowBO();
		private UserBI _userbi = new UserBO();
		private RoleBI _rolebi = new RoleBO();
		private Status_activityBI _statusactivitybi = new Status_activityBO();
		private Activity_statusBI _activitystatusbi = new Activity_statusBO();
		/// <summary>
		/// Format of the ACTIVITYDATE text written to the flow log: four-digit year, 24-hour clock,
		/// seconds included.
		/// </summary>
		public   static  string  DATETIMEFORMAT="yyyy-MM-dd HH:mm:ss";

		public FlowHelper()
		{
			// The empty handler keeps FireBusinessError non-null, so ProcessException can raise it
			// even when no caller has subscribed.
			this.FireBusinessError += new BusinessErrorEventHandler(FlowHelper_FireBusinessError);
		}
/// <summary>
/// 处理流程业务
/// </summary>
/// <param name="flowobject"></param>
/// <param name="userid"></param>
/// <param name="activityid"></param>
/// <param name="statusid"></param>
/// <returns></returns>
		public bool DoActivity(IFlow flowobject,string userid,string activityid,string statusid)
		{
			// Checks run in this order and stop at the first failure. First role permission, then
			// whether the current status allows the activity, then whether the activity may lead
			// to statusid. The current status is held by name on the flow object.
			if(!this.CanAccessBy(activityid,userid))
			{
				this.ProcessException("流程操作失败","当前用户无权进行此操作!");
				return false;
			}
			if(!this.HasPreviousStatusName(flowobject.FlowID,activityid,flowobject.CurrentStatus))
			{
				this.ProcessException("流程操作失败","在当前状态下不能进行此操作!");
				return false;
			}
			if(!this.HasNextStatusID(activityid,statusid))
			{
				this.ProcessException("流程操作失败","此操作不能改变流程到新的状态!");
				return false;
			}
			// Order matters here. This name lookup and the checks above leave other records in
			// _statusbi, and the Retrieve by id below reloads it with the target status, whose
			// STATUSNAME is written to the flow object later.
			string beforestatusid = this.GetStatusIDByName(flowobject.FlowID,flowobject.CurrentStatus);
			_statusbi.STATUSID =statusid;
			// An unknown target status id returns false without raising any event or business
			// error.
			if(_statusbi.Retrieve())
			{
				BeforeActivityEventArgs beforeactargs=new BeforeActivityEventArgs();
				beforeactargs.ActivityID=activityid;
				beforeactargs.AfterStatusID=statusid;
				beforeactargs.BeforeStatusID=beforestatusid;
				beforeactargs.Cancel=false;
				beforeactargs.FlowID=flowobject.FlowID;
				beforeactargs.Key=flowobject.FlowObjectID;
				//执行业务操作前流程触发事件
				flowobject.FireBeforeActivity(flowobject,beforeactargs);
				// A listener that sets Cancel leaves the status and the log untouched, and the
				// method returns false.
				if(beforeactargs.Cancel!=true)
				{
					//流程触发事件:修改当前流程状态，写流程日志
					flowobject.CurrentStatus=_statusbi.STATUSNAME;
					_flowlogbi.ACTIVITYDATE = System.DateTime.Now.ToString(DATETIMEFORMAT);
					_flowlogbi.ACTIVITYID= activityid;
					_flowlogbi.FLOWID= flowobject.FlowID;
					_flowlogbi.FLOWOBJECTID = flowobject.FlowObjectID;
					_flowlogbi.STATUSID = statusid;
					_flowlogbi.USERID = userid;
					_flowlogbi.Insert();
					StatusChangedEventArgs statuschangedargs=new StatusChangedEventArgs();
					statuschangedargs.ActivityID=activityid;
					statuschangedargs.FlowID=flowobject.FlowID;
					statuschangedargs.Key=flowobject.FlowObjectID;
					statuschangedargs.StatusID=statusid;
					// Status-changed is raised only after the log row is inserted. The action
					// event follows with the same arguments, but only for activities marked as
					// system actions.
					flowobject.FireStatusChanged(flowobject,statuschangedargs);
					//如果是系统操作则执行
					if(this.IsAction(activityid))
						flowobject.FireAction(flowobject,statuschangedargs);
					
					return true;
				}
			}
			return false;

		}
		/// <summary>
		/// 处理流程业务
		/// </summary>
		/// <param name="flowobject"></param>
		/// <param name="userid"></param>
		/// <param name="activityname"></param>
		/// <param name="statusname"></param>
		/// <returns></returns>
		public bool DoActivityByName(IFlow flowobject,string userid,string activityname,string statusname)
		{
			// Names are resolved within the flow. Their ids are read from _activitybi and
			// _statusbi before DoActivity reloads _statusbi.
			if(!_activitybi.RetrieveByName(flowobject.FlowID,activityname))
			{
				this.ProcessException("流程操作失败","不存在此操作名称!");
				return false;
			}
			if(!_statusbi.RetrieveByName(flowobject.FlowID,statusname))
			{
				this.ProcessException("流程操作失败","不存在此状态名称!");
				return false;
			}
			string activityid = _activitybi.ACTIVITYID;
			string statusid = _statusbi.STATUSID;

			return this.DoActivity(flowobject,userid,activityid,statusid);


		}
		/// <summary>
		/// 当前操作是否是系统操作
		/// </summary>
		/// <param name="activityid"></param>
		/// <returns></returns>
		public bool IsAction(string activityid)
		{
			return _activitybi.IsAction(activityid);
		}
		/// <summary>
		/// 根据流程ID获取流程名称
		/// </summary>
		/// <param name="flowid"></param>
		/// <returns></returns>
		public string GetFlowNameByID(string flowid)
		{
			_flowbi.FLOWID = flowid;
			if(_flowbi.Retrieve())
				return _flowbi.FLOWNAME;
			else
				return null;
		}
		/// <summary>
		/// 根据流程名称获取流程ID
		/// </summary>
		/// <param name="flowname"></param>
		/// <returns></returns>
		public string GetFlowIDByName(string flowname)
		{
			if(_flowbi.RetrieveByName(flowname))
				return _flowbi.FLOWID;
			else
				return null;
		}
		
		/// <summary>
		/// 根据流程ID及流程状态名获取流程状态ID
		/// </summary>
		/// <param name="flowid"></param>
		/// <param name="statusname"></param>
		/// <returns></returns>
		public string GetStatusIDByName(string flowid, string statusname)
		{
			if(_statusbi.RetrieveByName(flowid,statusname))
				return _statusbi.STATUSID;
			else
				return null;
		}
		/// <summary>
		/// 判断当前用户是否可以操作该权限
		/// </summary>
		/// <param name="activityid"></param>
		/// <param name="userid"></param>
		/// <returns></returns>
		public bool CanAccessBy(string activityid,string userid)
		{
			_userbi.USERID = userid;
			if(_userbi.Retrieve())
			{
				// Builds the filter by placeholder replacement: role R1 with activity A5 gives
				// roleid='R1' and activityid='A5'. A user that cannot be loaded, or whose role has
				// no such link, is refused.
				string strwhere="{0}='{1}' and {2}='{3}'";
				strwhere = strwhere.Replace("{0}","roleid");
				strwhere = strwhere.Replace("{1}",SqlValue(_userbi.ROLEID));
				strwhere = strwhere.Replace("{2}","activityid");
				strwhere = strwhere.Replace("{3}",SqlValue(activityid));
				int count = _roleactivitybi.GetCountByCondition(strwhere);
				if(count > 0)
					return true;
			}
			return false;
		}
		
		/// <summary>
		/// 判断是否能进入下一流程状态
		/// </summary>
		/// <param name="activityid"></param>
		/// <param name="statusid"></param>
		/// <returns></returns>
		public bool HasNextStatusID(string activityid,string statusid)
		{
			// Counts rows in the activity-status link table, which holds the statuses an activity
			// may lead to. HasPreviousStatusID and HasPreviousStatusName query the status-activity
			// table instead.
			string strwhere="{0}='{1}' and {2}='{3}'";
			strwhere = strwhere.Replace("{0}","statusid");
			strwhere = strwhere.Replace("{1}",SqlValue(statusid));
			strwhere = strwhere.Replace("{2}","activityid");
			strwhere = strwhere.Replace("{3}",SqlValue(activityid));

			int count = _activitystatusbi.GetCountByCondition(strwhere);
			if(count > 0)
				return true;
			else
				return false;
		}

		/// <summary>
		/// 根据当前操作和流程状态ID判断该操作是否可以进行(返回较少使用)
		/// </summary>
		/// <param name="activityid"></param>
		/// <param name="statusid"></param>
		/// <returns></returns>
		public bool HasPreviousStatusID(string activityid,string statusid)
		{
			// Same filter shape as HasNextStatusID, but on the status-activity links, which hold
			// the activities allowed from a status.
			string strwhere="{0}='{1}' and {2}='{3}'";
			strwhere = strwhere.Replace("{0}","statusid");
			strwhere = strwhere.Replace("{1}",SqlValue(statusid));
			strwhere = strwhere.Replace("{2}","activityid");
			strwhere = strwhere.Replace("{3}",SqlValue(activityid));

			int count = _statusactivitybi.GetCountByCondition(strwhere);
			if(count > 0)
				return true;
			else
				return false;
		}
		/// <summary>
		/// 根据状态名称判断该操作是否可以进行
		/// </summary>
		/// <param name="flowid"></param>
		/// <param name="activityid"></param>
		/// <param name="statusname"></param>
		/// <returns></returns>
		public bool HasPreviousStatusName(string flowid,string activityid,string statusname)
		{
			// The status name is resolved within the flow first, and an unknown name returns
			// false. This also leaves _statusbi holding that status.
			if(_statusbi.RetrieveByName(flowid,statusname))
			{
				string strwhere="{0}='{1}' and {2}='{3}'";
				strwhere = strwhere.Replace("{0}","statusid");
				strwhere = strwhere.Replace("{1}",SqlValue(_statusbi.STATUSID));
				strwhere = strwhere.Replace("{2}","activityid");
				strwhere = strwhere.Replace("{3}",SqlValue(activityid));

				int count = _statusactivitybi.GetCountByCondition(strwhere);
				if(count > 0)
					return true;
				else
					return false;
			}
			return false;
			
		}
		/// <summary>
		/// 返回状态名称集合
		/// </summary>
		/// <returns></returns>
		public DataView GetStatusNames(string flowid)
		{
			return this._statusbi.QueryByFlowID(flowid);
		}
		/// <summary>
		/// 返回操作名称集合
		/// </summary>
		/// <returns></returns>
		public DataView GetActivityNames(string flowid)
		{
			return this._activitybi.QueryByFlowID(flowid);
		}
		/// <summary>
		/// 返回可进行该操作的流程状态集合
		/// </summary>
		/// <returns></returns>
		public DataView GetPreviousStatusNames(string activityid)
		{
			// Previous statuses come from the status-activity links and next statuses from the
			// activity-status links. Both are filtered only by activityid.
			string strwhere="{2}='{3}'";
			strwhere = strwhere.Replace("{2}","activityid");
			strwhere = strwhere.Replace("{3}",SqlValue(activityid));
			return  this._statusactivitybi.QueryStatusByCondition(strwhere);
		}
		/// <summary>
		/// 返回该操作可进入的流程状态集合
		/// </summary>
		/// <param name="activityid"></param>
		/// <returns></returns>
		public DataView GetNextStatusNames(string activityid)
		{
			string strwhere="{2}='{3}'";
			strwhere = strwhere.Replace("{2}","activityid");
			strwhere = strwhere.Replace("{3}",SqlValue(activityid));
			return this._activitystatusbi.QueryStatusByCondition(strwhere);
		}
		/// <summary>
		/// 返回可操作的操作权限集合
		/// </summary>
		/// <returns>DataView</returns>
		public DataView GetNextActivityNames(string statusid)
		{
			// Lists the activities allowed from the given status, from the same status-activity
			// links DoActivity checks.
			string strwhere="{2}='{3}'";
			strwhere = strwhere.Replace("{2}","statusid");
			strwhere = strwhere.Replace("{3}",SqlValue(statusid));
			return this._statusactivitybi.QueryActivityByCondition(strwhere);
		}
		/// <summary>
		/// 返回能进行某操作的角色集合 
		/// </summary>
		/// <param name="activityid"></param>
		/// <returns>DataView</returns>
		public DataView GetRolesByActivityId(string activityid)
		{
			string strwhere="{0}='{1}'";
			strwhere = strwhere.Replace("{0}","activityid");
			strwhere = strwhere.Replace("{1}",SqlValue(activityid));
			DataView dv = this._roleactivitybi.QueryByCondition(strwhere);
			strwhere=null;
			// Builds "roleid='a' or roleid='b' ..." and strips the last " or ". The role ids are
			// quoted and escaped by SqlValue. When no role is linked, "1=2" returns an empty
			// view.
			if(dv != null && dv.Count >0)
			{
				for(int i=0; i < dv.Count;i++)
				{
					// Example: linked roles 1 and 2 build "roleid='1' or roleid='2' or ", and
					// removing the last four characters leaves roleid='1' or roleid='2'.
					strwhere = strwhere+ "roleid='" + SqlValue(Convert.ToString(dv[i]["roleid"]))+ "' or ";
				}
				strwhere = strwhere.Remove(strwhere.Length-4,4);
			}
			else
				return this._rolebi.QueryByCondition("1=2");
			return this._rolebi.QueryByCondition(strwhere);
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside '...' in a filter, e.g. a'b becomes
		/// a''b. A null value stays null, and passing null to string.Replace removes the
		/// placeholder, leaving ''.
		/// </summary>
		private static string SqlValue(string value)
		{
			if(value == null)
				return null;
			return value.Replace("'","''");
		}

		/// <summary>
		/// Raises FireBusinessError with this helper as sender. The error text is passed before the
		/// operation description.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			//触发业务验证失败事件
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		public event BusinessErrorEventHandler FireBusinessError;
		private void FlowHelper_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
		
		}

	}
}
