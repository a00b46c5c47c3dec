/*
 * Builds a DataSet holding two tables: TimeZone, whose rows carry a start and an end time for each
 * weekday from Sunday to Saturday plus a holiday pair, and TimeZoneGroup, whose rows carry four
 * integer columns TZ1 to TZ4. The constructor creates both tables and adds them to the set. The
 * two read-only properties return those same instances, so rows added through a property belong to
 * this DataSet and are serialized with it.
 */
using System;
using System.Data;

namespace att.business.dataset
{
	/// <summary>
	/// 门禁时间段数据集：TimeZone 为每周七天与假期的开始/结束时间，TimeZoneGroup 为时间段组。
	/// </summary>
	[Serializable]
	public class DSTimeZone : DataSet
	{
		private DataTable _TimeZone;
		private DataTable _TimeZoneGroup;

		public DSTimeZone()
		{
			this.DataSetName = "DSTimeZone";
			// Every time column is a string, so no time format is checked when a value is stored.
			_TimeZone = new DataTable("TimeZone");
			_TimeZone.Columns.Add("SunStart", typeof(string));
			_TimeZone.Columns.Add("SunEnd", typeof(string));
			_TimeZone.Columns.Add("MonStart", typeof(string));
			_TimeZone.Columns.Add("MonEnd", typeof(string));
			_TimeZone.Columns.Add("TueStart", typeof(string));
			_TimeZone.Columns.Add("TueEnd", typeof(string));
			_TimeZone.Columns.Add("WedStart", typeof(string));
			_TimeZone.Columns.Add("WedEnd", typeof(string));
			_TimeZone.Columns.Add("ThuStart", typeof(string));
			_TimeZone.Columns.Add("ThuEnd", typeof(string));
			_TimeZone.Columns.Add("FriStart", typeof(string));
			_TimeZone.Columns.Add("FriEnd", typeof(string));
			_TimeZone.Columns.Add("SatStart", typeof(string));
			_TimeZone.Columns.Add("SatEnd", typeof(string));
			_TimeZone.Columns.Add("HolidayStart", typeof(string));
			_TimeZone.Columns.Add("HolidayEnd", typeof(string));
			this.Tables.Add(_TimeZone);
			_TimeZoneGroup = new DataTable("TimeZoneGroup");
			// The group table has exactly four integer slots and no key, so duplicate group rows
			// are accepted.
			_TimeZoneGroup.Columns.Add("TZ1", typeof(int));
			_TimeZoneGroup.Columns.Add("TZ2", typeof(int));
			_TimeZoneGroup.Columns.Add("TZ3", typeof(int));
			_TimeZoneGroup.Columns.Add("TZ4", typeof(int));
			this.Tables.Add(_TimeZoneGroup);
		}

		public DataTable TimeZone
		{
			get { return _TimeZone; }
		}

		public DataTable TimeZoneGroup
		{
			get { return _TimeZoneGroup; }
		}
	}
}
