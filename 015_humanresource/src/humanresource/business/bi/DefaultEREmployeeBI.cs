/*
 * Declares an employee record over BusinessInterface and BaseBI with underscore names such as
 * EMP_ID, DEPART_ID, STATUS_ID and DIMISSION_TYPE_ID, a field set separate from DefaultEmployeeBI.
 * HIRE_DATE and LEAVE_DATE are read-write strings like the rest.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfemployeeBI 的摘要说明。
	/// </summary>
	public interface DefaultEREmployeeBI : BusinessInterface, BaseBI
	{
		string EMP_ID
		{
			get;set;
		}

		string EMP_FNAME
		{
			get;set;
		}

		string ID_CARD
		{
			get;set;
		}

		string DEPART_ID
		{
			get;set;
		}

		string BIRTH_DATE
		{
			get;set;
		}

		string SEX
		{
			get;set;
		}

		string PHONE_CODE
		{
			get;set;
		}

		string ADDRESS
		{
			get;set;
		}

		string HIRE_DATE
		{
			get;set;
		}

		string STATUS_ID
		{
			get;set;
		}

		string LEAVE_DATE
		{
			get;set;
		}

		string DIMISSION_TYPE_ID
		{
			get;set;
		}

		string LEAVE_CAUSE
		{
			get;set;
		}

	}
}
