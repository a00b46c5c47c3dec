/*
 * Queries database-column records for one database object, given either its id or its name. The
 * name form first resolves the id through DBObjectBO.RetrieveByDbobjectname.
 */
namespace etier.business.bo{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.db;
	using System.Data;
	using etier.business.bi;
	using etier.business.util;
public class DBColumnBO: DefaultDBColumnBO, etier.business.bi.DBColumnBI{
	public DataView QueryByDBObjectid(string dbobjectid) {
		string strCondition="";
		// A null or empty id yields an empty condition passed unchanged to QueryByCondition.
		if(dbobjectid!=null && dbobjectid.Length!=0) {
			strCondition="dbobjectid='"+EscapeSqlValue(dbobjectid)+"'";
		}

		return this.QueryByCondition(strCondition);
	}
	public DataView QueryByDBObjectname(string dbobjectname) {
		// Lookup runs on a separate DBObjectBO, so this object's fields are untouched.
		DBObjectBO dbobject=new DBObjectBO();
		if(dbobject.RetrieveByDbobjectname(dbobjectname)){
			return QueryByDBObjectid(dbobject.IDValue);
		}

		// Reached when no object has that name or the lookup failed.
		return null;
	}
	private static string EscapeSqlValue(string value){
		return (value==null)?null:value.Replace("\\","\\\\").Replace("'","''");
	}
}}
