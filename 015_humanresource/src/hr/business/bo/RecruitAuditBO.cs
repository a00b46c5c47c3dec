/*
 * Runs the applicant evaluation review as a workflow document, following the same IFlow pattern as
 * the other flow objects. The flow name set in the constructor resolves its ID through FlowHelper,
 * and status writes are saved immediately. The before-activity handler cancels an action step only
 * when Accept reports failure. Accept returns true without further work, so approval changes no
 * other records. Queries read the v_recruitaudit view of evaluation results.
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
	/// 应聘人员考评审核流程的业务对象
	/// </summary>
	public class RecruitAuditBO : DefaultRecruitAuditBO, hr.business.bi.RecruitAuditBI,hr.business.bi.DefaultRecruitAuditBI, IFlow
	{
		/// <summary>
		/// The FlowID and FlowName setters write these two fields together, each resolving the
		/// other through _flowhelper.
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
		public RecruitAuditBO()
		{
			// Each event gets this class's handler here, so the Fire methods below always find a
			// subscriber on instances built by this constructor.
			this.OnBeforeActivity +=new BeforeActivityEventHandler(RecruitAuditBO_FireBeforeActivity);
			this.OnStatusChanged +=new StatusChangedEventHandler(RecruitAuditBO_FireStatusChanged);
			this.OnAction +=new StatusChangedEventHandler(RecruitAuditBO_OnAction);

			// Setting the name resolves _flowid through the FlowName setter.
			this.FlowName ="应聘人员考评审核流程";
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
				// The flow object ID is the evaluation record's own key.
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
                // The department comes straight from the evaluation record's DEPTID.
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
				// A status change is saved at once, in the same call.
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
			// The event is raised synchronously, so a handler's Cancel is visible to the caller
			// after this returns.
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
		/// 业务接口					hr.business.bi.RecruitListBI
		/// </summary>
		private hr.business.bi.RecruitListBI _recruitlistbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateRecruitListBI();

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
				// The columns combine evaluation fields with department and applicant details from
				// the view. strWhere is appended verbatim, and null or empty returns all rows.
				strSql = "SELECT recruitauditid,recruitid,deptid,deptname,employeename,sex, positionname,interview,testing,evaluation,tryoutlength,tryoutsalary,salary,startdate,dormitory,others,status "
					+ "FROM v_recruitaudit";
				//设置过滤条件
				if (strWhere != null && strWhere.Length != 0) 
				{
					strSql = strSql + " WHERE " + strWhere;
				}						

				// The result table is named t_recruitaudit. On query failure, ProcessException is
				// called and null is returned.
				dvResult = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql, "t_recruitaudit");				
                if (this.IsShowChineseColumnName)
                {
                    dvResult.Table.Columns["recruitauditid"].Caption = "考评记录编号";
                    dvResult.Table.Columns["recruitid"].Caption = "简历编号";
                    dvResult.Table.Columns["deptid"].Caption = "部门编号";
                    dvResult.Table.Columns["deptname"].Caption = "部门名称";
                    dvResult.Table.Columns["employeename"].Caption = "姓名";
                    dvResult.Table.Columns["sex"].Caption = "性别";
                    dvResult.Table.Columns["positionname"].Caption = "职务名称";
                    dvResult.Table.Columns["interview"].Caption = "面试评语（分）";
                    dvResult.Table.Columns["testing"].Caption = "笔试评语（分）";
                    dvResult.Table.Columns["evaluation"].Caption = "主考人意见";
                    dvResult.Table.Columns["tryoutlength"].Caption = "试用期";
                    dvResult.Table.Columns["tryoutsalary"].Caption = "试用期薪资";
                    dvResult.Table.Columns["salary"].Caption = "正式薪资";
                    dvResult.Table.Columns["startdate"].Caption = "预计报到日期";
                    dvResult.Table.Columns["dormitory"].Caption = "住宿";
                    dvResult.Table.Columns["others"].Caption = "其它";
                    dvResult.Table.Columns["status"].Caption = "当前状态";
                }

			}
			catch(Exception e) 
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dvResult;
		}
		/// <summary>
		/// 审核
		/// </summary>
		/// <returns></returns>
		public bool Accept()
		{
			// Returns true without touching other records, so the check in the handler below
			// passes.
			bool bResult =true;

			return bResult;
		}

		/// <summary>
		/// 活动之前引发,开始处理与活动相关的业务逻辑
		/// </summary>
		private void RecruitAuditBO_FireBeforeActivity(object sender, BeforeActivityEventArgs e)
		{
			//如果处理失败,取消本次提交动作
			if( this._flowhelper.IsAction(e.ActivityID) && ! this.Accept() )
			{
				// Because Accept returns true, this branch is not reached and the step proceeds.
				e.Cancel = true;
			}
		}

		/// <summary>
		/// 状态改变后引发事件,执行特定操作
		/// </summary>
		private void RecruitAuditBO_FireStatusChanged(object sender, StatusChangedEventArgs e)
		{
		
		}

		/// <summary>
		/// 执行某个活动,产生状态转变时引发事件,执行特定操作
		/// </summary>
		private void RecruitAuditBO_OnAction(object sender, StatusChangedEventArgs e)
		{
        }
		#endregion ========================以上均为处理流程工作流的相关逻辑操作========================
	}
}
