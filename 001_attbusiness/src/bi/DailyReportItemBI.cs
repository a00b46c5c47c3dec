using System.Xml.Serialization;
using System.Data;

using etier.business;
using etier.business.common;

namespace att.business.bi
{
	/// <summary>
	/// DailyReportItemBI 的摘要说明。
	/// </summary>
	public interface DailyReportItemBI : DefaultDailyReportItemBI, BusinessInterface, BaseBI
	{
		/// <summary>
		/// 测试某个项目的数据库公式
		/// </summary>
		/// <param name="dbformular"></param>
		bool TestFormular(string dbformular);

        /// <summary>
        /// 根据项目类型查询
        /// </summary>
        /// <param name="itemtype"></param>
        /// <returns></returns>
		DataView QueryByItemType(string itemtype);

        /// <summary>
        /// 保存DataView中的排序号
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
		bool SaveOrderByDataView(DataView dv);
	}
}
