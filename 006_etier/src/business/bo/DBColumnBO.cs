/*
 * Queries DBColumn rows by their DB object, either by id or by first resolving the object's name
 * through DBObjectBO.RetrieveByDbobjectname.
 */
using System.Data;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// Description:  DBColumnBO实现DBColumnBI业务逻辑。
	/// </summary>
	public class DBColumnBO:DefaultDBColumnBO, etier.business.bi.DBColumnBI, etier.business.bi.DefaultDBColumnBI, BusinessInterface
	{
		public DataView QueryByDBObjectid(string dbobjectid)
		{
			string strWhere = "";
			if(dbobjectid!=null && dbobjectid.Length!=0)
			{
				strWhere = "dbobjectid='" + SqlString.Escape(dbobjectid) + "'";
			}
			return this.QueryByCondition(strWhere);
			
		}

		public DataView QueryByDBObjectname(string dbobjectname)
		{
            DBObjectBO dbobjectbo = new DBObjectBO();
			if( dbobjectbo.RetrieveByDbobjectname(dbobjectname) )
			{
				return this.QueryByDBObjectid(dbobjectbo.IDValue);
			}
			// Returns null when no DB object has that name. QueryByDBObjectid, by contrast, still
			// queries when given an empty id.
			return null;
		}

		public DBColumnBO()
		{
		
		}
	}
}
