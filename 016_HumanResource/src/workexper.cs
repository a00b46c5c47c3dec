namespace HumanResource.report
{
	/// <summary>
	/// Typed report of workexper.rpt, made by Cachedworkexper; the report file itself is loaded by the
	/// report engine under its resource name.
	/// </summary>
	public class workexper : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public workexper()
		{
		}

		public override string ResourceName
		{
			get
			{
				return "workexper.rpt";
			}
			set
			{
			}
		}
	}
}
