/*
 * Declares a contract for moving table data to and from Excel: InsertFromExcel, UpdateFromExcel
 * and ExportToExcel take at most a DataView field map, so file, table and key names can reach them
 * only through the settable properties.
 */
using System.Collections;
using System.Data;
using etier.business.common;
using etier.db;
using etier.util;
using etier.business.bi;

namespace etier.business.bi
{
    #region ImportExportColumnName
    /// <summary>
    /// String labels, copied as constants into each compiled caller, so a change here needs those
    /// callers rebuilt.
    /// </summary>
    public struct ImportExportColumnName
    {
        public const string EXPORTCOLUMN = "导出列名";
        public const string IMPORTCOLUMN = "导入列名";
        public const string DBCOLUMN = "数据列名";
        public const string DATATYPE = "数据类型";
    }
    #endregion

    public interface ImportExportBI
    {
        /// <summary>
        /// Declared directly rather than through BaseBI, so an ImportExportBI cannot be treated as
        /// a BaseBI.
        /// </summary>
        event BusinessErrorEventHandler FireBusinessError;
        string FileName
        {
            get;
            set;
        }
        string TableName
        {
            get;
            set;
        }
        ArrayList ExportColumns
        {
            get;
            set;
        }
        string KeyField
        {
            get;
            set;
        }
        string ErrMsg
        {
            get;
        }
        DataView ImportFieldDataView
        {
            get;
        }
        DataView DataSource
        {
            get;
            set;
        }
        string DBTableName
        {
            get;
            set;
        }

        bool InsertFromExcel(DataView fieldMap);
        bool UpdateFromExcel(DataView fieldMap);
        bool ExportToExcel();
        void AddFixColumn(string columnname, string datatype, string fixvalue);
    }
}
