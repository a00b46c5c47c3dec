using System;

namespace att.business.bi{
        /// <summary>
        /// Chinese labels for the ten charge-record columns, in ChargeRecordEnColumn's order.
        /// </summary>
        public struct ChargeRecordCnColumn  {
            /// <summary>
            /// The MACHINEID label is the same string as ConsumeMachineCnColumn.CONSUMEMACHINEID,
            /// and the EMPLOYEEID and DESCRIPTION labels are reused from the other label structs.
            /// </summary>
            public const string CHARGERECORDID = "充值编号";        public const string CHARGEDATE = "充值日期";        public const string EMPLOYEEID = "员工编号";        public const string CARDNO = "卡号";        public const string CHARGETYPE = "充值类型";        public const string OLDBALANCE = "充值前金额";        public const string CHARGEAMOUNT = "充值额";        public const string NEWBALANCE = "充值后金额";        public const string MACHINEID = "消费机编号";        public const string DESCRIPTION = "备注";   

            public static readonly String[] Columns = new String[]{"充值编号","充值日期","员工编号","卡号","充值类型","充值前金额","充值额","充值后金额","消费机编号","备注"            };

        }

}
