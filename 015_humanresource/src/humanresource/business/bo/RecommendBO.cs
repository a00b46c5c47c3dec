/*
 * Loads one recommendation record, choosing the lookup key from the fields already set.
 */
namespace humanresource.business.bo
{
	using System;

	public class RecommendBO : DefaultRecommendBO, humanresource.business.bi.RecommendBI
	{
		private static string EscapeSqlValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		public override bool Retrieve()
		{
			bool bResult = false;
			try
			{
				string strWhere = "";
				// RECOMMENDEEID takes priority over RECOMMENDID; with neither set, nothing is
				// queried and false is returned.
				if( RECOMMENDEEID != null && RECOMMENDEEID.Length > 0 )
				{
					strWhere = "recommendeeid='"+EscapeSqlValue(RECOMMENDEEID)+"'";
				}
				else if ( RECOMMENDID != null && RECOMMENDID.Length != 0)
				{
					strWhere = "recommendid='"+EscapeSqlValue(RECOMMENDID)+"'";
				}
				else
				{
					return false;
				}
				string strSql = "SELECT recommendid,recommendeeid,recommenderid,recommendername,telephone,address,description FROM t_recommend WHERE "+strWhere;
				object[] values = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// The indexes follow the select list order, and a null record leaves the fields
				// unchanged and returns false. RECOMMENDID is overwritten from the row, so after a
				// lookup by recommendee it holds the found record's id.
				if( values != null )
				{
					RECOMMENDID = values[0].ToString();
					RECOMMENDEEID = values[1].ToString();
					RECOMMENDERID = values[2].ToString();
					RECOMMENDERNAME = values[3].ToString();
					TELEPHONE = values[4].ToString();
					ADDRESS = values[5].ToString();
					DESCRIPTION = values[6].ToString();
					bResult = true;
				}
			}
			catch(Exception er)
			{
				this.ProcessException("检索单条记录失败",er.Message);
			}
			return bResult;
		}
	}
}
