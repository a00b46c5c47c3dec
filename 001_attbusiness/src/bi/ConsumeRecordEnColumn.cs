using System;

namespace att.business.bi{
        /// <summary>
        /// Identifiers for the eleven consume-record columns, with Columns listing them in the
        /// order of the constants. It shares cardno, employeeid, machineid and description with
        /// ChargeRecordEnColumn.
        /// </summary>
        public struct ConsumeRecordEnColumn  {
            /// <summary>
            /// Date and time are separate columns, consumedate and consumetime, as checkdate and
            /// checktime are in the check-record structs.
            /// </summary>
            public const string CONSUMERECORDID = "consumerecordid";        public const string EMPLOYEEID = "employeeid";        public const string CARDNO = "cardno";        public const string CONSUMEDATE = "consumedate";        public const string CONSUMETIME = "consumetime";        public const string CONSUMEAMOUNT = "consumeamount";        public const string BALANCE = "balance";        public const string MACHINEID = "machineid";        public const string DESCRIPTION = "description";        public const string AUDITOR = "auditor";        public const string CONSUMETYPE = "consumetype";        
            public static readonly String[] Columns = new String[]{"consumerecordid","employeeid","cardno","consumedate","consumetime","consumeamount","balance","machineid","description","auditor","consumetype"            };
        }
}
