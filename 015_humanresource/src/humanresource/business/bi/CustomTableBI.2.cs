using etier.business.common;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// CustomTableBI 的摘要说明。
	/// </summary>
	public interface CustomTableBI:BaseBI
	{
		//表名
		
		string TableName{set;get;}	

		//模块名，用于区分自定义表或字段的用途
		string ModuleName{set;get;}
		//主键名
		
		string KeyName{set;get;}	

		/// <summary>
		/// Unlike TableName on the column interfaces, this and the other names here are settable.
		/// Callers must set them before any table operation.
		/// </summary>
		string NewID{get;set;}

		/// <summary>
		/// 增加一个字段
		/// 如果字段已存在，则执行失败
		/// </summary>
		/// <param name="colnames">字段名</param>
		/// <param name="defaultvalue">默认值</param>
		/// <returns>是否成功执行</returns>
		bool ADDColumn(string colnames,string defaultvalue);
		
		/// <summary>
		/// 增加一个字段
		/// </summary>
		/// <param name="colnames">字段名</param>
		/// <param name="defaultvalue">默认值</param>
        /// <param name="etierdatetype">字段eitier数据类型</param>
		/// <returns>是否成功执行</returns>
        bool ADDColumn(string colnames, string etierdatetype, string defaultvalue);
		
		/// <summary>
		/// 删除一个字段
		/// </summary>
		/// <param name="colnames"></param>
		/// <returns></returns>
		bool DeleteColumn(string colnames);

		/// <summary>
		/// 修改字段类型
		/// </summary>
		/// <param name="columnname">字段名</param>
		/// <param name="etierdatatype">字段的eitier数据类型</param>
		/// <returns></returns>
		bool ChangeColumnType(string columnname,string etierdatatype);
		
		/// <summary>
		/// 按ID删除记录
		/// </summary>
		/// <param name="ids">id数组</param>
		/// <returns>是否成功执行</returns>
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

        /// <summary>
        /// Takes a raw filter string, so the caller owns the quoting of any values in it.
        /// </summary>
        DataView QueryByCondition(string strWhere);

        bool InsertRows(DataView dv);
        bool UpdateRows(DataView dv);

        /// <summary>
        /// Recomputes only the rows that match the raw condition string.
        /// </summary>
        bool RecalculateByCondition(string condition);
	}
}
