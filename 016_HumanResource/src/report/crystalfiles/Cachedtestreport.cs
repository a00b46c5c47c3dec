namespace HumanResource.report.crystalfiles 
{

	/// <summary>
	/// Cache wrapper that lets the report source reuse testreport instances. Every setter discards
	/// its value, so the settings stay exactly as the getters return them.
	/// </summary>
	[global::System.Drawing.ToolboxBitmapAttribute(typeof(global::CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class Cachedtestreport : global::System.ComponentModel.Component, global::CrystalDecisions.ReportSource.ICachedReport 
	{
		public Cachedtestreport()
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
			HumanResource.report.crystalfiles.testreport report = new HumanResource.report.crystalfiles.testreport();

			// Each new report gets this component's Site, which is null when the component is not
			// sited.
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
