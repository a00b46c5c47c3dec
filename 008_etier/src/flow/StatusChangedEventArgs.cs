/*
 * Carries the flow, status, activity and a key defined by the flow developer for a status change.
 * Every property is a plain get/set over its field, and each one is null after the parameterless
 * constructor.
 */
using System;
using System.Windows.Forms;
using etier.business;

namespace etier.flow
{
	/// <summary>
	/// 状态发生变化时的事件参数
	/// </summary>
	public class StatusChangedEventArgs : EventArgs
	{
		private string _flowid;
		private string _statusid;
		private string _activityid;
		private string _key;
		#region 构造
		public StatusChangedEventArgs()
		{
		}
		#endregion

		#region 属性
		public string FlowID
		{
			get{return _flowid;}
			set{_flowid = value;}
		}
		public string StatusID
		{
			get{return _statusid;}
			set{_statusid = value;}
		}
		public string ActivityID
		{
			get{return _activityid;}
			set{_activityid = value;}
		}
		public string Key//后台流程开发者自定义属性
		{
			get{return _key;}
			set{_key = value;}
		}
		#endregion
	}
}
