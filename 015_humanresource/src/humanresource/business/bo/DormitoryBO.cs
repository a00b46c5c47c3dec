#region

using etier;
using etier.db;
using etier.business;
using humanresource.business.bi;

#endregion

namespace humanresource.business.bo
{
	/// <summary>
	/// 意图：此类只有属性，没有任何操作方法。
	/// 
	///	功能模块：人事管理
	///	类名：DormitoryBO
	///
	///	实现业务接口：DormitoryBI
	///	继承业务类：DefaultDormitoryBO
	/// </summary>
	public class DormitoryBO : DefaultDormitoryBO, DormitoryBI
	{
	}
}
