/*
 * Holds the status strings for a recruiting-site user: not existing, audited or unaudited.
 */
namespace renrelio.util
{
    public class WebUserStatus
    {
        public const string NOTEXIST = "不存在";
        public const string AUDITED = "已审核";
        public const string UNAUDITED = "未审核";
    }
}
