using System.Windows.Forms;

namespace etier.report
{
	/// <summary>
	/// 打印预览：the print preview of JanusDataGrid's print document. CurrentPage counts the pages
	/// as they are rendered (the grid's footer shows it).
	/// </summary>
	public class JanusPrintPreview : PrintPreviewDialog
	{
		private int _currentPage = 1;

		public JanusPrintPreview()
		{
			this.Text = "打印预览";
		}

		public int CurrentPage
		{
			get { return _currentPage; }
			set { _currentPage = value; }
		}
	}
}
