namespace HumanResource.report.crystalfiles
{
	/// <summary>
	/// Typed report of testreport.rpt, made by Cachedtestreport; the report file itself is loaded by the
	/// report engine under its resource name.
	/// </summary>
	public class testreport : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public testreport()
		{
		}

		public override string ResourceName
		{
			get
			{
				return "testreport.rpt";
			}
			set
			{
			}
		}
	}
}
