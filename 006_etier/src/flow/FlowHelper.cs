/*
 * Drives workflow transitions using business objects for activities, statuses, roles and users,
 * plus the link tables between them. DoActivity checks that the user's role may perform the
 * activity, that the activity may start from the object's current status, and that it may lead to
 * the target status. It then raises a cancellable before-event, sets the new status name on the
 * object, writes a flow log row and raises a status-changed event. Failed checks are reported
 * through FireBusinessError rather than exceptions. The business objects are fields shared by all
 * methods, so each lookup overwrites what the last one loaded, which fixes the order in which
 * values are read.
 */
using System;
using System.Data;
using etier.business;
using etier.business.bi;
using etier.business.bo;

namespace etier.flow
{
	public class FlowHelper
	{
		/// <summary>
		/// 初始化FlowHelper参数
		/// </summary>
		public FlowHelper()
		{
			// The empty handler keeps FireBusinessError non-null, because ProcessException invokes
			// it without a null check.
			FireBusinessError+=new BusinessErrorEventHandler(this.FlowHelper_FireBusinessError);
		}

		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Each business object is reused across calls. Retrieve and RetrieveByName load a row into
		/// it, so any value read from it belongs to the latest lookup.
		/// </summary>
		private ActivityBI _activitybi=new ActivityBO();
		private StatusBI _statusbi=new StatusBO();
		private FlowlogBI _flowlogbi=new FlowlogBO();
		private Role_activityBI _roleactivitybi=new Role_activityBO();
		private FlowBI _flowbi=new FlowBO();
		private UserBI _userbi=new UserBO();
		private RoleBI _rolebi=new RoleBO();
		private Status_activityBI _statusactivitybi=new Status_activityBO();
		private Activity_statusBI _activitystatusbi=new Activity_statusBO();

		/// <summary>
		/// 流程日志的日期格式
		/// </summary>
		public static string DATETIMEFORMAT="yyyy-MM-dd HH:mm:ss";
		
		/// <summary>
		/// 进行业务操作
		/// </summary>
		/// <param name="flowobject">含有Flow的实体对象</param>
		/// <param name="userid">进行操作的用户ID</param>
		/// <param name="activityid">业务活动操作ID</param>
		/// <param name="statusid">业务成功后的状态ID</param>
		/// <returns>成功返回true;失败返回false</returns>
		public bool DoActivity(IFlow flowobject,string userid,string activityid,string statusid)
		{
			// Each of the three checks raises a business error before returning false. The later
			// false results, an unknown target status or Cancel set, raise none.
			if(!this.CanAccessBy(activityid,userid))
			{
				ProcessException("流程操作失败","当前用户无权进行此操作!");
				return false;
			}
			// The current status is matched by name because IFlow exposes CurrentStatus as a name,
			// while the target arrives as an id.
			if(!this.HasPreviousStatusName(flowobject.FlowID,activityid,flowobject.CurrentStatus))
			{
				ProcessException("流程操作失败","在当前状态下不能进行此操作!");
				return false;
			}
			if(!this.HasNextStatusID(activityid,statusid))
			{
				ProcessException("流程操作失败","此操作不能改变流程到新的状态!");
				return false;
			}

			//扩展用户自定义类型
			string beforestatusid=this.GetStatusIDByName(flowobject.FlowID,flowobject.CurrentStatus);
			
			//取得状态的名称
			_statusbi.STATUSID=statusid;
			// HasPreviousStatusName and GetStatusIDByName have just reloaded _statusbi with the
			// current status. It is pointed back at the target id and retrieved again before
			// STATUSNAME is read.
			if(_statusbi.Retrieve()) 
			{
				//状态改变前所触发的事件,用户可以通过设置Cancel来取消继续执行操作
				BeforeActivityEventArgs Args=new BeforeActivityEventArgs();
				Args.ActivityID=activityid;
				Args.AfterStatusID=statusid;
				Args.BeforeStatusID=beforestatusid;
				Args.Cancel=false;
				Args.FlowID=flowobject.FlowID;
				Args.Key=flowobject.FlowObjectID;
				// Handlers still see the old status, because CurrentStatus is updated only
				// afterwards.
				flowobject.FireBeforeActivity(flowobject,Args);
				if(!Args.Cancel)
				{
					//重设状态的名称
					flowobject.CurrentStatus=_statusbi.STATUSNAME;
					//增加流程操作的日志记录
					_flowlogbi.ACTIVITYDATE=System.DateTime.Now.ToString(DATETIMEFORMAT);
					// All six log fields are assigned on every call, so nothing from the previous
					// Insert on the shared _flowlogbi is reused. The date is stored as text in
					// DATETIMEFORMAT.
					_flowlogbi.ACTIVITYID=activityid;
					_flowlogbi.FLOWID=flowobject.FlowID;
					_flowlogbi.FLOWOBJECTID=flowobject.FlowObjectID;
					_flowlogbi.STATUSID=statusid;
					_flowlogbi.USERID=userid;
					_flowlogbi.Insert();

					//状态改变后所触发的方法
					StatusChangedEventArgs statuschange=new StatusChangedEventArgs();
					statuschange.ActivityID=activityid;
					statuschange.FlowID=flowobject.FlowID;
					statuschange.Key=flowobject.FlowObjectID;
					statuschange.StatusID=statusid;
					flowobject.FireStatusChanged(flowobject,statuschange);
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// 进行业务操作
		/// </summary>
		/// <param name="flowobject">含有Flow的实体对象</param>
		/// <param name="userid">进行操作的用户ID</param>
		/// <param name="activityname">进行操作的名称</param>
		/// <param name="statusname">操作成功后的状态名称</param>
		/// <returns>成功返回true;失败返回false</returns>
		public bool DoActivityByName(IFlow flowobject,string userid,string activityname,string statusname)
		{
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
			// The ids are copied out before DoActivity runs, because its checks reload _statusbi
			// and would overwrite STATUSID.
			string activityid=_activitybi.ACTIVITYID;
			string statusid=_statusbi.STATUSID;
			return this.DoActivity(flowobject,userid,activityid,statusid);
		}

		/// <summary>
		/// 根据ActivityID判断是操作，还是状态判断
		/// </summary>
		/// <param name="activityid">操作ID，或者状态ID</param>
		/// <returns>如果是状态返回false;否则返回true;</returns>
		public bool IsAction(string activityid)
		{
			return _activitybi.IsAction(activityid);
		}

		/// <summary>
		/// 根据FlowID取得Flow的名称
		/// </summary>
		/// <param name="flowid">主键</param>
		/// <returns>成功时返回Flow的名称；失败时返回null</returns>
		public string GetFlowNameByID(string flowid)
		{
			_flowbi.FLOWID=flowid;
			if(_flowbi.Retrieve())
			{
				return _flowbi.FLOWNAME;
			}
			return null;
		}

		/// <summary>
		/// 根据Flow名称得到FlowID
		/// </summary>
		/// <param name="flowname">Flow的名称</param>
		/// <returns>成功时返回Flow的ID主键；失败时返回null</returns>
		public string GetFlowIDByName(string flowname)
		{
			if(_flowbi.RetrieveByName(flowname))
			{
				return _flowbi.FLOWID;
			}
			return null;
		}

		/// <summary>
		/// 根据Flow名称和状态名称得到StatusID
		/// </summary>
		/// <param name="flowid">Flow的主键</param>
		/// <param name="statusname">状态的名称</param>
		/// <returns>成功时返回Flow的ID主键；失败时返回null</returns>
		public string GetStatusIDByName(string flowid,string statusname)
		{
			if(_statusbi.RetrieveByName(flowid,statusname))
			{
				return _statusbi.STATUSID;
			}
			return null;
		}

		/// <summary>
		/// 判断UserId在activityid操作中是否有权限
		/// </summary>
		/// <param name="activityid">操作的ID</param>
		/// <param name="userid">用户的ID</param>
		/// <returns>有权限时返回true；否则返回false</returns>
		public bool CanAccessBy(string activityid,string userid)
		{ 
			// An unknown user makes Retrieve fail, and the method returns false without querying
			// the role links.
			_userbi.USERID=userid;
			if(_userbi.Retrieve())
			{
				// Placeholders are replaced in order. For role R1 and activity A'1 the result is
				// roleid='R1' and activityid='A''1'. A null value makes Replace insert nothing,
				// giving an empty quoted value.
				string condition="%0='%1' and %2='%3'";
				condition=condition.Replace("%0","roleid");
				condition=condition.Replace("%1",QuoteValue(_userbi.ROLEID));
				condition=condition.Replace("%2","activityid");
				condition=condition.Replace("%3",QuoteValue(activityid));
				int nCount=_roleactivitybi.GetCountByCondition(condition);
				if(nCount>0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 判断业务操作后是否能到指定状态
		/// </summary>
		/// <param name="activityid">业务操作ID</param>
		/// <param name="statusid">状态ID</param>
		/// <returns>能时返回true；否则返回false</returns>
		public bool HasNextStatusID(string activityid,string statusid)
		{
			// The pair must exist in the activity-to-status links for this activity to lead to
			// statusid.
			string condition="%0='%1' and %2='%3'";
			condition=condition.Replace("%0","statusid");
			condition=condition.Replace("%1",QuoteValue(statusid));
			condition=condition.Replace("%2","activityid");
			condition=condition.Replace("%3",QuoteValue(activityid));
			int nCount=_activitystatusbi.GetCountByCondition(condition);
			if(nCount>0)
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// 判断在当前状态下，是否能进行相应的业务操作
		/// </summary>
		/// <param name="activityid">业务操作ID</param>
		/// <param name="statusid">当前状态ID</param>
		/// <returns>能时返回true；否则返回false</returns>
		public bool HasPreviousStatusID(string activityid,string statusid)
		{
			// Uses the same pattern against the status-to-activity links, which list the
			// activities that may start from a status.
			string condition="%0='%1' and %2='%3'";
			condition=condition.Replace("%0","statusid");
			condition=condition.Replace("%1",QuoteValue(statusid));
			condition=condition.Replace("%2","activityid");
			condition=condition.Replace("%3",QuoteValue(activityid));
			int nCount=_statusactivitybi.GetCountByCondition(condition);
			if(nCount>0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 判断在当前状态下，是否能进行相应的业务操作
		/// </summary>
		/// <param name="flowid">流程ID</param>
		/// <param name="activityid">业务操作ID</param>
		/// <param name="statusname">当前状态Name</param>
		/// <returns>能时返回true；否则返回false</returns>
		public bool HasPreviousStatusName(string flowid,string activityid,string statusname)
		{
			// The name is resolved within the flow first, and an unknown name gives false. This
			// call leaves _statusbi holding the resolved status.
			if(_statusbi.RetrieveByName(flowid,statusname))
			{
				string condition="%0='%1' and %2='%3'";
				condition=condition.Replace("%0","statusid");
				condition=condition.Replace("%1",QuoteValue(_statusbi.STATUSID));
				condition=condition.Replace("%2","activityid");
				condition=condition.Replace("%3",QuoteValue(activityid));
				int nCount=_statusactivitybi.GetCountByCondition(condition);
				if(nCount>0)
				{
					return true;
				}
				return false;

			}
			return false;
		}

		/// <summary>
		/// 通过指定的flowid得到和此有关的所有状态
		/// </summary>
		/// <param name="flowid">流程ID</param>
		/// <returns>数据视图</returns>
		public DataView GetStatusNames(string flowid)
		{
			return _statusbi.QueryByFlowID(flowid);
		}

		/// <summary>
		/// 通过指定的flowid得到和此有关的所有活动
		/// </summary>
		/// <param name="flowid">流程ID</param>
		/// <returns>数据视图</returns>
		public DataView GetActivityNames(string flowid)
		{
			return _activitybi.QueryByFlowID(flowid);
		}

		/// <summary>
		/// 通过activityid得到以前的所有状态
		/// </summary>
		/// <param name="activityid">活动ID</param>
		/// <returns>数据视图</returns>
		public DataView GetPreviousStatusNames(string activityid)
		{
			string condition="%2='%3'";
			condition=condition.Replace("%2","activityid");
			condition=condition.Replace("%3",QuoteValue(activityid));
			// Lists the statuses from which activityid may start, using the status-to-activity
			// links.
			DataView dv=_statusactivitybi.QueryStatusByCondition(condition);
			return dv;
		}

		/// <summary>
		/// 通过指定的activityid得到以后的所有状态
		/// </summary>
		/// <param name="activityid">活动ID</param>
		/// <returns>数据视图</returns>
		public DataView GetNextStatusNames(string activityid)
		{
			string condition="%2='%3'";
			condition=condition.Replace("%2","activityid");
			condition=condition.Replace("%3",QuoteValue(activityid));
			// Lists the statuses activityid can lead to, using the activity-to-status links.
			DataView dv=_activitystatusbi.QueryStatusByCondition(condition);
			return dv;
		}

		/// <summary>
		/// 通过指定的statusid得到和此有关的所有活动
		/// </summary>
		/// <param name="statusid">状态ID号</param>
		/// <returns>数据视图</returns>
		public DataView GetNextActivityNames(string statusid)
		{
			string condition="%2='%3'";
			condition=condition.Replace("%2","statusid");
			condition=condition.Replace("%3",QuoteValue(statusid));
			// Lists the activities that may start from statusid, using the same links
			// HasPreviousStatusID checks.
			System.Data.DataView dv=_statusactivitybi.QueryActivityByCondition(condition);
			return dv;
		}

		/// <summary>
		/// 通过指定的activity得到和此有关的所有角色
		/// </summary>
		/// <param name="activityid">活动编号</param>
		/// <returns>数据视图 失败时返回空数据集</returns>
		public DataView GetRolesByActivityId(string activityid)
		{
			string condition="%0='%1'";
			condition=condition.Replace("%0","activityid");
			condition=condition.Replace("%1",QuoteValue(activityid));
			DataView dv=_roleactivitybi.QueryByCondition(condition); 
			// condition is reset to null and then grown with +=, which treats null as an empty
			// string.
			condition=null;
			if(dv!=null && dv.Count>0)
			{
				for(int i=0;i<dv.Count;i++)
				{
					condition+="roleid='"+QuoteValue(Convert.ToString(dv[i]["roleid"]))+"' or ";
				}
				// Trims the trailing " or " (four characters), so roles R1 and R2 give roleid='R1'
				// or roleid='R2'.
				condition=condition.Remove(condition.Length-4,4);
			}
			else
			{
				// 1=2 matches no row, so the caller gets an empty role view rather than null.
				return _rolebi.QueryByCondition("1=2");
			}
			return _rolebi.QueryByCondition(condition);
		}

		/// <summary>
		/// 进行统一的错误处理
		/// </summary>
		/// <param name="strOperateInfo">操作信息</param>
		/// <param name="strErrMsg">错误信息</param>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// BusinessErrorEventArgs takes the error message first and the operation text second,
			// the reverse of this method's parameters.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		private void FlowHelper_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
		}

		/// <summary>
		/// 转义条件中单引号内的字符串值
		/// </summary>
		private static string QuoteValue(string value)
		{
			// Doubling single quotes keeps a value inside its quoted literal, so O'Neil becomes
			// O''Neil. Null passes through unchanged.
			return value==null ? null : value.Replace("'","''");
		}
	}

}
