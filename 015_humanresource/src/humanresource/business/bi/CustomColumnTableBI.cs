using etier.business.common;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// CustomTableBI 的摘要说明。
	/// </summary>
	public interface CustomColumnTableBI:BaseBI
	{
		/// <summary>
		/// 自定义字段所属表的表名，当自定义字段属于指定的实例化对象时，BI返回此实例化名称的小写数值
		/// 例如，当自定义字段属于员工时，TableName取值为employee
		/// </summary>
		string TableName
		{
			// Read only. The value is fixed by the implementation and names the table that owns
			// the custom columns.
			get;
		}
		/// <summary>
		/// 自定义字段所属表之外键，，当自定义字段属于指定的实例化对象时，BI返回此实例化名称的小写数值
		/// 例如，当自定义字段属于员工类时，KeyName取值为员工表的主键employeeid
		/// </summary>
		string KeyName
		{
			// Read only. This is the key column that ties each custom row back to its owning
			// record.
			get;
		}

		/// <summary>
		/// 获取或设置模块名称，当客户化字段仅属于特定模块时，使用此属性
		/// </summary>
		string ObjectName{get;set;}
		/// <summary>
		/// 创建表
		/// 如果表已存在，则执行失败
		/// </summary>
		/// <returns>
		/// 是否成功执行
		/// </returns>
		bool CreateTable();

		/// <summary>
		/// 删除业务表
		/// </summary>
		/// <returns></returns>
		bool DropTable();
		/// <summary>
		/// 为业务表添加字段
		/// </summary>
		/// <param name="colnames">字段名组成的字符串，字段之间用逗号分割，比如(字段1,字段2)</param>
		/// <param name="defaultvalue">默认值</param>
		/// <returns>
		/// 是否成功执行
		/// </returns>
		bool AddColumn(string colnames,string defaultvalue);

		/// <summary>
		/// 为业务表添加字段
		/// </summary>
		/// <param name="colnames">字段名组成的字符串，字段之间用逗号分割，比如(字段1,字段2)</param>
		/// <param name="defaultvalue">默认值</param>
        /// <param name="etierdatetype">eitier数据类型</param>
        /// <returns>
		/// 是否成功执行
		/// </returns>
        bool AddColumn(string colnames, string etierdatetype, string defaultvalue);
		/// <summary>
		/// 为业务表删除字段
		/// </summary>
		/// <param name="colnames">字段名组成的字符串，字段之间用逗号分割，比如(字段1,字段2)</param>
		/// <returns>
		/// 是否成功执行
		/// </returns>
		bool DeleteColumn(string colnames);

		
        /// <summary>
        /// 为业务表修改字段类型
        /// </summary>
        /// <param name="columnname"></param>
        /// <param name="etierdatatype"></param>
        /// <returns></returns>
        bool ChangeColumnType(string columnname, string etierdatatype);

		/// <summary>
		/// 为业务表按主键批量删除记录
		/// </summary>
		/// <param name="ids">主键组成的字符串，主键之间用逗号分割，比如(123,12512,df123,23)</param>
		/// <returns>
		/// 是否成功执行
		/// </returns>
		bool DeleteByIDs(string[] ids);

		/// <summary>
		/// 更新业务表指定主键的指定字段的值
		/// </summary>
		/// <param name="dv">待更新的数据视图</param>
		/// <returns>
		/// 是否成功执行
		/// </returns>
		bool UpdateValue(DataView dv);

		/// <summary>
		/// 根据id查找表的数据
		/// </summary>
		/// <param name="idvalue">id的值</param>
		/// <returns>查询得到的数据视图</returns>
		 DataView GetTableValue(string idvalue);

		/// <summary>
		/// 查找表的结构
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
        /// Works on whole rows of a view. UpdateValue, by contrast, changes chosen fields by key.
        /// </summary>
        bool InsertRows(DataView dv);
        bool UpdateRows(DataView dv);

        /// <summary>
        /// 更新业务表对应的工资表视图
        /// </summary>
        /// <returns>是否成功执行</returns>
        bool UpdateSalaryView();

        /// <summary>
        /// Returns nothing, so a failed fill can only show up through the business error event on
        /// the base contract, never through a return value.
        /// </summary>
        void FillCustomColumn();

        /// <summary>
        /// The condition is passed as a raw filter string. Only rows that match it are recomputed.
        /// </summary>
        bool RecalculateByCondition(string condition);
    }
}
