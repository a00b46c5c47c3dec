using System;

namespace att.business.bi{
        /// <summary>
        /// Chinese labels for the seven after-change detail columns, in ChangeAfterDetailEnColumn's
        /// order.
        /// </summary>
        public struct ChangeAfterDetailCnColumn  {
            /// <summary>
            /// COUNTOVERTIME uses the same label as AttOvertimeBillCnColumn.COUNTMINUTE, so a label
            /// on its own does not show which column it came from.
            /// </summary>
            public const string CHANGEAFTERDETAILID = "明细编号";        public const string ATTCHANGEBILLID = "调班登记编号";        public const string STARTDATE = "开始日期";        public const string ENDDATE = "结束日期";        public const string ATTCLASSID = "时段编号";        public const string COUNTOVERTIME = "加班分数";        public const string DESCRIPTION = "备注";        

            public static readonly String[] Columns = new String[]{"明细编号","调班登记编号","开始日期","结束日期","时段编号","加班分数","备注"            };

        }

}
