/*
 * Holds the work-length database column names; Columns is ordered like WorkLengthCnColumn.Columns,
 * so each index pairs a name with its caption and both arrays must change together.
 */
namespace humanresource.business.bi
{
    public struct WorkLengthEnColumn
    {
        public const string WORKLENGTHID = "worklengthid";
        public const string EMPLOYEEID = "employeeid";
        public const string WORKTYPE = "worktype";
        public const string WORKLENGTH = "worklength";
        public const string DESCRIPTION = "description";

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
