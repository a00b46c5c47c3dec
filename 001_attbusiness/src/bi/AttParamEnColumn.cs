using System;

namespace att.business.bi{
        /// <summary>
        /// Lowercase identifiers for the five attendance-parameter columns; Columns lists them in
        /// the order of the constants and of AttParamCnColumn's labels.
        /// </summary>
        public struct AttParamEnColumn  {
            public const string ATTPARAMID = "attparamid";        public const string PARAMTYPE = "paramtype";        public const string PARAMNAME = "paramname";        public const string PARAMVALUE = "paramvalue";        public const string DESCRIPTION = "description";        
            /// <summary>
            /// These are literals, not references to the constants above, so each name is kept in
            /// two places.
            /// </summary>
            public static readonly String[] Columns = new String[]{"attparamid","paramtype","paramname","paramvalue","description"            };
        }
}
