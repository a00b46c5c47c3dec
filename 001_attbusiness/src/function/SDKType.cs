/*
 * Holds the display names of the supported device interfaces as static strings, grouped into
 * arrays for attendance, consumption and card issuing devices; KemiIssueControl.MachineControlType
 * returns KEMIISSUESDK.
 */
namespace att.business.function
{
    /// <summary>
    /// 内置SDK类型
    /// </summary>
    public class SDKType
    {
        public static string ETIER = "易思接口";
        public static string ETIER3000 = "易思扩展接口";
        public static string ZKOLD = "中控-A";
        public static string ZKNEW = "中控-B";
        public static string ZK10 = "中控-10";
        public static string HANVON = "汉王接口";
        public static string BELDEVIASDK = "依时利接口";
        /// <summary>
        /// The arrays copy the field values once, during type initialization, so later changes to a
        /// field do not reach the arrays.
        /// </summary>
        public static string[] AttSDKTypes = { ETIER, ETIER3000, ZKOLD, ZK10, BELDEVIASDK, HANVON };

        /// <summary>
        /// Holds the same text as ETIER, so a comparison by value cannot tell the two apart.
        /// </summary>
        public static string ETIERATTCONSUMESDK = "易思接口";
        public static string ZKATTCONSUMESDK = "中控A接口";
        public static string ZK10ATTCONSUMESDK = "中控10接口";
        public static string BELDEVIACONSUMESDK = "依时利消费接口";
        public static string[] ConsumeSDKTypes = { ETIERATTCONSUMESDK, ZKATTCONSUMESDK, 
            ZK10ATTCONSUMESDK, BELDEVIACONSUMESDK };//消费机

        public static string BELDEVIAISSUESDK = "依时利发卡机接口";
        public static string KEMIISSUESDK = "科密发卡机接口";
        public static string[] IssueSDKTypes = { BELDEVIAISSUESDK, KEMIISSUESDK };//发卡机
    }
}
