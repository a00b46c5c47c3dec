using System;

namespace att.business.bi{
        /// <summary>
        /// Identifiers for the seven before-change detail columns, in the same order as
        /// ChangeAfterDetailEnColumn. Only index 0 differs: changebeforedetailid here against
        /// changeafterdetailid there.
        /// </summary>
        public struct ChangeBeforeDetailEnColumn  {
            public const string CHANGEBEFOREDETAILID = "changebeforedetailid";        public const string ATTCHANGEBILLID = "attchangebillid";        public const string STARTDATE = "startdate";        public const string ENDDATE = "enddate";        public const string ATTCLASSID = "attclassid";        public const string COUNTOVERTIME = "countovertime";        public const string DESCRIPTION = "description";        
            /// <summary>
            /// The array is built once, when the struct's static fields are initialised, and is not
            /// rebuilt from the constants afterwards.
            /// </summary>
            public static readonly String[] Columns = new String[]{"changebeforedetailid","attchangebillid","startdate","enddate","attclassid","countovertime","description"            };
        }
}
