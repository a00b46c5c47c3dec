using System;

namespace att.business.bi{
        /// <summary>
        /// Identifiers for the ten charge-record columns. Columns gives them in the order of the
        /// constants and matches ChargeRecordCnColumn index for index.
        /// </summary>
        public struct ChargeRecordEnColumn  {
            /// <summary>
            /// oldbalance, chargeamount and newbalance are separate columns, and nothing here
            /// computes one from the others.
            /// </summary>
            public const string CHARGERECORDID = "chargerecordid";        public const string CHARGEDATE = "chargedate";        public const string EMPLOYEEID = "employeeid";        public const string CARDNO = "cardno";        public const string CHARGETYPE = "chargetype";        public const string OLDBALANCE = "oldbalance";        public const string CHARGEAMOUNT = "chargeamount";        public const string NEWBALANCE = "newbalance";        public const string MACHINEID = "machineid";        public const string DESCRIPTION = "description";   
            /// <summary>
            /// Ten entries, the same count as the labels.
            /// </summary>
            public static readonly String[] Columns = new String[]{"chargerecordid","chargedate","employeeid","cardno","chargetype","oldbalance","chargeamount","newbalance","machineid","description"            };
        }
}
