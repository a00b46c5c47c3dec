/*
 * Extends DefaultReminderBI with alert control and reminder queries, some by user id, and a
 * read-write CurrentOper string.
 */
using System;
using etier.business.common;
using etier.business;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// 提醒
	/// </summary>
	public partial interface ReminderBI : humanresource.business.bi.DefaultReminderBI
	{
		bool CancelAlert();
		DataView GetAllAlerts();
		/// <summary>
		/// Overload of the parameterless GetAllAlerts that takes a user id.
		/// </summary>
		DataView GetAllAlerts(string userid);

		bool SetAlert(DateTime reminderdate);
		//已知提醒,改变目前isremind状态,不改变alldaythisyear,
		bool ChangIsAlert(string associateid, bool isalert, string detpion,DateTime reminderdate );
		
		DataSet GetDataSet(string strWhere);

		string CurrentOper
		{
			get;
			set;
		}
		DataView ScheduleSearch(string strWhere);
		/// <summary>
		/// internalMinute is an int count of minutes passed alongside the user id.
		/// </summary>
		DataView GetCurrentReminder(string userid, int internalMinute);
	}
}
