/*
 * Holds the display labels for the two database object kinds, with Types listing table first, then
 * view.
 */
namespace etier.business.util
{
	/// <summary>
	/// DBObjectType 数据库对象类型
	/// </summary>
	public class DBObjectType
	{
		public const string TABLE="数据表";
		public const string VIEW="数据视";
		public static readonly string[] Types=new string[]
		{				
            TABLE,VIEW
		};
		public DBObjectType()
		{
		}
	}
}
