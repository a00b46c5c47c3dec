/*
 * Declares an import/export contract that is configured through properties. Insert and update each
 * take a field-mapping DataView, and every operation reports success as bool. ErrMsg is read-only,
 * and failures can also be raised through FireBusinessError. The interface does not extend
 * BusinessInterface.
 */
using System.Data;
using System.Collections;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Summary description for ImportExport.
	/// </summary>
	public interface ImportExportBI
	{
		event BusinessErrorEventHandler FireBusinessError;

		string FileName{set;get;}
		string TableName{set;get;}
		ArrayList ExportColumns{set;get;}
		string KeyField{set;get;}
		string ErrMsg { get;}

		DataView ImportFieldDataView{get;}
		DataView DataSource{set;get;}
		string DBTableName{set;get;}

		bool InsertFromExcel(DataView fieldMap);

		bool UpdateFromExcel(DataView fieldMap);

		bool ExportToExcel();

		void AddFixColumn(string columnname,string datatype,string fixvalue);
	}

	/// <summary>
	/// Groups four string constants used as column-header names; the values are Chinese text, so
	/// headers must match those exact characters.
	/// </summary>
	public struct ImportExportColumnName
	{
		public const string EXPORTCOLUMN="导出列名";
		public const string IMPORTCOLUMN="导入列名";
		public const string DBCOLUMN="数据列名";
		public const string DATATYPE="数据类型";
	}
}
