using etier.business;
using etier.data;

namespace humanresource.business
{
	/// <summary>
	/// Handler shape for action events raised from the business layer.
	/// </summary>
	public delegate void ActionEventHandler(object sender, ActionEventArgs e);
}
