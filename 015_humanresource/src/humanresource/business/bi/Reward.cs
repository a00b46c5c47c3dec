/*
 * Lists the field identifiers of a reward record in English and Chinese; both structs carry only
 * constants and a static array, so they hold no per-instance data.
 */
namespace humanresource.business.bi
{
    public struct RewardEnColumn
    {
        public const string REWARDID = "rewardid";
        public const string EMPLOYEEID = "employeeid";
        public const string REWARDTYPE = "rewardtype";
        public const string AMOUNT = "amount";
        public const string REWARDDATE = "rewarddate";
        public const string ISPAYED = "ispayed";
        public const string DESCRIPTION = "description";
        /// <summary>
        /// Seven entries in the order the constants are declared. This order must stay matched with
        /// RewardCnColumn.Columns so that pairing the two arrays by index holds.
        /// </summary>
        public readonly static string[] Columns = new string[] {
            "rewardid","employeeid","rewardtype","amount","rewarddate","ispayed","description"
        };
    }

    public struct RewardCnColumn
    {
        public const string REWARDID = "奖罚编号";
        public const string EMPLOYEEID = "员工编号";
        public const string REWARDTYPE = "奖罚类型";
        public const string AMOUNT = "金额";
        public const string REWARDDATE = "日期";
        public const string ISPAYED = "是否已付";
        public const string DESCRIPTION = "备注";
        public readonly static string[] Columns = new string[] {
            "奖罚编号","员工编号","奖罚类型","金额","日期","是否已付","备注"
        };
    }
}
