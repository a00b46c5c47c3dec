/*
 * Loads one insurance record by its name instead of its id, filling the inherited properties from
 * a single-row query.
 */
using System;

namespace salary.business.bo
{
	public class InsuranceBO : DefaultInsuranceBO ,salary.business.bi.InsuranceBI
	{
		public bool RetrieveByName(string name)
		{
			bool returnValue=false;
			try
			{
				// The name is escaped for the quoted literal. If several rows share the name,
				// which one is returned is decided by QueryOneRecord.
				string sqlText="SELECT insuranceid,insurancename,periods,defaultamount,personalrate,personalamount,companyrate,companyamount,description FROM t_insurance WHERE insurancename='"+EscapeSqlValue(name)+"'";
				object[] record=etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(sqlText);
				if (record!=null)
				{
					// Values are taken by position in the SELECT, so the column order above must
					// match these indexes. Every field is stored as text through ToString.
					this.INSURANCEID=record[0].ToString();
					this.INSURANCENAME=record[1].ToString();
					this.PERIODS=record[2].ToString();
					this.DEFAULTAMOUNT=record[3].ToString();
					this.PERSONALRATE=record[4].ToString();
					this.PERSONALAMOUNT=record[5].ToString();
					this.COMPANYRATE=record[6].ToString();
					this.COMPANYAMOUNT=record[7].ToString();
					this.DESCRIPTION=record[8].ToString();
					returnValue=true;
				}
			}
			catch (Exception ex)
			{
                // Errors go to ProcessException and the method returns false, as it also does when
                // no row matches.
                ProcessException("检索单条记录失败", ex.Message);
			}

			return returnValue;
		}

		private static string EscapeSqlValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
