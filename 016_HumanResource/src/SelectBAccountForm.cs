/*
 * Lists the server's databases as tickable entries and hands the ticked names back through
 * DBNames. The names are read once, on load, from the server's schema catalogue. CheckValues only
 * collects the ticks.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Picks the other account-set databases (B帐套) on the same server that a change is copied
	/// to; DBNames holds the ticked database names after OK.
	/// </summary>
	public class SelectBAccountForm : HumanResource.common.SimpleDialog
	{
		private System.Windows.Forms.CheckedListBox clbDB = new System.Windows.Forms.CheckedListBox();
		/// <summary>
		/// Starts as an empty array, so DBNames is never null, even before OK.
		/// </summary>
		private string[] _dbnames = new string[0];

		public SelectBAccountForm()
		{
			this.Text = "选择帐套";
			clbDB.Height = 200;
			clbDB.CheckOnClick = true;
			AddField("帐套：", clbDB);
			this.Load += new EventHandler(SelectBAccountForm_Load);
		}

		public string[] DBNames
		{
			get{return _dbnames;}
		}

		private void SelectBAccountForm_Load(object sender, EventArgs e)
		{
			try
			{
				DataView dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView("select schema_name from information_schema.schemata", "schemata");
				for (int i = 0; dv != null && i < dv.Count; i++)
				{
					string name = dv[i][0].ToString();
					// Skips the server's own system schemas, so only account-set databases are
					// offered.
					if (name != "information_schema" && name != "mysql" && name != "performance_schema" && name != "sys")
					{
						clbDB.Items.Add(name);
					}
				}
			}
			catch (Exception ex)
			{
				// On a query error the message is shown, and the list holds only the names added
				// before the error.
				MessageBox.Show(ex.Message, "错误");
			}
		}

		protected override bool CheckValues()
		{
			ArrayList names = new ArrayList();
			foreach (object item in clbDB.CheckedItems)
			{
				names.Add(item.ToString());
			}
			_dbnames = (string[])names.ToArray(typeof(string));
			// OK is accepted with no ticks as well, which gives an empty DBNames.
			return true;
		}
	}
}
