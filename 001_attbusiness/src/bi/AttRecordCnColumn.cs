using System;

namespace att.business.bi{
        /// <summary>
        /// Chinese labels for the eight check-record columns, in AttRecordEnColumn's order. The
        /// EMPLOYEEID and DESCRIPTION labels are the same strings used by the overtime-bill,
        /// user-info and charge-record label structs.
        /// </summary>
        public struct AttRecordCnColumn  {
            public const string ATTRECORDID = "打卡编号";        public const string ATTMACHINEID = "考勤机编号";        public const string EMPLOYEEID = "员工编号";        public const string CARDNO = "打卡登记号";        public const string CHECKDATE = "打卡日期";        public const string CHECKTIME = "打卡时间";        public const string CHECKTYPE = "打卡类型";        public const string DESCRIPTION = "备注";        

            public static readonly String[] Columns = new String[]{"打卡编号","考勤机编号","员工编号","打卡登记号","打卡日期","打卡时间","打卡类型","备注"            };

        }

}
