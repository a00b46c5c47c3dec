/*
 * A DataSet with one table, t_attrecord, built in the constructor and exposed through a read-only
 * property; every column is a string.
 */
using System;
using System.Data;

namespace att.business.dataset
{
	/// <summary>
	/// 考勤记录数据集：设备采集的打卡记录（列同 t_attrecord）。
	/// </summary>
	[Serializable]
	public class DSAttRecord : DataSet
	{
		private DataTable _t_attrecord;

		public DSAttRecord()
		{
			this.DataSetName = "DSAttRecord";
			_t_attrecord = new DataTable("t_attrecord");
			_t_attrecord.Columns.Add("attrecordid", typeof(string));
			_t_attrecord.Columns.Add("attmachineid", typeof(string));
			_t_attrecord.Columns.Add("employeeid", typeof(string));
			_t_attrecord.Columns.Add("cardno", typeof(string));
			// Date and time of a punch are kept as two separate string columns.
			_t_attrecord.Columns.Add("checkdate", typeof(string));
			_t_attrecord.Columns.Add("checktime", typeof(string));
			_t_attrecord.Columns.Add("checktype", typeof(string));
			_t_attrecord.Columns.Add("description", typeof(string));
			_t_attrecord.Columns.Add("attrawrecordid", typeof(string));
			this.Tables.Add(_t_attrecord);
		}

		public DataTable t_attrecord
		{
			get { return _t_attrecord; }
		}
	}
}
