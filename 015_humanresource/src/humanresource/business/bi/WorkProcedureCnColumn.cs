/*
 * Holds display captions for the work-procedure fields, with Columns ordered to match
 * WorkProcedureEnColumn.Columns so that position pairs each caption with its database column.
 */
namespace humanresource.business.bi
{
    public struct WorkProcedureCnColumn
    {
        public const string WORKPROCEDUREID = "工序编号";
        public const string WORKPROCEDURENO = "工序号";
        public const string WORKPROCEDURENAME = "工序名称";
        public const string DESCRIPTION = "描述";

        public static readonly string[] Columns = new string[]
        {
                WORKPROCEDUREID,
                WORKPROCEDURENO,
                WORKPROCEDURENAME,
                DESCRIPTION
        };
    }
}
