/*
 * Runs the recruitment request as a workflow document, driven through the IFlow members. On action
 * steps, the before-activity handler copies the request's requirements into a new recruitment list
 * entry and cancels the step if that insert fails. Flow name and ID are kept in step through
 * FlowHelper, and status writes are saved immediately. The department is derived from the
 * request's department-position ID. Queries read the v_recruitapply view. Errors raised by the
 * recruitment list interface flow into ProcessException.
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
	/// 招人申请流程的业务对象
	/// </summary>
	public class RecruitApplyBO : DefaultRecruitApplyBO, hr.business.bi.RecruitApplyBI,hr.business.bi.DefaultRecruitApplyBI, IFlow
	{
		/// <summary>
		/// Both fields are always set together by the FlowID and FlowName setters, each looking up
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
		public RecruitApplyBO()
		{
			// Wiring the three handlers here means each event already has a subscriber when any
			// Fire method invokes it.
			this.OnBeforeActivity +=new BeforeActivityEventHandler(RecruitApplyBO_FireBeforeActivity);
			this.OnStatusChanged +=new StatusChangedEventHandler(RecruitApplyBO_FireStatusChanged);
			this.OnAction +=new StatusChangedEventHandler(RecruitApplyBO_OnAction);

			// The FlowName setter resolves _flowid from this name. The error subscription below
			// relies on _recruitlistbi, which its field initializer has already created.
			this.FlowName ="招人申请流程";
			//注册后台抛出的业务异常事件
			this._recruitlistbi.FireBusinessError +=new etier.business.BusinessErrorEventHandler(bi_FireBusinessError);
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
				// The flow object ID is the request's own record key.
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
                // The request stores a department-position ID rather than a department, so each
                // read asks DeptPositionBI for the matching department ID; nothing is cached.
                humanresource.business.bi.DeptPositionBI deptpositionbi = humanresource.business.ABusinessFactory.BusinessFactory.DeptPositionBI;
                return deptpositionbi.GetDeptIDByID(this.DEPTPOSITIONID);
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
				// Status changes are saved at once through Update.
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
			// The event is raised synchronously, so any Cancel set by a handler is visible to the
			// caller when this returns.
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
				// [character] is bracketed in the SQL as an identifier, while the caption lookup
				// below uses the plain name character. strWhere is appended verbatim; null or
				// empty returns every row.
				strSql = "SELECT recruitapplyid,deptid,deptname,positionname,recruitcount,recruitreason,startdate,sex,marriage,agefrom,ageto,degree,major,language,languagelevel,computerlevel,experience,relatedexperience,[character],technical,others,status,description "
					+ "FROM v_recruitapply";
				//设置过滤条件
				if (strWhere != null && strWhere.Length != 0) 
				{
					strSql = strSql + " WHERE " + strWhere;
				}						

				// The result table is named after the view. If the query throws, dvResult stays
				// null and is returned after ProcessException.
				dvResult = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql, "v_recruitapply");		
                
				if (this.IsShowChineseColumnName)
				{                   
					dvResult.Table.Columns["recruitapplyid"].Caption = "招人申请编号";
					dvResult.Table.Columns["deptid"].Caption = "部门编号";
					dvResult.Table.Columns["deptname"].Caption = "部门名称";
					dvResult.Table.Columns["positionname"].Caption = "职务名称";
					dvResult.Table.Columns["recruitcount"].Caption = "增补名额";
					dvResult.Table.Columns["recruitreason"].Caption = "增补理由";
					dvResult.Table.Columns["startdate"].Caption = "希望到岗日期";
					dvResult.Table.Columns["sex"].Caption = "性别";
					dvResult.Table.Columns["marriage"].Caption = "婚姻";
					dvResult.Table.Columns["agefrom"].Caption = "年龄从";
					dvResult.Table.Columns["ageto"].Caption = "年龄到";
					dvResult.Table.Columns["degree"].Caption = "学历";
					dvResult.Table.Columns["major"].Caption = "专业";
					dvResult.Table.Columns["language"].Caption = "外文";
					dvResult.Table.Columns["languagelevel"].Caption = "外文程度";
					dvResult.Table.Columns["computerlevel"].Caption = "计算机程度";
					dvResult.Table.Columns["experience"].Caption = "一般经验";
					dvResult.Table.Columns["relatedexperience"].Caption = "相关经验";
					dvResult.Table.Columns["character"].Caption = "性格";
					dvResult.Table.Columns["technical"].Caption = "技能";
					dvResult.Table.Columns["others"].Caption = "特殊要求";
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
		/// 审核通过,将数据插入招募计划
		/// </summary>
		/// <returns>是否成功插入新记录</returns>
		public bool Accept()
		{
			bool bResult = false;
			// Reloads the request, so the values copied are the stored ones.
			if(Retrieve())
			{
				// Each requirement field is copied one to one into the shared list interface. The
				// department is carried as DEPTPOSITIONID, not as a department ID.
				this._recruitlistbi.AGEFROM =this.AGEFROM;
				this._recruitlistbi.AGETO=this.AGETO;
				this._recruitlistbi.CHARACTER=this.CHARACTER;
				this._recruitlistbi.COMPUTERLEVEL=this.COMPUTERLEVEL;
				this._recruitlistbi.DEGREE=this.DEGREE;
				this._recruitlistbi.DEPTPOSITIONID=this.DEPTPOSITIONID;
				this._recruitlistbi.EXPERIENCE=this.EXPERIENCE;
				this._recruitlistbi.LANGUAGE=this.LANGUAGE;
				this._recruitlistbi.LANGUAGELEVEL=this.LANGUAGELEVEL;
				this._recruitlistbi.MAJOR=this.MAJOR;
				this._recruitlistbi.MARRIAGE=this.MARRIAGE;
				this._recruitlistbi.OTHERS=this.OTHERS;
				this._recruitlistbi.RECRUITCOUNT=this.RECRUITCOUNT;
				this._recruitlistbi.RECRUITREASON=this.RECRUITREASON;
				this._recruitlistbi.RELATEDEXPERIENCE=this.RELATEDEXPERIENCE;
				this._recruitlistbi.SEX=this.SEX;
				this._recruitlistbi.STARTDATE=this.STARTDATE;
				this._recruitlistbi.TECHNICAL=this.TECHNICAL;
				this._recruitlistbi.VALIDDATE=this.VALIDDATE;

				// The result is the insert's result. A failed retrieve or insert returns false,
				// which makes the before-activity handler cancel the step.
				if(this._recruitlistbi.Insert())
				{
					bResult = true;
				}
			}

			return bResult;
		}
		
		/// <summary>
		/// 活动之前引发,开始处理与活动相关的业务逻辑
		/// </summary>
		private void RecruitApplyBO_FireBeforeActivity(object sender, BeforeActivityEventArgs e)
		{
			//如果处理失败,取消本次提交动作
			if(this._flowhelper.IsAction(e.ActivityID) && !this.Accept() )
			{
				// The && short-circuits, so Accept and its insert run only on action steps;
				// non-action steps are never cancelled here.
				e.Cancel = true;
			}
		}

		/// <summary>
		/// 状态改变后引发事件,执行特定操作
		/// </summary>
		private void RecruitApplyBO_FireStatusChanged(object sender, StatusChangedEventArgs e)
		{
		
		}

		/// <summary>
		/// 执行某个活动,产生状态转变时引发事件,执行特定操作
		/// </summary>
		private void RecruitApplyBO_OnAction(object sender, StatusChangedEventArgs e)
		{
		}
		#endregion ========================以上均为处理流程工作流的相关逻辑操作========================

		#region 方法：接受hr.business.bi中的业务接口抛出的异常消息，然后调用系统的处理方法
		private void bi_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// Error details from the recruitment list interface are routed into this object's own
			// error handling.
			ProcessException(e.OperateInfo,e.ErrMsg);
		}
		#endregion

	}
}
