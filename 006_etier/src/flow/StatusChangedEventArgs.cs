/*
 * Event data for a workflow status change, carrying the flow, status and activity ids plus a key,
 * all plain settable strings that default to null.
 */
using System;

namespace etier.flow
{
	public class StatusChangedEventArgs:System.EventArgs
	{
		private string _flowid;
		private string _statusid;
		private string _activityid;
		private string _key;

		public StatusChangedEventArgs():base(){}


		public string FlowID
		{
			set{_flowid=value;}
			get{return _flowid;}
		}

		public string StatusID
		{
			set{_statusid=value;}
			get{return _statusid;}
		}

		public string ActivityID
		{
			set{_activityid=value;}
			get{return _activityid;}
		}

		public string Key
		{
			set{_key=value;}
			get{return _key;}
		}		
	}
}
