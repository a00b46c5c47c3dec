/*
 * Extends BaseBI with database operations: condition-string queries and counts, parameterless
 * Retrieve, Insert, Update and Delete, and row-set variants that take a DataView.
 */
using System.Data;

namespace etier.business.common
{
	/// <summary>
	/// 数据库业务对象的接口定义
	/// </summary>
	public interface DBBaseBI : BaseBI
	{
		bool IsShowChineseColumnName{set;get;}
		string NewID { set;get;}
		string IDValue { set;get;}

		DataView QueryByCondition(string strWhere);
		bool Retrieve();
		int GetCountByCondition(string strWhere);
		bool Delete();
		bool DeleteByCondition(string strWhere);
		bool Update();
		bool UpdateRows(DataView dv);
		bool Insert();
		bool InsertRows(DataView dv);
	}
}
