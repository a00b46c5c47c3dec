using System;

namespace etier.business.bo
{
	/// <summary>
	/// SQL文本处理
	/// </summary>
	internal static class SqlText
	{
		/// <summary>
		/// 转义SQL字符串常量中的单引号
		/// </summary>
		/// <param name="value">原始值</param>
		/// <returns>转义后的值</returns>
		public static string Escape(string value)
		{
			// Doubles each single quote, so it's becomes it''s. Null stays null and concatenates
			// as empty text.
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
