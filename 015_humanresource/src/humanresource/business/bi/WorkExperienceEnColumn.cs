/*
 * Holds the database column names for the work-experience table and lists them in Columns.
 */
namespace humanresource.business.bi
{
    public struct WorkExperienceEnColumn
    {
        public const string WORKEXPERIENCEID = "workexperienceid";
        public const string EMPLOYEEID = "employeeid";
        public const string STARTDATE = "startdate";
        public const string ENDDATE = "enddate";
        public const string POSITION = "position";
        public const string COMPANY = "company";
        public const string REASON = "reason";
        public const string DESCRIPTION = "description";

        /// <summary>
        /// Ordered to match WorkExperienceCnColumn.Columns index for index, so position pairs each
        /// name with its caption; a field added to one array needs the same slot in the other.
        /// </summary>
        public static readonly string[] Columns = new string[]
        {
                WORKEXPERIENCEID,
                EMPLOYEEID,
                STARTDATE,
                ENDDATE,
                POSITION,
                COMPANY,
                REASON,
                DESCRIPTION
        };
    }
}
