/*
 * Defines the event surface of a flow: status changes, a pre-activity hook and actions, each with
 * a matching public Fire method, plus settable ids, name, status and department.
 */
namespace etier.flow
{
	public delegate void StatusChangedEventHandler(object sender, StatusChangedEventArgs e);

	public delegate void BeforeActivityEventHandler(object sender, BeforeActivityEventArgs e);

	public interface IFlow
	{
		event StatusChangedEventHandler OnStatusChanged;
		event BeforeActivityEventHandler OnBeforeActivity;
		/// <summary>
		/// OnAction reuses StatusChangedEventHandler, so its handlers receive
		/// StatusChangedEventArgs just like OnStatusChanged.
		/// </summary>
		event StatusChangedEventHandler OnAction;

		string FlowID
		{
			get;
			set;
		}
		string FlowObjectID
		{
			get;
			set;
		}
		string FlowName
		{
			get;
			set;
		}
		string CurrentStatus
		{
			get;
			set;
		}
		string DeptID
		{
			get;
			set;
		}

		void FireStatusChanged(object sender, StatusChangedEventArgs e);
		void FireBeforeActivity(object sender, BeforeActivityEventArgs e);
		void FireAction(object sender, StatusChangedEventArgs e);
	}
}
