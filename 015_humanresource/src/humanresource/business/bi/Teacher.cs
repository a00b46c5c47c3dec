/*
 * Names the eleven fields of a trainer record, including a documentid link, with matching Chinese
 * labels as constants and as ordered arrays.
 */
namespace humanresource.business.bi
{
    public struct TeacherEnColumn
    {
        /// <summary>
        /// The Chinese label for this identifier is repeated verbatim in
        /// Teacher_CourseCnColumn.TEACHERID, so the two structs give the same label for the same
        /// identifier.
        /// </summary>
        public const string TEACHERID = "teacherid";
        public const string TEACHERNAME = "teachername";
        public const string TEACHERTYPE = "teachertype";
        public const string TITLE = "title";
        public const string COMPANY = "company";
        public const string MOBILE = "mobile";
        public const string SEX = "sex";
        public const string BIRTHDAY = "birthday";
        public const string EXPERIENCE = "experience";
        public const string DESCRIPTION = "description";
        public const string DOCUMENTID = "documentid";

        /// <summary>
        /// Eleven entries in declaration order. Adding a field means adding a constant and an array
        /// entry here, and the same in TeacherCnColumn, at matching positions.
        /// </summary>
        public readonly static string[] Columns = new string[] {
            "teacherid","teachername","teachertype","title","company","mobile","sex","birthday","experience","description","documentid"
        };
    }

    public struct TeacherCnColumn
    {
        public const string TEACHERID = "培训师编号";
        public const string TEACHERNAME = "培训师姓名";
        public const string TEACHERTYPE = "培训师类型";
        public const string TITLE = "职称";
        public const string COMPANY = "培训机构";
        public const string MOBILE = "手机";
        public const string SEX = "性别";
        public const string BIRTHDAY = "生日";
        public const string EXPERIENCE = "行业经验";
        public const string DESCRIPTION = "备注";
        public const string DOCUMENTID = "关联文档";

        public readonly static string[] Columns = new string[] {
            "培训师编号","培训师姓名","培训师类型","职称","培训机构","手机","性别","生日","行业经验","备注","关联文档"
        };
    }
}
