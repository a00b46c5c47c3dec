/*
 * Declares a begin and end transaction pair; unlike IDBAccess, EndTransaction takes no flag.
 */
namespace etier.db
{
	/// <summary>
	/// 数据库访问的高层接口（比ADODB高一层的接口）
	/// </summary>
	public interface IDBTransaction
	{
		void BeginTransaction();

		void EndTransaction();
	}
}
