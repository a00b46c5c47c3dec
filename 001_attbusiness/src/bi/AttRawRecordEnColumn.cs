using System;

namespace att.business.bi{
        /// <summary>
        /// Identifiers for the seven raw check-record columns, with Columns in the same order.
        /// Unlike AttRecordEnColumn it has no employeeid, only the card number, the machine, and
        /// the check date, time and type.
        /// </summary>
        public struct AttRawRecordEnColumn  {
            public const string ATTRAWRECORDID = "attrawrecordid";        public const string ATTMACHINEID = "attmachineid";        public const string CARDNO = "cardno";        public const string CHECKDATE = "checkdate";        public const string CHECKTIME = "checktime";        public const string CHECKTYPE = "checktype";        public const string DESCRIPTION = "description";        
            public static readonly String[] Columns = new String[]{"attrawrecordid","attmachineid","cardno","checkdate","checktime","checktype","description"            };
        }
}
