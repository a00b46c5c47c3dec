/*
 * DataSet holding two tables: RetrieveSetting, whose rows give a retrieval time with active, daily
 * report and month report flags, and Parameters, which holds name/value pairs. The constructor
 * builds both tables and adds them to the set. The properties return those same instances, so rows
 * added through AddRetrieveSettingRow or AddParametersRow belong to this DataSet and are written
 * and read with it.
 */
using System;
using System.Data;

namespace att.tools.dataset
{
	/// <summary>
	/// 采集工具配置数据集（attretrieve.xml）：采集时间点 RetrieveSetting 与参数 Parameters。
	/// Written from AttRetrieveForm, which fills, saves (WriteXml) and reads (ReadXml) it.
	/// </summary>
	public class DSSetting : DataSet
	{
		private RetrieveSettingDataTable _retrievesetting;
		private ParametersDataTable _parameters;

		public DSSetting()
		{
			this.DataSetName = "DSSetting";
			_retrievesetting = new RetrieveSettingDataTable();
			_parameters = new ParametersDataTable();
			this.Tables.Add(_retrievesetting);
			this.Tables.Add(_parameters);
		}

		public RetrieveSettingDataTable RetrieveSetting
		{
			get { return _retrievesetting; }
		}

		public ParametersDataTable Parameters
		{
			get { return _parameters; }
		}

		/// <summary>
		/// 采集时间点：时间、是否启用、是否计算日报、是否计算月报（"是"/"否"）
		/// </summary>
		public class RetrieveSettingDataTable : DataTable
		{
			public RetrieveSettingDataTable() : base("RetrieveSetting")
			{
				// Flags are text columns, not booleans, so code that reads them must compare
				// strings.
				this.Columns.Add("retrievetime", typeof(string));
				this.Columns.Add("isactive", typeof(string));
				this.Columns.Add("dailyreport", typeof(string));
				this.Columns.Add("monthreport", typeof(string));
			}

			/// <summary>
			/// Values are placed by position in column order (time, active, daily, monthly), so
			/// swapped arguments land silently in the wrong columns.
			/// </summary>
			public DataRow AddRetrieveSettingRow(string retrievetime, string isactive, string dailyreport, string monthreport)
			{
				return this.Rows.Add(new object[] { retrievetime, isactive, dailyreport, monthreport });
			}
		}

		/// <summary>
		/// 参数：参数名、值
		/// </summary>
		public class ParametersDataTable : DataTable
		{
			public ParametersDataTable() : base("Parameters")
			{
				// There is no key on paramname, so adding the same name twice keeps both rows.
				this.Columns.Add("paramname", typeof(string));
				this.Columns.Add("value", typeof(string));
			}

			public DataRow AddParametersRow(string paramname, string value)
			{
				return this.Rows.Add(new object[] { paramname, value });
			}
		}
	}
}
