namespace HumanResource.common
{
	/// <summary>
	/// Raised by the privilege department trees when the user checks a department outside their
	/// privilege; node is the refused department.
	/// </summary>
	public delegate void AccessFailedEventHandler(object sender, etier.windows.ui.DBTreeNode node);
}
