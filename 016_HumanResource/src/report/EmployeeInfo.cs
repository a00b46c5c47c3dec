namespace HumanResource.report
{
	/// <summary>
	/// Typed report of EmployeeInfo.rpt, made by CachedEmployeeInfo; the report file itself is loaded by the
	/// report engine under its resource name.
	/// </summary>
	public class EmployeeInfo : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public EmployeeInfo()
		{
		}

		public override string ResourceName
		{
			get
			{
				return "EmployeeInfo.rpt";
			}
			set
			{
			}
		}
	}
}
