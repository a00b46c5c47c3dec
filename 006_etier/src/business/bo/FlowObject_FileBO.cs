/*
 * Lists the file links for a single flow record by filtering on its FLOWOBJECTID.
 */
using System.Data;

namespace etier.business.bo
{
	/// <summary>
	/// 流程数据包含文件对应管理BO
	/// </summary>
	public class FlowObject_FileBO : DefaultFlowObject_FileBO
	{

		#region 流程文件管理方法

		/// <summary>
		/// 获取指定流程数据下所有文件信息列表
		/// </summary>
		/// <param name="flowobjectid">流程数据编号</param>
		/// <returns>文件信息列表</returns>
		public DataView QueryByFlowObjectID(string flowobjectid)
		{
			// An empty ID is reported through ProcessException, and null is returned without
			// running a query.
			if(flowobjectid==null||flowobjectid.Length==0)
			{
				this.ProcessException("根据流程查询文件失败","流程对象编号不能为空！");
				return null;
			}
			string strWhere="flowobjectid='"+SqlText.Escape(flowobjectid)+"'";
			return this.QueryByCondition(strWhere);
		}

		#endregion
	}
}
