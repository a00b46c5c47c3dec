/*
 * Names the seven fields of a sent-text log entry, from send time and mobile number to sending
 * user and status, paired with Chinese labels.
 */
namespace humanresource.business.bi
{
    public struct SmslogEnColumn
    {
        public const string SMSLOGID = "smslogid";
        public const string SENDTIME = "sendtime";
        public const string MOBILE = "mobile";
        public const string RECEIVER = "receiver";
        public const string CONTENT = "content";
        public const string USERNAME = "username";
        public const string STATUS = "status";
        /// <summary>
        /// Order matches the constants and SmslogCnColumn.Columns entry for entry, seven each, so
        /// an index into one names the same field in the other.
        /// </summary>
        public readonly static string[] Columns = new string[] {
            "smslogid","sendtime","mobile","receiver","content","username","status"
        };
    }

    public struct SmslogCnColumn
    {
        public const string SMSLOGID = "短信编号";
        public const string SENDTIME = "发送日期";
        public const string MOBILE = "手机号码";
        public const string RECEIVER = "接受人";
        public const string CONTENT = "短信内容";
        public const string USERNAME = "发送用户";
        public const string STATUS = "发送状态";
        public readonly static string[] Columns = new string[] {
            "短信编号","发送日期","手机号码","接受人","短信内容","发送用户","发送状态"
        };
    }
}
