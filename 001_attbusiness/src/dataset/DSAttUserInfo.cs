/*
 * A DataSet with two string-only tables built in the constructor. t_attuserinfo holds enrollment,
 * card and privilege data plus employee number and name; t_attusermsg pairs an enrollment with a
 * message. Each table has its own property, and no DataRelation links them.
 */
using System;
using System.Data;

namespace att.business.dataset
{
	/// <summary>
	/// 考勤用户数据集：t_attuserinfo 为设备上的登记用户（列同 t_attuserinfo，另加员工工号与姓名），t_attusermsg 为用户及其短消息。
	/// </summary>
	[Serializable]
	public class DSAttUserInfo : DataSet
	{
		private DataTable _t_attuserinfo;
		private DataTable _t_attusermsg;

		public DSAttUserInfo()
		{
			this.DataSetName = "DSAttUserInfo";
			_t_attuserinfo = new DataTable("t_attuserinfo");
			_t_attuserinfo.Columns.Add("attuserinfoid", typeof(string));
			_t_attuserinfo.Columns.Add("employeeid", typeof(string));
			_t_attuserinfo.Columns.Add("enrollno", typeof(string));
			_t_attuserinfo.Columns.Add("cardno", typeof(string));
			// amount and password are held as strings, like every other column.
			_t_attuserinfo.Columns.Add("amount", typeof(string));
			_t_attuserinfo.Columns.Add("password", typeof(string));
			_t_attuserinfo.Columns.Add("privilege", typeof(string));
			_t_attuserinfo.Columns.Add("description", typeof(string));
			_t_attuserinfo.Columns.Add("cardstatus", typeof(string));
			_t_attuserinfo.Columns.Add("employeeno", typeof(string));
			_t_attuserinfo.Columns.Add("employeename", typeof(string));
			this.Tables.Add(_t_attuserinfo);
			// Repeats enrollno, cardno, employeename and privilege so that each message row stands
			// alone.
			_t_attusermsg = new DataTable("t_attusermsg");
			_t_attusermsg.Columns.Add("enrollno", typeof(string));
			_t_attusermsg.Columns.Add("cardno", typeof(string));
			_t_attusermsg.Columns.Add("employeename", typeof(string));
			_t_attusermsg.Columns.Add("privilege", typeof(string));
			_t_attusermsg.Columns.Add("message", typeof(string));
			this.Tables.Add(_t_attusermsg);
		}

		public DataTable t_attuserinfo
		{
			get { return _t_attuserinfo; }
		}
	
		public DataTable t_attusermsg
		{
			get { return _t_attusermsg; }
		}
	}
}
