/*
 * Loads change reminders, falling back to reminders with no user when a query finds nothing.
 */
namespace etier.business.bo{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.db;
	using System.Data;
	using etier.business.bi;
	using etier.business.util;
public class ChangeRemindBO: DefaultChangeRemindBO, etier.business.bi.ChangeRemindBI{
	/// <summary>
	/// Every query goes through here, including QueryByUserID: if user "u1" has no rows, rows with
	/// a blank or null userid are returned instead.
	/// </summary>
	public override DataView QueryByCondition(string strWhere) {
		DataView dv = base.QueryByCondition (strWhere);
		if(dv.Count>0){
			return dv;
		}else{
			return base.QueryByCondition("userid='' or userid is null");
		}
	}
	public DataView QueryByUserID(string userid){
		return this.QueryByCondition("userid='"+EscapeSqlValue(userid)+"'");
	}
	private static string EscapeSqlValue(string value){
		return (value==null)?null:value.Replace("\\","\\\\").Replace("'","''");
	}
}}
