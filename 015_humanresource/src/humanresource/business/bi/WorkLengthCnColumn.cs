/*
 * Holds display captions for the work-length fields; Columns lists them in the same order as
 * WorkLengthEnColumn.Columns, so equal indexes pair a caption with its database name.
 */
namespace humanresource.business.bi
{
    public struct WorkLengthCnColumn
    {
        public const string WORKLENGTHID = "工龄编号";
        public const string EMPLOYEEID = "员工编号";
        public const string WORKTYPE = "工种类型";
        public const string WORKLENGTH = "工龄";
        public const string DESCRIPTION = "备注";
        public static readonly string[] Columns = new string[]
        {
                WORKLENGTHID,
                EMPLOYEEID,
                WORKTYPE,
                WORKLENGTH,
                DESCRIPTION
        };
    }
}
