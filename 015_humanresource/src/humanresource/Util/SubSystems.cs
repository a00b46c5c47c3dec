/*
 * Names the subsystems as Chinese const labels, from the top-level system name down to the
 * attendance and consumption subsystems. INSURANCE and PERFORMANCE reuse identifiers from
 * ModuleNames but hold different values, so references must name SubSystems explicitly.
 */
using System.Data.SqlClient;

namespace HumanResource.Util
{
	/// <summary>
	/// 子系统名称
	/// </summary>
	public struct SubSystems
	{
		public const string ETIERHRMS						= "人力资源管理系统";
        public const string OrgFramework                    = "组织结构管理";
		public const string employeeModule					= "人事档案管理";
        public const string Scheduar                        = "日程安排管理";

        public const string BaseInfoConfig					= "基础信息设置";
		public const string LogisticsManager				= "员工后勤管理";
		public const string SystemConfig					= "系统配置管理";
        public const string EmployeeRecruit                 = "人员招聘管理";
		public const string AttendanceWageManager			= "考勤工资管理";
		public const string FLOWMANAGER						= "人事流程管理";
		public const string PERFORMANCE						= "绩效考核管理";
		public const string CUSTOMFLOW						= "审批流程管理";
		public const string TRAINING						= "员工培训管理";
		public const string INSURANCE						= "社保福利管理"; 

        public const string CRM								= "客户关系管理"; //销售管理

		/// <summary>
		/// Only these two values end in 子系统; the rest end in 管理, 设置 or 系统.
		/// </summary>
		public const string ATTMANAGEMENT					= "员工考勤子系统";
		public const string CONSUME							= "员工消费子系统";

	}
}
