/*
 * Holds the AttRawRecord table's seven column names as string constants and as an ordered Columns
 * array; unlike the other Cn structs here, the values are lowercase English identifiers.
 */
namespace att.business.bi
{
    /// <summary>
    ///原始记录表(对应表名AttRawRecord)
    /// </summary>
    public struct AttRawRecordCnColumn {
		public const string ATTRAWRECORDID = "attrawrecordid";
		public const string ATTMACHINEID = "attmachineid";
		public const string CARDNO = "cardno";
		public const string CHECKDATE = "checkdate";
		public const string CHECKTIME = "checktime";
		public const string CHECKTYPE = "checktype";
		public const string DESCRIPTION = "description";
		public static readonly string[] Columns = new string[] {"attrawrecordid", "attmachineid", "cardno", "checkdate", "checktime", "checktype", "description"};		
        }
}
