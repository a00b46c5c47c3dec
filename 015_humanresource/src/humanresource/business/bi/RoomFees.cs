/*
 * Names the fourteen fields of a monthly room fee record and pairs each with a Chinese label. The
 * fields cover water and electricity meter readings, unit prices and fees, a management fee and a
 * settled flag.
 */
namespace humanresource.business.bi {
    public struct RoomFeesEnColumn {
        public const string ROOMFEESID = "roomfeesid";
        public const string ROOMFEESMONTH = "roomfeesmonth";
        /// <summary>
        /// Same string and the same Chinese label as RoomEnColumn.ROOMID, so fee rows and rooms use
        /// one identifier for the room.
        /// </summary>
        public const string ROOMID = "roomid";
        public const string WATERMETERSTART = "watermeterstart";
        public const string WATERMETEREND = "watermeterend";
        public const string WATERPRICE = "waterprice";
        public const string WATERFEES = "waterfees";
        public const string ELECMETERSTART = "elecmeterstart";
        public const string ELECMETEREND = "elecmeterend";
        public const string ELECPRICE = "elecprice";
        public const string ELECFEES = "elecfees";
        public const string MANAGEFEES = "managefees";
        public const string ISCOUNTED = "iscounted";
        public const string DESCRIPTION = "description";

        /// <summary>
        /// Fourteen entries in declaration order. Each meter group sits as start, end, price, fees,
        /// so indexes 3 to 6 are water and 7 to 10 are electricity, matching the same positions in
        /// RoomFeesCnColumn.Columns.
        /// </summary>
        public static readonly string[] Columns = new string[] {
            "roomfeesid","roomfeesmonth","roomid","watermeterstart","watermeterend","waterprice","waterfees","elecmeterstart","elecmeterend","elecprice","elecfees","managefees","iscounted","description"
        };
    }

    public struct RoomFeesCnColumn {
        public const string ROOMFEESID = "房间费用编号";
        public const string ROOMFEESMONTH = "月份";
        public const string ROOMID = "房间编号";
        public const string WATERMETERSTART = "用水月初值";
        public const string WATERMETEREND = "用水月末值";
        public const string WATERPRICE = "水单价";
        public const string WATERFEES = "水费";
        public const string ELECMETERSTART = "用电月初值";
        public const string ELECMETEREND = "用电月末值";
        public const string ELECPRICE = "电价";
        public const string ELECFEES = "电费";
        public const string MANAGEFEES = "物业费";
        public const string ISCOUNTED = "是否已结";
        public const string DESCRIPTION = "备注";

        public static readonly string[] Columns = new string[] {
            "房间费用编号","月份","房间编号","用水月初值","用水月末值","水单价","水费","用电月初值","用电月末值","电价","电费","物业费","是否已结","备注"
        };
    }
}
