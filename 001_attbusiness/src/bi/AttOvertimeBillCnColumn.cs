/*
 * Holds the Chinese display labels for the overtime-bill columns as eleven string constants, and a
 * Columns array that lists the same labels in the same order as AttOvertimeBillEnColumn's
 * identifiers.
 */
using System;

namespace att.business.bi{
        public struct AttOvertimeBillCnColumn  {
            public const string ATTOVERTIMEBILLID = "加班登记编号";        public const string EMPLOYEEID = "员工编号";        public const string OVERTIMETYPE = "加班类型";        public const string STARTTIME = "开始时间";        public const string ENDTIME = "结束时间";        public const string COUNTMINUTE = "加班分数";        public const string STATUS = "状态";        public const string AUDITOR = "审核人";        public const string DESCRIPTION = "备注";        public const string OVERTIMEBILLNO = "加班单号";        public const string TIMERATIO = "工时比率";        

            /// <summary>
            /// The array repeats the literals instead of referring to the constants, so changing a
            /// label means editing it here too.
            /// </summary>
            public static readonly String[] Columns = new String[]{"加班登记编号","员工编号","加班类型","开始时间","结束时间","加班分数","状态","审核人","备注","加班单号","工时比率"            };

        }

}
