/*
 * Declares an event-handler delegate whose payload is ActionEventArgs.
 */
using etier.business;

namespace humanresource.business
{
	public delegate void ActionEventHandler(object sender, ActionEventArgs e);
}
