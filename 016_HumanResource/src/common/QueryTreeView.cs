/*
 * Query tree view that only adds a constructor registering itself with a designer container.
 */
namespace HumanResource.common
{
	using System.ComponentModel;

	public class QueryTreeView : etier.windows.ui.eTierQueryTreeView
	{
		public QueryTreeView(System.ComponentModel.IContainer container)
		{
			container.Add(this);
		}

		public QueryTreeView() : base()
		{
		}

	}
}
