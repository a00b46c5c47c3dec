/*
 * A DataSet with one table, t_consumerecord, built in the constructor and exposed through a
 * property. It holds consumption records with date and time in separate string columns.
 */
using System;
using System.Data;

namespace att.business.dataset
{
	/// <summary>
	/// 消费记录数据集：消费机采集的记录（列同 t_consumerecord，另加登记号）。
	/// </summary>
	[Serializable]
	public class DSConsumeRecord : DataSet
	{
		private DataTable _t_consumerecord;

		public DSConsumeRecord()
		{
			this.DataSetName = "DSConsumeRecord";
			_t_consumerecord = new DataTable("t_consumerecord");
			_t_consumerecord.Columns.Add("consumerecordid", typeof(string));
			_t_consumerecord.Columns.Add("employeeid", typeof(string));
			_t_consumerecord.Columns.Add("enrollno", typeof(string));
			_t_consumerecord.Columns.Add("cardno", typeof(string));
			_t_consumerecord.Columns.Add("consumedate", typeof(string));
			_t_consumerecord.Columns.Add("consumetime", typeof(string));
			// consumeamount and balance are decimal, the only non-string columns, so amounts can
			// be added without parsing.
			_t_consumerecord.Columns.Add("consumeamount", typeof(decimal));
			_t_consumerecord.Columns.Add("balance", typeof(decimal));
			_t_consumerecord.Columns.Add("machineid", typeof(string));
			_t_consumerecord.Columns.Add("description", typeof(string));
			_t_consumerecord.Columns.Add("auditor", typeof(string));
			_t_consumerecord.Columns.Add("consumetype", typeof(string));
			this.Tables.Add(_t_consumerecord);
		}

		public DataTable t_consumerecord
		{
			get { return _t_consumerecord; }
		}
	}
}
