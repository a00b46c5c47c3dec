/*
 * Doubles single quotes for quoted SQL literals, so it's becomes it''s; null stays null.
 */
namespace etier.business.bo
{
	/// <summary>
	/// 拼接SQL语句时处理字符串值中的单引号
	/// </summary>
	internal sealed class SqlString
	{
		private SqlString()
		{
		}

		public static string Escape(string value)
		{
			if (value == null)
				return null;
			return value.Replace("'", "''");
		}
	}
}
