/*
 * Chinese captions for the seven filter-solution columns. Columns follows the order of
 * FilterSolutionEnColumn.Columns, so the two arrays pair up by index.
 */
namespace etier.business.bi
{
	public struct FilterSolutionCnColumn
	{
		public const string FILTERSOLUTIONID="详细过滤编号";
		public const string USERID="用户编号";
		public const string TABLENAME="表名";
		public const string FILTERNAME="过滤名称";
		public const string DISPLAYFILTER="过滤条件";
		public const string DBFILTER="数据库条件";
		public const string DESCRIPTION="备注";
		public static readonly string[] Columns=new string[]{FILTERSOLUTIONID,USERID,TABLENAME,FILTERNAME,DISPLAYFILTER,DBFILTER,DESCRIPTION} ;
	}
}
