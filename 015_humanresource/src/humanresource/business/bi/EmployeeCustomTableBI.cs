/*
 * Describes a table whose columns can change at run time. Columns can be added, deleted, renamed
 * or retyped, and rows are read or written through a DataView. It inherits only BaseBI, unlike the
 * other interfaces here.
 */
using System.Data;
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	public interface EmployeeCustomTableBI : BaseBI
	{
		#region properties
		string TableName
		{
			get;
			set;
		}
		
		string ModuleName
		{
			get;
			set;
		}
		string KeyName
		{
			get;
			set;
		}
		string NewID
		{
			get;
			set;
		}
		#endregion

		#region functions
		DataView QueryByCondition(string strWhere);
		/// <summary>
		/// There are two overloads; the three-argument form also takes a type name as a string
		/// before the default value.
		/// </summary>
		bool ADDColumn(string colnames,string defaultvalue);
		bool ADDColumn(string colnames,string etierdatetype, string defaultvalue);
		bool DeleteColumn(string colnames);
		bool ChangeColumnType(string columnname, string etierdatatype);
		bool DeleteByIDs(string[] ids);
		bool UpdateValue(DataView dv);
		DataView GetTableValue(string idvalue);
		DataView GatTableStructure();
		bool RenameColumn(string oldName,string newName);
		bool InsertRows(DataView dv);
		bool UpdateRows(DataView dv);
		bool UpdateSalaryView();
		bool RecalculateByCondition(string condition);
		#endregion
	}

}
