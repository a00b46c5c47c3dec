namespace salary.util.calculationitems
{
	/// <summary>
	/// 用于水电费收缴项目 
	/// </summary>
	public class EmployeeFeesItem
	{		
		/// <summary>
		/// 水电费显示字段数组
		/// </summary>
		public static readonly string[] DisplayItems=
		{
		  "水费","电费","物业费",
		};

		/// <summary>
		/// 水电费数据库字段数组
		/// </summary>
		public static readonly string[] DBItems=
		{

		  "waterfees", "elecfees","managefees"
		};

	}
}
