using System.Data;
using etier.business.common;
namespace humanresource.business.bi{
	public partial interface CustomTableBI : BaseBI{
		/// <summary>
		/// 自定义表名
		/// </summary>
		string TableName{set;get;}
		/// <summary>
		/// 自定义表主键名
		/// </summary>
		string KeyName{set;get;}
		/// <summary>
		/// 模块名称
		/// </summary>
		string ModuleName {set;get;}
		/// <summary>
		/// 添加字段
		/// </summary>
		/// <param name="colnames"></param>
		/// <param name="defaultvalue"></param>
		/// <returns></returns>
		bool ADDColumn(string colnames, string defaultvalue);
		/// <summary>
		/// 添加字段
		/// </summary>
		/// <param name="colnames"></param>
		/// <param name="defaultvalue"></param>
		/// <param name="etierdatatype"></param>
		/// <returns></returns>
		bool ADDColumn(string colnames,string etierdatatype, string defaultvalue);
		/// <summary>
		/// 修改字段名
		/// <param name="oldName">老字段名</param>
		/// </summary>
		/// <param name="oldName"></param>
		/// <param name="newName">新字段名</param>
		/// <returns></returns>
		bool RenameColumn(string oldName, string newName);
		/// <summary>
		/// 删除字段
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
		bool ChangeColumnType(string columnname, string etierdatatype);
		/// <summary>
		/// 更新视图
		/// </summary>
		/// <returns></returns>
		bool UpdateSalaryView();
		/// <summary>
		/// 删除多行数据
		/// </summary>
		/// <param name="ids"></param>
		/// <returns></returns>
		bool DeleteByIDs(string[] ids);
		/// <summary>
		/// 插入多行
		/// </summary>
		/// <param name="ds"></param>
		/// <returns></returns>
		bool InsertRows(DataView ds);
		/// <summary>
		/// 更新多行
		/// </summary>
		/// <param name="ds"></param>
		/// <returns></returns>
		bool UpdateRows(DataView ds);
		/// <summary>
		/// 更新一行
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		bool UpdateValue(DataView dv);
		/// <summary>
		/// 得到表结构
		/// </summary>
		/// <returns></returns>
		DataView GatTableStructure();
		/// <summary>
		/// 得得表中数据
		/// </summary>
		/// <param name="idvalue"></param>
		/// <returns></returns>
		DataView GetTableValue(string idvalue);
		/// <summary>
		/// 重新计算
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		bool RecalculateByCondition(string condition);
	}
}
