/*
 * Names the twenty-six fields of a staff transfer record and gives each a Chinese label. Most
 * fields come in old and new pairs, covering department id and name, position, position pay, base
 * salary, two factors, employee status, employee type and position type. The remaining fields are
 * the transfer date, type, description and the previous transfer date. Both structs hold only
 * constants and a static array, with no instance state.
 */
namespace humanresource.business.bi
{
    public struct TransferEnColumn
    {
        public const string TRANSFERID = "transferid";
        public const string EMPLOYEEID = "employeeid";
        public const string TRANSFERDATE = "transferdate";
        public const string OLDDEPTID = "olddeptid";
        public const string OLDDEPTNAME = "olddeptname";
        public const string OLDPOSITION = "oldposition";
        public const string NEWDEPTID = "newdeptid";
        public const string NEWDEPTNAME = "newdeptname";
        public const string NEWPOSITION = "newposition";
        public const string DESCRIPTION = "description";
        public const string TRANSFERTYPE = "transfertype";
        public const string OLDPOSITIONPAY = "oldpositionpay";
        public const string NEWPOSITIONPAY = "newpositionpay";

        /// <summary>
        /// The salary and factor fields sit together in both declaration and array order: old base
        /// salary, old base salary factor and old position factor, then the three new ones.
        /// </summary>
        public const string OLDBASESALARY = "oldbasesalary";
        public const string OLDBASESALARYFACTOR = "oldbasesalaryfactor";
        public const string OLDPOSITIONFACTOR = "oldpositionfactor";
        public const string NEWBASESALARY = "newbasesalary";
        public const string NEWBASESALARYFACTOR = "newbasesalaryfactor";
        public const string NEWPOSITIONFACTOR = "newpositionfactor";

        public const string OLDEMPLOYEESTATUS = "oldemployeestatus";
        public const string OLDEMPLOYEETYPE = "oldemployeetype";
        public const string OLDPOSITIONTYPE = "oldpositiontype";

        public const string NEWEMPLOYEESTATUS = "newemployeestatus";
        public const string NEWEMPLOYEETYPE = "newemployeetype";
        public const string NEWPOSITIONTYPE = "newpositiontype";

        public const string LASTTRANSFERDATE = "lasttransferdate";

        /// <summary>
        /// Twenty-six entries in constant order, with old fields placed before the matching new
        /// ones in each group. Index 3 olddeptid pairs with 6 newdeptid, 13 oldbasesalary with 16
        /// newbasesalary, and 19 oldemployeestatus with 22 newemployeestatus.
        /// </summary>
        public readonly static string[] Columns = new string[] {
            "transferid","employeeid","transferdate","olddeptid","olddeptname","oldposition","newdeptid","newdeptname","newposition","description",
            "transfertype","oldpositionpay","newpositionpay","oldbasesalary","oldbasesalaryfactor","oldpositionfactor","newbasesalary","newbasesalaryfactor",
            "newpositionfactor","oldemployeestatus","oldemployeetype","oldpositiontype","newemployeestatus","newemployeetype","newpositiontype","lasttransferdate"
        };
    }

    public struct TransferCnColumn
    {
        public const string TRANSFERID = "调动编号";
        public const string EMPLOYEEID = "员工编号";
        public const string TRANSFERDATE = "调动日期";
        public const string OLDDEPTID = "调动前部门编号";
        public const string OLDDEPTNAME = "调动前部门名称";
        public const string OLDPOSITION = "调动前职务";
        public const string NEWDEPTID = "调动后部门编号";
        public const string NEWDEPTNAME = "调动后部门名称";
        public const string NEWPOSITION = "调动后职务";
        /// <summary>
        /// The label for DESCRIPTION here differs from the "备注" used for DESCRIPTION in the other
        /// structs, so the same identifier does not map to one label across records.
        /// </summary>
        public const string DESCRIPTION = "调动原因";
        public const string TRANSFERTYPE = "调动类型";
        public const string OLDPOSITIONPAY = "调动前岗薪";
        public const string NEWPOSITIONPAY = "调动后岗薪";

        public const string OLDBASESALARY = "调动前基本工资";
        public const string OLDBASESALARYFACTOR = "调动前效益系数";
        public const string OLDPOSITIONFACTOR = "调动前岗薪系数";
        public const string NEWBASESALARY = "调动后基本工资";
        public const string NEWBASESALARYFACTOR = "调动后效益系数";
        public const string NEWPOSITIONFACTOR = "调动后岗薪系数";

        public const string OLDEMPLOYEESTATUS = "调动前状态";
        public const string OLDEMPLOYEETYPE = "调动前类型";
        public const string OLDPOSITIONTYPE = "调动前工种";
        public const string NEWEMPLOYEESTATUS = "调动后状态";
        public const string NEWEMPLOYEETYPE = "调动后类型";
        public const string NEWPOSITIONTYPE = "调动后工种";

        public const string LASTTRANSFERDATE = "上次调动";

        /// <summary>
        /// Kept index-aligned with TransferEnColumn.Columns; index 25, the last, is the label for
        /// lasttransferdate.
        /// </summary>
        public readonly static string[] Columns = new string[] {
            "调动编号","员工编号","调动日期","调动前部门编号","调动前部门名称","调动前职务","调动后部门编号","调动后部门名称","调动后职务","调动原因",
            "调动类型","调动前岗薪","调动后岗薪","调动前基本工资","调动前效益系数","调动前岗薪系数","调动后基本工资","调动后效益系数","调动后岗薪系数",
            "调动前状态","调动前类型","调动前工种","调动后状态","调动后类型","调动后工种","上次调动"
        };
    }
}
