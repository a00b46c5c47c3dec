/*
 * Loads a flow definition by name and returns its activities, statuses and linked files from
 * separate components, each keyed on FLOWID. The activity and status components report errors
 * through events, which the constructor sends to this object's ProcessException. QuerySystemFlows
 * and QueryCustomFlows split the flows on one flow-type value.
 */
using System;
using System.Data;

namespace etier.business.bo
{
	/// <summary>
	/// 流程管理BO
	/// </summary>
	public class FlowBO : DefaultFlowBO
	{
        private etier.business.bi.ActivityBI _activitybi = new etier.business.bo.ActivityBO();
		private etier.business.bi.StatusBI _statusbi = new etier.business.bo.StatusBO();
		private etier.business.bi.Flow_FileBI _flow_filebi = new etier.business.bo.Flow_FileBO();
		public FlowBO()
		{
			// Errors raised inside these components reach callers only through this subscription,
			// as the region note below says.
			_activitybi.FireBusinessError += new BusinessErrorEventHandler(_bi_FireBusinessError);
			_statusbi.FireBusinessError += new BusinessErrorEventHandler (_bi_FireBusinessError);
		}

		#region 对象信息获取方法
		/// <summary>
		/// 根据流程名称检索其流程信息
		/// </summary>
		/// <param name="flowname">流程名称</param>
		/// <returns>成功返回true</returns>
		public bool RetrieveByName(string flowname)
		{
			bool ret=false;
			try
			{
				// The first matching row is used; a name with no matching row leaves the fields
				// unchanged and returns false.
				string sql="SELECT flowid,flowname,flowtype,description FROM u_flow WHERE flowname='"+SqlText.Escape(flowname)+"'";
				object[] ar=etier.db.DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
				if(ar!=null)
				{
					this.FLOWID=ar[0].ToString();
					this.FLOWNAME=ar[1].ToString();
					this.FLOWTYPE=ar[2].ToString();
					this.DESCRIPTION=ar[3].ToString();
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
        /// 获取该流程的所有操作
        /// </summary>
        public DataView GetActivities()
        {
            // FLOWID must be set, for example by RetrieveByName, before these lookups.
            return _activitybi.QueryByFlowID(this.FLOWID);
        }

        /// <summary>
        /// 获取该流程的所有状态
        /// </summary>
        public DataView GetStatuses()
        {
            return _statusbi.QueryByFlowID(this.FLOWID);
        }

		/// <summary>
		/// 获取该流程关联文件
		/// </summary>
		public DataView GetFlow_Files()
		{
			return _flow_filebi.QueryByFlowID(this.FLOWID);
		}

        /// <summary>
        /// 检索所有系统流程定义信息
        /// </summary>
        /// <returns>数据集</returns>
        public DataView QuerySystemFlows()
        {
            // The explicit null test is needed because in SQL a NULL flowtype does not satisfy <>,
            // so flows with no type would otherwise appear in neither list.
            string strWhere = "flowtype<>'自定义流程' or flowtype is null";
            return this.QueryByCondition(strWhere);
        }

        /// <summary>
        /// 检索所有自定义流程信息
        /// </summary>
        /// <returns>数据集</returns>
        public DataView QueryCustomFlows()
        {
            string strWhere = "flowtype='自定义流程'";
            return this.QueryByCondition(strWhere);
        }
		#endregion

		#region fire出去的异常只能通过该方式在BO中处理。
		private void _bi_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// The arguments go in this order: operation text first, then the message.
			this.ProcessException(e.OperateInfo, e.ErrMsg);
		}	
		#endregion
	}
}
