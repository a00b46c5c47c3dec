/*
 * Lists the file links of one flow by flowid. An empty id is reported through ProcessException and
 * yields null without any query running.
 */
using System.Data;

using etier.db;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// Summary description for Flow_FileBO.
	/// </summary>
	public class Flow_FileBO:DefaultFlow_FileBO,Flow_FileBI,BusinessInterface
	{
		public DataView QueryByFlowID(string flowid)
		{
			if(flowid == null || flowid.Length == 0)
			{
				ProcessException("根据流程查询文件失败","流程编号不能为空！");
				return null;
			}

			// The id is quoted and its quotes are doubled.
			string strWhere = "flowid='" + SqlText.Escape(flowid) + "'";
			return this.QueryByCondition(strWhere);
		}
	}
}
