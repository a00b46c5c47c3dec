using System;

namespace att.business.bi{
        /// <summary>
        /// Chinese labels for the thirteen consume-machine columns, in ConsumeMachineEnColumn's
        /// order. BAUDRATE and IPPORT come after DESCRIPTION, so they are the array's last two
        /// entries.
        /// </summary>
        public struct ConsumeMachineCnColumn  {
            /// <summary>
            /// The constants hold display labels only; the values those columns store, such as the
            /// communication password, are not kept here.
            /// </summary>
            public const string CONSUMEMACHINEID = "消费机编号";        public const string MACHINENO = "消费机代码";        public const string MACHINENAME = "名称";        public const string SPEC = "消费机型号";        public const string CONNECTTYPE = "通讯方式";        public const string IPADDRESS = "IP地址";        public const string SERIALNO = "序列号";        public const string REGISTERNO = "注册码";        public const string SDKTYPE = "接口类型";        public const string COMMPWD = "通讯密码";        public const string DESCRIPTION = "备注";        public const string BAUDRATE = "波特率";        public const string IPPORT = "端口";        

            public static readonly String[] Columns = new String[]{"消费机编号","消费机代码","名称","消费机型号","通讯方式","IP地址","序列号","注册码","接口类型","通讯密码","备注","波特率","端口"            };

        }

}
