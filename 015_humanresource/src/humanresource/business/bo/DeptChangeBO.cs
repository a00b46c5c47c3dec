using humanresource.business.bi;
using etier.business.common;
using etier.business.bo;
using etier.business.bi;
using etier.db;
using etier.util;

namespace humanresource.business.bo {
	/// <summary>
	/// 部门撤消情况BO
	/// </summary>
	public class DeptChangeBO : DefaultDeptChangeBO,DeptChangeBI{
		/// <summary>
		/// 默认构造函数
		/// </summary>
		public DeptChangeBO() {
		}
	} //end of class
}
