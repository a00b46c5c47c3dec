/*
 * Runs the reinstatement application as a workflow document. Callers drive it through the IFlow
 * members. On action steps, the before-activity handler applies the approved application to the
 * employee record and cancels the step if that fails. Flow name and ID are kept in step through
 * FlowHelper lookups, and status writes are saved at once. Queries read a database view, with
 * optional Chinese captions. Business errors raised by the employee interface are routed into
 * ProcessException.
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
	/// 复职申请流程的业务对象
	/// </summary>
	public class RecoverApplyBO : DefaultRecoverApplyBO, hr.business.bi.RecoverApplyBI,hr.business.bi.DefaultRecoverApplyBI, IFlow
	{
        /// <summary>
        /// _flowid and _flowname are always written together by the FlowID and FlowName setters,
        /// each resolving the other through _flowhelper.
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
		public RecoverApplyBO()
		{
			// Each event gets this class's own handler here, so the Fire methods below find a
			// subscriber; the before-activity handler is where Accept is run.
			this.OnBeforeActivity +=new BeforeActivityEventHandler(RecoverApplyBO_FireBeforeActivity);
			this.OnStatusChanged +=new StatusChangedEventHandler(RecoverApplyBO_FireStatusChanged);
			this.OnAction +=new StatusChangedEventHandler(RecoverApplyBO_OnAction);

			// This goes through the FlowName setter, so _flowid is resolved from the name during
			// construction. Field initializers have already run, so _employeebi exists when its
			// error event is subscribed below.
			this.FlowName ="复职申请流程";

			//注册后台抛出的业务异常事件
			this._employeebi.FireBusinessError +=new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);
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
				// Setting the ID also refreshes the name, so the pair stays matched; the FlowName
				// setter mirrors this.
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
				// The flow object ID is the business record's own key, so the workflow and the
				// record share one identifier.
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
				// Read straight from the application record's DEPTID.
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
				// Changing the status persists it immediately in the same call, so callers need no
				// separate save.
				this.STATUS = value;
				this.Update();
			}
		}

		/// <summary>
		/// 激发OnStatusChanged事件
		/// </summary>
		public void FireStatusChanged(object sender, StatusChangedEventArgs e)
		{
			// Subscribers are invoked directly; the constructor adds one, so the delegate is set
			// for instances built through it.
			this.OnStatusChanged (sender, e);
		}

		/// <summary>
		/// 激发OnBeforeActivity事件
		/// </summary>
		public void FireBeforeActivity(object sender, BeforeActivityEventArgs e)
		{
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
		/// 业务接口					humanresource.business.bi.EmployeeBI
		/// </summary>
		private humanresource.business.bi.EmployeeBI _employeebi  = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;

		/// <summary>
		/// 业务接口				etier.business.bi.FlowlogBI
		/// </summary>
		private etier.business.bi.FlowlogBI _flowlogbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateFlowlogBI();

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
				// The view supplies columns from other tables, such as deptname and employeename.
				// strWhere is appended verbatim after WHERE; null or empty returns every row.
				strSql = "SELECT recoverapplyid,deptid,deptname,employeeno, employeename,recoverdate,positionname, employeetype,positiontype,employeestatus,recovercause,status,description "
					+ "FROM v_recoverapply";
				//设置过滤条件
				if (strWhere != null && strWhere.Length != 0) 
				{
					strSql = strSql + " WHERE " + strWhere;
				}						

				// The result table is named t_recoverapply. If the query throws, ProcessException
				// is called and dvResult stays null, which is what is returned.
				dvResult = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql, "t_recoverapply");				
                
				// Captions only change display names; lookups by column name still use the English
				// names.
				if (this.IsShowChineseColumnName)
				{
					dvResult.Table.Columns["recoverapplyid"].Caption = "复职申请编号";
					dvResult.Table.Columns["deptid"].Caption = "复职部门编号";
					dvResult.Table.Columns["deptname"].Caption = "复职部门名称";
					dvResult.Table.Columns["positionname"].Caption = "复职职务名称";
					dvResult.Table.Columns["employeeno"].Caption = "员工工号";
					dvResult.Table.Columns["employeename"].Caption = "员工姓名";
					dvResult.Table.Columns["employeetype"].Caption = "员工类型";
					dvResult.Table.Columns["positiontype"].Caption = "工种";
					dvResult.Table.Columns["employeestatus"].Caption = "员工状态";
					dvResult.Table.Columns["recoverdate"].Caption = "复职日期";
					dvResult.Table.Columns["recovercause"].Caption = "复职原因";
					dvResult.Table.Columns["status"].Caption = "状态";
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
		/// 数据表插入一条新记录
		/// </summary>
		/// <returns>成功返回true,失败返回false</returns>
		public override bool Insert()
		{
			// Old flow log entries under this flow ID and record ID are removed only after a
			// successful insert, so a new application starts with no earlier log. A failed insert
			// leaves the log alone and returns false.
			bool bResult = base.Insert();
			if( bResult )
			{
				this._flowlogbi.DeleteBy (this.FlowID, this.FlowObjectID); //插入后，删除以前提交的流程日志
				return true;
			}
			return false;
		}

		/// <summary>
		/// 复职申请通过,更改员工信息
		/// </summary>
		/// <returns></returns>
		public bool Accept()
		{
			bool bResult=false;
			// Reloads this application from storage, so the values copied are the saved ones
			// rather than whatever is in memory.
			if(Retrieve())					//先抓取一遍本类数据
			{
				// The employee interface is a shared field; setting its key and retrieving loads
				// the employee named by the application.
				this._employeebi.IDValue = this.EMPLOYEEID;
				if(this._employeebi.Retrieve())
				{
					// The current department is captured before it is overwritten, so the transfer
					// record can show where the employee was.
					string strDEPTID=this._employeebi.DEPTID;

					this._employeebi.DEPTID=this.DEPTID;
					this._employeebi.POSITIONNAME=this.POSITIONNAME;
					this._employeebi.POSITIONTYPE=this.POSITIONTYPE;
					this._employeebi.EMPLOYEETYPE=this.EMPLOYEETYPE;
					this._employeebi.STATUS=this.EMPLOYEESTATUS;
					// The reinstatement date becomes the employee's new start date.
					this._employeebi.STARTDATE=this.RECOVERDATE;

					// bResult becomes true only when this retrieve, the employee retrieve and the
					// employee update all succeed.
					if(this._employeebi.Update())
					{
						//异动记录,准备数据
						humanresource.business.bi.TransferBI transferbi = humanresource.business.ABusinessFactory.BusinessFactory.TransferBI;
						//从离职变为复职，因此部分以前字段记录从流程名和员工资料表里拿
						transferbi.DESCRIPTION = this.DESCRIPTION;
						transferbi.EMPLOYEEID = this.EMPLOYEEID;
						transferbi.NEWEMPLOYEESTATUS=this.EMPLOYEESTATUS;
						transferbi.NEWDEPTID=this.DEPTID;
						// The previous status is written as a fixed value rather than read from
						// the employee, whose status has just been overwritten.
						transferbi.OLDEMPLOYEESTATUS="离职";
						transferbi.OLDDEPTID=strDEPTID;
						transferbi.TRANSFERDATE = this.RECOVERDATE;
						transferbi.TRANSFERTYPE = "复职";
							
						// The transfer row is written after the employee update, so it records a
						// change that is already saved.
						transferbi.Insert();//增加一条资料

						bResult = true;
					}
				}
			}

			return bResult;
		}
		/// <summary>
		/// 活动之前引发,开始处理与活动相关的业务逻辑
		/// 若是活动,则提交动作将修改员工资料库中该员工的相关信息
		/// 
		/// 若修改员工资料库不成功,则整个流程不被提交
		/// </summary>
		private void RecoverApplyBO_FireBeforeActivity(object sender, BeforeActivityEventArgs e)
		{
			// Accept runs only for steps that FlowHelper classes as actions; other activities pass
			// through untouched.
			if(this._flowhelper.IsAction (e.ActivityID)==true)		//如果是活动了
			{
				if(!this.Accept())				//如果业务逻辑处理不成功
				{
					// A failed Accept sets Cancel, so the caller raising the event aborts this
					// submission instead of advancing the workflow.
					e.Cancel=true;//取消本次提交动作
				}
			}			
		}

		/// <summary>
		/// 状态改变后引发事件,执行特定操作
		/// </summary>
		private void RecoverApplyBO_FireStatusChanged(object sender, StatusChangedEventArgs e)
		{
		
		}

		/// <summary>
		/// 执行某个活动,产生状态转变时引发事件,执行特定操作
		/// </summary>
		private void RecoverApplyBO_OnAction(object sender, StatusChangedEventArgs e)
		{

        }
		#endregion ========================以上均为处理流程工作流的相关逻辑操作========================

		#region 方法：接受hr.business.bi中的业务接口抛出的异常消息，然后调用系统的处理方法
		private void bi_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// Forwards the employee interface's operation info and error message into this
			// object's own error handling.
			ProcessException(e.OperateInfo,e.ErrMsg);
		}
		#endregion
	}
}
