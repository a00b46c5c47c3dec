namespace HumanResource
{
	/// <summary>
	/// Typed report of EmployeeBeadroll4.rpt, made by CachedEmployeeBeadroll4; the report file itself is loaded by the
	/// report engine under its resource name.
	/// </summary>
	public class EmployeeBeadroll4 : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public EmployeeBeadroll4()
		{
		}

		public override string ResourceName
		{
			get
			{
				return "EmployeeBeadroll4.rpt";
			}
			set
			{
			}
		}
	}
}
