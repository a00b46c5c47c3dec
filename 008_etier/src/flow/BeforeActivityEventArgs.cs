/*
 * Event data handed to listeners before a flow activity is applied, naming the flow, the object
 * key, the activity and the statuses before and after. A listener that sets Cancel to true stops
 * FlowHelper.DoActivity from changing the status.
 */
using System;

namespace etier.flow
{
	/// <summary>
	/// Summary description for BeforeActivityEventArgs.
	/// </summary>
	public class BeforeActivityEventArgs : EventArgs
	{
		private bool _cancel=false;
		private string _beforestatusid=null;
		private string _afterstatusid=null;
		private string _activityid=null;
		private string _flowid=null;
		private string _key=null;
		public BeforeActivityEventArgs()
		{
		}
        public string FlowID{get{return _flowid;}set{_flowid=value;}}
        public string BeforeStatusID{get{return _beforestatusid;}set{_beforestatusid=value;}}
        public string AfterStatusID{get{return _afterstatusid;}set{_afterstatusid=value;}}
        public string ActivityID{get{return _activityid;}set{_activityid=value;}}
        public string Key{get{return _key;}set{_key=value;}}
        public bool Cancel{get{return _cancel;}set{_cancel=value;}}

	}
}
