/*
 * Names the three fields of a record linking a teacher identifier to a course identifier, with
 * Chinese labels in the same order.
 */
namespace humanresource.business.bi
{
    public struct Teacher_CourseEnColumn
    {
        public const string TEACHER_COURSEID = "teacher_courseid";
        public const string TEACHERID = "teacherid";
        public const string COURSEID = "courseid";

        /// <summary>
        /// Index 0 is the link's own id; indexes 1 and 2 are the linked ids.
        /// </summary>
        public readonly static string[] Columns = new string[] {
            "teacher_courseid","teacherid","courseid"
        };
    }

    public struct Teacher_CourseCnColumn
    {
        public const string TEACHER_COURSEID = "授课关系编号";
        public const string TEACHERID = "培训师编号";
        public const string COURSEID = "课程编号";

        public readonly static string[] Columns = new string[] {
            "授课关系编号","培训师编号","课程编号"
        };
    }
}
