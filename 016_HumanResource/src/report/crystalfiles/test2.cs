namespace HumanResource.report.crystalfiles
{
	/// <summary>
	/// Typed report of test2.rpt, made by Cachedtest2; the report file itself is loaded by the
	/// report engine under its resource name.
	/// </summary>
	public class test2 : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public test2()
		{
		}

		public override string ResourceName
		{
			get
			{
				return "test2.rpt";
			}
			set
			{
			}
		}
	}
}
