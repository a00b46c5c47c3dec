/*
 * Declares the column names of the departs table and the interface for the department business
 * object. Both column structs list the same six lowercase names in the same order, so any loop
 * over Columns sees depart_id first. DepartsBI adds four operations to DefaultDepartsBI,
 * BusinessInterface and BaseBI. DepartsBO implements them, and E2DeptBO uses them to keep departs
 * rows in step with etier departments: it maps an inside_id to a depart_id, finds the largest
 * child id, rewrites id prefixes and renames departments.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
    public struct DepartsEnColumn
    {
        /// <summary>
        /// The array is written before the constants it uses. Because they are const, it still
        /// holds their values in this order.
        /// </summary>
        public static readonly string[] Columns =new string[] {DEPART_ID,
                                          INSIDE_ID,
                                          GROUP_ID,
                                          DEPART_NAME,
                                          PRINCIPAL,
                                          EMP_PREFIX};
        /// <summary>
        /// 部门编号
        /// </summary>
        public const string DEPART_ID = "depart_id";

        /// <summary>
        /// 内部编号
        /// </summary>
        public const string INSIDE_ID = "inside_id";

        /// <summary>
        /// 修正编码
        /// </summary>
        public const string GROUP_ID = "group_id";

        /// <summary>
        /// 部门名称
        /// </summary>
        public const string DEPART_NAME = "depart_name";

        /// <summary>
        /// 负责人
        /// </summary>
        public const string PRINCIPAL = "principal";

        /// <summary>
        /// 工号前缀
        /// </summary>
        public const string EMP_PREFIX = "emp_prefix";
    }

    public struct DepartsCnColumn
    {
        public static readonly string[] Columns = new string[]{DEPART_ID,
                                          INSIDE_ID,
                                          GROUP_ID,
                                          DEPART_NAME,
                                          PRINCIPAL,
                                          EMP_PREFIX};
        /// <summary>
        /// 部门编号
        /// </summary>
        public const string DEPART_ID = "depart_id";

        /// <summary>
        /// 内部编号
        /// </summary>
        public const string INSIDE_ID = "inside_id";

        /// <summary>
        /// 修正编码
        /// </summary>
        public const string GROUP_ID = "group_id";

        /// <summary>
        /// 部门名称
        /// </summary>
        public const string DEPART_NAME = "depart_name";

        /// <summary>
        /// 负责人
        /// </summary>
        public const string PRINCIPAL = "principal";

        /// <summary>
        /// 工号前缀
        /// </summary>
        public const string EMP_PREFIX = "emp_prefix";
    }

	public interface DepartsBI : DefaultDepartsBI, BusinessInterface, BaseBI 
	{
		#region functions
		/// <summary>
		/// Looks up the depart_id whose inside_id equals deptid. It returns null for a null deptid,
		/// for a missing row or when the query fails.
		/// </summary>
		string	GetERDeptIDByID( string deptid);
		/// <summary>
		/// Replaces the oldid prefix with newid in every depart_id that starts with oldid.
		/// </summary>
		bool UpdateIDs(string oldid, string newid);
		bool UpdateName(string etierid, string name);
		/// <summary>
		/// Returns the largest depart_id that starts with deptid and is exactly two characters
		/// longer.
		/// </summary>
		string GetMaxSonDeptIDByID(string deptid);
		#endregion
	}
}
