/*
 * Supplies the course business object, combining DefaultCourseBO behaviour with the CourseBI
 * interface.
 */
using etier.db;
using etier.business;
using etier.business.common;
namespace humanresource.business.bo
{
    public class CourseBO : DefaultCourseBO, humanresource.business.bi.CourseBI
    {
        public CourseBO()
        {
        }
    }
}
