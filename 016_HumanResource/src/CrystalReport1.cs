namespace HumanResource
{
	/// <summary>
	/// Typed report of CrystalReport1.rpt, made by CachedCrystalReport1; the report file itself is loaded by the
	/// report engine under its resource name.
	/// </summary>
	public class CrystalReport1 : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		public CrystalReport1()
		{
		}

		public override string ResourceName
		{
			get
			{
				return "CrystalReport1.rpt";
			}
			set
			{
			}
		}
	}
}
