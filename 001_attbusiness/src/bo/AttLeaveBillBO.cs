/*
 * Handles leave bills as workflow objects. The constructor subscribes handlers to the error and
 * flow events and sets FlowName, whose setter also looks up and stores the matching flow ID
 * through the FlowHelper. The IFlow members give workflow code the bill's key, status and employee
 * department, and setting CurrentStatus saves the bill at once. Insert notifies the next approvers
 * after a successful save. QueryByCondition adds one department column per defined organization
 * level. Audit and UnAudit reload the bill before changing its status.
 */
using System;
using System.Data;
using hr;

namespace att.business.bo
{
	/// <summary>
	/// 请假单操作的业务实现类
	/// </summary>
	public class AttLeaveBillBO : att.business.bo.DefaultAttLeaveBillBO, att.business.bi.AttLeaveBillBI, etier.flow.IFlow
	{
		public AttLeaveBillBO()
		{
			// Each flow event gets a handler here, so the events already have a subscriber when
			// the Fire methods below raise them.
			FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
			OnBeforeActivity += new etier.flow.BeforeActivityEventHandler(OnFireBeforeActivity);
			OnStatusChanged += new etier.flow.StatusChangedEventHandler(OnFireStatusChanged);
            OnAction+=new etier.flow.StatusChangedEventHandler(OnFireOnAction);

			// Assigning through the property rather than the field also resolves _flowid. Field
			// initializers run before the constructor body, so _flowhelper already exists at this
			// point.
			this.FlowName="请假申请流程";
		}
		
		private void OnFireBeforeActivity(object sender, etier.flow.BeforeActivityEventArgs e)
		{}
		
		private void OnFireStatusChanged(object sender, etier.flow.StatusChangedEventArgs e)
		{}
		
		private void OnFireOnAction(object sender, etier.flow.StatusChangedEventArgs e)
		{}
		
		/// <summary>
		/// One helper per bill, used for flow ID and name lookups and for the notification in
		/// Insert.
		/// </summary>
		hr.FlowHelper _flowhelper=new FlowHelper();
        #region IFlow 成员
        /// <summary>
        /// 流程状态改变事件
        /// </summary>
        public event etier.flow.StatusChangedEventHandler OnStatusChanged;
        /// <summary>
        /// 流程执行前事件
        /// </summary>
        public event etier.flow.BeforeActivityEventHandler OnBeforeActivity;
        /// <summary>
        /// 流程执行后事件
        /// </summary>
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
                // Setting the ID refreshes the cached name so the two fields stay in step; the
                // FlowName setter does the reverse.
                this._flowname= this._flowhelper.GetFlowNameByID(value);//根据id取得流程名称
            }
        }
        /// <summary>
        /// 流程对象ID
        /// </summary>
        public string FlowObjectID
        {
            get
            {
                // Maps to the inherited IDValue key, so the flow object and the bill record share
                // one identifier.
                return IDValue;
            }
            set
            {
                IDValue = value;
            }
        }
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
                this._flowname = value;
                this._flowid = _flowhelper.GetSystemFlowIDByName(value);//根据流程名取得流程ID
            }
        }
        /// <summary>
        /// 部门ID
        /// </summary>
        public string DeptID
        {
            get
            {
                // The employee is looked up on every read, so the department reflects the employee
                // record at call time. The result is null if the employee can't be retrieved.
                _employeebi.IDValue = EMPLOYEEID;
                if (_employeebi.Retrieve())
                {
                    return _employeebi.DEPTID;
                }
                return null;
            }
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
                return STATUS;
            }
            set
            {
                // Each assignment saves the bill at once through Update, so a status change from
                // the workflow needs no separate save.
                this.STATUS = value;
                Update();
            }
        }
        public void FireStatusChanged(object sender, etier.flow.StatusChangedEventArgs e)
        {
            // Raises the event for callers; the handler subscribed in the constructor means the
            // invocation list is set.
            this.OnStatusChanged(sender, e);
        }
        public void FireBeforeActivity(object sender, etier.flow.BeforeActivityEventArgs e)
        {
            this.OnBeforeActivity(sender, e);
        }

        public void FireAction(object sender, etier.flow.StatusChangedEventArgs e)
        {
            this.OnAction(sender, e);
        }
        #endregion

        private string _flowid;
        private string _flowname;
        /// <summary>
        /// Obtained once from the HR business factory and reused by DeptID for every lookup.
        /// </summary>
        private humanresource.business.bi.EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;

		/// <summary>
		/// 操作记录插入方法
		/// 通知下次审批人(客户端调用此方法插入之后，不需要再调用NotifyNextActivityUsers方法通知操作人)
		/// </summary>
		/// <returns>成功返回true，失败返回false</returns>
		public override bool Insert()
		{
			// Approvers are notified only when the insert succeeds. The status ID is resolved from
			// this flow's ID and the bill's current status name.
			bool ret = base.Insert();
			if (ret)
			{
				_flowhelper.NotifyNextActivityUsers(this,_flowhelper.GetStatusIDByName(this.FlowID,this.CurrentStatus),null);
			}
			return ret;
		}
		
		/// <summary>
		/// 根据查询条件检索数据
		/// </summary>
		/// <param name="strWhere"> 查询条件</param>
		/// <returns>根据查询条件返回的数据集,如果操作失败或者没有数据返回null.</returns>
		public override System.Data.DataView QueryByCondition(string strWhere)
		{
			System.Data.DataView dv=null;
			try
			{
				// {0} is a placeholder for the department-level name columns. Wrapping the join as
				// derived table a lets the caller's WHERE clause refer to the aliased columns.
				string strSql="SELECT * FROM (SELECT attleavebillid,employeeid,v_attleavebill.deptid,{0}"+
					"leavebillno,employeeno,employeename, leavetype,starttime,"+
					"endtime,countdays,countminutes,timeradio,reason,status,auditor,description FROM "+
					"v_attleavebill LEFT JOIN u_parentdepts on v_attleavebill.deptid=u_parentdepts.deptid) a";
				//据说的组织架构层次
				etier.business.bi.OrgLevelBI bi=etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
				// Each row of the organization-level view defines one level, and its second column
				// supplies the alias for that level's parentNname column.
				DataView levelView=bi.QueryByCondition(null);
				if (levelView==null||levelView.Count==0)
				{
					// With no levels defined, the placeholder is simply removed, so the select
					// list runs straight from deptid to leavebillno.
					strSql=strSql.Replace("{0}","");
				}
				else
				{
					string temp="";
					for (int i=0;i<levelView.Count;i++)
					{
						// Example: two levels named 公司 and 部门 give "parent1name as 公司,parent2name
						// as 部门,". The trailing comma joins the column that follows.
						temp=temp+"parent"+(i+1).ToString()+"name as "+levelView[i][1]+",";
					}
					strSql=strSql.Replace("{0}",temp);
				}
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql=strSql+ " WHERE "+strWhere ;
				}

				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_attleavebill");
				
				// Only the fixed columns get captions here; the level columns already carry
				// display names through their aliases.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["attleavebillid"].Caption="请假登记编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["leavetype"].Caption="请假类型";
					dv.Table.Columns["starttime"].Caption="开始时间";
					dv.Table.Columns["endtime"].Caption="结束时间";
					dv.Table.Columns["countdays"].Caption="请假天数";
					dv.Table.Columns["countminutes"].Caption="请假分数";
					dv.Table.Columns["reason"].Caption="请假原因";
					dv.Table.Columns["status"].Caption="状态";
					dv.Table.Columns["auditor"].Caption="审核人";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["leavebillno"].Caption="请假单号";
					dv.Table.Columns["timeradio"].Caption="工时比率";
					dv.Table.Columns["employeeno"].Caption="员工工号";
					dv.Table.Columns["employeename"].Caption="员工姓名";
                    dv.Table.Columns["deptid"].Caption = "部门编号";
				}
			}
			catch(System.Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}
			#region 审核
		/// <summary>
		/// 审核该请假单：记下审核人，状态改为已审核
		/// </summary>
		public bool Audit(string auditor)
		{
			// Retrieve reloads the stored bill first, so the save writes current data plus the new
			// auditor and status. If the bill can't be loaded, an error is reported and false is
			// returned.
			if(Retrieve())
			{
				AUDITOR=auditor;
				STATUS="已审核";
				return Update();
			}
			ProcessException("审核失败","找不到指定的请假单！");
			return false;
		}

		/// <summary>
		/// 反审核：状态改回未审核
		/// </summary>
		public bool UnAudit()
		{
			if(Retrieve())
			{
				// The status and the auditor are cleared together, which returns the bill to its
				// state before the audit.
				STATUS="未审核";
				AUDITOR="";
				return Update();
			}
			ProcessException("反审核失败","找不到指定的请假单！");
			return false;
		}
		#endregion
	}
}
