/*
 * Extends the BI-object business object with a filtered view of its records and a delete that
 * removes child BI elements first.
 */
namespace etier.business.bo{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.db;
	using System.Data;
	using etier.business.bi;
	using etier.business.util;
public class BIObjectBO: DefaultBIObjectBO, etier.business.bi.BIObjectBI{
	/// <summary>
	/// Combines whichever of BIOBJECTTYPE and SYSTEMID are set; with "T" and "S" the condition is
	/// "biobjecttype='T' AND systemid='S'", and with neither it is empty.
	/// </summary>
	public DataView BIObjectDataView {
		get {
			string strCondition="";
			if(this.BIOBJECTTYPE!=null && this.BIOBJECTTYPE.Length!=0){
				strCondition="biobjecttype='"+EscapeSqlValue(BIOBJECTTYPE)+"'";
			}			
			if(this.SYSTEMID!=null && this.SYSTEMID.Length!=0){
				if(strCondition.Length!=0) {
					strCondition+=" AND ";
				}
				strCondition=strCondition + "systemid='" + EscapeSqlValue(SYSTEMID)+"'";
			}


			return this.QueryByCondition(strCondition);
		}
	}
	/// <summary>
	/// Element rows go first; if that fails, the object row is kept. The two deletes are separate
	/// calls, so if base.Delete then fails the elements are already gone.
	/// </summary>
	public override bool Delete() {
		BIElementBO bielementbo = new BIElementBO();
		if(!bielementbo.DeleteByCondition("biobjectid='"+EscapeSqlValue(this.BIOBJECTID)+"'")){
			return false;
		}
		return base.Delete ();
	}
	private static string EscapeSqlValue(string value){
		return (value==null)?null:value.Replace("\\","\\\\").Replace("'","''");
	}
}}
