/*
 * Adapts the u_flowobject record to the flow engine's IFlow interface. The FlowID and FlowName
 * setters keep each other in sync through FlowHelper, and setting CurrentStatus writes the new
 * status to the database at once. The three IFlow events are raised through the Fire methods, and
 * the constructor attaches an empty handler to each one. The class also lists objects from the
 * v_flowobject view, looks a record up by flow and key, and reaches the flow log and linked files
 * through helpers created by the business factory.
 */
using System;
using System.Data;

using etier.db;
using etier.flow;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// Summary description for FlowObjectBO.
	/// </summary>
	public class FlowObjectBO:DefaultFlowObjectBO,FlowObjectBI,BusinessInterface,IFlow
	{
		private FlowHelper _flowhelper = new FlowHelper();
		private FlowlogBI _flowlogbi = ABusinessFactory.BusinessFactory.CreateFlowlogBI();
		private FlowObject_FileBI _flowobject_filebi = ABusinessFactory.BusinessFactory.CreateFlowObject_FileBI();

		/// <summary>
		/// Holds the cached flow name, which is filled whenever FlowID or FlowName is set.
		/// RetrieveByFlowObjectKey assigns FLOWID directly, so it does not refresh this cache.
		/// </summary>
		private string _flowname = null;


		#region IFlow 成员
		public event etier.flow.StatusChangedEventHandler OnStatusChanged;

		public event etier.flow.BeforeActivityEventHandler OnBeforeActivity;
		
		public event StatusChangedEventHandler OnAction;


		public string FlowID
		{
			get
			{
				return FLOWID;
			}
			set
			{
				FLOWID = value;
				// Setting the id also looks up the matching name, so a lookup runs on every
				// assignment.
				_flowname = _flowhelper.GetFlowNameByID(value);
			}
		}

		public string FlowObjectID
		{
			get
			{
				return FLOWOBJECTID;
			}
			set
			{
				FLOWOBJECTID = value;
			}
		}

		public string FlowName
		{
			get
			{
				return _flowname;
			}
			set
			{
				_flowname = value;
				// This is the reverse of FlowID: the name is kept as given and the id is looked up
				// from it.
				FLOWID = _flowhelper.GetFlowIDByName(value);
			}
		}

		public string DeptID
		{
			get
			{
				// DeptID always reads null and ignores assignments.
				return null;
			}
			set
			{
			}
		}

		public string CurrentStatus
		{
			get
			{
				return STATUS;
			}
			set
			{
				// Each assignment calls Update right away, so a status change is written without a
				// separate save.
				STATUS = value;
				this.Update();
			}
		}
		#endregion

		#region IFlow 成员
		public void FireStatusChanged(object sender, StatusChangedEventArgs e)
		{
			// The check avoids invoking a null delegate when no handler is attached.
			if(OnStatusChanged != null)
			{
				this.OnStatusChanged(sender, e);
			}
		}

		public void FireBeforeActivity(object sender, BeforeActivityEventArgs e)
		{
			if(OnBeforeActivity != null)
			{
				this.OnBeforeActivity(sender, e);
			}
		}

		public void FireAction(object sender, StatusChangedEventArgs e)
		{
			if(OnAction != null)
			{
				OnAction(sender,e);
			}

		}
		#endregion


		#region constructor
		public FlowObjectBO()
		{
			// Empty handlers are attached here so that each event has a subscriber from
			// construction on.
			this.OnBeforeActivity += new etier.flow.BeforeActivityEventHandler(this.FlowObjectBO_OnBeforeActivity);
			this.OnStatusChanged += new StatusChangedEventHandler(this.FlowObjectBO_OnStatusChanged);
			this.OnAction += new StatusChangedEventHandler(this.FlowObjectBO_OnAction);
		}
		#endregion

		#region method for custom
		public override DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{				
				// The view adds flowname to the table's columns. strWhere is appended raw after
				// WHERE, so callers must pass a complete condition.
				string strSQL = "SELECT flowobjectid,flowid, flowname, flowobjectkey,status,description FROM v_flowobject";

				if(strWhere != null && strWhere.Length > 0)
					strSQL += " WHERE " + strWhere;
			
				
				IDBAccess dbaccess = DBAccessFactory.GetDBAccess();
				dv = dbaccess.QueryDataView(strSQL,"v_flowobject");				
				
				// Only captions change; column names stay the same, so code that indexes columns
				// by name is unaffected.
				if(this.IsShowChineseColumnName)
				{
					dv.Table.Columns["flowobjectid"].Caption = "流程对象编号";
					dv.Table.Columns["flowid"].Caption = "流程编号";
					dv.Table.Columns["flowname"].Caption = "流程名称";
					dv.Table.Columns["flowobjectkey"].Caption = "流程对象主键";
					dv.Table.Columns["status"].Caption = "状态";
					dv.Table.Columns["description"].Caption = "备注";
				}
			}
			catch(System.Exception e)
			{
				this.ProcessException("检索数据集失败",e.Message);
			}
			// Returns null if the query failed, after the error has been reported.
			return dv;
		}

		/// <summary>
		/// 根据流程编号和对象主键检索记录
		/// </summary>
		/// <param name="flowid"></param>
		/// <param name="flowobjectkey"></param>
		/// <returns></returns>
		public bool RetrieveByFlowObjectKey(string flowid, string flowobjectkey)
		{
			bool strRet = false;
			try
			{
				// Both values are escaped and must match together. On no match, the fields stay
				// unchanged and false is returned.
				string strSQL = "SELECT flowobjectid,flowid,flowobjectkey,status,description FROM u_flowobject WHERE flowid='"+SqlText.Escape(flowid)+"' and flowobjectkey='" + SqlText.Escape(flowobjectkey) + "'";
				object[] values = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if (values!=null)
				{
					this.FLOWOBJECTID = values[0].ToString();
					this.FLOWID = values[1].ToString();
					this.FLOWOBJECTKEY = values[2].ToString();
					this.STATUS = values[3].ToString();
					this.DESCRIPTION = values[4].ToString();
					strRet = true;
				}
			}
			catch(System.Exception e)
			{
				this.ProcessException("检索单条记录失败",e.Message);
			}
			return strRet;
		}
		
		/// <summary>
		/// 返回流程对象的日志
		/// </summary>
		/// <returns></returns>
		public DataView GetFlowLog()
		{
			return this._flowlogbi.QueryFlowLog(FLOWID,FLOWOBJECTID);
		}

		/// <summary>
		/// 返回流程对象关联文件
		/// </summary>
		/// <returns></returns>
		public DataView GetFlowObject_Files()
		{
			return this._flowobject_filebi.QueryByFlowObjectID(FLOWOBJECTID);
		}

		/// <summary>
		/// 删除流程日志
		/// </summary>
		/// <returns></returns>
		public bool DeleteFlowLog()
		{
			// The FlowID property returns FLOWID, so both ids must be set before the delete
			// condition is built.
			string strCondition = "flowobjectid='" + SqlText.Escape(FLOWOBJECTID) + "' and flowid='"+ SqlText.Escape(this.FlowID) +"'";
			return this._flowlogbi.DeleteByCondition(strCondition);
		}

		#endregion

		#region private event process function
		private void FlowObjectBO_OnBeforeActivity(object sender, etier.flow.BeforeActivityEventArgs e)
		{
		}

		private void FlowObjectBO_OnStatusChanged(object sender, etier.flow.StatusChangedEventArgs e)
		{
		}

		private void FlowObjectBO_OnAction(object sender, etier.flow.StatusChangedEventArgs e)
		{
		}
		#endregion
	}
}
