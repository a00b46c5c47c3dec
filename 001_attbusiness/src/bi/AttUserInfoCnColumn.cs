using System;

namespace att.business.bi{
        /// <summary>
        /// Chinese labels for the nine attendance-user columns, listed in Columns in the order of
        /// AttUserInfoEnColumn.
        /// </summary>
        public struct AttUserInfoCnColumn  {
            /// <summary>
            /// ENROLLNO and CARDNO have different labels and are separate columns.
            /// </summary>
            public const string ATTUSERINFOID = "考勤用户编号";        public const string EMPLOYEEID = "员工编号";        public const string ENROLLNO = "考勤登记号码";        public const string CARDNO = "卡号";        public const string AMOUNT = "余额";        public const string PASSWORD = "密码";        public const string PRIVILEGE = "权限";        public const string DESCRIPTION = "备注";        public const string CARDSTATUS = "卡状态";        

            public static readonly String[] Columns = new String[]{"考勤用户编号","员工编号","考勤登记号码","卡号","余额","密码","权限","备注","卡状态"            };

        }

}
