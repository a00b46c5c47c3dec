/*
 * Lists the file links for one flow definition by filtering on its FLOWID.
 */
using System.Data;

namespace etier.business.bo
{
	/// <summary>
	/// 流程包含文件对应管理BO
	/// </summary>
	public class Flow_FileBO : DefaultFlow_FileBO
	{

		#region 流程文件管理方法

		/// <summary>
		/// 获取指定流程下所有文件信息列表
		/// </summary>
		/// <param name="flowid">流程编号</param>
		/// <returns>文件信息列表</returns>
		public DataView QueryByFlowID(string flowid)
		{
			// A null or empty flow ID is reported, and null is returned without running a query.
			if(flowid==null||flowid.Length==0)
			{
				this.ProcessException("根据流程查询文件失败","流程编号不能为空！");
				return null;
			}
			string strWhere="flowid='"+SqlText.Escape(flowid)+"'";
			return this.QueryByCondition(strWhere);
		}

		#endregion
	}
}
