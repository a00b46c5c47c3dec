/*
 * Extends DefaultDBObjectBO with a filtered view, a cascading Delete and a lookup by object name.
 * Delete first removes the object's DBColumn rows, forwarding their FireBusinessError events to
 * this object's handler. It deletes the object itself only if that step succeeded. The name lookup
 * copies one s_dbobject row into this object's properties.
 */
using System;
using System.Data;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// Description:  DBObjectBO实现DBObjectBI业务逻辑。
	/// </summary>
	public class DBObjectBO:DefaultDBObjectBO, etier.business.bi.DBObjectBI, etier.business.bi.DefaultDBObjectBI, BusinessInterface
	{
		public DataView DBObjectDataView
		{
			get
			{
				// Follows the same rule as BIObjectBO: each set property adds one escaped
				// equality, and they are joined with AND. If neither is set, the condition is
				// empty.
				string strWhere = "" ;
				if(this.DBOBJECTTYPE!=null && this.DBOBJECTTYPE.Length!=0)
				{
					strWhere = "dbobjecttype='" + SqlString.Escape(this.DBOBJECTTYPE) + "'";
				}
				if(this.SYSTEMID!=null && this.SYSTEMID.Length!=0)
				{
					if(strWhere.Length!=0) strWhere+=" AND ";
					strWhere+="systemid='" + SqlString.Escape(this.SYSTEMID) +"'";
				}
				return this.QueryByCondition(strWhere);
			}
		}

		public override bool Delete()
		{
			bool success = false ;
			DBColumnBO tempDBC = new DBColumnBO();
			tempDBC.FireBusinessError += new BusinessErrorEventHandler(this.OnFireBusinessError);
			
			success = tempDBC.DeleteByCondition("dbobjectid='" + SqlString.Escape(this.DBOBJECTID) + "'");
			if(success)
				success = base.Delete();
			return success ;
		}

		public bool RetrieveByDbobjectname(string dbobjectname)
		{
			bool success = false;

			try
			{
				string strSQL = "SELECT dbobjectid,systemid,moduleid,dbobjectname,chinesename,dbobjecttype,description,builddate,changedate,manager FROM s_dbobject WHERE dbobjectname='" + SqlString.Escape(dbobjectname) + "'";

				object[] objs =etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord ( strSQL ) ;
				// Values are copied by position in SELECT order. If no row matches, the properties
				// keep their earlier values and the method returns false.
				if ( objs != null )
				{
					DBOBJECTID = objs[0].ToString() ;
					SYSTEMID = objs[1].ToString()  ;
					MODULEID = objs[2].ToString()  ;
					DBOBJECTNAME = objs[3].ToString()  ;
					CHINESENAME = objs[4].ToString()  ;
					DBOBJECTTYPE = objs[5].ToString()  ;
					DESCRIPTION = objs[6].ToString()  ;
					BUILDDATE = objs[7].ToString()  ;
					CHANGEDATE =  objs[8].ToString()  ;
					MANAGER = objs[9].ToString()  ;
					
					success = true ;
				}
			}
			catch(System.Exception ex)
			{
				this.ProcessException( "检索单条记录失败", ex.Message );
			}
			return success ;
		}


		public DBObjectBO()
		{
		}
	}
}
