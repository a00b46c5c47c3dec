using System;

namespace att.business.bi{
        /// <summary>
        /// Identifiers for the eight check-record columns. This is AttRawRecordEnColumn's list with
        /// its own id name and with employeeid inserted third, so every position after the second
        /// is shifted by one between the two.
        /// </summary>
        public struct AttRecordEnColumn  {
            public const string ATTRECORDID = "attrecordid";        public const string ATTMACHINEID = "attmachineid";        public const string EMPLOYEEID = "employeeid";        public const string CARDNO = "cardno";        public const string CHECKDATE = "checkdate";        public const string CHECKTIME = "checktime";        public const string CHECKTYPE = "checktype";        public const string DESCRIPTION = "description";        
            public static readonly String[] Columns = new String[]{"attrecordid","attmachineid","employeeid","cardno","checkdate","checktime","checktype","description"            };
        }
}
