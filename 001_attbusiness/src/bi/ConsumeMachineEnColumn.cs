using System;

namespace att.business.bi{
        /// <summary>
        /// Identifiers for the thirteen consume-machine columns: machine code, name, model,
        /// connection type, IP address and port, baud rate, serial and register numbers, interface
        /// type and communication password. Columns lists them in the order of the constants.
        /// </summary>
        public struct ConsumeMachineEnColumn  {
            public const string CONSUMEMACHINEID = "consumemachineid";        public const string MACHINENO = "machineno";        public const string MACHINENAME = "machinename";        public const string SPEC = "spec";        public const string CONNECTTYPE = "connecttype";        public const string IPADDRESS = "ipaddress";        public const string SERIALNO = "serialno";        public const string REGISTERNO = "registerno";        public const string SDKTYPE = "sdktype";        public const string COMMPWD = "commpwd";        public const string DESCRIPTION = "description";        public const string BAUDRATE = "baudrate";        public const string IPPORT = "ipport";        
            /// <summary>
            /// Index 0 here lines up with the label at index 0 of ConsumeMachineCnColumn.Columns,
            /// and so on through index 12.
            /// </summary>
            public static readonly String[] Columns = new String[]{"consumemachineid","machineno","machinename","spec","connecttype","ipaddress","serialno","registerno","sdktype","commpwd","description","baudrate","ipport"            };
        }
}
