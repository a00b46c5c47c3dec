/*
 * Reads dormitory rooms: QueryByCondition builds one SELECT over rooms joined to their dormitory
 * name, adds any caller filter after WHERE and can set Chinese captions. GetDormitoryRoom builds
 * such a filter from a dormitory id and a department condition. GetBedCount and GetEmployeeCount
 * count the bed rows, total and occupied, for the room held in the ROOMID property. Quoted values
 * go through EscapeSql before they are placed inside string literals. Query failures go to
 * ProcessException and come back as null or zero instead of exceptions.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using etier;
using etier.db;
using etier.business;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	///Room 的摘要说明。
	/// </summary>
	public class RoomBO : DefaultRoomBO, RoomBI
	{
		/// <summary>
		/// 根据条件查询信息。
		/// </summary>
		/// <returns>查询出的数据集，如果没有数据返回空</returns>
		public override DataView QueryByCondition(string strWhere)
		{
			DataView result = null;
			try
			{
                // The join sits in a derived table named a, so a filter can use dormitoryname like
                // any room column. The left outer join keeps rooms with no matching dormitory, and
                // their name is null.
                string sqlstr = @"SELECT roomid,dormitoryid,dormitoryname,roomno,status,bednumber,honor,equipment,description,deptid FROM (SELECT t_room.*, t_dormitory.dormitoryname FROM t_room LEFT OUTER JOIN t_dormitory ON t_room.dormitoryid = t_dormitory.dormitoryid) a";
				if(strWhere!=null && strWhere.Length!=0)
				{
					 // strWhere is raw SQL appended as it stands, so callers must escape their own
					 // literals.
					 sqlstr += " WHERE "+strWhere;
				}
				result=DBAccessFactory.GetDBAccess(null).QueryDataView(sqlstr, "t_room");
				//替换显示标题
				if(this.IsShowChineseColumnName)
				{
				  // Only Caption changes and ColumnName stays the same, so code that looks columns
				  // up by name keeps working.
				  result.Table.Columns["roomid"].Caption ="房间编号";
				  result.Table.Columns["dormitoryid"].Caption ="宿舍编号";
				  result.Table.Columns["roomno"].Caption ="房号";
				  result.Table.Columns["status"].Caption ="状态";
				  result.Table.Columns["bednumber"].Caption ="床位数";
				  result.Table.Columns["honor"].Caption ="获得荣誉";
				  result.Table.Columns["equipment"].Caption ="装备";
				  result.Table.Columns["description"].Caption ="备注";
				  result.Table.Columns["deptid"].Caption ="部门编号";
                  result.Table.Columns["dormitoryname"].Caption ="宿舍名称";
				}
			}
			catch(Exception e)
			{
				// On any failure result stays null, so callers must allow for a null DataView.
				ProcessException("检索数据集失败",e.Message);
			}
				
			return result;
		}

        /// <summary>
        /// 根据条件检索宿舍房间信息。
        /// </summary>
        public DataView GetDormitoryRoom(string deptcondition, string dormitoryid)
        {
            string strWhere = null;
            if (dormitoryid != null && dormitoryid.Length != 0)
            {
                // The id is escaped because it goes inside a quoted literal. deptcondition below
                // is a ready SQL condition and is wrapped as it is.
                strWhere = "dormitoryid ='" + EscapeSql(dormitoryid) + "'";
            }
            if (deptcondition != null && deptcondition.Length > 0)
            {
                // With both inputs the filter becomes "dormitoryid ='X' and (cond)". With only the
                // department condition, strWhere is still null, and null concatenates as empty, so
                // it becomes "(cond)". With neither, null is passed on and the query is
                // unfiltered.
                if (strWhere != null)
                {
                    strWhere = strWhere + " and (" + deptcondition + ")";
                }
                else
                {
                    strWhere = strWhere + "(" + deptcondition + ")";
                }
            }
            return this.QueryByCondition(strWhere);
        }

        public int GetBedCount()
        {
            int iResult = 0;
            try
            {
                // Uses the ROOMID property of this object, so the room must be set or loaded
                // before the call.
                string sqlstr = "SELECT COUNT(*) FROM t_bed WHERE roomid='" + EscapeSql(ROOMID) + "'";
                object[] obj = DBAccessFactory.GetDBAccess(null).QueryOneRecord(sqlstr);
                if (obj != null )
                {
                    // Stays 0 when no record comes back or the query fails.
                    iResult = Convert.ToInt16(obj[0].ToString());
                }
            }
            catch (Exception e)
            {
                ProcessException("检索单条记录失败", e.Message);
            }
            return iResult;
        }

        public int GetEmployeeCount()
        {
            int iResult = 0;
            try
            {
                // A bed counts as occupied only when its employeeid is neither null nor empty.
                string sqlstr = "SELECT COUNT(*) FROM t_bed WHERE employeeid<>'' and NOT employeeid IS NULL and roomid='" + EscapeSql(ROOMID) + "'";
                object[] obj = DBAccessFactory.GetDBAccess(null).QueryOneRecord(sqlstr);
                if (obj != null)
                {
                    iResult = Convert.ToInt16(obj[0].ToString());
                }
            }
            catch (Exception e)
            {
                ProcessException("检索单条记录失败", e.Message);
            }
            return iResult;

        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal. A null input
        /// gives null, which concatenates as an empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

	}
}
