/*
 * Doubles single quotes so that a value can be placed inside a SQL string literal; a null value
 * comes back as null.
 */
namespace etier.business.bo
{
	/// <summary>
	/// 转义写入SQL字符串常量中的值。
	/// </summary>
	internal sealed class SqlText
	{
		private SqlText()
		{
		}

		public static string Escape(string value)
		{
			if(value == null)
				return null;
			return value.Replace("'","''");
		}
	}
}
