/*
 * Runs the annual department staffing plan as a workflow document. Like the other flow objects, it
 * keeps flow name and ID in step through FlowHelper and saves status writes immediately. Its
 * before-activity handler would cancel an action step if Accept failed, but Accept returns true,
 * so approval needs no extra work and no step is cancelled. Queries read the v_recruitplan view
 * with optional Chinese captions.
 */
using System;

using etier.util;
using etier.business.common;
using etier.flow;
using humanresource.business;
using etier.db;
using humanresource.business.bo;

namespace hr.business.bo
{
	/// <summary>
	/// 年度部门用人计划审核流程的业务对象
	/// </summary>
	public class RecruitPlanBO : DefaultRecruitPlanBO, hr.business.bi.RecruitPlanBI,hr.business.bi.DefaultRecruitPlanBI, IFlow
	{
		/// <summary>
		/// The FlowID and FlowName setters always write these two fields together, each resolving
		/// the other through _flowhelper.
		/// </summary>
		private string _flowid;
		private string _flowname;
		private FlowHelper _flowhelper = new FlowHelper();		
		/// <summary>
		/// 状态改变后引发的事件
		/// </summary>
		public event etier.flow.StatusChangedEventHandler OnStatusChanged;
        
		/// <summary>
		/// <Summary>文档在活动执行之前引发的事件</Summary> 
		/// </summary>
		public event etier.flow.BeforeActivityEventHandler OnBeforeActivity;

		/// <summary>
		/// 执行某活动后引发的事件
		/// </summary>
		public event etier.flow.StatusChangedEventHandler OnAction;

		/// <summary>
		/// 构造函数,需要明确指定流程名称
		/// </summary>
		public RecruitPlanBO()
		{
			// Wiring the handlers here ensures each event has a subscriber before any Fire method
			// invokes it.
			this.OnBeforeActivity +=new BeforeActivityEventHandler(RecruitPlanBO_FireBeforeActivity);
			this.OnStatusChanged +=new StatusChangedEventHandler(RecruitPlanBO_FireStatusChanged);
			this.OnAction +=new StatusChangedEventHandler(RecruitPlanBO_OnAction);

			// The FlowName setter resolves _flowid from this name during construction.
			this.FlowName ="年度部门用人计划审核流程";
		}

		/// <summary>
		/// 流程的ID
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
				// Keeps the name matched to the newly set ID.
				this._flowname = this._flowhelper.GetFlowNameByID(value);
			}
		}

		/// <summary>
		/// 流程对象的ID
		/// </summary>
		public string FlowObjectID
		{
			get
			{
				return this.IDValue;
			}
			set
			{
				// The flow object ID is the plan record's own key.
				this.IDValue = value;
			}
		}

		/// <summary>
		/// 流程的名字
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
		/// 流程对象相关的部门ID
		/// </summary>
		public string DeptID
		{
			get
			{
				// The department comes straight from the plan's DEPTID.
				return this.DEPTID;
			}
			set
			{
			}
		}

		/// <summary>
		/// 流程对象的状态
		/// </summary>
		public string CurrentStatus
		{
			get
			{
				return this.STATUS;
			}
			set
			{
				// The new status is persisted within this setter through Update.
				this.STATUS = value;
				this.Update();
			}
		}

		/// <summary>
		/// 激发OnStatusChanged事件
		/// </summary>
		public void FireStatusChanged(object sender, StatusChangedEventArgs e)
		{
			this.OnStatusChanged (sender, e);
		}

		/// <summary>
		/// 激发OnBeforeActivity事件
		/// </summary>
		public void FireBeforeActivity(object sender, BeforeActivityEventArgs e)
		{
			// The event is raised synchronously, so a handler's Cancel is visible to the caller on
			// return.
			this.OnBeforeActivity(sender, e);
		}

		/// <summary>
		/// 激发OnAction事件
		/// </summary>
		public void FireAction(object sender, StatusChangedEventArgs e)
		{
			this.OnAction(sender, e);
		}
		#region ========================在流程对象的bo中处理与activity相关的业务逻辑,全部定义为private========================
		/// <summary>
		/// 检索数据集
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns>DataView</returns>
		public override System.Data.DataView QueryByCondition(string strWhere) 
		{
			System.Data.DataView dvResult = null;
			string strSql = null;
			try 
			{
				// recruityear and recruitdesc come from the plan; deptname is supplied by the
				// view. strWhere is appended verbatim, and null or empty returns every row.
				strSql = "SELECT recruitplanid,deptid,recruityear,deptname,recruitdesc,status,description "
					+ "FROM v_recruitplan";
				//设置过滤条件
				if (strWhere != null && strWhere.Length != 0) 
				{
					strSql = strSql + " WHERE " + strWhere;
				}						

				// The result table is named t_recruitplan. If the query throws, null is returned
				// after ProcessException.
				dvResult = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql, "t_recruitplan");	
				
                if (this.IsShowChineseColumnName)
				{
					dvResult.Table.Columns["recruitplanid"].Caption = "年度用人计划编号";
					dvResult.Table.Columns["recruityear"].Caption = "年度";
					dvResult.Table.Columns["deptid"].Caption = "部门编号";
					dvResult.Table.Columns["deptname"].Caption = "部门名称";
					dvResult.Table.Columns["recruitdesc"].Caption = "用人说明";
					dvResult.Table.Columns["status"].Caption = "当前状态";
					dvResult.Table.Columns["description"].Caption = "备注";

				}

			}
			catch(Exception e) 
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dvResult;
		}

		/// <summary>
		/// 年度部门用人计划审批通过,无需额外处理
		/// </summary>
		/// <returns></returns>
		public bool Accept()
		{
			// Approval of a staffing plan changes no other records, so success is reported
			// directly.
			bool bResult=true;

			return bResult;
		}

		/// <summary>
		/// 活动之前引发,开始处理与活动相关的业务逻辑
		/// </summary>
		private void RecruitPlanBO_FireBeforeActivity(object sender, BeforeActivityEventArgs e)
		{
			//如果处理失败,取消本次提交动作
			if( this._flowhelper.IsAction(e.ActivityID) && ! this.Accept() )
			{
				// Because Accept returns true, this branch is not reached and action steps always
				// proceed.
				e.Cancel = true;
			}
		}

		/// <summary>
		/// 状态改变后引发事件,执行特定操作
		/// </summary>
		private void RecruitPlanBO_FireStatusChanged(object sender, StatusChangedEventArgs e)
		{
		
		}

		/// <summary>
		/// 执行某个活动,产生状态转变时引发事件,执行特定操作
		/// </summary>
		private void RecruitPlanBO_OnAction(object sender, StatusChangedEventArgs e)
		{
        }
		#endregion ========================以上均为处理流程工作流的相关逻辑操作========================

	}
}
