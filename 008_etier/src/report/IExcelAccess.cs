/*
 * Mirrors the plain query and command members of IDBAccess for Excel workbooks, adding table
 * listing and file validation, without parameters or transactions.
 */
using System;
using System.Data;

namespace etier.report
{
    public interface IExcelAccess
    {
        /// <summary>
        /// Set-only, so the path cannot be read back through this interface.
        /// </summary>
        string FilePath
        {
            set;
        }
        string ConnectionString
        {
            get;
            set;            
        }
        void ExecNonQuery(string strSql);
        object[] QueryOneRecord(string strSql);
        DataView QueryDataView(string strSql, string strName);
        DataView QueryFieldDataView(String strTable);
        DataView QueryTables();
        void FillDataSet(DataSet ds, string strSql, string strTableName);
		void ValidateExcelFile(string filepath);
    }
}
