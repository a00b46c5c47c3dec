/*
 * Declares an employee record over BusinessInterface and BaseBI whose properties all carry an F
 * prefix. FITEMID, FNUMBER, FNAME, FPARENTID, FBRNO, FDELETED, FSHORTNUMBER and FMODIFYTIME also
 * appear on DefaultItemBI, so the two interfaces share those names. Every value is a read-write
 * string, including FHIREDATE, FCREDITAMOUNT and FALLOTPERCENT, so parsing and checks sit with
 * implementations and callers.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfemployeeBI 的摘要说明。
	/// </summary>
	public interface DefaultEmpBI : BusinessInterface, BaseBI
	{
		string FITEMID
		{
			get;set;
		}

		string FGENDER
		{
			get;set;
		}

		string FBIRTHDAY
		{
			get;set;
		}

		string FEMAIL
		{
			get;set;
		}

		string FADDRESS
		{
			get;set;
		}

		string FPHONE
		{
			get;set;
		}

		string FID
		{
			get;set;
		}

		string FDUTY
		{
			get;set;
		}

		string FDEGREE
		{
			get;set;
		}

		string FHIREDATE
		{
			get;set;
		}

		string FLEAVEDATE
		{
			get;set;
		}

		string FEMPGROUPID
		{
			get;set;
		}

		string FITEMDEPID
		{
			get;set;
		}

		string FBANKID
		{
			get;set;
		}

		string FBANKACCOUNT
		{
			get;set;
		}

		string FNOTE
		{
			get;set;
		}

		string FBRNO
		{
			get;set;
		}

		string FNAME
		{
			get;set;
		}

		string FPARENTID
		{
			get;set;
		}

		string FDELETED
		{
			get;set;
		}

		string FDEPARTMENTID
		{
			get;set;
		}

		string FEMPGROUP
		{
			get;set;
		}

		string FNUMBER
		{
			get;set;
		}

		string FSHORTNUMBER
		{
			get;set;
		}

		string FISCREDITMGR
		{
			get;set;
		}

		string FCREDITPERIOD
		{
			get;set;
		}

		string FCREDITLEVEL
		{
			get;set;
		}

		string FPROFESSIONALGROUP
		{
			get;set;
		}

		string FOPERATIONGROUP
		{
			get;set;
		}

		string FMODIFYTIME
		{
			get;set;
		}

		string FJOBTYPEID
		{
			get;set;
		}

		string FALLOTPERCENT
		{
			get;set;
		}

		string FCREDITDAYS
		{
			get;set;
		}

		string FCREDITAMOUNT
		{
			get;set;
		}

		/// <summary>
		/// FOTHERARACCTID, FOTHERAPACCTID, FPREARACCTID and FPREAPACCTID form a group of four
		/// account ID fields, each held as a string.
		/// </summary>
		string FOTHERARACCTID
		{
			get;set;
		}

		string FOTHERAPACCTID
		{
			get;set;
		}

		string FPREARACCTID
		{
			get;set;
		}

		string FPREAPACCTID
		{
			get;set;
		}

		string FMOBILEPHONE
		{
			get;set;
		}

	}
}
