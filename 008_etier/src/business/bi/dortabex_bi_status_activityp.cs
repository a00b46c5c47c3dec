/*
 * Maps the three columns of the status-activity link table to database names and Chinese captions;
 * the two Columns arrays are index-aligned.
 */
namespace etier.business.bi{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.business.util;
	public struct Status_activityEnColumn{
		public   const string STATUS_ACTIVITYID="status_activityid";
		public   const string STATUSID="statusid";
		public   const string ACTIVITYID="activityid";
		public static readonly string []Columns=new string[]{"status_activityid","statusid","activityid"};
	}
	public struct Status_activityCnColumn{
		public   const string STATUS_ACTIVITYID="状态动作编号";
		public   const string STATUSID="状态编号";
		public   const string ACTIVITYID="动作编号";
		public static readonly string []Columns=new string[]{"状态动作编号","状态编号","动作编号"};
	}
}
