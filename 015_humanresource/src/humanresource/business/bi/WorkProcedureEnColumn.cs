/*
 * Holds the work-procedure database column names; Columns follows the same order as
 * WorkProcedureCnColumn.Columns, so the two arrays must be edited together to stay paired by
 * index.
 */
namespace humanresource.business.bi
{
    public struct WorkProcedureEnColumn
    {
        public const string WORKPROCEDUREID = "workprocedureid";
        public const string WORKPROCEDURENO = "workprocedureno";
        public const string WORKPROCEDURENAME = "workprocedurename";
        public const string DESCRIPTION = "description";

        public static readonly string[] Columns = new string[]
        {
                WORKPROCEDUREID,
                WORKPROCEDURENO,
                WORKPROCEDURENAME,
                DESCRIPTION
        };
    }
}
