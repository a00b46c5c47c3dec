/*
 * Declares the column names of the employee table and the interface for employee business objects.
 * EREmployeeEnColumn.Columns gives the thirteen names in the order that DefaultEREmployeeBO
 * selects and then reads back by index in Retrieve. UpdateRows and InsertRows walk the same array
 * to decide which DataView columns to write. EREmployeeCnColumn holds the same strings, and
 * QueryByCondition uses them both to look up columns and as the captions it sets. EREmployeeBI
 * extends DefaultEREmployeeBI with a single bulk move of employees between departments, which
 * E2DeptBO calls while renumbering a department.
 */
using etier.business;
using etier.business.bi;
using etier.business.common;
namespace humanresource.business.bi
{
    public struct EREmployeeEnColumn
    {
        /// <summary>
        /// Order matters. Retrieve maps record[0] to record[12] onto these names in this sequence.
        /// Inserts list columns in this order with emp_id first, and UpdateRows leaves emp_id out
        /// of its SET list. Adding or moving a name here must be matched in the SELECT statements
        /// of DefaultEREmployeeBO.
        /// </summary>
        public static readonly string[] Columns =new string[] {EMP_ID,
                                          EMP_FNAME,
                                          ID_CARD,
                                          DEPART_ID,
                                          BIRTH_DATE,
                                          SEX,
                                          PHONE_CODE,
                                          ADDRESS,
                                          HIRE_DATE,
                                          STATUS_ID,
                                          LEAVE_DATE,
                                          DIMISSION_TYPE_ID,                                         
                                          LEAVE_CAUSE};
        /// <summary>
        /// 员工编号
        /// </summary>
        public const string EMP_ID = "emp_id";

        /// <summary>
        /// 姓名
        /// </summary>
        public const string EMP_FNAME = "emp_fname";

        /// <summary>
        /// 身份证
        /// </summary>
        public const string ID_CARD = "id_card";

        /// <summary>
        /// 部门编号
        /// </summary>
        public const string DEPART_ID = "depart_id";

        /// <summary>
        /// 出生日期
        /// </summary>
        public const string BIRTH_DATE = "birth_date";

        /// <summary>
        /// 性别
        /// </summary>
        public const string SEX = "sex";

        /// <summary>
        /// 社会保障卡号
        /// </summary>
        public const string PHONE_CODE = "phone_code";

        /// <summary>
        /// 家庭地址
        /// </summary>
        public const string ADDRESS = "address";

        /// <summary>
        /// 进厂日期
        /// </summary>
        public const string HIRE_DATE = "hire_date";

        /// <summary>
        /// 状态
        /// </summary>
        public const string STATUS_ID = "status_id";

        /// <summary>
        /// 出厂日期
        /// </summary>
        public const string LEAVE_DATE = "leave_date";

        /// <summary>
        /// 离职类型编号
        /// </summary>
        public const string DIMISSION_TYPE_ID = "dimission_type_id";

        /// <summary>
        /// 离职原因
        /// </summary>
        public const string LEAVE_CAUSE = "leave_cause";
    }

    public struct EREmployeeCnColumn
    {
        /// <summary>
        /// These strings are identical to the En constants. QueryByCondition uses each one both as
        /// the key for finding a DataView column and as the caption it assigns to that column.
        /// Changing a value here therefore changes the displayed caption, and the lookup fails if
        /// no column has that name.
        /// </summary>
        public static readonly string[] Columns =new string[] {EMP_ID,
                                          EMP_FNAME,
                                          ID_CARD,
                                          DEPART_ID,
                                          BIRTH_DATE,
                                          SEX,
                                          PHONE_CODE,
                                          ADDRESS,
                                          HIRE_DATE,
                                          STATUS_ID,
                                          LEAVE_DATE,
                                          DIMISSION_TYPE_ID,                                         
                                          LEAVE_CAUSE};
        /// <summary>
        /// 员工编号
        /// </summary>
        public const string EMP_ID = "emp_id";

        /// <summary>
        /// 姓名
        /// </summary>
        public const string EMP_FNAME = "emp_fname";

        /// <summary>
        /// 身份证
        /// </summary>
        public const string ID_CARD = "id_card";

        /// <summary>
        /// 部门编号
        /// </summary>
        public const string DEPART_ID = "depart_id";

        /// <summary>
        /// 出生日期
        /// </summary>
        public const string BIRTH_DATE = "birth_date";

        /// <summary>
        /// 性别
        /// </summary>
        public const string SEX = "sex";

        /// <summary>
        /// 社会保障卡号
        /// </summary>
        public const string PHONE_CODE = "phone_code";

        /// <summary>
        /// 家庭地址
        /// </summary>
        public const string ADDRESS = "address";

        /// <summary>
        /// 进厂日期
        /// </summary>
        public const string HIRE_DATE = "hire_date";

        /// <summary>
        /// 状态
        /// </summary>
        public const string STATUS_ID = "status_id";

        /// <summary>
        /// 出厂日期
        /// </summary>
        public const string LEAVE_DATE = "leave_date";

        /// <summary>
        /// 离职类型编号
        /// </summary>
        public const string DIMISSION_TYPE_ID = "dimission_type_id";

        /// <summary>
        /// 离职原因
        /// </summary>
        public const string LEAVE_CAUSE = "leave_cause";
    }

	/// <summary>
	/// EREmployeeBO implements this interface. E2DeptBO holds one through an EREmployeeBI field and
	/// uses both the CRUD members of DefaultEREmployeeBI and ChangeDeptID.
	/// </summary>
	public interface EREmployeeBI : DefaultEREmployeeBI, BusinessInterface, BaseBI 
	{
		#region functions
		/// <summary>
		/// Moves employees from srcDeptID to destDeptID. E2DeptBO.Update passes the department's
		/// old and new depart_id and calls this before DepartsBI.UpdateIDs rewrites the departs
		/// codes.
		/// </summary>
		bool ChangeDeptID(string srcDeptID,string destDeptID);
		#endregion
	}
}
