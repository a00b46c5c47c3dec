/*
 * Provides the business object behind the resignation application workflow. Its flow properties
 * and Fire* methods let a flow engine drive it, and Accept dismisses the applicant through the
 * employee business object. QueryByCondition builds its department columns at run time from the
 * organisation levels, so the list shows one named column per level. DeptID and Accept both reload
 * the shared _employeebi before using it.
 */
using System;
using System.Data;
using etier;
using etier.db;
using etier.business;
using etier.business.bo ;
using etier.flow;

using hr.business.bi ;
using humanresource.business;
using humanresource.business.bi;

namespace hr.business.bo
{
	public class LeaveApplyBO : DefaultLeaveApplyBO, LeaveApplyBI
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
		/// Shared by DeptID and Accept; each use sets IDValue first.
		/// </summary>
		humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI ;

		/// <summary>
		/// 申请人所在部门编号
		/// </summary>
		public string DeptID
		{
			get
			{
				// Reloads the employee record on each read and returns null when it cannot be
				// retrieved.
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
				// The new status is saved immediately through Update.
				STATUS = value ;
				Update();
			}
		}

		public void FireStatusChanged(object sender, StatusChangedEventArgs e)
		{					
			// The constructor subscribes a handler to each event, so these invocations never hit a
			// null delegate.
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

		public LeaveApplyBO()
		{
			//系统流程事件绑定
			OnBeforeActivity += new BeforeActivityEventHandler(LeaveApplyBO_FireBeforeActivity);
			OnStatusChanged += new StatusChangedEventHandler(LeaveApplyBO_FireStatusChanged);
			OnAction += new StatusChangedEventHandler(LeaveApplyBO_OnAction);
			// Sets FlowID as well, through the FlowName setter.
			FlowName = "离职申请流程";
			_employeebi.FireBusinessError +=new BusinessErrorEventHandler(_employeebi_FireBusinessError);
		}

		public override System.Data.DataView QueryByCondition(string strWhere)
		{
			try
			{
				//需要被替换成中文列名外的所有列
				string strSql="select * from (SELECT leaveapplyid,v_leaveapply.deptid,{0}positionname,employeeno, employeename,leavedate,leavecause,status,description FROM v_leaveapply left join u_parentdepts on v_leaveapply.deptid=u_parentdepts.deptid) a";
				
				// The level rows decide which parent-department columns appear in the result.
				etier.business.bi.OrgLevelBI bi = etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
				DataView pdv = bi.QueryByCondition(null);
				if(pdv == null || pdv.Count == 0 )
				{
					// With no level rows, only the applicant's own department name is shown,
					// aliased to a Chinese heading.
					strSql = strSql.Replace("{0}","deptname as 部门名称,");
				}
				else
				{
					string sParentDeptList = "";
					for(int iRowPos = 0 ; iRowPos < pdv.Count ; iRowPos ++)
					{
						// Each level row adds one aliased column, named by that row's second
						// field. With two rows named A and B this gives "parent1name as
						// A,parent2name as B,". The trailing comma is needed because positionname
						// follows {0}.
						sParentDeptList = sParentDeptList + "parent"+(iRowPos+1) + "name as "+pdv[iRowPos][1]+",";
					}
					strSql = strSql.Replace("{0}",sParentDeptList);
				}
			
				// The query is wrapped as subquery a, so the condition can use the output column
				// names, including the level aliases.
				if (strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}

				DataView dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"v_leaveapply");

				if(IsShowChineseColumnName)
				{
					// The department-name columns are not captioned here because their SQL aliases
					// already give the headings.
					dv.Table.Columns["leaveapplyid"].Caption= "离职申请编号";
					dv.Table.Columns["deptid"].Caption= "部门编号";
					dv.Table.Columns["positionname"].Caption= "职务";
					dv.Table.Columns["employeeno"].Caption= "员工工号";
					dv.Table.Columns["employeename"].Caption= "员工姓名";
					dv.Table.Columns["leavedate"].Caption= "离职日期";
					dv.Table.Columns["leavecause"].Caption= "离职原因";
					dv.Table.Columns["status"].Caption= "当前状态";
					dv.Table.Columns["description"].Caption= "备注";
				}
				return dv;
			}
			catch (Exception ex)
			{
				ProcessException("检索数据集失败",ex.Message);
			}
			return null;
		}

		public  bool Accept()
		{
			bool boResult = false;
			if(Retrieve())
			{
				_employeebi.IDValue = EMPLOYEEID;
				// Returns true only if the application loads and Dismiss succeeds; the leave date,
				// cause and description come from this application.
				if(_employeebi.Dismiss(false,LEAVEDATE,LEAVECAUSE,DESCRIPTION))
				{
					boResult = true;
				}
			}

			return boResult;

		}
		
		#region 系统事件处理
		private void LeaveApplyBO_FireBeforeActivity(object sender, BeforeActivityEventArgs e)
		{			
		}

		private void LeaveApplyBO_FireStatusChanged(object sender, StatusChangedEventArgs e)
		{
		}
		
		private void LeaveApplyBO_OnAction(object sender, StatusChangedEventArgs e)
		{
		}
		#endregion

		private void _employeebi_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			ProcessException(e.OperateInfo, e.ErrMsg);
		}
	}
}
