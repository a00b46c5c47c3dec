/*
 * String helpers for building SQL text and for cutting out a substring between two markers.
 */
using System;

namespace etier.util
{
    public class StringConvert
	{
        public StringConvert()
		{}

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal: "O'Neil" becomes
        /// "O''Neil". Null passes through as null.
        /// </summary>
        public static string ToSqlString(string str)
        {
            if (str!=null)
                return str.Replace("'", "''");
            else
                return null;
        }

        /// <summary>
        /// Returns the text after the first firstString, up to the next lastString. For example,
        /// ("a[b]c", "[", "]") gives start 1, substring start 2, end 3, and "b".
        /// </summary>
        public static string GetStringBetween(string sourceString, string firstString, string lastString)
        {
            string results = string.Empty;
            try
            {
                int sourceStringStartIndex = sourceString.IndexOf(firstString);
                if (sourceStringStartIndex > -1)
                {
                    int subStringStartIndex = sourceStringStartIndex + firstString.Length;
                    // The search starts at firstString itself; a missing lastString gives -1, so
                    // the difference is negative and "" is returned.
                    int subStringEndIndex = sourceString.IndexOf(lastString, sourceStringStartIndex, sourceString.Length - sourceStringStartIndex); // 从 firstString 出往后查找
                    if (subStringEndIndex - subStringStartIndex >= 0)
                    {
                        results = sourceString.Substring(subStringStartIndex, subStringEndIndex - subStringStartIndex);
                    }
                }
                
            }
            catch
            {
                // Null arguments and other exceptions also yield "".
                results = "";
            }
            return results;
        }
	}
}
