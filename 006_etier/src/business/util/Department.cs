namespace etier.business.util
{
	/// <summary>
	/// Department 机构数据的结构定义
	/// </summary>
	public struct Department
	{
		/// <summary>
		/// The department table name used in SQL.
		/// </summary>
		public const string TABLENAME="u_department";
		/// <summary>
		/// Id of the top department, the root used when walking up parent departments.
		/// </summary>
		public const string ROOTID="1";
	}
}
