/*
 * Lowercase column names for the filter-solution table. Columns lists the seven names in the same
 * order as FilterSolutionCnColumn.Columns, so index i pairs a name with its caption.
 */
namespace etier.business.bi
{
	public struct FilterSolutionEnColumn
	{
		public const string FILTERSOLUTIONID="filtersolutionid";
		public const string USERID="userid";
		public const string TABLENAME="tablename";
		public const string FILTERNAME="filtername";
		public const string DISPLAYFILTER="displayfilter";
		public const string DBFILTER="dbfilter";
		public const string DESCRIPTION="description";
		public static readonly string[] Columns=new string[]{FILTERSOLUTIONID,USERID,TABLENAME,FILTERNAME,DISPLAYFILTER,DBFILTER,DESCRIPTION} ;
	}
}
