/*
 * An untyped DataSet holding one table, t_attfingerprint. The constructor builds it column by
 * column, and a read-only property exposes it.
 */
using System;
using System.Data;

namespace att.business.dataset
{
	/// <summary>
	/// 指纹数据集：设备上的指纹模板（列同 t_attfingerprint，另加登记号）。
	/// </summary>
	[Serializable]
	public class DSAttFingerPrint : DataSet
	{
		private DataTable _t_attfingerprint;

		public DSAttFingerPrint()
		{
			this.DataSetName = "DSAttFingerPrint";
			_t_attfingerprint = new DataTable("t_attfingerprint");
			_t_attfingerprint.Columns.Add("attfingerprintid", typeof(string));
			_t_attfingerprint.Columns.Add("employeeid", typeof(string));
			_t_attfingerprint.Columns.Add("enrollno", typeof(string));
			// fingerindex is an int and imageprint holds raw bytes; every other column, including
			// downloadtime, is a string.
			_t_attfingerprint.Columns.Add("fingerindex", typeof(int));
			_t_attfingerprint.Columns.Add("textprint", typeof(string));
			_t_attfingerprint.Columns.Add("imageprint", typeof(byte[]));
			_t_attfingerprint.Columns.Add("description", typeof(string));
			_t_attfingerprint.Columns.Add("downloadtime", typeof(string));
			this.Tables.Add(_t_attfingerprint);
		}

		public DataTable t_attfingerprint
		{
			get { return _t_attfingerprint; }
		}
	}
}
