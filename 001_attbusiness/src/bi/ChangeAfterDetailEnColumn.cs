using System;

namespace att.business.bi{
        /// <summary>
        /// Identifiers for the seven after-change detail columns. The list equals
        /// ChangeBeforeDetailEnColumn's except for the first id, so code that handles both can
        /// share every position except index 0.
        /// </summary>
        public struct ChangeAfterDetailEnColumn  {
            public const string CHANGEAFTERDETAILID = "changeafterdetailid";        public const string ATTCHANGEBILLID = "attchangebillid";        public const string STARTDATE = "startdate";        public const string ENDDATE = "enddate";        public const string ATTCLASSID = "attclassid";        public const string COUNTOVERTIME = "countovertime";        public const string DESCRIPTION = "description";        
            public static readonly String[] Columns = new String[]{"changeafterdetailid","attchangebillid","startdate","enddate","attclassid","countovertime","description"            };
        }
}
