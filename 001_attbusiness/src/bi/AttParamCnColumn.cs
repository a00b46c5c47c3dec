using System;

namespace att.business.bi{
        /// <summary>
        /// Chinese labels for the five attendance-parameter columns, with Columns listing them in
        /// the same order as AttParamEnColumn.
        /// </summary>
        public struct AttParamCnColumn  {
            public const string ATTPARAMID = "考勤参数编号";        public const string PARAMTYPE = "参数类型";        public const string PARAMNAME = "参数名称";        public const string PARAMVALUE = "参数值";        public const string DESCRIPTION = "备注";        

            /// <summary>
            /// readonly fixes only the array reference, so any caller can still overwrite the five
            /// elements.
            /// </summary>
            public static readonly String[] Columns = new String[]{"考勤参数编号","参数类型","参数名称","参数值","备注"            };

        }

}
