namespace etier.windows.ui
{
	/// <summary>
	/// Raised by eTierDBTreeView when every node was checked (bChecked true) or unchecked.
	/// </summary>
	public delegate void CheckAllEventHandler(object sender, bool bChecked);
}
