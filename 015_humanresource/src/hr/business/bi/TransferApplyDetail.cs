/*
 * Pairs each lowercase identifier of an apply-detail record with a Chinese label, both as named
 * constants and as ordered arrays.
 */
namespace hr.business.bi
{
    public struct TransferApplyDetailEnColumn
    {
        public const string TRANSFERAPPLYDETAILID = "transferapplydetailid";
        public const string TRANSFERAPPLYID = "transferapplyid";
        public const string TRANSFERITEM = "transferitem";
        public const string DBITEM = "dbitem";
        public const string BEFOREVALUE = "beforevalue";
        public const string AFTERVALUE = "aftervalue";
        public const string DESCRIPTION = "description";
        /// <summary>
        /// The array repeats the constant strings instead of referencing them, in declaration
        /// order. Index 3 here, "dbitem", pairs with index 3 of
        /// TransferApplyDetailCnColumn.Columns, so a new column must go in at the same position in
        /// both.
        /// </summary>
        public readonly static string[] Columns = new string[] {
            "transferapplydetailid","transferapplyid","transferitem","dbitem","beforevalue","aftervalue","description"
        };
    }

    public struct TransferApplyDetailCnColumn
    {
        public const string TRANSFERAPPLYDETAILID = "编号";
        public const string TRANSFERAPPLYID = "申请编号";
        public const string TRANSFERITEM = "异动项目";
        public const string DBITEM = "数据库项目";
        public const string BEFOREVALUE = "异动前值";
        public const string AFTERVALUE = "异动后值";
        public const string DESCRIPTION = "备注";
        public readonly static string[] Columns = new string[] {
            "编号","申请编号","异动项目","数据库项目","异动前值","异动后值","备注"
        };
    }
}
