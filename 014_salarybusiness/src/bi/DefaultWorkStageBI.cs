/*
 * Declares a contract extending BusinessInterface and BaseBI with ten read-write properties. Every
 * one is typed as string, including the order, time, price and factor values.
 */
namespace salary.business.bi
{
    using etier.business;
    using etier.business.common;

	/// <summary>
	/// BI interface for workstage.
	/// </summary>
	public interface DefaultWorkStageBI : BusinessInterface, BaseBI
	{	
		#region Property
		
		string WORKSTAGEID
		{
			get;
			set;
		}

		string PRODUCTNO
		{
			get;
			set;
		}

		string PRODUCTNAME
		{
			get;
			set;
		}

		string WORKPROCEDURENO
		{
			get;
			set;
		}

		string WORKPROCEDURENAME
		{
			get;
			set;
		}

		string STAGEORDER
		{
			get;
			set;
		}

		string WORKTIME
		{
			get;
			set;
		}

		/// <summary>
		/// Like the other properties this is a string, so any numeric handling of it falls to the
		/// implementing class or its callers.
		/// </summary>
		string PRICE
		{
			get;
			set;
		}

		string DESCRIPTION
		{
			get;
			set;
		}

		string FACTOR
		{
			get;
			set;
		}

		#endregion
	}
}
