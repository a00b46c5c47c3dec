/*
 * Holds the three access-mode labels for form states; AccessTypes lists them with read-write
 * first.
 */
namespace etier.util
{
	/// <summary>
	/// 表单状态的操作常量。
	/// </summary>
	public struct AccessType
	{
		public const string READONLY="只读";
		public const string DISPLAYONLY="只显示";
		public const string READWRITE="可读写";

		public static readonly string[] AccessTypes={READWRITE, READONLY, DISPLAYONLY};

	}
}
