using att.business.bi;
using etier.db;

namespace att.business.bo
{
	///<summary>
	/// UBF 1.01.04
	/// 班次业务对象类
	///</summary>
	public class AttClassBO : DefaultAttClassBO, AttClassBI
	{

	}
}
