/*
 * Lists the file links of one flow object. An empty id is reported through ProcessException and
 * yields null without any query running.
 */
using System.Data;

using etier.db;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// Summary description for FlowObject_FileBO.
	/// </summary>
	public class FlowObject_FileBO:DefaultFlowObject_FileBO,FlowObject_FileBI,BusinessInterface
	{
		//按流程对象编号查询
		public DataView QueryByFlowObjectID(string flowobjectid)
		{
			if(flowobjectid == null || flowobjectid.Length == 0)
			{
				ProcessException("根据流程查询文件失败","流程对象编号不能为空！");
				return null;
			}

			// The id is written into the condition without quotes.
			string strWhere = "flowobjectid=" + flowobjectid;
			return this.QueryByCondition(strWhere);
		}
	}
}
