/*
 * Reads and writes one named parameter per user in u_userparam, on top of DefaultUserParamBO's
 * insert, update and query. UpdateValue works as an upsert: RetrieveBy loads an existing row into
 * the properties, and the value is then updated, or a new row is inserted. Missing arguments are
 * reported through ProcessException and give null or false.
 */
using System;
using System.Data;
using etier.business.bi;
using etier.db;
using etier.util;

namespace etier.business.bo
{
	public class UserParamBO:DefaultUserParamBO, UserParamBI
	{
        //根据用户id和参数名称获取当前参数值
        public string QueryValueByName(string userid, string strParamName)
        {
            string strValue = "";
            if (userid == null || userid.Length == 0)
            {
                this.ProcessException("取得用户参数失败", "用户编号不能为空！");
                return null;
            }
           
            // Both user id and parameter name are required. An empty name is reported and returns
            // null, the same result as a missing row.
            if (strParamName != null && strParamName.Length != 0)
            {
                strValue = "userid='" + StringConvert.ToSqlString(userid) + "' and paramname='" + StringConvert.ToSqlString(strParamName) + "'";
            }
            else
            {
                this.ProcessException("取得用户参数失败", "参数名称不能为空！");
                return null;
            }

            DataView dv = QueryByCondition(strValue);

            // Only the first matching row's value is returned.
            if (dv != null && dv.Count > 0)
                return dv[0]["paramvalue"].ToString();
            else
                return null;
        }

        //根据用户id和参数名称修改当前参数值
        public bool UpdateValue(string userid, string strParamName, string strValue)
        {
            // RetrieveBy runs last in this condition, so it is only called with both arguments
            // present. When it finds a row it also fills USERPARAMID, which the following Update
            // relies on.
            if (userid != null && userid.Length > 0 && strParamName != null && strParamName.Length > 0 && RetrieveBy(userid, strParamName))
            {
                PARAMVALUE = strValue;
                return Update();
            }
            else
            {
                // No existing row was found, so the properties are set from the arguments and a
                // new record is inserted.
                if (userid != null && userid.Length > 0 && strParamName != null && strParamName.Length > 0)
                {
                    USERID = userid;
                    PARAMNAME = strParamName;
                    PARAMVALUE = strValue;
                    return Insert();
                }
                else
                {
                    this.ProcessException("设置参数失败", "参数名称和用户编号不能为空！");
                    return false;
                }
            }
        }

        //根据用户id和参数名称检索
        public bool RetrieveBy(string userid, string paramname)
        {
            bool bRes = false;
   
            try
            {
                string strWhere = "";
                if (paramname != null && paramname.Length != 0)
                    strWhere = "paramname='" + StringConvert.ToSqlString(paramname) + "'";
                if (userid != null && userid.Length != 0)
                    strWhere = strWhere + " and userid='" + StringConvert.ToSqlString(userid) + "'";
                      
                string strSQL = "SELECT userparamid,userid,paramname,paramvalue,description FROM u_userparam WHERE "
                                + strWhere;
                
				// Only one record is read. If no row matches, the properties keep their earlier
				// values and the result is false.
				object[] itemvalue = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);

                if (itemvalue != null)
                {
                    USERPARAMID = itemvalue[0].ToString();
                    USERID = itemvalue[1].ToString();
                    PARAMNAME = itemvalue[2].ToString();
                    PARAMVALUE = itemvalue[3].ToString();
                    DESCRIPTION = itemvalue[4].ToString();

                    bRes = true;
                }
            }
            catch ( Exception e )
            {
                // A query failure is reported and also yields false, the same as no match.
                ProcessException("检索单条记录失败", e.Message);
            }

            return bRes;
        }
	}
}
