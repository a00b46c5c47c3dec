/*
 * Represents one record moving through a flow and implements IFlow, with events for status changes
 * and activities. Setting FlowID looks up the flow name through FlowHelper, and setting FlowName
 * looks up the ID, so the two stay paired. Setting CurrentStatus saves to the database at once.
 * Queries read the v_flowobject view, and the log and file lists come from separate components
 * keyed on FLOWID and FLOWOBJECTID.
 */
using System;
using System.Data;
using etier.business.bi;
using etier.util.system;

namespace etier.business.bo
{
	/// <summary>
	/// 流程数据管理BO
	/// </summary>
	public class FlowObjectBO : DefaultFlowObjectBO,etier.flow.IFlow
	{
		private etier.flow.FlowHelper _flowhelper = new etier.flow.FlowHelper();
		/// <summary>
		/// Backing delegates for the public events; the constructor gives each one a handler that
		/// does nothing.
		/// </summary>
		private etier.flow.StatusChangedEventHandler OnStatusChangedEvent;
		private etier.flow.BeforeActivityEventHandler OnBeforeActivityEvent;
		private etier.business.bi.FlowlogBI _flowlogbi= ABusinessFactory.BusinessFactory.CreateFlowlogBI();
        private etier.business.bi.FlowObject_FileBI _flowobject_filebi = ABusinessFactory.BusinessFactory.CreateFlowObject_FileBI();
		/// <summary>
		/// Cached flow name, filled in whenever FlowID or FlowName is set.
		/// </summary>
		private string _flowname=null;
		public FlowObjectBO()
		{
			// These empty handlers keep both delegates non-null, so the Fire methods can call them
			// without a null check even when no outside code has subscribed.
			OnBeforeActivityEvent+=new etier.flow.BeforeActivityEventHandler(FlowObjectBO_OnBeforeActivity);
			OnStatusChangedEvent+=new etier.flow.StatusChangedEventHandler(FlowObjectBO_OnStatusChanged);
		}


		#region 属性
		public event etier.flow.StatusChangedEventHandler OnStatusChanged
		{
			add{OnStatusChangedEvent+=value;}
			remove{OnStatusChangedEvent-=value;}
		}
		public event etier.flow.BeforeActivityEventHandler OnBeforeActivity
		{
			add{OnBeforeActivityEvent+=value;}
			remove{OnBeforeActivityEvent-=value;}
		}
		public string FlowID
		{
			get
			{
				return base.FLOWID;
			}
			set
			{
				base.FLOWID=value;
				//根据编号取名称
				this._flowname=_flowhelper.GetFlowNameByID(value);
			}
		}
		public string FlowObjectID
		{
			get
			{
				return base.FLOWOBJECTID;
			}
			set
			{
				base.FLOWOBJECTID=value;
			}
		}
		public string FlowName
		{
			get
			{
				return this._flowname;
			}
			set
			{
				this._flowname=value;
				//根据名称取编号
				base.FLOWID=_flowhelper.GetFlowIDByName(value);
			}
		}
		public string CurrentStatus
		{
			get
			{
				return base.STATUS;
			}
			set
			{
				base.STATUS=value;
				// Each assignment is written to the database straight away, so no separate save is
				// needed after a status change.
				this.Update();//立即更新库
			}
		}

		#endregion

		#region 方法
		///<summary>Raise the OnStatusChanged event.</summary>
		public void FireStatusChanged(object sender, etier.flow.StatusChangedEventArgs e)
		{
			// Calls every subscriber, including the built-in empty handler, in the order they
			// subscribed.
			OnStatusChangedEvent(sender, e);
		}
		///<summary>Raise the OnBeforeActivity event.</summary>
		public void FireBeforeActivity(object sender, etier.flow.BeforeActivityEventArgs e)
		{
			OnBeforeActivityEvent(sender,e);
		}
		
		public override DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				// Reads the view rather than u_flowobject so each row includes the flow name;
				// strWhere is appended exactly as given.
				string sql="SELECT flowobjectid,flowid, flowname, flowobjectkey,status,description FROM v_flowobject";
				if(strWhere!=null&&strWhere.Length!=0)
				{
					sql=sql+" WHERE "+strWhere;
				}
				dv= etier.db.DBAccessFactory.GetDBAccess(null).QueryDataView(sql,"v_flowobject");
				// Captions change only the displayed text; column names stay the same for code
				// that looks columns up by name.
				if(this.IsShowChineseColumnName)
				{
					dv.Table.Columns["flowobjectid"].Caption="流程对象编号";
					dv.Table.Columns["flowid"].Caption="流程编号";
					dv.Table.Columns["flowname"].Caption="流程名称";
					dv.Table.Columns["flowobjectkey"].Caption="流程对象主键";
					dv.Table.Columns["status"].Caption="状态";
					dv.Table.Columns["description"].Caption="备注";
				}
			}
			catch(System.Exception e)
			{
				// When the query fails, dv stays null, and that is what the caller gets.
				this.ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}

		private void FlowObjectBO_OnBeforeActivity(object sender, etier.flow.BeforeActivityEventArgs e)
		{
			return;
		}
		private void FlowObjectBO_OnStatusChanged(object sender, etier.flow.StatusChangedEventArgs e)
		{
			return;
		}	

		#endregion

		#region 流程及日志管理
		public bool RetrieveByFlowObjectKey(string flowid,string flowobjectkey)
		{
			bool ret=false;
			try
			{
				// Matches on both the flow and the record key; the first matching row is used.
				string sql="SELECT flowobjectid,flowid,flowobjectkey,status,description FROM u_flowobject WHERE flowid='"+SqlText.Escape(flowid)+"' and flowobjectkey='"+SqlText.Escape(flowobjectkey)+"'";
				object[] ar=etier.db.DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
				if(ar!=null)
				{
					this.FLOWOBJECTID=ar[0].ToString();
					// FLOWID is set directly rather than through FlowID, so the cached flow name
					// is not refreshed here.
					this.FLOWID=ar[1].ToString();
					this.FLOWOBJECTKEY=ar[2].ToString();
					this.STATUS=ar[3].ToString();
					this.DESCRIPTION=ar[4].ToString();
					ret=true;
				}
			}
		
			catch(System.Exception e)
			{
				this.ProcessException("检索单条记录失败",e.Message);
			}
			return ret;
		}
		
		/// <summary>
		/// 获取该对象流程日志
		/// </summary>
		public DataView GetFlowLog()
		{
			return this._flowlogbi.QueryFlowLog(this.FLOWID,this.FLOWOBJECTID);
		}

        /// <summary>
        /// 获取该流程相关文件
        /// </summary>
        public DataView GetFlowObject_Files()
        {
            return this._flowobject_filebi.QueryByFlowObjectID(this.FLOWOBJECTID);
        }

		/// <summary>
		/// 删除该对象流程日志
		/// </summary>
		public bool DeleteFlowLog()
		{
			// Deletes only the log rows for this record under its current flow.
			string strWhere="flowobjectid='"+SqlText.Escape(this.FLOWOBJECTID)+"' and flowid='"+SqlText.Escape(this.FlowID)+"'";
			return this._flowlogbi.DeleteByCondition(strWhere);
		}
		#endregion
	}
}
