using System;

namespace att.business.bi{
        /// <summary>
        /// Names the eleven overtime-bill columns with lowercase identifiers and lists them in
        /// Columns. Position i here matches position i in AttOvertimeBillCnColumn, which gives each
        /// identifier its label.
        /// </summary>
        public struct AttOvertimeBillEnColumn  {
            /// <summary>
            /// Because these are const, their values are copied into every assembly that uses them,
            /// so changing one means rebuilding those callers.
            /// </summary>
            public const string ATTOVERTIMEBILLID = "attovertimebillid";        public const string EMPLOYEEID = "employeeid";        public const string OVERTIMETYPE = "overtimetype";        public const string STARTTIME = "starttime";        public const string ENDTIME = "endtime";        public const string COUNTMINUTE = "countminute";        public const string STATUS = "status";        public const string AUDITOR = "auditor";        public const string DESCRIPTION = "description";        public const string OVERTIMEBILLNO = "overtimebillno";        public const string TIMERATIO = "timeratio";        
            public static readonly String[] Columns = new String[]{"attovertimebillid","employeeid","overtimetype","starttime","endtime","countminute","status","auditor","description","overtimebillno","timeratio"            };
        }
}
