/*
 * Wraps the u_flow record with lookups by name and by flow type. It also hands out the activity,
 * status and file-link lists for the current FLOWID through three helper business objects. Errors
 * raised by the activity and status helpers are forwarded to this object's own ProcessException.
 */
using System;
using System.Data;

using etier.db;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// Summary description for FlowBO.
	/// </summary>
	public class FlowBO:DefaultFlowBO,FlowBI,BusinessInterface
	{
		private ActivityBI _activitybi = new ActivityBO();
		private StatusBI _statusbi = new StatusBO();
		private Flow_FileBI _flow_filebi = new Flow_FileBO();


		public FlowBO()
		{
			// Only the activity and status helpers are subscribed, so errors raised inside
			// _flow_filebi are not routed through this object.
			_activitybi.FireBusinessError += new BusinessErrorEventHandler(this._bi_FireBusinessError);
			_statusbi.FireBusinessError += new BusinessErrorEventHandler(this._bi_FireBusinessError);
		}


		#region method for custom
		/// <summary>
		/// 按名称检索一条记录
		/// </summary>
		/// <returns></returns>
		public bool RetrieveByName(string flowname)
		{
			bool strRet = false;
			try
			{
				// On no match, the current fields are left unchanged and false is returned.
				string strSQL = "SELECT flowid,flowname,flowtype,description FROM u_flow WHERE flowname='" + SqlText.Escape(flowname) + "'";
				object[] values = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if (values!=null)
				{
					this.FLOWID = values[0].ToString();
					this.FLOWNAME = values[1].ToString();
					this.FLOWTYPE = values[2].ToString();
					this.DESCRIPTION = values[3].ToString();
					strRet = true;
				}
			}
			catch(System.Exception e)
			{
				this.ProcessException("检索单条记录失败",e.Message);
			}
			return strRet;
		}

	
		public DataView GetActivities()
		{
			// These lists read FLOWID as it is currently set, so Retrieve or RetrieveByName has to
			// run first.
			return _activitybi.QueryByFlowID(FLOWID);
		}

		public DataView GetStatuses()
		{
			return _statusbi.QueryByFlowID(FLOWID);
		}

		/// <summary>
		/// 返回流程所拥有的文件关联
		/// </summary>
		/// <returns></returns>
		public DataView GetFlow_Files()
		{
			return _flow_filebi.QueryByFlowID(FLOWID);
		}


		/// <summary>
		/// 查询系统信息
		/// </summary>
		/// <returns></returns>
		public DataView QuerySystemFlows()
		{
			// Rows with a null flowtype are counted as system flows, because the inequality alone
			// would exclude them.
			string strWhere = "flowtype<>'自定义流程' or flowtype is null";
			return this.QueryByCondition(strWhere);
		}

		/// <summary>
		/// 查询自定义信息
		/// </summary>
		/// <returns></returns>
		public DataView QueryCustomFlows()
		{
			string strWhere = "flowtype='自定义流程'";
			return this.QueryByCondition(strWhere);
		}
		#endregion

		private void _bi_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			this.ProcessException(e.OperateInfo,e.ErrMsg);
		}
	}
}
