/*
 * Adds user-table behaviour on top of DefaultUserBO: query results sorted by user name, and
 * hand-built INSERT and UPDATE statements. These statements store the password either as plain
 * text or encoded through SQL Server's PWDENCRYPT into encodepwd. The system parameter "密码加密"
 * decides which, and it is read again on every Insert and Update, so a change takes effect on the
 * next call. Properties left null are omitted from the SQL. Update falls back to Insert when there
 * is no USERID.
 */
using System;
using System.Data;
using etier.business.bi;
using etier.util;
using etier.db;

namespace etier.business.bo
{
	public class UserBO: DefaultUserBO, UserBI
	{
        private SystemParamBI _systemparambi = ABusinessFactory.BusinessFactory.CreateSystemParamBI();

        public override DataView QueryByCondition(string strWhere)
        {
            
            // An empty condition becomes "1=1", matching every row, so the appended ordering still
            // follows a condition.
            if (strWhere == null || strWhere.Length == 0) {
                strWhere = "1=1";
            }

            return base.QueryByCondition(strWhere + " order by username");
        }

        public override bool Insert()
        {
            bool status = false;
            bool bEncryption = _systemparambi.QueryValueByName("密码加密") == "是";          
            // A fresh id is assigned before building the SQL. Any USERID set earlier is replaced.
            USERID = NewID;
          
            string strSQL="INSERT INTO u_user(";
            string strValue=") VALUES (";
   
            if(USERID!=null)
            {
                strSQL+="userid";
                strValue+="'"+StringConvert.ToSqlString(USERID)+"'";
            }
      
            if(ROLEID!=null)
            {
                strSQL+=",";strValue+=",";
                strSQL+="roleid";
                strValue+="'"+StringConvert.ToSqlString(ROLEID)+"'";
            }

            if(USERNAME!=null)
            {
                strSQL+=",";strValue+=",";
                strSQL+="username";
                strValue+="'"+StringConvert.ToSqlString(USERNAME)+"'";
            }
     
            if(PASSWORD!=null)
            {
                // When the parameter is "是", only encodepwd is written and the password column is
                // left out. Otherwise the plain password column is written.
                if( bEncryption ){
                    strSQL+=",";strValue+=",";
                    strSQL+="encodepwd";
                    strValue+="cast(pwdencrypt('"+StringConvert.ToSqlString(PASSWORD)+"') as varbinary(256))";
                }else{
                    strSQL+=",";strValue+=",";
                    strSQL+="password";
                    strValue+="'"+StringConvert.ToSqlString(PASSWORD)+"'";
                }
            }
       
   
            if(USERSTATUS!=null)
            {
                strSQL+=",";strValue+=",";
                strSQL+="userstatus";
                strValue+="'"+StringConvert.ToSqlString(USERSTATUS)+"'";
            }
           
      
            if(DESCRIPTION!=null)
            {
                strSQL+=",";strValue+=",";
                strSQL+="description";
                strValue+="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
            }
          
            strSQL=strSQL+strValue+")";

            try
            {
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                
                status = true;
                return status;
            }
            catch(Exception e)
            {
                ProcessException("插入记录失败",e.Message);
                return false;
            }
        }
	public override bool Update()
        {
            bool status = false;
            bool bEncryption = _systemparambi.QueryValueByName("密码加密") == "是";
            // Without a usable USERID there is no row to target, so the object is inserted as a
            // new user with a new id.
            if(USERID!=null && USERID.Trim().Length!=0)
            {
                string strSQL="UPDATE u_user SET ";
                // userid is always set to its own value. This gives the statement a first
                // assignment for the comma-prefixed ones that follow.
                if(USERID!=null)
                {
                    strSQL=strSQL+"userid='"+StringConvert.ToSqlString(USERID)+"'";
                }

                if(ROLEID!=null)
                {
                    strSQL+=",";
                    strSQL=strSQL+"roleid='"+StringConvert.ToSqlString(ROLEID)+"'";
                }

                if(USERNAME!=null)
                {
                    strSQL+=",";
                    strSQL=strSQL+"username='"+StringConvert.ToSqlString(USERNAME)+"'";
                }

                if(PASSWORD!=null)
                {
                    if( bEncryption ){
                        strSQL+=",";
                        strSQL=strSQL+"encodepwd=cast(pwdencrypt('"+StringConvert.ToSqlString(PASSWORD)+"') as varbinary(256))";
                    }else{
                        strSQL+=",";
                        strSQL=strSQL+"password='"+StringConvert.ToSqlString(PASSWORD)+"'";
                    }
                }

                if(USERSTATUS!=null)
                {
                    strSQL+=",";
                    strSQL=strSQL+"userstatus='"+StringConvert.ToSqlString(USERSTATUS)+"'";
                }

                if(DESCRIPTION!=null)
                {
                    strSQL+=",";
                    strSQL=strSQL+"description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
                }

                strSQL=strSQL+" WHERE userid='"+StringConvert.ToSqlString(USERID) + "'";
            
            
                try
                {
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    status = true;
                    return status;
                }
                catch(Exception e)
                {
                    ProcessException("更新记录失败", e.Message);
                    return false;
                }
            }
            else
                status = Insert();

            return status;
        }

        public bool SetPwdEncrypted()
        {
            bool bRes = false;
                
			try
			{
                // Converts every row whose encodepwd is still null: it encodes the stored password
                // and then clears the plain column. Rows that already have encodepwd are left
                // alone.
                string strSQL = "update u_user set encodepwd=cast(pwdencrypt([password]) as varbinary(256)), [password]=null where encodepwd is null";

                DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
              
				bRes = true;
			}
			catch(Exception e)
			{
				ProcessException("更新密码失败", e.Message);
			}

			return bRes;
        }
	}
}
