/*
 * Looks up the custom column definitions registered for one database object name.
 */
using System;
using System.Data;
using etier.db;
using etier.business;

using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	/// ColumnDefinitionBO 的摘要说明。
	/// </summary>
	public class ColumnDefinitionBO:DefaultColumnDefinitionBO,ColumnDefinitionBI
	{
        
        /// <summary>
        /// 通过表对象名获取自定义字段
        /// </summary>
        /// <param name="dbobjectname">表对象名</param>
        /// <returns></returns>
        public DataView QueryByDBObjectname(string dbobjectname)
        {
            // A null or empty name returns null instead of running an unfiltered query; quotes in
            // the name are doubled to keep it inside the literal.
            if (dbobjectname != null && dbobjectname.Length > 0)
            {
                return this.QueryByCondition("dbobjectname='" + dbobjectname.Replace("'", "''") + "'");
            }
            else
            {
                return null;
            }

            
        }
		public ColumnDefinitionBO()
		{
		}
	}
}
