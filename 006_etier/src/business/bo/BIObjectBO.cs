/*
 * Adds a filtered view of BIObject rows, and a Delete that first deletes the object's BIElement
 * rows and deletes the object itself only if that step succeeded.
 */
using System.Data;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// Description:  BIObjectBO实现BIObjectBI业务逻辑。
	/// </summary>
	public class BIObjectBO:DefaultBIObjectBO, etier.business.bi.BIObjectBI, etier.business.bi.DefaultBIObjectBI, BusinessInterface
	{
		public DataView BIObjectDataView
		{
			get
			{
				// Builds the filter from whichever of BIOBJECTTYPE and SYSTEMID are set, joined
				// with AND. For example, type R and system 3 give biobjecttype='R' AND
				// systemid='3'.
				string strWhere = "" ;
				if(this.BIOBJECTTYPE!=null && this.BIOBJECTTYPE.Length!=0)
				{
					strWhere = "biobjecttype='" + SqlString.Escape(this.BIOBJECTTYPE) + "'";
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
			BIElementBO tempBIE = new BIElementBO();
			success = tempBIE.DeleteByCondition("biobjectid='" + SqlString.Escape(this.BIOBJECTID) + "'");
			if(success)
				success = base.Delete();
			return success ;
		}
		public BIObjectBO()
		{
		}
	}
}
