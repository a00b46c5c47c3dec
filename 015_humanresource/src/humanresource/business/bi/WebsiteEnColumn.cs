/*
 * Lists the 17 column names of the website record as constants, plus a Columns array in the same
 * order. Only the name struct is declared here, so there is no caption array to keep aligned.
 */
using System.Data.SqlClient;


namespace humanresource.business.bi
{	
	#region WebsiteEnColumn Struct
	public struct  WebsiteEnColumn
	{
		public const string WEBSITEID = "websiteid";
		public const string WEBSITENAME = "websitename";
		public const string LOGINPAGE = "loginpage";
		public const string RESUMEPAGE = "resumepage";
		public const string PROXYNAME = "proxyname";
		public const string GETUSERSTATUSPAGE = "getuserstatuspage";
		public const string PUBLISHJOBPAGE = "publishjobpage";
		public const string PUBLISHJOBSUCCESSPAGE = "publishjobsuccesspage";
		public const string CHECKREGISTERPAGE = "checkregisterpage";
		public const string REGISTERPAGE = "registerpage";
		public const string GETNEWRESUMECOUNTPAGE = "getnewresumecountpage";
		public const string GETNEWRESUMELISTPAGE = "getnewresumelistpage";
		public const string GETALLRESUMELISTPAGE = "getallresumelistpage";
		public const string WELCOMEFORM = "welcomeform";
		public const string INTERVALSECONDPAGE = "intervalsecondpage";
		public const string PICTUREFOLDER = "picturefolder";
		public const string DESCRIPTION = "description";
		
		/// <summary>
		/// Index 0 is websiteid and index 16 is description, and every constant appears exactly
		/// once. A new column needs both a constant and an entry here.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			"websiteid",
			"websitename",
			"loginpage",
			"resumepage",
			"proxyname",
			"getuserstatuspage",
			"publishjobpage",
			"publishjobsuccesspage",
			"checkregisterpage",
			"registerpage",
			"getnewresumecountpage",
			"getnewresumelistpage",
			"getallresumelistpage",
			"welcomeform",
			"intervalsecondpage",
			"picturefolder",
			"description"
			};
	}
	#endregion
}
