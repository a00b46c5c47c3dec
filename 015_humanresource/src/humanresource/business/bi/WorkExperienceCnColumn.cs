/*
 * Holds the display captions for the work-experience fields and lists them in Columns.
 */
namespace humanresource.business.bi
{
    public struct WorkExperienceCnColumn
    {
        public const string WORKEXPERIENCEID = "工作经历编号";
        public const string EMPLOYEEID = "员工编号";
        public const string STARTDATE = "开始时间";
        public const string ENDDATE = "离职时间";
        public const string POSITION = "职务";
        public const string COMPANY = "工作单位";
        public const string REASON = "离职原因";
        public const string DESCRIPTION = "工作内容";

        /// <summary>
        /// Kept in the same order as WorkExperienceEnColumn.Columns, so index i here captions the
        /// database column at index i there; keep both arrays aligned when adding fields.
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
