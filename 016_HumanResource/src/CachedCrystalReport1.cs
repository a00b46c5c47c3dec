namespace HumanResource 
{

	/// <summary>
	/// Cache wrapper for CrystalReport1 instances. All setters ignore the assigned value: the
	/// report is always cacheable, never shares logon info, and keeps the default timeout.
	/// </summary>
	[global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedCrystalReport1 : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport 
	{
		public CachedCrystalReport1()
		{
		}

		public virtual bool IsCacheable
		{
        	get
			{
            	return true; 
			}
            set
			{
			}
		}

		public virtual bool ShareDBLogonInfo
		{
			get
			{
            	return false; 
			}
            set
			{
			}
		}
	
		public virtual System.TimeSpan CacheTimeOut
		{
        	get
			{
				return global::CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;  
			}
            set
			{
			}
		}
	
		public virtual global::CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			HumanResource.CrystalReport1 report = new HumanResource.CrystalReport1();

			// Passes on this component's Site, null when unsited, so the report sits in the same
			// container.
			report.Site = this.Site;
			return report;
		}

		public virtual string GetCustomizedCacheKey(global::CrystalDecisions.Shared.RequestContext request)
		{
			string key = null;
			
            // By default, the ReportSource uses the logic defined in CrystalDecisions.ReportSource.CachedReportConstants.BuildDefaultCacheKey to 
            // automatically generate a key to identify this report. If you would prefer to use
            // a different cache key, return it here. Otherwise, just return null. 
			return key;
		}

	}
}
