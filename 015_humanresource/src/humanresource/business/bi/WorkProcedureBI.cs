/*
 * Exposes work procedure fields as read-write string properties, plus a read-only DataView, on
 * BusinessInterface.
 */
using etier.business;
using System.Data;

namespace humanresource.business.bi
{
	/// <summary>
	/// 工序
	/// </summary>
	public interface WorkProcedureBI : BusinessInterface
	{
		string WORKPROCEDUREID{get;set;}
		string WORKPROCEDURENO{get;set;}
		string WORKPROCEDURENAME{get;set;}
		string DESCRIPTION{get;set;}

		DataView WorkProcedureDataView {get;}
	}
}
