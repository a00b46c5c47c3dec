using etier.business.common;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// CustomerColumnBI 的摘要说明。
	/// 客户化字段
	/// </summary>
	public interface CustomerColumnBI:BaseBI
	{
		//表名
		string TableName{	get;}	
		
		/// <summary>
		/// 增加一个字段
		/// 如果字段已存在，则执行失败
		/// </summary>
		/// <param name="colnames">字段名</param>
		/// <param name="defaultvalue">默认值</param>
		/// <returns>是否成功执行</returns>
		bool ADDColumn(string colnames, string defaultvalue);

		/// <summary>
		/// 增加一个字段
		/// </summary>
		/// <param name="colnames">字段名</param>
		/// <param name="etierdatatype">数据类型</param>
		/// <param name="defaultvalue">默认值</param>
		/// <returns>是否成功执行</returns>
        bool ADDColumn(string colnames, string etierdatatype, string defaultvalue);
		
		/// <summary>
		/// 删除一个字段
		/// </summary>
		/// <param name="colnames"></param>
		/// <returns></returns>
		bool DeleteColumn(string colnames);

		
		/// <summary>
		/// 修改字段类型
		/// </summary>
		/// <param name="columnname"></param>
		/// <param name="etierdatatype"></param>
		/// <returns></returns>
		bool ChangeColumnType(string columnname,string etierdatatype);

	    /// <summary>
	    /// Removes every row whose key is in the array.
	    /// </summary>
	    bool DeleteByIDs(string[] ids);

		/// <summary>
		/// 更新指定id的指定字段的值
		/// </summary>
		/// <param name="dv">待更新的数据视图</param>
		/// <returns></returns>
		bool UpdateValue(DataView dv);

		/// <summary>
		/// 根据id查找表的数据
		/// </summary>
		/// <param name="idvalue">id的值</param>
		/// <returns>查询得到的数据视图</returns>
		 DataView GetTableValue(string idvalue);
		/// <summary>
		/// 获得表的结构
		/// </summary>
		/// <returns>表结构</returns>
		 DataView GatTableStructure();
		
		/// <summary>
		/// 更改表中的字段名
		/// </summary>
		/// <param name="oldName">旧字段名</param>
		/// <param name="newName">新字段名</param>
		/// <returns></returns>
		 bool RenameColumn(string oldName,string newName);

        bool InsertRows(DataView dv);
        bool UpdateRows(DataView dv);
        /// <summary>
        /// The salary view is built from this table's columns. It should be refreshed after columns
        /// are added, removed, renamed or retyped.
        /// </summary>
        bool UpdateSalaryView();

        void FillCustomColumn();

        /// <summary>
        /// Recomputes only the rows that match the given condition string.
        /// </summary>
        bool RecalculateByCondition(string condition);
    }
}
