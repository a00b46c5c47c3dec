using System;

namespace etier.windows.ui
{
	/// <summary>
	/// Raised by eTierQueryTreeView when its query string has changed.
	/// </summary>
	public delegate void QueryTreeViewEventHandler(object sender, EventArgs e);
}
