/*
 * Adds a read-only DataView property to the DefaultBedBI fields; the interface gives callers no
 * setter.
 */
using System.Data;
using etier.business;
using humanresource.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for Bed
	/// </summary>
    public interface BedBI : DefaultBedBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
		DataView BedDataView { get; }

	}
}
