/*
 * Gives the eleven ConsumeRecord columns Chinese labels, both as constants and as a Columns array
 * listing them in declaration order.
 */
namespace att.business.bi
{
    /// <summary>
    ///消费记录表(对应表名ConsumeRecord)
    /// </summary>
    public struct ConsumeRecordCnColumn {
		public const string CONSUMERECORDID = "消费记录编号";
		public const string EMPLOYEEID = "员工编号";
		public const string CARDNO = "卡号";
		public const string CONSUMEDATE = "消费日期";
		public const string CONSUMETIME = "消费时间";
		public const string CONSUMEAMOUNT = "消费金额";
		public const string BALANCE = "余额";
		public const string MACHINEID = "机器编号";
		public const string DESCRIPTION = "备注";
		public const string AUDITOR = "审核人";
		public const string CONSUMETYPE = "消费类型";
		/// <summary>
		/// The array repeats the literals instead of using the constants, and readonly fixes only
		/// the reference, so its elements can still be reassigned.
		/// </summary>
		public static readonly string[] Columns = new string[] {"消费记录编号", "员工编号", "卡号", "消费日期", "消费时间", "消费金额", "余额", "机器编号", "备注", "审核人", "消费类型"};		
        }
}
