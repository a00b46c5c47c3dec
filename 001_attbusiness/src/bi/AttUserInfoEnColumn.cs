using System;

namespace att.business.bi{
        /// <summary>
        /// Identifiers for the nine attendance-user columns. Columns lists them in the order of the
        /// constants, which matches AttUserInfoCnColumn position for position.
        /// </summary>
        public struct AttUserInfoEnColumn  {
            public const string ATTUSERINFOID = "attuserinfoid";        public const string EMPLOYEEID = "employeeid";        public const string ENROLLNO = "enrollno";        public const string CARDNO = "cardno";        public const string AMOUNT = "amount";        public const string PASSWORD = "password";        public const string PRIVILEGE = "privilege";        public const string DESCRIPTION = "description";        public const string CARDSTATUS = "cardstatus";        
            /// <summary>
            /// This order, with cardstatus after description, is what pairs each entry with its
            /// label in AttUserInfoCnColumn.Columns.
            /// </summary>
            public static readonly String[] Columns = new String[]{"attuserinfoid","employeeid","enrollno","cardno","amount","password","privilege","description","cardstatus"            };
        }
}
