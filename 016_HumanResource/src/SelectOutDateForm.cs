using System;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Asks for the moving-out date and reason of a lodging; IsCancel stays true unless OK closes it.
	/// </summary>
	public class SelectOutDateForm : SelectDateForm
	{
		public SelectOutDateForm()
		{
			this.Text = "选择搬出日期";
		}

		public bool IsCancel
		{
			get{return this.DialogResult != DialogResult.OK;}
		}
	}
}
