/*
 * Queries BI elements, optionally filtered to one BI object id, through the inherited
 * QueryByCondition.
 */
namespace etier.business.bo{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.db;
	using System.Data;
	using etier.business.bi;
	using etier.business.util;
public class BIElementBO: DefaultBIElementBO, etier.business.bi.BIElementBI{
	public DataView QueryByBIObjectID(string biobjectid) {
		string strCondition="";
		// A null or empty id leaves the condition empty, and that empty string goes straight to
		// the base query.
		if(biobjectid!=null && biobjectid.Length!=0) {
			strCondition="biobjectid='"+EscapeSqlValue(biobjectid)+"'";
		}

		return this.QueryByCondition(strCondition);
	}
	private static string EscapeSqlValue(string value){
		return (value==null)?null:value.Replace("\\","\\\\").Replace("'","''");
	}
}}
