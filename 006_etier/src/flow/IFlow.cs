/*
 * Declares the contract for objects that move through a flow: identifying string properties, a
 * current status, and two events with matching Fire methods.
 */
namespace etier.flow
{
	public delegate void StatusChangedEventHandler(object sender, StatusChangedEventArgs e);
	public delegate void BeforeActivityEventHandler(object sender, BeforeActivityEventArgs e);

	/// <summary>
	/// 可流转业务对象接口
	/// </summary>
	public interface IFlow
	{
		event StatusChangedEventHandler OnStatusChanged;
		event BeforeActivityEventHandler OnBeforeActivity;

		string FlowID{ set;get;}
		string FlowObjectID { set;get;}
		string FlowName { set;get;}
		string CurrentStatus { set;get;}

		/// <summary>
		/// The Fire methods are public members of the contract, so any holder of an IFlow reference
		/// can raise these events, not only the implementer.
		/// </summary>
		void FireStatusChanged(object sender, StatusChangedEventArgs e);
		void FireBeforeActivity(object sender, BeforeActivityEventArgs e);
	}
}
