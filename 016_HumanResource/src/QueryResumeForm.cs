/*
 * Shows, in the shared query result form, the résumé rows whose plan id equals RecruiteListID.
 * They are queried once, when the form loads.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace HumanResource
{
	/// <summary>
	/// Lists the résumés received for one recruitment plan (t_emprecruit rows whose recruitlistid
	/// is RecruiteListID).
	/// </summary>
	public class QueryResumeForm : HumanResource.common.QueryResultForm
	{
		private string _recruitelistid = null;
		private humanresource.business.bi.EmprecruitBI _emprecruitbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateEmprecruitBI();

		public QueryResumeForm()
		{
			this.Text = "应聘简历";
			this.Load += new EventHandler(QueryResumeForm_Load);
		}

		/// <summary>
		/// Set this before the form is shown; later changes are not queried again.
		/// </summary>
		public string RecruiteListID
		{
			get{return _recruitelistid;}
			set{_recruitelistid = value;}
		}

		private void QueryResumeForm_Load(object sender, EventArgs e)
		{
			// A null id queries recruitlistid=''. A quote is doubled, so A'1 gives
			// recruitlistid='A''1'.
			this.DataSource = _emprecruitbi.QueryByCondition("recruitlistid='" + (_recruitelistid == null ? "" : _recruitelistid.Replace("'", "''")) + "'");
		}
	}
}
