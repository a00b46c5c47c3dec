/*
 * Lists types in a combo box, showing "typename" and returning "typeid", and loads them either by
 * a kind id or by a kind name; each setter clears the other key before calling BindData, so the
 * last one set decides the query.
 */
using System.Windows.Forms;

namespace etier.windows.ui
{
	public class TypeComboBox : ComboBox
	{
		private string kindid = null;
		private string kindname = null;

		public TypeComboBox()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.DisplayMember = "typename";
			this.ValueMember = "typeid";
		}

		public string KindID
		{
			get{return kindid;}
			set
			{
				kindname = null;
				kindid = value;
				BindData();
			}
		}

		public string KindName
		{
			get{return kindname;}
			set
			{
				kindid = null;
				kindname = value;
				BindData();
			}
		}

		public void BindData()
		{
			// With neither key set, the current DataSource is left as it is.
			if(kindid == null && kindname == null)
			{
				return;
			}
			etier.business.bi.TypeBI type = new etier.business.bo.TypeBO();
			// The id wins if both are set, though the setters keep only one non-null at a time.
			if(kindid != null)
			{
				type.KINDID = kindid;
				this.DataSource = type.TypeDataView;
			}
			else
			{
				this.DataSource = type.QueryByKindName(kindname);
			}
		}
	}
}
