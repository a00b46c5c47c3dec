/*
 * Declares an item record over BusinessInterface and BaseBI keyed by FITEMID and classed by
 * FITEMCLASSID. FPARENTID can point to another item, and FLEVEL and FDETAIL sit beside it.
 * FNUMBER, FFULLNUMBER, FSHORTNUMBER, FNAME and FFULLNAME give codes and names. It shares several
 * F-prefixed names with DefaultEmpBI, and all values are read-write strings.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfItemBI 的摘要说明。
	/// </summary>
	public interface DefaultItemBI : BusinessInterface, BaseBI
	{
		string FITEMID
		{
			get;set;
		}

		string FITEMCLASSID
		{
			get;set;
		}

		string FEXTERNID
		{
			get;set;
		}

		string FNUMBER
		{
			get;set;
		}

		string FPARENTID
		{
			get;set;
		}

		string FLEVEL
		{
			get;set;
		}

		string FDETAIL
		{
			get;set;
		}

		string FNAME
		{
			get;set;
		}

		string FUNUSED
		{
			get;set;
		}

		string FBRNO
		{
			get;set;
		}

		string FFULLNUMBER
		{
			get;set;
		}

		string FDIFF
		{
			get;set;
		}

		string FDELETED
		{
			get;set;
		}

		string FSHORTNUMBER
		{
			get;set;
		}

		string FFULLNAME
		{
			get;set;
		}

		string UUID
		{
			get;set;
		}

		string FGRCOMMONID
		{
			get;set;
		}

		string FSYSTEMTYPE
		{
			get;set;
		}

		string FUSESIGN
		{
			get;set;
		}

		string FCHKUSERID
		{
			get;set;
		}

		string FACCESSORY
		{
			get;set;
		}

		string FGRCONTROL
		{
			get;set;
		}

		string FMODIFYTIME
		{
			get;set;
		}

	}
}
