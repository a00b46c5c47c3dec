/*
 * Declares Excel file access that mirrors the IDBAccess query methods, with no id generation or
 * transactions; FilePath is write-only, and QueryTables returns a DataView.
 */
using System.Data;

namespace etier.report
{
	/// <summary>
	/// Excel访问的高层接口（Excel文件格式的接口定义）
	/// </summary>
	public interface IExcelAccess
	{
		string FilePath{set;}
		string ConnectionString { get; set; }
		void ExecNonQuery(string strSql);

		object[] QueryOneRecord(string strSql);

		DataView QueryDataView(string strSql,string strName);

		DataView QueryFieldDataView(string strTable);

		DataView QueryTables();

		void FillDataSet(DataSet ds,string strSql,string strTableName);
	}
}
