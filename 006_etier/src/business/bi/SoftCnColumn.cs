/*
 * Chinese names for the three Soft columns, ordered as in SoftEnColumn.Columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// 所有业务接口Soft实体类的属性的中文列名
	/// </summary>
	public struct SoftCnColumn
	{
		public const string SOFTID = "软件编号";
		public const string SOFTNAME = "软件名称";
		public const string DESCRIPTION = "备注";
		public static readonly string[] Columns = new string[]{ SOFTID, SOFTNAME, DESCRIPTION };
	}
}
